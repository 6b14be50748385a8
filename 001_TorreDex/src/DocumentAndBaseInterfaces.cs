namespace TorreDex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The control's IIDs for the interfaces below are not known, so their Guids are local ones and
    // a cast of one of the control's objects to them fails. They declare no members.
    [ComImport, Guid("6AA9BAF2-6451-4EC4-89BB-D77108AC9759"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdPrimary { }
    [ComImport, Guid("B7C657B8-1F68-4CEF-979F-9313FA10999E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdText { }
    [ComImport, Guid("8E395C2A-233E-4FC9-9CBC-E46EEE2D2F45"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdRect { }
    [ComImport, Guid("6B7EC095-049A-4674-B118-D921A75E146E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdColor { }
    [ComImport, Guid("BFE1A9C7-1229-4B0A-BC46-2CB721F99A5D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdSectionClips { }
    [ComImport, Guid("38F0EC05-9A57-46E2-A56E-A0FA9C10E305"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdPrint { }
    [ComImport, Guid("F975DC90-EAE0-43B5-8C7F-2BA70F9EBA32"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdCommand { }
    [ComImport, Guid("36D26E55-794B-41A5-AFBE-1E858AD3209A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdUtility { }
    [ComImport, Guid("B55B24E3-52FA-4668-B430-548D949697F1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdActions { }

    /// <summary>
    /// The document shown by the control. Its DispIds and vtable order are not known
    /// either, so it is declared dispatch-only without DispIds: the runtime then looks each member
    /// up by name (GetIDsOfNames), and the order here does not matter.
    /// </summary>
    [ComImport, Guid("8CC26F54-2AA2-4358-A479-FC1E27CD63EB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface vdDocument
    {
        /// <summary>
        /// MemoryData comes back as a VARIANT holding a byte array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SaveToMemory([MarshalAs(UnmanagedType.Struct)] out object MemoryData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CreateFromMemory([MarshalAs(UnmanagedType.Struct)] object MemoryData, int MemorySize);
        TorreDex.VdConstDrawMode View3DMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A VARIANT holding a double array of the drawing's extents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundExtends();
        /// <summary>
        /// The two corners are VARIANTs holding double[3]; the result is a picture object (IPictureDisp).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object RenderToBitmap(int Width, int Height, [MarshalAs(UnmanagedType.Struct)] object TopLeft, [MarshalAs(UnmanagedType.Struct)] object BottomRight);
    }
}

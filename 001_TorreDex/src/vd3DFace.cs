/*
 * Gives managed code typed access to a COM object that also answers as vdFigure. Its label, type,
 * identifiers, layer, pen, line and vertex data can be read, and only URL and ToolTip can also be
 * written. The interface is dual, so a call may bind through vtable slots in declaration order or
 * through IDispatch by DispId, and both must match the object.
 */
namespace TorreDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With no InterfaceType attribute the runtime treats the interface as dual. The vtable it
    /// builds for a ComImport interface holds only the members declared here, after the IDispatch
    /// methods and in this order, so moving or removing a member shifts the slots of every member
    /// after it.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0ECA5FAF-66C3-4B83-9491-4468D96FD8BC")]
    public interface vd3DFace : vdFigure {
        /// <summary>
        /// TypeLibFunc FHidden keeps objectptr out of type-library browsing, while it stays
        /// callable by DispId 5000 and by its slot.
        /// </summary>
        [DispId(5000)]
        int objectptr { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(5000)] get; }
        [DispId(1)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [DispId(7)]
        string type { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }
        [DispId(54)]
        string Handle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [DispId(100)]
        vdXProperties XProperties { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        [DispId(2)]
        string LayerName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [DispId(3)]
        VdConstHighLight HighLight { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        [DispId(4)]
        vdColor PenColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        [DispId(5)]
        VdConstPen PenStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        [DispId(6)]
        double PenWidth { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }
        [DispId(55)]
        double Thickness { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get; }
        /// <summary>
        /// URL and ToolTip are the only members with a setter; [In] marks the BSTR as flowing into
        /// the object only.
        /// </summary>
        [DispId(58)]
        string URL { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: In] set; }
        [DispId(59)]
        string ToolTip { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: In] set; }
        [DispId(60)]
        vdLayer LayerEntity { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        [DispId(1000)]
        double LineTypeScale { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1000)] get; }
        [DispId(1001)]
        VdConstLineWeight LineWeight { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1001)] get; }
        /// <summary>
        /// VertexList is marshalled as UnmanagedType.Struct, a VARIANT, so the caller gets an
        /// object whose runtime type must be checked before use.
        /// </summary>
        [DispId(301)]
        object VertexList { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(301)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; }
        [DispId(302)]
        int Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(302)] get; }
    }
}

/*
 * Declares COM interop interfaces for a layer, a layout, and two collections that hand those
 * objects out, so managed code can call a native object model through early-bound vtable calls or
 * late-bound IDispatch. Every member is an InternalCall stub that the runtime forwards to the COM
 * object. DispIds fix each member's dispatch number, and MarshalAs rules convert BSTR strings,
 * VARIANTs and interface pointers. The collections reach their elements by index, by name, by
 * enumeration, or through parameterless navigation getters whose position lives inside the native
 * object.
 */
namespace TorreDex
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// For a ComImport interface, the order in which members are declared sets the vtable slot
    /// order. Members must not be reordered, inserted or removed unless the native type library
    /// changes the same way. The Guid must equal the native interface IID, or casts from the COM
    /// object fail.
    /// </summary>
    [ComImport, Guid("A3A149BD-EA00-4A80-AC01-4C9371DE551A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdLayer : vdPrimary
    {
        /// <summary>
        /// FHidden keeps this member out of type-library browsers. The same DispId 5000 appears on
        /// vdLayout and, written as 0x1388, on both collections, so late-bound callers reach it by
        /// one number on all four types.
        /// </summary>
        [DispId(5000)]
        int objectptr { [MethodImpl(MethodImplOptions.InternalCall), DispId(5000), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }
        /// <summary>
        /// Label, type, ID, Handle and XProperties are declared again on each interface. .NET COM
        /// interop builds an interface's vtable only from the members that interface itself
        /// declares, not from those of its base interfaces.
        /// </summary>
        [DispId(1)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        string type { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        /// <summary>
        /// 0x36 is 54 in decimal. The BSTR returned by the native side is converted to a managed
        /// string.
        /// </summary>
        [DispId(0x36)]
        string Handle { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(100)]
        vdXProperties XProperties { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// LayerName is the only writable string on vdLayer. The In attribute marshals the new name
        /// one way as a BSTR, so nothing the native side does to it flows back to the caller.
        /// </summary>
        [DispId(2)]
        string LayerName { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// PenColor is get-only. Callers receive a vdColor interface, and changing the color has to
        /// go through that object's own members, because no new one can be assigned here.
        /// </summary>
        [DispId(4)]
        TorreDex.vdColor PenColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// PenStyle, Frozen and Lock carry no MarshalAs rule, so default COM interop marshaling
        /// applies. The enum passes as its integer value, and bool passes as VARIANT_BOOL.
        /// </summary>
        [DispId(5)]
        TorreDex.VdConstPen PenStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(20)]
        bool Frozen { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }
        [DispId(300)]
        bool Lock { [MethodImpl(MethodImplOptions.InternalCall), DispId(300)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(300)] set; }
        /// <summary>
        /// 0x3e9 is 1001. vdLayers.Start also uses 1001, which is harmless because DispIds only
        /// need to be unique within one interface.
        /// </summary>
        [DispId(0x3e9)]
        TorreDex.VdConstLineWeight LineWeight { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The same vtable-order and IID rules as vdLayer apply. After the shared header members,
    /// vdLayout adds view, camera and display members.
    /// </summary>
    [ComImport, Guid("FD34524F-20D5-44DA-89FF-853553834068"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdLayout : vdPrimary
    {
        [DispId(5000)]
        int objectptr { [MethodImpl(MethodImplOptions.InternalCall), DispId(5000), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }
        [DispId(1)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        string type { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(0x36)]
        string Handle { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(100)]
        TorreDex.vdXProperties XProperties { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// GetBoundingBox is a method whose result is marshaled from a VARIANT. The managed caller
        /// gets a plain object whose runtime type is chosen by the native side, and must inspect or
        /// cast it before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();

        [DispId(0x10)]
        TorreDex.vdEntities Entities { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x11)]
        string Name { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ViewCenter, Limits, Axis3DRotations and TargetPoint are VARIANT-typed in both
        /// directions. The getter yields an object, and the setter marshals whatever object is
        /// assigned as a VARIANT, so the managed value passed must convert to a VARIANT the native
        /// side accepts.
        /// </summary>
        [DispId(0x12)]
        object ViewCenter { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x13)]
        double ViewSize { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The setter marks its argument In and passes it as a COM interface pointer. A vdViewport
        /// obtained from this object model goes back as its native pointer.
        /// </summary>
        [DispId(0xfa0)]
        TorreDex.vdViewport ActiveViewPort { [DispId(0xfa0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface), In] [DispId(0xfa0), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DispIds 0xfa0 through 0xfaa (4000 to 4010) run in sequence here. Sections is 0xfae
        /// (4014) and BkColorEx is 0xff5 (4085). Gaps do not matter, because late binding looks
        /// members up by number, not by position.
        /// </summary>
        [DispId(0xfa1)]
        TorreDex.VdConstSpaceMode SpaceMode { [DispId(0xfa1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfae)]
        TorreDex.vdSectionClips Sections { [DispId(0xfae), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xfa2)]
        object Limits { [DispId(0xfa2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [DispId(0xfa2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfa3)]
        TorreDex.vdPrint Printer { [DispId(0xfa3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xfa4)]
        object Axis3DRotations { [DispId(0xfa4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [DispId(0xfa4), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfa5)]
        object TargetPoint { [DispId(0xfa5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [DispId(0xfa5), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfa6)]
        TorreDex.VdConstDrawMode View3DMode { [DispId(0xfa6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa6), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfa7)]
        TorreDex.VdConstShowEdge showEdge { [DispId(0xfa7), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfa7)] set; }
        [DispId(0xfa8)]
        double LensAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfa8)] get; [DispId(0xfa8), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfa9)]
        double FocalLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfa9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfa9)] set; }
        [DispId(0xfaa)]
        TorreDex.VdConstPerspectiveMod PerspectiveMod { [DispId(0xfaa), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfaa), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// BkColorEx is get-only like vdLayer.PenColor, so changes go through the returned
        /// vdColor's own members.
        /// </summary>
        [DispId(0xff5)]
        TorreDex.vdColor BkColorEx { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xff5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Inheriting IEnumerable lets C# foreach walk the collection directly. Besides enumeration,
    /// layers are reached through the indexer, FindName, and the Start, Last, Next and Previous
    /// getters.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("60BF1995-8DDB-45E2-A825-316BBDEAEBB2")]
    public interface vdLayers : vdObject, IEnumerable
    {
        /// <summary>
        /// The new modifier hides the vdObject member of the same name so this interface declares
        /// its own slot. 0x1388 equals 5000, the number used for objectptr on vdLayer and vdLayout.
        /// </summary>
        [DispId(0x1388)]
        new int objectptr { [DispId(0x1388), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }
        /// <summary>
        /// Start, Last, Next and Previous take no argument. Whatever element Next and Previous are
        /// relative to is therefore held inside the native collection object, not by the caller.
        /// </summary>
        [DispId(0x3e9)]
        TorreDex.vdLayer Start { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ea)]
        TorreDex.vdLayer Last { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ed)]
        TorreDex.vdLayer Next { [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ee)]
        TorreDex.vdLayer Previous { [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// SetPosition takes a vdLayer interface pointer. It reports its outcome as a bool
        /// marshaled from VARIANT_BOOL, and that value is the only signal of whether the native
        /// side accepted the element.
        /// </summary>
        [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetPosition([In, MarshalAs(UnmanagedType.Interface)] TorreDex.vdLayer entity);
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so late-bound clients can index the
        /// collection directly. The valid index range, and whether it starts at 0 or 1, is set by
        /// the native implementation.
        /// </summary>
        [DispId(0)]
        TorreDex.vdLayer this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT returned by the
        /// native object as a managed IEnumerator, so foreach yields plain objects that callers
        /// cast to vdLayer. FHidden and FRestricted keep it out of browsers and scripting views.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Count, the indexer and FindName all read the native collection on each call. A value
        /// read earlier can go stale if the collection changes.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// FindName looks a layer up by a name passed in as a BSTR. What comes back when no layer
        /// matches is decided by the native implementation.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TorreDex.vdLayer FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// vdLayouts has the same shape and DispIds as vdLayers but yields vdLayout elements. Code
    /// written against one collection maps member for member onto the other.
    /// </summary>
    [ComImport, Guid("3CE965A9-4425-40E5-A999-D05470BBE3E3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdLayouts : vdObject, IEnumerable
    {
        /// <summary>
        /// Like vdLayers.objectptr, this hides the vdObject member with new and uses 0x1388, which
        /// is 5000.
        /// </summary>
        [DispId(0x1388)]
        new int objectptr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1388), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }
        [DispId(0x3e9)]
        TorreDex.vdLayout Start { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ea)]
        TorreDex.vdLayout Last { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ed)]
        TorreDex.vdLayout Next { [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ee)]
        TorreDex.vdLayout Previous { [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetPosition([In, MarshalAs(UnmanagedType.Interface)] TorreDex.vdLayout entity);
        /// <summary>
        /// DISPID_VALUE makes this indexer the default member for late-bound callers, with the
        /// index range set by the native side.
        /// </summary>
        [DispId(0)]
        TorreDex.vdLayout this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The EnumeratorToEnumVariantMarshaler adapts the native IEnumVARIANT, so foreach over
        /// vdLayouts yields objects to cast to vdLayout.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// FindName looks a layout up by a BSTR name. Its result for an unknown name comes from the
        /// native implementation.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TorreDex.vdLayout FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}

namespace TorreDex
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #pragma warning disable 108
    /// <summary>
    /// COM interop view of a viewport; TypeLibType marks it dual and dispatchable, so each
    /// member is reached by its DispId. Member order and DispIds must match the type library
    /// exactly, since a mismatch calls the wrong slot without any compile error.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("19E0429E-3128-4DA7-AABA-6FB5DCABCFDB")]
    [ComImport]
    public interface vdViewport : vdFigure
    {
        /// <summary>
        /// FHidden marks this member hidden in the type library; it returns a raw native
        /// value as an int, so it is only meaningful inside the hosting process.
        /// </summary>
        [DispId(5000)]
        int objectptr {
            [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(5000), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The DispId appears on both the property and its accessor, and the two numbers must
        /// agree, because a late-bound call and an early-bound call could otherwise reach different
        /// slots.
        /// </summary>
        [DispId(1)]
        string Label {
            // BStr makes the interop marshaler turn the returned native BSTR into a managed
            // string, so callers get an ordinary string and do not free anything themselves.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(7)]
        string type {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(8)]
        int ID {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(54)]
        string Handle {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(54), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Returns a COM interface pointer that the runtime wraps as a vdXProperties, so reading
        /// this property is the way into the property collection declared below.
        /// </summary>
        [DispId(100)]
        vdXProperties XProperties {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2)]
        string LayerName {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(3)]
        VdConstHighLight HighLight {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(4)]
        vdColor PenColor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(5)]
        VdConstPen PenStyle {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(6)]
        double PenWidth {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(55)]
        double Thickness {
            [DispId(55), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// URL and ToolTip are the only members of this interface with setters, so they are the
        /// only viewport values that can be written through this view.
        /// </summary>
        [DispId(58)]
        string URL {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(58), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // In marks the value as passed into the native object only, so no changed value is
            // copied back to the caller.
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(58), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(59)]
        string ToolTip {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(60)]
        vdLayer LayerEntity {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1000)]
        double LineTypeScale {
            [DispId(1000), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1001)]
        VdConstLineWeight LineWeight {
            [DispId(1001), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// UnmanagedType.Struct marshals the result as a VARIANT and surfaces it as object, so
        /// callers must check and cast its runtime type before use; the same holds for the other
        /// object-typed members.
        /// </summary>
        [DispId(300)]
        object Center {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(300), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(301)]
        double width {
            [DispId(301), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(302)]
        double height {
            [DispId(302), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(303)]
        string ClipObjHandle {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(303), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(304)]
        object Axis3DRotations {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(304), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(305)]
        object TargetPoint {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(305), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(306)]
        VdConstDrawMode View3DMode {
            [DispId(306), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(307)]
        VdConstShowEdge showEdge {
            [DispId(307), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(308)]
        object ViewCenter {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(308), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(309)]
        double ViewSize {
            [DispId(309), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Like the point values, this list comes back as an untyped VARIANT, so the interface does
        /// not fix the element type.
        /// </summary>
        [DispId(310)]
        object FrozenLayerList {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(310), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(4014)]
        vdSectionClips Sections {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4014), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(4085)]
        vdColor BkColorEx {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4085), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Declares a collection of extended properties that can be read in three ways: by index, with
    /// foreach through the enumerator, or through the Start, Last, Next, Previous and SetPosition
    /// members.
    /// </summary>
    [Guid("E01628FD-2DBC-442C-9924-D4641BF1BEBE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface vdXProperties : vdObject, System.Collections.IEnumerable
    {
        [DispId(5000)]
        int objectptr {
            [DispId(5000), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Start, Last, Next and Previous are getters with no arguments, so every read is a
        /// separate dispatch call and any position they depend on is held by the native object.
        /// </summary>
        [DispId(1001)]
        vdXProperty Start {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1001), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1002)]
        vdXProperty Last {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1002), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1005)]
        vdXProperty Next {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1006)]
        vdXProperty Previous {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1006), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Passes the given property as an interface pointer; the bool result and what a false
        /// result means are decided on the native side.
        /// </summary>
        [DispId(1007), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetPosition([In, MarshalAs(UnmanagedType.Interface)] vdXProperty entity);
        /// <summary>
        /// DispId 0 is the COM default value slot, so late-bound callers can index the collection
        /// directly; the index is a 32-bit int.
        /// </summary>
        [DispId(0)]
        vdXProperty this[[In] int Index] {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId -4 is the COM NewEnum slot; the custom marshaler wraps the native IEnumVARIANT as
        /// a .NET IEnumerator so foreach works. FRestricted and FHidden mark it restricted and hidden.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Count is fetched by a dispatch call on each read, so a loop that tests it on every pass
        /// makes one COM call per iteration.
        /// </summary>
        [DispId(1)]
        int Count {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Takes a name as a BSTR and returns a second vdXProperties collection rather than a
        /// single item.
        /// </summary>
        [DispId(102), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdXProperties GetFilterData([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Returns a single vdXProperty for the given name; the result is an interface pointer and
        /// may be null.
        /// </summary>
        [DispId(103), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdXProperty FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
    
    /// <summary>
    /// Declares one extended property; DefaultMember("Name") together with DispId 0 on Name makes
    /// the name its default value for late-bound callers.
    /// </summary>
    [Guid("0E4984A7-3086-4258-AB9A-9893E612D09E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport, DefaultMember("Name")]
    public interface vdXProperty : vdObject
    {
        [DispId(5000)]
        int objectptr {
            [DispId(5000), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0)]
        string Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Value comes back as a VARIANT boxed in object, so its managed type depends on the stored
        /// data and can be checked against the type property below.
        /// </summary>
        [DispId(1)]
        object Value {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2)]
        VdConstXPropType type {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Declares a matrix whose operations change the native matrix in place and return nothing, so
    /// the order of calls sets the order in which transforms are combined.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("59E629C2-E1EE-4409-AA75-9309F5A4ED27")]
    public interface vdmatrix : System.Collections.IEnumerable
    {
        /// <summary>
        /// The two indices are short, which marshals as a 16-bit integer, so int row and column
        /// values need an explicit cast; the indexer is the default member and can be set.
        /// </summary>
        [DispId(0)]
        double this[[In] short Index0, [In] short Index1] {
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Takes no arguments and returns nothing; the state it leaves the matrix in is set by the
        /// native object.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Init();
        /// <summary>
        /// Each rotation changes this matrix and returns nothing, so calling RotateX and then
        /// RotateY can give a different result from the reverse order.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void RotateX([In] double rotvalue);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void RotateY([In] double rotvalue);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void RotateZ([In] double rotvalue);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void Translate([In] double dx, [In] double dy, [In] double dz);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleMatrix([In] double xValue, [In] double yValue, [In] double zvalue);
        /// <summary>
        /// Passes the other matrix as an interface pointer and updates only this one in place.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void Mult([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        /// <summary>
        /// Inverts this matrix in place; since it returns nothing, keep a copy first if the
        /// original values are still needed.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void Inverse();
        [DispId(15)]
        vdxyz Rotations {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// 0x10 and 0x11 are 16 and 17 written in hex, which carry on the run of DispIds from 7
        /// through 15.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void ExtrudeMatrix([In] double extrutionX, [In] double extrutionY, [In] double extrutionZ);
        /// <summary>
        /// Takes a point as a VARIANT and returns the transformed point as a new VARIANT.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object TransformPt([In, MarshalAs(UnmanagedType.Struct)] object point);
    }

    /// <summary>
    /// Declares a three-component point that can be read or written as a whole through Value or one
    /// component at a time through x, y and z.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("DD498204-D5C3-418D-9EF1-06B10020843E")]
    [ComImport]
    public interface vdxyz
    {
        /// <summary>
        /// Value reads and writes all three components as one VARIANT, so a single dispatch call
        /// replaces three calls to the component properties.
        /// </summary>
        [DispId(7)]
        object Value {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(5)]
        VdConstXYZFlag flag {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(1)]
        double x {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(2)]
        double y {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        double z {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Applies the given matrix to this point in place, the point-side counterpart of
        /// vdmatrix.TransformPt, which returns a new value instead.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Transformby([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        /// <summary>
        /// Sets x, y and z in one dispatch call, where setting each property separately would take
        /// three calls.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void SetValueEx([In] double x, [In] double y, [In] double z);
    }

}
#pragma warning restore 108

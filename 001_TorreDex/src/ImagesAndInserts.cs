#pragma warning disable 1591

namespace TorreDex
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    /// <summary>
    /// Declared dual so one interface serves both vtable calls from early-bound clients and
    /// IDispatch calls keyed by the DispId numbers below. The runtime builds a COM import
    /// interface's vtable only from the members it declares itself, not from the interfaces it
    /// extends, so the full member list is repeated here and declaration order is slot order;
    /// moving, adding or removing a member shifts every later slot.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("DE5D46B9-81F8-4C36-86C1-AA85426A0056")]
    public interface vdImage : vdRect
    {
        /// <summary>
        /// FHidden keeps this out of type-library browsers but it stays callable; DispId 5000 must
        /// match the server's number for late-bound calls to reach it, and the int return fixes the
        /// value at 32 bits on the managed side.
        /// </summary>
        [DispId(5000)]
        int objectptr
        {
            [DispId(5000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// With no setter declared there is no slot to write through; the returned BSTR is
        /// converted to a managed string by the marshaler, which also frees the native copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string type
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle
        {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        vdXProperties XProperties
        {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Enum-typed members like this travel as their underlying integer, so a value the server
        /// sends outside the declared VdConstHighLight names still arrives, as an unnamed enum
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        VdConstHighLight HighLight
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Comes back as an interface pointer wrapped in a runtime callable wrapper, so the result
        /// is another live COM object rather than a copied value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        vdColor PenColor
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        VdConstPen PenStyle
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness
        {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The setter follows its getter and takes the next vtable slot; both share DispId 58, so
        /// IDispatch tells them apart by the property-put flag, not by number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL
        {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The [In] BSTR parameter is built from the managed string for the duration of the
            // call only; the marshaler owns and frees that copy afterwards.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip
        {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        vdLayer LayerEntity
        {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale
        {
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VdConstLineWeight LineWeight
        {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means the server hands back a VARIANT, which
        /// the marshaler converts to whatever managed type it holds; the declaration does not fix
        /// that type, so callers must check or cast the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object InsertionPoint
        {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(5047)]
        vdColor FillBkColor
        {
            [System.Runtime.InteropServices.DispIdAttribute(5047)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5048)]
        vdColor FillColor
        {
            [System.Runtime.InteropServices.DispIdAttribute(5048)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5045)]
        VdConstFill FillMode
        {
            [System.Runtime.InteropServices.DispIdAttribute(5045)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5046)]
        string hatchBlock
        {
            [System.Runtime.InteropServices.DispIdAttribute(5046)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        double hatchScale
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// These are doubles, unlike the int width and height of vdImageDef, so code moving values
        /// between the two needs an explicit conversion; DispIds 25 and 27 mean Count and
        /// GetNumOfAttributes on vdInsert instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        double width
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        double height
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds are scoped per interface: a late-bound call with 300 returns this Rotation on an
        /// image but Zscale on an insert, while an insert's Rotation answers to 23.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        double Rotation
        {
            [System.Runtime.InteropServices.DispIdAttribute(300)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        double hatchAngle
        {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        string ImageFileName
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        VdConstImg Display
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        double ImageScale
        {
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// DispId 0 is DISPID_VALUE, so giving it to Name makes Name the value IDispatch callers get
    /// when they read the object itself, and DefaultMember tells .NET reflection the same.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("2CC58E9A-A288-4A0C-AE4C-27DB521219CD")]
    [DefaultMember("Name")]
    public interface vdImageDef
    {
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Integer dimensions on the definition, distinct members from the double width and height
        /// on vdImage even though the names match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int width
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int height
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int NumColors
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int Transparency
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Success comes back in the bool, which COM interop marshals as a VARIANT_BOOL by default;
        /// PreserveSig is not set, so a failing HRESULT from the server is turned into a thrown
        /// exception instead, and callers need to handle both a false return and an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool ExportToFile(
                    [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int Quality
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Exposes lookup by position and by name plus a Count, with no members for adding or removing
    /// definitions, and it does not extend IEnumerable, so foreach cannot walk it directly; loop
    /// over the indexer with Count instead.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("6BD02B6E-D81C-4F0E-A9CC-BBC81E7DA635")]
    public interface vdImages
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound code; bounds are not
        /// checked in managed code, so an index the server rejects surfaces through its HRESULT as
        /// an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        vdImageDef this[
                    [In] int Index]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }


        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The name goes over as a temporary BSTR; the returned definition, like the indexer's, is
        /// a live COM object wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdImageDef FindName(
                    [In, MarshalAs(UnmanagedType.BStr)] string ImageFileName);
    }
    
    /// <summary>
    /// Also dual and, like vdImage, repeats its members in full so the vtable lines up; IEnumerable
    /// is listed so C# foreach can walk an insert, with the enumeration supplied by the
    /// DISPID_NEWENUM member below rather than by managed code.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("03A25C33-1E9C-407A-A71E-03894645C8F1")]
    public interface vdInsert : vdFigure, IEnumerable
    {
        /// <summary>
        /// Same DispId and hidden flag as vdImage.objectptr, but the two declarations are
        /// independent, so editing one leaves the other unchanged.
        /// </summary>
        [DispId(5000)]
        int objectptr
        {
            [DispId(5000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string type
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle
        {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        vdXProperties XProperties
        {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        VdConstHighLight HighLight
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        vdColor PenColor
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        VdConstPen PenStyle
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness
        {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL
        {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip
        {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        vdLayer LayerEntity
        {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale
        {
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VdConstLineWeight LineWeight
        {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IndexerName("Attribute") makes this indexer appear to reflection and other .NET
        /// languages as a property named Attribute while C# still writes insert[i]; DispId 0 makes
        /// it the default member for late-bound callers, each index yielding a vdAttrib.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Attribute")]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        vdAttrib this[
                    [In] int Index]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// Same DispId and VARIANT return as vdImage.InsertionPoint, so code handling either entity
        /// can read it the same way, with the same casting rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object InsertionPoint
        {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Xscale, Yscale and the Zscale at the end are separate reads, each a call across the COM
        /// boundary, so reading all three costs three round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        double Xscale
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        double Yscale
        {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Rotation answers to DispId 23 here but 300 on vdImage, so late-bound code cannot reuse
        /// one number for both entity kinds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        double Rotation
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string BlockName
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the standard id COM uses for collection enumeration, and
        /// FRestricted with FHidden keeps it out of scripting browsers. The custom marshaler wraps
        /// the server's IEnumVARIANT as a managed IEnumerator, which is what lets this method
        /// satisfy IEnumerable and lets foreach work; each item arrives as an object and must be
        /// cast.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler," +
            " CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        /// <summary>
        /// Count returns int while GetNumOfAttributes returns short; they are separate server calls
        /// and nothing in these declarations ties their values together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The short return caps the count at 32767 on the managed side and matches the short index
        /// that GetAttribTagItem takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        short GetNumOfAttributes();
        
        /// <summary>
        /// Gives one tag string per short index, which the server validates; a tag is the string
        /// GetAttribValue accepts, so reading every attribute this way takes two calls per item.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribTagItem(
                    [In] short Index);
                    
        /// <summary>
        /// Looks a value up by tag text instead of position; both the BSTR argument and the BSTR
        /// result are copies the marshaler creates and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribValue(
                    [In, MarshalAs(UnmanagedType.BStr)] string TagString);
        
        /// <summary>
        /// DispId 300 here is the number vdImage gives Rotation; because ids are per interface, a
        /// late-bound call with 300 on an insert returns this scale.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        double Zscale
        {
            [System.Runtime.InteropServices.DispIdAttribute(300)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591

/*
 * Declares managed views of COM dual interfaces so the program can read figure, ellipse,
 * entity-collection and hatch-pattern objects implemented outside managed code. Each interface is
 * ComImport, so the runtime routes every call to the COM object, through vtable slots for
 * early-bound calls or IDispatch with the DispIds for late-bound ones; nothing here has a managed
 * body. vdEllipse and vdFigure expose drawing attributes, vdEntities holds vdFigure items
 * reachable by index, name, parameterless navigation properties or foreach, and vdHatchPatterns
 * holds vdHatchPattern items reachable by index or name. Strings cross as BSTRs and untyped
 * results as VARIANTs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TorreDex
{
    
    
    /// <summary>
    /// The Guid is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this type, so it must match the server's interface exactly or the cast fails.
    /// </summary>
    [Guid("1A785DAE-DF69-4237-B909-F196F6229F65")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface vdEllipse : vdFigure
    {
        
        /// <summary>
        /// The getter is marked FHidden, which only hides it from type-library browsers; managed
        /// code can still call it.
        /// </summary>
        [DispId(5000)]
        int objectptr
        {
            // InternalCall together with ComImport tells the runtime to supply the body, which
            // forwards the call to the COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        [DispId(1)]
        string Label
        {
            // The returned BSTR is converted by the marshaler into a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(7)]
        string type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(8)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        
        [DispId(54)]
        string Handle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(100)]
        vdXProperties XProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2)]
        string LayerName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        VdConstHighLight HighLight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        vdColor PenColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5)]
        VdConstPen PenStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        double PenWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        
        [DispId(55)]
        double Thickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }
        
        [DispId(58)]
        string URL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // URL is one of only two properties on this interface with a setter; In marks the BSTR
            // as passed one way into the COM object, so nothing is copied back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(59)]
        string ToolTip
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // ToolTip is settable in the same one-way manner as URL; every other property here is
            // read-only through this interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(60)]
        vdLayer LayerEntity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1000)]
        double LineTypeScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            get;
        }
        
        [DispId(1001)]
        VdConstLineWeight LineWeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            get;
        }
        
        /// <summary>
        /// The value comes back as a VARIANT unpacked into object, so callers must cast it to
        /// whatever type the COM object places in it.
        /// </summary>
        [DispId(20)]
        object CenterPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Both fill colors are returned as vdColor interface pointers rather than plain values.
        /// </summary>
        [DispId(5047)]
        vdColor FillBkColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5047)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5048)]
        vdColor FillColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5048)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// FillMode, FillBkColor, FillColor and hatchBlock have DispIds in the 5045 to 5048 range
        /// but sit between other members; early-bound calls follow this declaration order while
        /// late-bound calls follow the DispIds, so both must agree with the server's type library.
        /// </summary>
        [DispId(5045)]
        VdConstFill FillMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5045)]
            get;
        }
        
        /// <summary>
        /// EndAngle is declared before StartAngle, and that order, not the DispIds 25 and 26,
        /// decides their vtable slots.
        /// </summary>
        [DispId(25)]
        double EndAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }
        
        [DispId(26)]
        double StartAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }
        
        /// <summary>
        /// hatchBlock, hatchScale and hatchAngle are spread out in the declaration order;
        /// hatchAngle sits last with DispId 1002.
        /// </summary>
        [DispId(5046)]
        string hatchBlock
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5046)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(28)]
        double hatchScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
        }
        
        /// <summary>
        /// MajorLength, MinorLength and MajorAngle use DispIds 29, 30 and 31 and keep the same
        /// order in the vtable.
        /// </summary>
        [DispId(29)]
        double MajorLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
        }
        
        [DispId(30)]
        double MinorLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }
        
        [DispId(31)]
        double MajorAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }
        
        [DispId(1002)]
        double hatchAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1002)]
            get;
        }
    }
    
    /// <summary>
    /// Also implementing IEnumerable lets C# foreach run over the collection through GetEnumerator
    /// below.
    /// </summary>
    [Guid("711D27E6-13BA-43CF-8BFC-D9B1490683A5")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface vdEntities : vdObject, System.Collections.IEnumerable
    {
        
        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// Start and Last take no argument and return a vdFigure interface pointer.
        /// </summary>
        [DispId(1001)]
        vdFigure Start
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1002)]
        vdFigure Last
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Next and Previous take no argument, so the figure they return is chosen from state held
        /// inside the collection object, not from anything the caller passes.
        /// </summary>
        [DispId(1005)]
        vdFigure Next
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1006)]
        vdFigure Previous
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// SetPosition passes a figure interface pointer in and returns the server's answer as a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1007)]
        bool SetPosition([In(), MarshalAs(UnmanagedType.Interface)] vdFigure entity);
        
        /// <summary>
        /// DispId 0 is the default-member ID, so late-bound callers that index the object without a
        /// member name reach this indexer.
        /// </summary>
        [DispId(0)]
        vdFigure this[[In()] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard ID for a collection enumerator; the custom marshaler wraps the
        /// IEnumVARIANT the server returns into a managed IEnumerator, which is what lets foreach
        /// work, and the restricted and hidden flags keep it out of type-library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler," +
            " CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Count is read-only here; the collection exposes no add or remove members.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// The name travels as a one-way BSTR, and the match comes back as a vdFigure interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdFigure FindName([In(), MarshalAs(UnmanagedType.BStr)] string Name);
    }
    
    /// <summary>
    /// Base figure view; interfaces that derive from it, such as vdEllipse, repeat these members in
    /// this same order, so any change here must be mirrored in them to keep their vtable slots
    /// aligned.
    /// </summary>
    [Guid("6CE6DD6C-4001-4759-9EA3-5B473F9C57AB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface vdFigure : vdPrimary
    {
        
        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// Label uses DispId 1 here and in vdEllipse, so late-bound calls reach the same member on
        /// either interface.
        /// </summary>
        [DispId(1)]
        string Label
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(7)]
        string type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(8)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        
        [DispId(54)]
        string Handle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(100)]
        vdXProperties XProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2)]
        string LayerName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        VdConstHighLight HighLight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        vdColor PenColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5)]
        VdConstPen PenStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        double PenWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        
        [DispId(55)]
        double Thickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }
        
        [DispId(58)]
        string URL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(59)]
        string ToolTip
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(60)]
        vdLayer LayerEntity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// LineTypeScale and LineWeight carry DispIds 1000 and 1001, but as the last two members
        /// they also take the last two slots of this interface.
        /// </summary>
        [DispId(1000)]
        double LineTypeScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            get;
        }
        
        [DispId(1001)]
        VdConstLineWeight LineWeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            get;
        }
    }
    
    /// <summary>
    /// DefaultMemberAttribute names Name as the default member, matching its DispId of 0, the ID
    /// COM uses for a default value.
    /// </summary>
    [Guid("4840366E-8F27-4C00-B933-16BABD2E9A44")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [DefaultMemberAttribute("Name")]
    public interface vdHatchPattern
    {
        
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The pattern lines come back as a VARIANT in an object, so callers must cast the result
        /// to the type the server stores.
        /// </summary>
        [DispId(1)]
        object PatternLines
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
    }
    
    /// <summary>
    /// Unlike vdEntities, this interface does not implement IEnumerable and declares no enumerator,
    /// so code walks it with the indexer and Count instead of foreach.
    /// </summary>
    [Guid("1EE8A862-4541-4F65-A14B-6F5A5F0AD0E7")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface vdHatchPatterns
    {
        
        /// <summary>
        /// DispId 0 makes this indexer the default member for late-bound callers, as in vdEntities.
        /// </summary>
        [DispId(0)]
        vdHatchPattern this[[In()] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Count is the only size information exposed, so index loops should be bounded by it.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// FindName sends the pattern name as a one-way BSTR and returns the matching
        /// vdHatchPattern interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdHatchPattern FindName([In(), MarshalAs(UnmanagedType.BStr)] string PatternName);
    }
}

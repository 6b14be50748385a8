#pragma warning disable 1591

namespace TorreDex {
    /// <summary>
    /// ComImport means the runtime never looks for a managed implementation. Casting a COM object
    /// to vdAttrib works only if the object answers QueryInterface for the GUID given here. FDual
    /// marks a dual interface, reachable both through vtable slots and through IDispatch.
    /// FNonExtensible marks its member set as fixed, so IDispatch does not resolve extra names at
    /// run time. With no InterfaceType attribute the runtime also treats the interface as dual, so
    /// vtable slots follow the IDispatch methods in the order the members are declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6381124C-C948-421B-AB7C-7187519CB88C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface vdAttrib : TorreDex.vdText {
        
        /// <summary>
        /// The runtime builds this interface's vtable only from the members declared here, in this
        /// order, and does not take slots from vdText. Moving, inserting or deleting any member
        /// shifts every later slot and sends early-bound calls to the wrong native function. The
        /// dispatch ID 5000 repeats on the getter because the getter is what IDispatch actually
        /// invokes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            // FHidden keeps objectptr out of type-library browsers and member listings but does
            // not block calls. InternalCall says the runtime's COM call path supplies the body.
            // The value comes back as a plain 32-bit int with no further marshaling.
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// Label is getter-only, so this interface has no property-put slot for it and any
        /// assignment fails to compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            // MarshalAs BStr tells the marshaler to read the returned BSTR into a new .NET string
            // and then free the BSTR, so callers never manage that native memory.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each interface has its own dispatch-ID numbering. ID 7 here is unrelated to ID 7 on any
        /// other interface, and late-bound callers resolve it by name against this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string type {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ID returns a 32-bit int straight from the COM object, with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Handle comes back as a string, not a number, so comparisons on it are string
        /// comparisons.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Interface marshaling wraps the returned pointer in a runtime callable wrapper typed as
        /// vdXProperties. A null pointer from the COM side arrives as a null reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        TorreDex.vdXProperties XProperties {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// LayerName gives the layer as text, while LayerEntity further down gives it as a vdLayer
        /// object. The two reach the COM object through separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Enum-typed properties travel as their underlying integer. A value from the native side
        /// with no named member in VdConstHighLight still arrives unchanged, so switch statements
        /// over it need a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        TorreDex.VdConstHighLight HighLight {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PenColor returns a wrapper for a separate COM object of type vdColor, not a copy of
        /// color values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        TorreDex.vdColor PenColor {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PenStyle, like HighLight, is an enum read back as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        TorreDex.VdConstPen PenStyle {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Double properties pass as 8-byte floating-point values with no conversion on either
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Thickness uses dispatch ID 55, next to Handle's 54. The IDs are not contiguous across
        /// the interface, so never derive one from another.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// URL is one of only two properties on vdAttrib with a setter. The getter and setter share
        /// dispatch ID 58, and IDispatch tells them apart by the property-get or property-put flag
        /// of the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL {
            // The returned BSTR becomes a managed string, and the marshaler frees the native copy.
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // For the setter, the In and BStr attributes make the marshaler build a BSTR from the
            // managed string for the length of the call and free it afterwards. The managed string
            // is never changed.
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ToolTip follows the same get/set pattern as URL under dispatch ID 59.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Its setter passes the string in as a temporary BSTR, exactly as the URL setter does.
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// LayerEntity returns an interface wrapper, which is null if the COM object returns a null
        /// pointer. Test it before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        TorreDex.vdLayer LayerEntity {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// LineTypeScale (1000) and LineWeight (1001) sit in their own range of dispatch IDs. On
        /// vdBlock, 1001 belongs to an unrelated member, Start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale {
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// LineWeight arrives as the underlying integer of VdConstLineWeight.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        TorreDex.VdConstLineWeight LineWeight {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// InsertionPoint is typed object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object InsertionPoint {
            // UnmanagedType.Struct on an object return means a VARIANT. The runtime turns it into
            // whatever managed type matches its type tag; for instance, a SAFEARRAY of doubles
            // becomes double[]. Check the runtime type before casting.
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The lowercase name height has no bearing on the vtable slot. Only declaration order and
        /// dispatch ID 21 link it to native code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        double height {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Rotation is a read-only double. The units are not defined by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        double Rotation {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// StyleName returns a freshly allocated managed string on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        string StyleName {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// TextString and TagString further down are separate members with their own dispatch IDs,
        /// 24 and 30.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string TextString {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// VerJustify and HorJustify are two independent enum reads, each a separate call into the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        TorreDex.VdConstVerJust VerJustify {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// HorJustify uses dispatch ID 26, right after VerJustify's 25.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        TorreDex.VdConstHorJust HorJustify {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// flag is typed as VdConstTextstyleFlag. Its raw integer may combine bits that match no
        /// single named member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3782)]
        TorreDex.VdConstTextstyleFlag flag {
            [System.Runtime.InteropServices.DispIdAttribute(3782)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// WidthFactor returns a double directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3783)]
        double WidthFactor {
            [System.Runtime.InteropServices.DispIdAttribute(3783)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AlignmentPoint, like InsertionPoint, returns a VARIANT converted by type tag, so the
        /// same cast checks apply.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3784)]
        object AlignmentPoint {
            [System.Runtime.InteropServices.DispIdAttribute(3784)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// In COM interop a bool return defaults to VARIANT_BOOL, a 2-byte value where -1 means
        /// true and 0 means false. The marshaler maps it to a .NET bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4027)]
        bool InVisibleMode {
            [System.Runtime.InteropServices.DispIdAttribute(4027)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ValueString, PromptString and TagString are getter-only, dispatch IDs 28 to 30, each
        /// marshaled from BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        string ValueString {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PromptString uses dispatch ID 29.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        string PromptString {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// TagString, the last slot of vdAttrib, uses dispatch ID 30. Any new member must go after
        /// it to keep the existing slots in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        string TagString {
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// vdBlock inherits System.Collections.IEnumerable as well as vdPrimary, so a foreach over a
    /// block compiles and runs through the GetEnumerator declared below. A typed loop variable such
    /// as vdFigure makes foreach cast each element and throw if one does not match.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("158C9ECA-3DD4-4C15-A815-BDEE00E97F2A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface vdBlock : TorreDex.vdPrimary, System.Collections.IEnumerable {
        
        /// <summary>
        /// objectptr repeats the hidden dispatch ID 5000 used on vdAttrib and again heads the
        /// declared slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// Label here also uses dispatch ID 1. On vdBlocks, ID 1 belongs to Count, which shows that
        /// the numbering is per interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// type returns a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string type {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ID is a 32-bit int read directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Handle is returned as a string, as on vdAttrib.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XProperties returns an interface wrapper, or null for a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        TorreDex.vdXProperties XProperties {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Start, Last, Next and Previous are getter-only properties returning vdFigure wrappers.
        /// Nothing is cached on the managed side, so each read is a new call into the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        TorreDex.vdFigure Start {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Last uses dispatch ID 1002; IDs 1003 and 1004 are not declared on this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        TorreDex.vdFigure Last {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Next returns a wrapper, or null when the COM side returns a null pointer. Loops that
        /// follow it must test for null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        TorreDex.vdFigure Next {
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Previous mirrors Next under dispatch ID 1006.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        TorreDex.vdFigure Previous {
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SetPosition passes the figure's interface pointer in and returns a VARIANT_BOOL mapped
        /// to bool. A figure from another source still reaches the COM object, which decides the
        /// result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SetPosition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TorreDex.vdFigure entity);
        
        /// <summary>
        /// Dispatch ID 0 is the standard DISPID_VALUE, so late-bound clients treat this indexer as
        /// the default member. C# sees it as this[int]. The index is not range-checked on the
        /// managed side, so an out-of-range index gets whatever the COM object returns or raises.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        TorreDex.vdFigure this[[System.Runtime.InteropServices.In()] int Index] {
            // Each indexed read returns a new or reused wrapper for the native figure and goes
            // through one COM call.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Name is getter-only here and uses dispatch ID 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// origin returns a VARIANT, converted to a managed object according to its type tag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        object origin {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch ID -4 is the standard DISPID_NEWENUM. The COM object returns an IEnumVARIANT,
        /// and EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator. FRestricted and FHidden
        /// keep it out of browsable members. The marshaler type name is split across two
        /// concatenated literals, so any edit must keep the joined text exactly the
        /// assembly-qualified name, or loading the marshaler fails when GetEnumerator is called.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Count here uses dispatch ID 18, while vdBlocks.Count uses 1, so late-bound code must
        /// query each interface separately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XrefPath returns a string marshaled from BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        string XrefPath {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XrefFlag arrives as the underlying integer of VdConstXrefFlag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        TorreDex.VdConstXrefFlag XrefFlag {
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XrefLayers returns a vdLayers collection wrapper, null for a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        TorreDex.vdLayers XrefLayers {
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XrefLayerControl takes no arguments and returns nothing managed. A failing HRESULT from
        /// the native call is turned by the runtime into an exception, usually COMException, so
        /// callers need try/catch if failure must not propagate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void XrefLayerControl();
        
        /// <summary>
        /// XrefReLoad is the last slot of vdBlock. New members must be added after it to keep
        /// earlier slots in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void XrefReLoad();
    }
    
    /// <summary>
    /// vdBlocks inherits vdObject and IEnumerable. Its own slots begin with objectptr and must stay
    /// in this order for early-bound calls to land on the right native functions.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5DB705B8-0FA5-4C23-982C-4A2A06BCDA3C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface vdBlocks : TorreDex.vdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// objectptr again uses hidden dispatch ID 5000.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// Start, Last, Next and Previous mirror vdBlock's members but return vdBlock instead of
        /// vdFigure, under the same dispatch IDs 1001, 1002, 1005 and 1006.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        TorreDex.vdBlock Start {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Last returns a vdBlock wrapper or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        TorreDex.vdBlock Last {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Next returns a fresh call result on each read; test it for null when looping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        TorreDex.vdBlock Next {
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Previous uses dispatch ID 1006.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        TorreDex.vdBlock Previous {
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SetPosition takes a vdBlock and returns a VARIANT_BOOL mapped to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SetPosition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TorreDex.vdBlock entity);
        
        /// <summary>
        /// The indexer is again the DISPID_VALUE default member, with no managed-side range check
        /// on Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        TorreDex.vdBlock this[[System.Runtime.InteropServices.In()] int Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// As on vdBlock, DISPID_NEWENUM plus the custom marshaler make foreach work. Here each
        /// element is expected to be a vdBlock.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Count uses dispatch ID 1 on this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// FindName sends Name as a temporary BSTR and returns a vdBlock wrapper. A null pointer
        /// from the COM side, however the native lookup reports a miss, arrives as null, so check
        /// the result before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TorreDex.vdBlock FindName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }
}
#pragma warning restore 1591

/*
 * Declares the managed face of a COM drawing control. VDViewClass is a ComImport coclass whose
 * members are all extern, so every call, property access and event subscription is forwarded by
 * the runtime to the COM object named by its class Guid, through the _DVdraw, VDView and
 * _DVdrawEvents_Event interfaces it implements. The enums and the Constants class supply the
 * numbers and strings passed to and from that object. No managed state is kept here; whatever
 * state exists lives in the native control. Enum members are plain int values, so they are cast to
 * int or short to match the parameter types the control declares.
 */
namespace TorreDex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid gives this enum its own type-library identity, and every enum below carries one for
    /// the same reason. Prn_Default is 0, so it is also default(PrinterFlag) and the value an unset
    /// field of this type holds.
    /// </summary>
    [Guid("EAFD4922-D56D-4cc0-8C11-6A42F5F3A817")]
    public enum PrinterFlag : int
    {
        Prn_Default = 0,
        Prn_DCBitmap = 1,
    }

    /// <summary>
    /// The string form of ComSourceInterfaces lists the outgoing interface names separated by null
    /// characters and ended by a double null; here only _DVdrawEvents is listed. Together with
    /// _DVdrawEvents_Event this lets the .NET events declared below connect to the control's
    /// outgoing COM events. ClassInterfaceType.None means no class interface is generated, so
    /// members are reached only through the implemented interfaces.
    /// </summary>
    [ComSourceInterfaces("TorreDex._DVdrawEvents\x0\x0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [Guid("85CAEBA4-F545-48c6-90BC-AEA124686727")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class VDViewClass : _DVdraw, VDView, _DVdrawEvents_Event
    {
        /// <summary>
        /// Every method here is extern with InternalCall: COM interop supplies the body and
        /// forwards the call to the native object, and PreserveSig keeps the signature exactly as
        /// declared. The DispId must match the control's own, because late-bound callers find
        /// members by that number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void Redraw();
        
        /// <summary>
        /// -552 is the stock OLE dispatch id for an About box, unlike the positive,
        /// control-specific ids used by the other methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Value crosses as a BSTR, as do all string parameters and returns marked BStr in this
        /// class; position is a plain int with no range checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3001)]
        public virtual extern void SetEventParamValue(int position, [MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// Index is a short while VdConstColor members are int, so callers cast:
        /// (short)VdConstColor.VdColorRed passes 1. RGBToVdColorIndex below performs the reverse
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3010)]
        public virtual extern int VdColorIndexToRGB(short Index);
        
        /// <summary>
        /// The colour components are passed by value; the index the control finds comes back
        /// through Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3011)]
        public virtual extern bool RGBToVdColorIndex(short RedValue, short GreenValue, short BlueValue, ref short Index);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(320)]
        public virtual extern void DoEvents();
        
        /// <summary>
        /// message is a short and wParam an int, and the method returns nothing, so the caller gets
        /// no result showing whether the message was handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4040)]
        public virtual extern void PostVdMessage(short message, int wParam);
        
        /// <summary>
        /// timerid is the caller's own key: KillTimer below takes the same id, and Timer is among
        /// the events this class exposes. Both parameters are plain ints with no checking on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4087)]
        public virtual extern void SetTimer(int timerid, int milliseconds);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4088)]
        public virtual extern void KillTimer(int timerid);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4084)]
        public virtual extern void FreezeEvents(bool bFreeze);

        /// <summary>
        /// The section name and the fallback string both go in as BSTRs and the result comes back
        /// as one. WriteUserValue below takes the same SectionName, so the two calls pair on that
        /// key.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4063)]
        public virtual extern string GetUserValue([MarshalAs(UnmanagedType.BStr)] string SectionName, [MarshalAs(UnmanagedType.BStr)] string defaultValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4064)]
        public virtual extern bool WriteUserValue([MarshalAs(UnmanagedType.BStr)] string SectionName, [MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// Operation, ApplicationName and Parameters go through as BSTRs and ShowCmd as a raw int;
        /// no enum in this file constrains ShowCmd.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5053)]
        public virtual extern bool VdShellExecute([MarshalAs(UnmanagedType.BStr)] string Operation, [MarshalAs(UnmanagedType.BStr)] string ApplicationName, [MarshalAs(UnmanagedType.BStr)] string Parameters, int ShowCmd);

        // The _DVdraw properties and the _DVdrawEvents_Event events, bound by the same DispIds.
        [DispId(2)] public virtual extern short PickSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// Unlike the methods above, these accessors carry only InternalCall, without PreserveSig.
        /// PickSize and CrossSize are short, so int values must be narrowed before assignment.
        /// </summary>
        [DispId(3)] public virtual extern short CrossSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)] public virtual extern short ScrollBar { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(5)] public virtual extern bool StatusBar { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        /// <summary>
        /// Both accessors marshal the text as a BSTR, one for the returned value and one for the
        /// assigned value.
        /// </summary>
        [DispId(6)] public virtual extern string PropFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(7)] public virtual extern string VdrawRes { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        /// <summary>
        /// Declared short although VdConstMouse is int, so assignment needs a cast:
        /// (short)VdConstMouse.VDIDC_CUSTOM sets 99, and VDIDC_NONE sets -1.
        /// </summary>
        [DispId(8)] public virtual extern short MousePointer { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        /// <summary>
        /// Passed as a COM interface pointer of the OLE picture type; MouseIconFile below is a
        /// separate, string-typed property.
        /// </summary>
        [DispId(9)] public virtual extern stdole.StdPicture MouseIcon { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        /// <summary>
        /// Read-only; -525 is the stock OLE dispatch id for ready state. vdReadyState at 4004 is a
        /// second read-only int, kept by the control as a separate member.
        /// </summary>
        [DispId(-525)] public virtual extern int ReadyState { [MethodImpl(MethodImplOptions.InternalCall), DispId(-525)] get; }
        /// <summary>
        /// Plain BSTR string property with a getter and setter; nothing on the managed side checks
        /// its content.
        /// </summary>
        [DispId(10)] public virtual extern string LicVAL { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }
        [DispId(11)] public virtual extern bool EnableToolTips { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }
        [DispId(12)] public virtual extern bool EnableURLs { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }
        /// <summary>
        /// Typed as an interface, so the getter hands back a COM reference to a vdCommand object
        /// and the setter passes one in.
        /// </summary>
        [DispId(13)] public virtual extern vdCommand CommandAction { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        /// <summary>
        /// String-typed, so a VdConstCodePage member cannot be assigned to it directly; callers
        /// must convert.
        /// </summary>
        [DispId(25)] public virtual extern string DwgCodePage { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] set; }
        /// <summary>
        /// Plain int with no range enforced on the managed side.
        /// </summary>
        [DispId(32)] public virtual extern int CurveResolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] set; }
        /// <summary>
        /// Returns the document object as a COM interface reference; the setter passes one back to
        /// the control.
        /// </summary>
        [DispId(3000)] public virtual extern vdDocument ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(3000)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3000)] set; }
        [DispId(3002)] public virtual extern int ActionValidates { [MethodImpl(MethodImplOptions.InternalCall), DispId(3002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3002)] set; }
        [DispId(3003)] public virtual extern vdUtility Utility { [MethodImpl(MethodImplOptions.InternalCall), DispId(3003)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3003)] set; }
        /// <summary>
        /// Read-only, like ReadyState above, and also an int.
        /// </summary>
        [DispId(4004)] public virtual extern int vdReadyState { [MethodImpl(MethodImplOptions.InternalCall), DispId(4004)] get; }
        [DispId(4005)] public virtual extern int IMGSaveSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(4005)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4005)] set; }
        /// <summary>
        /// Typed as VdConstUCSIcon directly, so the enum crosses as its underlying int without a
        /// cast.
        /// </summary>
        [DispId(4006)] public virtual extern VdConstUCSIcon ShowWCSAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(4006)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4006)] set; }
        [DispId(4007)] public virtual extern string version { [MethodImpl(MethodImplOptions.InternalCall), DispId(4007)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4007)] set; }
        [DispId(4039)] public virtual extern string LoadingInfo { [MethodImpl(MethodImplOptions.InternalCall), DispId(4039)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4039)] set; }
        /// <summary>
        /// Marshalled as UnmanagedType.Struct, that is as a VARIANT, so the getter yields a boxed
        /// value whose type depends on what the control put in it; callers must test the type
        /// before unboxing.
        /// </summary>
        [DispId(4097)] public virtual extern object CursorPos { [MethodImpl(MethodImplOptions.InternalCall), DispId(4097)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4097)] set; }
        /// <summary>
        /// Returns the actions object as a COM interface reference.
        /// </summary>
        [DispId(4098)] public virtual extern vdActions Actions { [MethodImpl(MethodImplOptions.InternalCall), DispId(4098)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4098)] set; }
        /// <summary>
        /// Plain int; no unit or range is enforced on the managed side.
        /// </summary>
        [DispId(4069)] public virtual extern int PanWaitTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(4069)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4069)] set; }
        /// <summary>
        /// Returns the palette object as a COM interface reference; the setter passes one in.
        /// </summary>
        [DispId(4095)] public virtual extern vdPalette Palette { [MethodImpl(MethodImplOptions.InternalCall), DispId(4095)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4095)] set; }
        [DispId(4119)] public virtual extern string MouseIconFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(4119)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4119)] set; }
        /// <summary>
        /// Plain int; no range is enforced on the managed side.
        /// </summary>
        [DispId(4023)] public virtual extern int ImageSaveQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(4023)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4023)] set; }
        /// <summary>
        /// The SB colour properties that follow each hold a vdColor interface reference under their
        /// own DispId, so assigning one replaces that reference on the control.
        /// </summary>
        [DispId(4024)] public virtual extern vdColor SBBKCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4024)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4024)] set; }
        [DispId(4025)] public virtual extern vdColor SBTEXTCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4025)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4025)] set; }
        [DispId(4026)] public virtual extern vdColor SBBORDERCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4026)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4026)] set; }
        [DispId(4028)] public virtual extern vdColor SBBORDERBKCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4028)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4028)] set; }
        [DispId(4029)] public virtual extern vdColor SBPROGRESSCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4029)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4029)] set; }
        /// <summary>
        /// Font name travels as a BSTR.
        /// </summary>
        [DispId(4034)] public virtual extern string SBTEXTFONTNAME { [MethodImpl(MethodImplOptions.InternalCall), DispId(4034)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4034)] set; }
        /// <summary>
        /// SBSTYLE and SBDISABLEPANES are raw ints; no enum in this file is tied to them.
        /// </summary>
        [DispId(4036)] public virtual extern int SBSTYLE { [MethodImpl(MethodImplOptions.InternalCall), DispId(4036)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4036)] set; }
        [DispId(4041)] public virtual extern int SBDISABLEPANES { [MethodImpl(MethodImplOptions.InternalCall), DispId(4041)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4041)] set; }
        /// <summary>
        /// Raw int; no enum in this file is tied to it.
        /// </summary>
        [DispId(4042)] public virtual extern int BorderStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(4042)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4042)] set; }
        /// <summary>
        /// Plain bool property with a getter and setter.
        /// </summary>
        [DispId(5037)] public virtual extern bool BackupOnSave { [MethodImpl(MethodImplOptions.InternalCall), DispId(5037)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5037)] set; }
        /// <summary>
        /// Each event's add and remove accessors are InternalCall; the runtime maps += and -= onto
        /// the control's connection point for the _DVdrawEvents source named at the top of the
        /// class. A handler stays attached until it is removed with -=, and the handler delegate
        /// type fixes the arguments it receives.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert;
        /// <summary>
        /// Matches by name the SetTimer and KillTimer methods above.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_TimerEventHandler Timer;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_AfterOpenDocumentEventHandler AfterOpenDocument;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_BeforeOpenDocumentEventHandler BeforeOpenDocument;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_CreateControlEventHandler CreateControl;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_MouseUpEventHandler MouseUp;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_MouseMoveEventHandler MouseMove;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_MouseDownEventHandler MouseDown;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_DblClickEventHandler DblClick;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_KeyUpEventHandler KeyUp;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_KeyPressEventHandler KeyPress;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_KeyDownEventHandler KeyDown;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_ScrollViewEventHandler ScrollView;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_MouseWheelEventHandler MouseWheel;
        /// <summary>
        /// Matches by name the ReadyState and vdReadyState properties above.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_ReadyStateChangeEventHandler ReadyStateChange;
        [method: MethodImpl(MethodImplOptions.InternalCall)] public virtual extern event _DVdrawEvents_OpenURLEventHandler OpenURL;
    }

    /// <summary>
    /// COUNTER_CLOCKWISE is 0 and therefore the default value of this type.
    /// </summary>
    [Guid("52F69A4F-6C81-4efd-AA62-E9EC93E393C3")]
    public enum VdConstAngDir : int
    {
        COUNTER_CLOCKWISE = 0,
        CLOCKWISE = 1,
    }

    /// <summary>
    /// Sequential values 0 to 4, with au_Decdegrees as the default.
    /// </summary>
    [Guid("748F308B-4D8D-4989-B79A-63A449CA05D8")]
    public enum VdConstAunits : int
    {
        au_Decdegrees = 0,
        au_Degrees = 1,
        au_Gradians = 2,
        au_Radians = 3,
        au_Surveyor = 4,
    }

    /// <summary>
    /// Values run without gaps from 0 to 44; SYSTEM is 0 and so is the default. Names are kept as
    /// declared, including the mix of lower-case and ansi_ prefixes.
    /// </summary>
    [Guid("E4C294C4-8B6E-40af-9BAB-E3D42F833499")]
    public enum VdConstCodePage : int
    {
        SYSTEM = 0,
        ascii = 1,
        iso8859_1 = 2,
        iso8859_2 = 3,
        iso8859_3 = 4,
        iso8859_4 = 5,
        iso8859_5 = 6,
        iso8859_6 = 7,
        iso8859_7 = 8,
        iso8859_8 = 9,
        iso8859_9 = 10,
        dos437 = 11,
        dos850 = 12,
        dos852 = 13,
        dos855 = 14,
        dos857 = 15,
        dos860 = 16,
        dos861 = 17,
        dos863 = 18,
        dos864 = 19,
        dos865 = 20,
        dos869 = 21,
        dos932 = 22,
        mac_roman = 23,
        big5 = 24,
        ksc5601 = 25,
        johab = 26,
        dos866 = 27,
        ansi_1250 = 28,
        ansi_1251 = 29,
        ansi_1252 = 30,
        gb2312 = 31,
        ansi_1253 = 32,
        ansi_1254 = 33,
        ansi_1255 = 34,
        ansi_1256 = 35,
        ansi_1257 = 36,
        ansi_874 = 37,
        ansi_932 = 38,
        ansi_936 = 39,
        ansi_949 = 40,
        ansi_950 = 41,
        ansi_1361 = 42,
        ansi_1200 = 43,
        ansi_1258 = 44,
    }

    /// <summary>
    /// Colour indices 1 to 7 are consecutive. VdColorByLayer is 0, the default, and VdColorByBlock
    /// is 0x100 (256), above the index range.
    /// </summary>
    [Guid("F4034288-2425-4b54-B30B-F1C6F7C65337")]
    public enum VdConstColor : int
    {
        VdColorByLayer = 0,
        VdColorByBlock = 0x100,
        VdColorRed = 1,
        VdColorYellow = 2,
        VdColorGreen = 3,
        VdColorCyan = 4,
        VdColorBlue = 5,
        VdColorMagenta = 6,
        VdColorWhite = 7,
    }

    /// <summary>
    /// AZIN_DECIMAL_NO_LEAD_TRAIL is 3, which is NO_LEAD (1) combined with NO_TRAIL (2).
    /// </summary>
    [Guid("60E705F4-D6CA-4222-A32B-444A89A5D5A3")]
    public enum VdConstDimAZin : int
    {
        AZIN_DECIMAL_ALL = 0,
        AZIN_DECIMAL_NO_LEAD = 1,
        AZIN_DECIMAL_NO_TRAIL = 2,
        AZIN_DECIMAL_NO_LEAD_TRAIL = 3,
    }

    /// <summary>
    /// Values run from 1 to 26 with no zero member, so default(VdConstDimOverWrite) has no name and
    /// prints as "0".
    /// </summary>
    [Guid("853FCAA7-3F36-4e3c-A9C9-05D95848659E")]
    public enum VdConstDimOverWrite : int
    {
        VD_DIMOPROP_scale = 1,
        VD_DIMOPROP_arrowSize = 2,
        VD_DIMOPROP_textHeight = 3,
        VD_DIMOPROP_textDist = 4,
        VD_DIMOPROP_textHorJust = 5,
        VD_DIMOPROP_textVerJust = 6,
        VD_DIMOPROP_textIsHorizontal = 7,
        VD_DIMOPROP_textColor = 8,
        VD_DIMOPROP_extlineColor = 9,
        VD_DIMOPROP_extlinedist1 = 10,
        VD_DIMOPROP_extlinedist2 = 11,
        VD_DIMOPROP_extlineIsvisible = 12,
        VD_DIMOPROP_dimdec = 13,
        VD_DIMOPROP_dimlfac = 14,
        VD_DIMOPROP_lineIsInvisible = 15,
        VD_DIMOPROP_dimlunit = 16,
        VD_DIMOPROP_dimaunit = 17,
        VD_DIMOPROP_dimadec = 18,
        VD_DIMOPROP_dimtol = 19,
        VD_DIMOPROP_dimtp = 20,
        VD_DIMOPROP_ArrowName = 21,
        VD_DIMOPROP_dimzin = 22,
        VD_DIMOPROP_dimazin = 23,
        VD_DIMOPROP_dimtm = 24,
        VD_DIMOPROP_dimclrd = 25,
        VD_DIMOPROP_dimpost = 26,
    }

    /// <summary>
    /// DIMTEXT_ALIGN is 0 and so is the default, even though it is listed second.
    /// </summary>
    [Guid("658EC489-1772-4B33-B58D-41E320C0D6C5")]
    public enum VdConstDimTextHorRot : int
    {
        DIMTEXT_HORIZONTAL = 1,
        DIMTEXT_ALIGN = 0,
    }

    /// <summary>
    /// DIMTEXT_CENTER is 0 and therefore the default, though it is listed second.
    /// </summary>
    [Guid("C76BE193-985F-483e-A8A8-8B7689BD39B1")]
    public enum VdConstDimTextVerJust : int
    {
        DIMTEXT_ABOVE = 1,
        DIMTEXT_CENTER = 0,
    }

    /// <summary>
    /// Each _Tp member is its base type with 0x80 added: dim_Radial 4 combined with 0x80 gives
    /// dim_Radial_Tp 0x84. No member has the value 2.
    /// </summary>
    [Guid("7C335B6B-01F6-4503-A5A4-C4B593C49959")]
    public enum VdConstDimType : int
    {
        dim_Rotated = 0,
        dim_Aligned = 1,
        dim_Diameter = 3,
        dim_Radial = 4,
        dim_Angular = 5,
        dim_Rotated_Tp = 0x80,
        dim_Aligned_Tp = 0x81,
        dim_Diameter_Tp = 0x83,
        dim_Radial_Tp = 0x84,
        dim_Angular_Tp = 0x85,
    }

    /// <summary>
    /// Several pairs share a value: 0, 4, 8 and 12 each have a decimal name and a feet name, so ==
    /// treats them as equal and Enum.ToString may return either name. The feet members are
    /// LZIN_FEET_ALL (1) plus the inch bits 4, 8 or 12; for example 1 combined with 4 gives 5,
    /// LZIN_FEET_ALL_INCH_NO_LEAD.
    /// </summary>
    [Guid("A6B82E1D-CE95-49CE-B012-3AD623D42F6D")]
    public enum VdConstDimZin : int
    {
        LZIN_DECIMAL_ALL = 0,
        LZIN_DECIMAL_NO_LEAD = 4,
        LZIN_DECIMAL_NO_TRAIL = 8,
        LZIN_DECIMAL_NO_LEAD_TRAIL = 12,
        LZIN_FEET_NO_ZEROS = 0,
        LZIN_FEET_ALL = 1,
        LZIN_FEET_ALL_INCH_NO_LEAD = 5,
        LZIN_FEET_ALL_INCH_NO_TRAIL = 9,
        LZIN_FEET_ALL_INCH_NO_LEAD_TRAIL = 13,
        LZIN_FEET_NO_ZEROS_INCH_NO_LEAD = 4,
        LZIN_FEET_NO_ZEROS_INCH_NO_TRAIL = 8,
        LZIN_FEET_NO_ZEROS_INCH_NO_LEAD_TRAIL = 12,
    }

    /// <summary>
    /// Values start at 1, so there is no named default.
    /// </summary>
    [Guid("93B3CD13-AA68-4DE4-8F78-079BE4D3A013")]
    public enum VdConstDlgData : int
    {
        UpdateDlgDataID_PRINTMM = 1,
        UpdateDlgDataID_PRINTDU = 2,
    }

    /// <summary>
    /// Members are distinct bits except vdc_SHADE_ON, written in decimal: 40 is 0x28, which is
    /// vdc_3D (8) combined with vdc_SHADE (0x20). The enum has no FlagsAttribute, so a combination
    /// without its own member, such as 0x18, formats as a number.
    /// </summary>
    [Guid("BE532517-CE2B-402f-B56E-D1F998558F83")]
    public enum VdConstDrawMode : int
    {
        vdc_3D_NODEPTH = 2,
        vdc_PLANW = 4,
        vdc_3D = 8,
        vdc_HIDE = 0x10,
        vdc_SHADE = 0x20,
        vdc_SHADE_ON = 40,
        vdc_RENDER = 0x40,
        vdc_RENDER_TRANSPARARENT_FRONT = 0x80,
        vdc_RENDER_TRANSPARARENT_BACK = 0x100,
        // Flat-shaded 3D drawing, as SankeyGraphicElements asks for it; taken to be the same value
        // as vdc_SHADE_ON.
        VdViewModeFlatShaded = vdc_SHADE_ON,
    }

    /// <summary>
    /// VD_ERR_FILE_NONE is 0, the default; the error codes then run without gaps from 1 to 26.
    /// </summary>
    [Guid("F7BEFBA0-0E23-4CD9-ADD7-CE8C5B720156")]
    public enum VdConstFileError : int
    {
        VD_ERR_FILE_NONE = 0,
        VD_ERR_FILE_GENERIC = 1,
        VD_ERR_FILE_FILENOTFOUND = 2,
        VD_ERR_FILE_BADPATH = 3,
        VD_ERR_FILE_TOOMANYOPENFILES = 4,
        VD_ERR_FILE_ACCESSDENIED = 5,
        VD_ERR_FILE_INVALIDFILE = 6,
        VD_ERR_FILE_REMOVECURRENTDIR = 7,
        VD_ERR_FILE_DIRECTORYFULL = 8,
        VD_ERR_FILE_BADSEEK = 9,
        VD_ERR_FILE_HARDIO = 10,
        VD_ERR_FILE_SHARINGVIOLATION = 11,
        VD_ERR_FILE_LOCKVIOLATION = 12,
        VD_ERR_FILE_DISKFULL = 13,
        VD_ERR_FILE_ENDOFFILE = 14,
        VD_ERR_FILE_FILEDATAERROR = 15,
        VD_ERR_FILE_MEMALLOC = 16,
        VD_ERR_FILE_AUTOMATIONERROR = 17,
        VD_ERR_FILE_UNSUPPORTEDFILETYPE = 18,
        VD_ERR_FILE_UNCOMPRESSERROR = 19,
        VD_ERR_FILE_DIRECTORYCREATIONERR = 20,
        VD_ERR_FILE_INITIALIZATIONERR = 21,
        VD_ERR_FILE_CREATEERROR = 22,
        VD_ERR_FILE_EXTRACTERROR = 23,
        VD_ERR_FILE_COMPRESSERROR = 24,
        VD_ERR_FILE_READONLY = 25,
        VD_ERR_FILE_WRITEONLY = 26,
    }

    /// <summary>
    /// The first members are sequential from 0 to 8, VdCadVerDgn8 is 0x33 (51) and VdCaddefault is
    /// 100. The hex members equal the decimal form of their names: Vd3x1 0x12d is 301, up to Vd3x8
    /// 0x134 at 308, and Vd4x1 0x191 is 401, up to Vd4x6 0x196 at 406.
    /// </summary>
    [Guid("2EACB6C0-8FAB-4D1D-A90F-B6E53238D23E")]
    public enum VdConstFileVer : int
    {
        VdCadVer25 = 0,
        VdCadVer26 = 1,
        VdCadVer9 = 2,
        VdCadVer10 = 3,
        VdCadVer11 = 4,
        VdCadVer13 = 5,
        VdCadVer14 = 6,
        VdCadVer2000 = 7,
        VdCadVer2004 = 8,
        VdCadVerDgn8 = 0x33,
        VdCaddefault = 100,
        Vd3x1 = 0x12d,
        Vd3x2 = 0x12e,
        Vd3x3 = 0x12f,
        Vd3x4 = 0x130,
        Vd3x5 = 0x131,
        Vd3x6 = 0x132,
        Vd3x7 = 0x133,
        Vd3x8 = 0x134,
        Vd4x0 = 400,
        Vd4x1 = 0x191,
        Vd4x2 = 0x192,
        Vd4x3 = 0x193,
        Vd4x4 = 0x194,
        Vd4x5 = 0x195,
        Vd4x6 = 0x196,
        Vd5x0 = 500,
    }

    /// <summary>
    /// Consecutive from VdFillModeNone at 0 to VdFillModeUnknown at 12.
    /// </summary>
    [Guid("F3B6C54C-B941-4ad2-B520-76C3DC9B9226")]
    public enum VdConstFill : int
    {
        VdFillModeNone = 0,
        VdFillModeSolid = 1,
        VdFillModeHatchBDiagonal = 2,
        VdFillModeHatchCross = 3,
        VdFillModeHatchDiagCross = 4,
        VdFillModeHatchFDiagonal = 5,
        VdFillModeHatchHorizontal = 6,
        VdFillModeHatchVertical = 7,
        VdFillModeImage = 8,
        VdFillModeSingleHatch = 9,
        VdFillModeDoubleHatch = 10,
        VdFillModeHatchBlock = 11,
        VdFillModeUnknown = 12,
    }

    /// <summary>
    /// VdHightLightShowNormal is 0, and so the default, though it is listed last.
    /// </summary>
    [Guid("600E7F22-F5BD-46f5-A6AC-0F7467C9AA1E")]
    public enum VdConstHighLight : int
    {
        VdHightLightDot = 1,
        VdHightLightInvisible = 2,
        VdHightLightShowNormal = 0,
    }

    /// <summary>
    /// Values are not consecutive: VdTextHorCenter is 6, VdTextHorAligned is 0x67 (103) and
    /// VdTextHorFit is 0x69 (105). VdTextHorLeft is 0 and so is the default.
    /// </summary>
    [Guid("9F344A9D-A75E-4026-A344-7C2158DF2030")]
    public enum VdConstHorJust : int
    {
        VdTextHorCenter = 6,
        VdTextHorLeft = 0,
        VdTextHorRight = 2,
        VdTextHorAligned = 0x67,
        VdTextHorFit = 0x69,
    }

    /// <summary>
    /// The values are separate bits (1, 8 and 0x10), so they can be combined; with no
    /// FlagsAttribute a combination such as 9 formats as a number.
    /// </summary>
    [Guid("D36FC2D8-4756-4480-84D0-C1C15C468D5F")]
    public enum VdConstImg : int
    {
        VdImageDispNone = 0,
        VdImageDispSwImage = 1,
        VdImageTransparencyIsOn = 8,
        VdImageDispHideRect = 0x10,
    }

    /// <summary>
    /// VdIntExtendBoth is 3, which is VdIntExtendThis (1) combined with VdIntExtendArg (2).
    /// </summary>
    [Guid("7F5E4CEC-F5BF-4B63-8AAC-AFCB1C130152")]
    public enum VdConstInters : int
    {
        VdIntOnBothOperands = 0,
        VdIntExtendThis = 1,
        VdIntExtendArg = 2,
        VdIntExtendBoth = 3,
    }

    [Guid("DBDCF292-D750-452B-B60A-08779F69B516")]
    public enum VdConstLWDisplay : int
    {
        LWDispOFF = 0,
        LWDispON = 1,
    }

    /// <summary>
    /// The three negative values are special cases ahead of the numeric weights, and LW_0 is the
    /// default. Each numeric member equals the number in its name; LW_211 is written as 0xd3, which
    /// is 211.
    /// </summary>
    [Guid("718AFD7D-16BF-4390-AC6C-C7CD17955304")]
    public enum VdConstLineWeight : int
    {
        LW_DOCUMENTDEFAULT = -3,
        LW_BYBLOCK = -2,
        LW_BYLAYER = -1,
        LW_0 = 0,
        LW_5 = 5,
        LW_9 = 9,
        LW_13 = 13,
        LW_15 = 15,
        LW_18 = 18,
        LW_20 = 20,
        LW_25 = 25,
        LW_30 = 30,
        LW_35 = 35,
        LW_40 = 40,
        LW_50 = 50,
        LW_53 = 53,
        LW_60 = 60,
        LW_70 = 70,
        LW_80 = 80,
        LW_90 = 90,
        LW_100 = 100,
        LW_106 = 106,
        LW_120 = 120,
        LW_140 = 140,
        LW_158 = 158,
        LW_200 = 200,
        LW_211 = 0xd3,
    }

    /// <summary>
    /// Values run from 1 to 6 with no zero member, so the default has no name.
    /// </summary>
    [Guid("21C56065-15BC-44E7-8D0A-0BBB508555B5")]
    public enum VdConstLunits : int
    {
        lu_Scientific = 1,
        lu_Decimal = 2,
        lu_Engineering = 3,
        lu_Architectural = 4,
        lu_Fractional = 5,
        lu_windesk = 6,
    }

    /// <summary>
    /// VDIDC_NONE is -1, no member has the value 14, and VDIDC_CUSTOM is 0x63 (99); all of these
    /// fit in the short MousePointer property.
    /// </summary>
    [Guid("FDD09AAC-CE5E-4B11-8158-7383CCAA025D")]
    public enum VdConstMouse : int
    {
        VDIDC_NONE = -1,
        VDIDC_DEFAULT = 0,
        VDIDC_ARROW = 1,
        VDIDC_CROSS = 2,
        VDIDC_IBEAM = 3,
        VDIDC_ICON = 4,
        VDIDC_SIZE = 5,
        VDIDC_SIZENESW = 6,
        VDIDC_SIZENS = 7,
        VDIDC_SIZENWSE = 8,
        VDIDC_SIZEWE = 9,
        VDIDC_UPARROW = 10,
        VDIDC_WAIT = 11,
        VDIDC_NO = 12,
        VDIDC_APPSTARTING = 13,
        VDIDC_SIZEALL = 15,
        VDIDC_CUSTOM = 0x63,
    }

    /// <summary>
    /// Each snap mode is its own power of two, so modes combine with |: VdOsnapEnd (1) combined
    /// with VdOsnapNearest (0x20) gives 0x21. With no FlagsAttribute, that 0x21 formats as "33".
    /// </summary>
    [Guid("A7C79468-C4C0-4E28-8A72-9112915319A7")]
    public enum VdConstOsnap : int
    {
        VdOsnapNone = 0,
        VdOsnapEnd = 1,
        VdOsnapMidle = 2,
        VdOsnapCenter = 4,
        VdOsnapInsert = 8,
        VdOsnapPerpendicular = 0x10,
        VdOsnapNearest = 0x20,
        VdOsnapIntersection = 0x40,
        VdOsnapNode = 0x80,
        VdOsnapQuadrant = 0x100,
        VdOsnapTangent = 0x200,
    }

    /// <summary>
    /// Values fall into groups: 0 to 4 for the pen styles, 100 to 0x7b (123) for the line types,
    /// and 998 and 999 for by-block and by-layer.
    /// </summary>
    [Guid("1B4130DA-1F3F-4E17-91D1-4B05B7B4BAEB")]
    public enum VdConstPen : int
    {
        VdPenByLayer = 999,
        VdPenByBlock = 998,
        VdPenSolid = 0,
        VdPenDash = 1,
        VdPenDot = 2,
        VdPenDashDot = 3,
        VdPenDashDotDot = 4,
        VdLineTypeCENTER = 100,
        VdLineTypeDASHDOT = 0x65,
        VdLineTypeDASHED = 0x66,
        VdLineTypeHIDDEN = 0x67,
        VdLineTypeHIDDEN2 = 0x68,
        VdLineTypeBORDER = 0x69,
        VdLineTypeBORDER2 = 0x6a,
        VdLineTypeBORDERX2 = 0x6b,
        VdLineTypeCENTER2 = 0x6c,
        VdLineTypeCENTERX2 = 0x6d,
        VdLineTypeDASHDOT2 = 110,
        VdLineTypeDASHDOTX2 = 0x6f,
        VdLineTypeDASHED2 = 0x70,
        VdLineTypeDASHEDX2 = 0x71,
        VdLineTypeDIVIDE = 0x72,
        VdLineTypeDIVIDE2 = 0x73,
        VdLineTypeDIVIDEX2 = 0x74,
        VdLineTypeDOT = 0x75,
        VdLineTypeDOT2 = 0x76,
        VdLineTypeDOTX2 = 0x77,
        VdLineTypeHIDDENX2 = 120,
        VdLineTypePHANTOM = 0x79,
        VdLineTypePHANTOM2 = 0x7a,
        VdLineTypePHANTOMX2 = 0x7b,
    }

    [Guid("5B325491-846F-4F90-8BD6-81F6F2029F45")]
    public enum VdConstPerspectiveMod : int
    {
        PerspectOFF = 0,
        PerspectON = 1,
    }

    [Guid("E8A69ED1-AE80-4181-9D62-EEE5BF850A55")]
    public enum VdConstPlineFlag : int
    {
        PlFlagOPEN = 0,
        PlFlagCLOSE = 1,
    }

    /// <summary>
    /// Every member is a distinct bit from 1 up to 0x20 even though they are listed out of order,
    /// so they can be combined with |; there is no zero member.
    /// </summary>
    [Guid("C4A1D4F9-DB22-48c6-A93F-BC1199D317D1")]
    public enum VdConstPrintDev : int
    {
        VDPRINT_INBUF = 1,
        VDPRINT_OUTBUF = 2,
        VDPRINT_getDevmode = 0x20,
        VDPRINT_setPrinterName = 0x10,
        VDPRINT_setDefaultPrinter = 8,
        VDPRINT_setPrinterProps = 4,
    }

    /// <summary>
    /// Values 1 and 2 only, with no zero member.
    /// </summary>
    [Guid("6F22CBD2-D484-40AE-A133-EE132475AE08")]
    public enum VdConstPrintOrient : int
    {
        VD_ORIENT_PORTRAIT = 1,
        VD_ORIENT_LANDSCAPE = 2,
    }

    [Guid("23A400CD-466B-48DA-AFB2-8EB4F511096E")]
    public enum VdConstShowEdge : int
    {
        EdgeOFF = 0,
        EdgeON = 1,
    }

    /// <summary>
    /// Consecutive from IsoLEFT at 0 to IsoRIGHT at 2.
    /// </summary>
    [Guid("F2D76AF5-E848-4502-B2F0-11579F2FFFD9")]
    public enum VdConstSnapIso : int
    {
        IsoLEFT = 0,
        IsoTOP = 1,
        IsoRIGHT = 2,
    }

    [Guid("7C8E6F62-CF01-48c6-80B3-12D2E847FEFC")]
    public enum VdConstSnapStyle : int
    {
        SnapSTANDARD = 0,
        SnapISOMETRIC = 1,
    }

    [Guid("832DAACF-765B-438E-AE3E-66FF7A9CD584")]
    public enum VdConstSpaceMode : int
    {
        SPACEMOD_MODEL = 0,
        SPACEMOD_PAPER = 1,
    }

    /// <summary>
    /// SFlagSTANDARD is 0 and the other three members are single bits (1, 2 and 4).
    /// </summary>
    [Guid("9A8B86E8-DE23-4BAB-BBED-F0917C302248")]
    public enum VdConstSplineFlag : int
    {
        SFlagSTANDARD = 0,
        SFlagFITTING = 1,
        SFlagCONTROLPOINTS = 2,
        SFlagQUADRATIC = 4,
    }

    /// <summary>
    /// BACKWARD_UPSIDEDOWN is 6, which is BACKWARD (2) combined with UPSIDEDOWN (4).
    /// </summary>
    [Guid("8F5F132F-9A38-4CFF-872A-A2CCCDD4CEFF")]
    public enum VdConstTextstyleFlag : int
    {
        LEFTTORIGHT = 0,
        BACKWARD = 2,
        UPSIDEDOWN = 4,
        BACKWARD_UPSIDEDOWN = 6,
    }

    /// <summary>
    /// Every member is a single bit, from 2 up to 0x400 (1024), so styles combine: bold combined
    /// with italic is 6. There is no zero member, and with no FlagsAttribute a combination formats
    /// as a number.
    /// </summary>
    [Guid("7D6ADFAA-B0A7-47D9-828E-D66B840173EA")]
    public enum VdConstTxtStylExtra : int
    {
        VdTextStyleBold = 2,
        VdTextStyleItalic = 4,
        VdTextStyleUnderLine = 8,
        VdTextStyleStrikeOut = 0x10,
        VdTextStyleDrawOutline = 0x400,
    }

    /// <summary>
    /// UCSICON_Hide is 0 and so is the default. UCSICON_Show_World is UCSICON_Show (1) combined
    /// with 4, and UCSICON_Show_World_Origin is UCSICON_Show_Origin (2) combined with 4; 4 itself
    /// has no member.
    /// </summary>
    [Guid("C325634F-A852-4EF5-894C-735877F7EF1F")]
    public enum VdConstUCSIcon : int
    {
        UCSICON_Show = 1,
        UCSICON_Hide = 0,
        UCSICON_Show_Origin = 2,
        UCSICON_Show_World = 5,
        UCSICON_Show_World_Origin = 6,
    }

    /// <summary>
    /// VdTextVerBaseLine is 0x18 (24), VdTextVerBottom is 8 and VdTextVerCen is decimal 100.
    /// VdTextVerTop is 0 and so is the default.
    /// </summary>
    [Guid("3915575E-2180-46CA-85D4-95374079A100")]
    public enum VdConstVerJust : int
    {
        VdTextVerBaseLine = 0x18,
        VdTextVerCen = 100,
        VdTextVerBottom = 8,
        VdTextVerTop = 0,
    }

    /// <summary>
    /// In decimal these are 1000, 1004, 1005, 1010 to 1013, 1040 to 1042, 1070 and 1071. There is
    /// no zero member.
    /// </summary>
    [Guid("6B50712B-FA24-4B2B-B009-94EB9E638009")]
    public enum VdConstXPropType : int
    {
        XD_STRING = 0x3e8,
        XD_BINDATA = 0x3ec,
        XD_OBJHANDLE = 0x3ed,
        XD_POINT = 0x3f2,
        XD_WORLDPOS = 0x3f3,
        XD_WORLDDISP = 0x3f4,
        XD_WORLDDIR = 0x3f5,
        XD_REAL = 0x410,
        XD_DIST = 0x411,
        XD_SCALE = 0x412,
        XD_INT = 0x42e,
        XD_LONG = 0x42f,
    }

    [Guid("70B5076B-D5DE-462D-9F18-2723E1A51C8C")]
    public enum VdConstXYZFlag : int
    {
        INVALID = 0,
        VALID = 1,
    }

    [Guid("7DBE71D8-C0EF-440F-A9D3-A9860A8DA3C9")]
    public enum VdConstXrefFlag : int
    {
        XrefOFF = 0,
        XrefON = 1,
    }

    /// <summary>
    /// The class is abstract and holds only const strings, so it is never instantiated. Const
    /// values are copied into each calling assembly at compile time, so changing one needs those
    /// callers to be rebuilt.
    /// </summary>
    public abstract class Constants
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdCommandZoomExtend = "E";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdCommandZoomWindow = "W";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdCommandZoomPrevius = "P";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdCommandUserAction = "USER";
        
        /// <summary>
        /// The object-type strings from here on are upper case, so callers comparing them must use
        /// the same case.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectPolyLine = "VDPOLYLINE";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectLine = "VDLINE";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectArc = "VDARC";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectCircle = "VDCIRCLE";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectText = "VDTEXT";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectAttrib = "VDATTRIB";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectEllipse = "VDELLIPSE";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectRect = "VDRECT";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectImage = "VDIMAGE";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectInsert = "VDINSERT";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectDimension = "VDDIMENSION";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectPoint = "VDPOINT";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectPolyFace = "VDPOLYFACE";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObjectPolyHatch = "VDPOLYHATCH";
        
        [MarshalAs(UnmanagedType.LPStr)]
        public const string VdObject3DFace = "VD3DFACE";
    }
}

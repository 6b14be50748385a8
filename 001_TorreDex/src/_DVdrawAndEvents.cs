/*
 * Describes, for managed code, how to talk to a COM object through late binding. _DVdraw holds the
 * object's properties and methods. _DVdrawEvents holds the calls the object makes back to a
 * listener. There is one delegate per event method, each repeating that method's parameter list so
 * a managed handler can take the same arguments. Every interface member is reached through
 * IDispatch by its DispId, so the numbers, not the names or the order of declaration, bind each
 * member to the object. Strings cross as BSTRs, interface-typed values as interface pointers and
 * object values as VARIANTs, and no state is kept on the managed side.
 */
namespace TorreDex {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The GUID is the interface ID the runtime asks the object for when a reference is cast to
    /// _DVdraw, so it has to stay equal to the object's own ID. InterfaceIsIDispatch sends every
    /// call through IDispatch::Invoke with the member's DispId instead of through vtable slots.
    /// FHidden with FDispatchable marks the type as hidden from type-library browsing and as
    /// dispatch-based.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("26EE8114-95C0-45EB-9FF1-3D4A3E9BFA3B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DVdraw {
        /// <summary>
        /// The getter and setter of each property carry the same DispId; IDispatch tells them apart
        /// by the invoke kind (property get or property put), not by separate numbers. short is
        /// 16-bit signed, so only values from -32768 to 32767 can be passed through these
        /// properties.
        /// </summary>
        [DispId(2)] short PickSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)] short CrossSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)] short ScrollBar { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        /// <summary>
        /// bool members have no MarshalAs, so COM interop uses its default VARIANT_BOOL form, in
        /// which true crosses as -1 and false as 0.
        /// </summary>
        [DispId(5)] bool StatusBar { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        /// <summary>
        /// BStr on both the return value and the setter parameter makes the string travel as a
        /// BSTR; a null managed string is sent as a null BSTR pointer.
        /// </summary>
        [DispId(6)] string PropFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(7)] string VdrawRes { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(8)] short MousePointer { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        /// <summary>
        /// stdole.StdPicture comes from the stdole interop assembly, which the project must
        /// reference for this property to compile; the picture crosses as an interface pointer
        /// (UnmanagedType.Interface), not as image bytes.
        /// </summary>
        [DispId(9)] stdole.StdPicture MouseIcon { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        /// <summary>
        /// -525 is the stock DispId COM hosts use for a ready-state property; it has only a getter,
        /// so managed code can read it but not assign it.
        /// </summary>
        [DispId(-525)] int ReadyState { [MethodImpl(MethodImplOptions.InternalCall), DispId(-525)] get; }
        [DispId(10)] string LicVAL { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }
        [DispId(11)] bool EnableToolTips { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }
        [DispId(12)] bool EnableURLs { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }
        /// <summary>
        /// CommandAction, ActiveDocument, Utility, Actions and Palette return other interfaces of
        /// this namespace as interface pointers, and each also has a setter that hands such a
        /// pointer back to the object.
        /// </summary>
        [DispId(13)] vdCommand CommandAction { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(25)] string DwgCodePage { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] set; }
        [DispId(32)] int CurveResolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] set; }
        [DispId(3000)] vdDocument ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(3000)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3000)] set; }
        [DispId(3002)] int ActionValidates { [MethodImpl(MethodImplOptions.InternalCall), DispId(3002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3002)] set; }
        [DispId(3003)] vdUtility Utility { [MethodImpl(MethodImplOptions.InternalCall), DispId(3003)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3003)] set; }
        /// <summary>
        /// vdReadyState has DispId 4004, separate from ReadyState's -525, so the two are distinct
        /// dispatch members even though both are read-only ints.
        /// </summary>
        [DispId(4004)] int vdReadyState { [MethodImpl(MethodImplOptions.InternalCall), DispId(4004)] get; }
        [DispId(4005)] int IMGSaveSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(4005)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4005)] set; }
        /// <summary>
        /// ShowWCSAxis is typed as the VdConstUCSIcon enum, which crosses as its underlying
        /// integer; a number cast to the enum that matches none of its named members still reaches
        /// the object unchanged.
        /// </summary>
        [DispId(4006)] VdConstUCSIcon ShowWCSAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(4006)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4006)] set; }
        [DispId(4007)] string version { [MethodImpl(MethodImplOptions.InternalCall), DispId(4007)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4007)] set; }
        [DispId(4039)] string LoadingInfo { [MethodImpl(MethodImplOptions.InternalCall), DispId(4039)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4039)] set; }
        /// <summary>
        /// CursorPos is an object marshalled as UnmanagedType.Struct, which means a VARIANT. The
        /// caller gets whatever VARIANT content the object supplies and must check its runtime type
        /// before use, since this declaration names no element type.
        /// </summary>
        [DispId(4097)] object CursorPos { [MethodImpl(MethodImplOptions.InternalCall), DispId(4097)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4097)] set; }
        [DispId(4098)] vdActions Actions { [MethodImpl(MethodImplOptions.InternalCall), DispId(4098)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4098)] set; }
        /// <summary>
        /// DispIds need not be in ascending order: PanWaitTime (4069) follows 4098, and
        /// ImageSaveQuality (4023) follows 4119. This does no harm because dispatch binding looks
        /// up the number, not the position.
        /// </summary>
        [DispId(4069)] int PanWaitTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(4069)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4069)] set; }
        [DispId(4095)] vdPalette Palette { [MethodImpl(MethodImplOptions.InternalCall), DispId(4095)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4095)] set; }
        [DispId(4119)] string MouseIconFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(4119)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4119)] set; }
        [DispId(4023)] int ImageSaveQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(4023)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4023)] set; }
        /// <summary>
        /// The SB…COLOR properties all exchange vdColor interface pointers in both directions,
        /// while SBTEXTFONTNAME is a BSTR and SBSTYLE and SBDISABLEPANES are plain ints.
        /// </summary>
        [DispId(4024)] vdColor SBBKCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4024)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4024)] set; }
        [DispId(4025)] vdColor SBTEXTCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4025)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4025)] set; }
        [DispId(4026)] vdColor SBBORDERCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4026)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4026)] set; }
        [DispId(4028)] vdColor SBBORDERBKCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4028)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4028)] set; }
        [DispId(4029)] vdColor SBPROGRESSCOLOR { [MethodImpl(MethodImplOptions.InternalCall), DispId(4029)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4029)] set; }
        [DispId(4034)] string SBTEXTFONTNAME { [MethodImpl(MethodImplOptions.InternalCall), DispId(4034)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4034)] set; }
        [DispId(4036)] int SBSTYLE { [MethodImpl(MethodImplOptions.InternalCall), DispId(4036)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4036)] set; }
        [DispId(4041)] int SBDISABLEPANES { [MethodImpl(MethodImplOptions.InternalCall), DispId(4041)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4041)] set; }
        [DispId(4042)] int BorderStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(4042)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4042)] set; }
        [DispId(5037)] bool BackupOnSave { [MethodImpl(MethodImplOptions.InternalCall), DispId(5037)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5037)] set; }
        /// <summary>
        /// Methods have no managed body (InternalCall); the runtime turns each call into an Invoke
        /// with the given DispId, here 14 with no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Redraw();
        /// <summary>
        /// -552 is the stock DispId for an about-box method, so a host that looks for that number
        /// finds this member without knowing its name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
        /// <summary>
        /// position is an int and Value a BSTR; nothing in the declaration limits position, so any
        /// int, including a negative one, is sent as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3001)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEventParamValue(int position, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Index is a 16-bit signed value and the result a 32-bit int; this declaration does not
        /// define how a colour is packed into that int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3010)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int VdColorIndexToRGB(short Index);
        /// <summary>
        /// The colour components are passed by value; the index the control finds comes back
        /// through Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RGBToVdColorIndex(short RedValue, short GreenValue, short BlueValue, ref short Index);
        [System.Runtime.InteropServices.DispIdAttribute(320)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DoEvents();
        /// <summary>
        /// message is 16-bit and wParam 32-bit; C# will not convert an int to short implicitly, so
        /// a caller holding an int message has to cast it, and values above 32767 wrap when cast
        /// unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4040)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PostVdMessage(short message, int wParam);
        /// <summary>
        /// SetTimer and KillTimer name a timer by an int timerid, the same type and name the Timer
        /// method of _DVdrawEvents receives, so a handler can tell several timers apart by
        /// comparing that number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4087)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTimer(int timerid, int milliseconds);
        [System.Runtime.InteropServices.DispIdAttribute(4088)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KillTimer(int timerid);
        /// <summary>
        /// FreezeEvents takes one bool, sent as VARIANT_BOOL like the bool properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4084)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FreezeEvents(bool bFreeze);
        /// <summary>
        /// Both arguments and the result cross as BSTRs; the returned BSTR is turned into a new
        /// managed string for the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4063)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUserValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SectionName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string defaultValue);
        /// <summary>
        /// WriteUserValue takes SectionName first like GetUserValue; its bool result arrives as
        /// VARIANT_BOOL and is converted to true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4064)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteUserValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SectionName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        /// <summary>
        /// ShowCmd is a plain int with no enum type, so any value is passed through unchecked; the
        /// three strings are BSTRs and the result is a VARIANT_BOOL-backed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5053)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VdShellExecute([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Operation, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ApplicationName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Parameters, int ShowCmd);
    }
    
    /// <summary>
    /// The object calls a listener through this dispatch interface, identified by its GUID. A
    /// managed listener is matched by DispId, not by method name or by declaration order, so each
    /// DispId below must equal the number the object sends.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E051D65D-2097-44FC-B22D-45E4902EE6C0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DVdrawEvents {
        /// <summary>
        /// ref on URLname and Cancel passes both by reference in the dispatch arguments, so
        /// whatever a handler assigns to them is seen by the caller that raised the event once the
        /// call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OpenURL([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string URLname, ref short Cancel);
        /// <summary>
        /// -609 is the stock DispId for a ready-state-change event; the event carries no arguments,
        /// so a listener reads the state through _DVdraw.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-609)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReadyStateChange();
        /// <summary>
        /// DispId 3001 also labels SetEventParamValue on _DVdraw; DispIds only need to be unique
        /// within one interface, so the two do not clash. Flags, Delta and the positions come by
        /// value, and Cancel by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3001)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseWheel(short Flags, short Delta, double Xpos, double Ypos, ref short Cancel);
        /// <summary>
        /// dx and dy are passed by reference along with Cancel, so a handler can change both
        /// amounts as well as answer through Cancel.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3002)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScrollView(ref double dx, ref double dy, ref short Cancel);
        /// <summary>
        /// -602, -603 and -604 are the stock key event DispIds, and -601 and -605 to -607 further
        /// down are the stock double-click and mouse ones, so hosts that route stock events
        /// recognise them by number. KeyCode is by reference and Shift by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-602)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        /// <summary>
        /// KeyAscii is a 16-bit value passed by reference, so a handler's new value goes back to
        /// the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-603)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyPress(ref short KeyAscii);
        [System.Runtime.InteropServices.DispIdAttribute(-604)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, short Shift);
        [System.Runtime.InteropServices.DispIdAttribute(-601)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DblClick();
        /// <summary>
        /// Positions come as doubles, not ints, and Button and Shift as shorts; all are by value,
        /// so MouseDown, MouseMove and MouseUp give a handler no way to send anything back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-605)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseDown(short Button, short Shift, double x, double y);
        [System.Runtime.InteropServices.DispIdAttribute(-606)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseMove(short Button, short Shift, double x, double y);
        [System.Runtime.InteropServices.DispIdAttribute(-607)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, double x, double y);
        /// <summary>
        /// stype and the x, y, z doubles come by value; NewString is the only by-reference argument
        /// and so the one value a handler can send back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangeCoord(short stype, double x, double y, double z, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string NewString);
        /// <summary>
        /// Value, TextString and Cancel are all by reference, giving a handler three values to send
        /// back, while DlgItemID and SaveAndValidateFlag only arrive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateDlgData(int DlgItemID, short SaveAndValidateFlag, ref double Value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TextString, ref short Cancel);
        /// <summary>
        /// CreateControl, BeforeOpenDocument and AfterOpenDocument take no arguments, so nothing
        /// can flow back from a handler through them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateControl();
        [System.Runtime.InteropServices.DispIdAttribute(3007)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeforeOpenDocument();
        [System.Runtime.InteropServices.DispIdAttribute(3008)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AfterOpenDocument();
        /// <summary>
        /// percent arrives by value as a 16-bit number; Cancel, by reference, is the only value a
        /// handler returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3009)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProgressBarPercent(short percent, ref short Cancel);
        /// <summary>
        /// timerid has the same int type SetTimer and KillTimer take on _DVdraw; Cancel is by
        /// reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4089)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Timer(int timerid, ref short Cancel);
        /// <summary>
        /// success is a bool passed by reference and marshalled as VARIANT_BOOL, so the true or
        /// false a handler leaves in it returns to the caller along with the two file name strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5052)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NeedFileConvert([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileToOpen, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TempFileName, TorreDex.VdConstFileVer CadVer, ref bool success);
        /// <summary>
        /// GetOpenFileFilterFormat and GetSaveFileFilterFormat each take one string by reference
        /// and nothing else, so their whole result is what a handler leaves in FileFilterFormats.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5054)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetOpenFileFilterFormat([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileFilterFormats);
        /// <summary>
        /// FileExtension is itself by reference, so a handler can both read and rewrite it while
        /// setting bvalid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5055)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsValidOpenFormat([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileExtension, ref bool bvalid);
        [System.Runtime.InteropServices.DispIdAttribute(5058)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSaveFileFilterFormat([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileFilterFormats);
    }

    /// <summary>
    /// Each delegate is ComVisible(false), which keeps it out of what COM sees. There is one per
    /// _DVdrawEvents method, with the same parameters, ref markers and BStr attributes in the same
    /// order, so an event's arguments can be passed on to a handler as they arrive.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_AfterOpenDocumentEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_BeforeOpenDocumentEventHandler();

    /// <summary>
    /// NewString stays ref as in the event method, so a handler that assigns it changes the
    /// variable the invoker passed.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ChangeCoordEventHandler(short stype, double x, double y, double z, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string NewString);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_CreateControlEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DblClickEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_GetOpenFileFilterFormatEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileFilterFormats);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_GetSaveFileFilterFormatEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileFilterFormats);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_IsValidOpenFormatEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileExtension, ref bool bvalid);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_KeyDownEventHandler(ref short KeyCode, short Shift);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_KeyPressEventHandler(ref short KeyAscii);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_KeyUpEventHandler(ref short KeyCode, short Shift);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseDownEventHandler(short Button, short Shift, double x, double y);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseMoveEventHandler(short Button, short Shift, double x, double y);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseUpEventHandler(short Button, short Shift, double x, double y);

    /// <summary>
    /// Cancel is the only ref parameter. When several handlers are combined in one delegate, they
    /// all receive the same variable in turn, so a later handler sees what an earlier one set. For
    /// example, if the first sets 1 and the second leaves it alone, the invoker gets 1.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseWheelEventHandler(short Flags, short Delta, double Xpos, double Ypos, ref short Cancel);

    /// <summary>
    /// The parameter order and the ref markers copy NeedFileConvert's event method one for one. Only
    /// CadVer is passed by value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_NeedFileConvertEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileToOpen, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TempFileName, TorreDex.VdConstFileVer CadVer, ref bool success);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_OpenURLEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string URLname, ref short Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ProgressBarPercentEventHandler(short percent, ref short Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ReadyStateChangeEventHandler();

    /// <summary>
    /// dx, dy and Cancel are all ref, so with several handlers attached the last assignment to each
    /// one is the value the invoker reads afterwards.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ScrollViewEventHandler(ref double dx, ref double dy, ref short Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_TimerEventHandler(int timerid, ref short Cancel);

    /// <summary>
    /// The BStr attribute on TextString matters only if the delegate itself is marshalled to
    /// unmanaged code; a purely managed invocation passes the string reference as is.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_UpdateDlgDataEventHandler(int DlgItemID, short SaveAndValidateFlag, ref double Value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TextString, ref short Cancel);
}

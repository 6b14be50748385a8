/*
 * Hosts a COM ActiveX control, found by its class ID, as a Windows Forms control, so that forms
 * and the designer can place it and call it through typed .NET members. AxHost creates the COM
 * object from the class ID given to the base constructor. AttachInterfaces then casts that object
 * to TorreDex._DVdraw and stores it in ocx, the one reference that every property and method
 * forwards to. Each forwarding member checks ocx first and throws InvalidActiveXStateException
 * while it is null. Events flow the other way: CreateSink connects an AxVDViewEventMulticaster to
 * the control's _DVdrawEvents connection point, and the internal RaiseOn methods invoke the
 * handler lists that the public event accessors build under a lock on this instance.
 */
namespace AxTorreDex
{
    /// <summary>
    /// The constructor passes the same class ID string to AxHost, which creates the COM object from
    /// it, so this attribute and that string must be kept identical or the wrapper will host a
    /// different class or none at all.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{85caeba4-f545-48c6-90bc-aea124686727}")]
    [System.ComponentModel.DefaultEventAttribute("OpenURL")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxVDView : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed reference to the hosted COM object, assigned only in AttachInterfaces. It is null
        /// before that runs and stays null if the cast there fails, and in either state every
        /// property and method below throws rather than calling through.
        /// </summary>
        private TorreDex._DVdraw ocx;

        /// <summary>
        /// Sink object created in CreateSink and passed to the connection point. This field holds a
        /// reference to it for as long as this control exists, alongside the cookie that represents
        /// the connection.
        /// </summary>
        private AxVDViewEventMulticaster eventMulticaster;

        /// <summary>
        /// Backing fields for the public events further down. Each holds the multicast delegate
        /// built by that event's add and remove accessors, and stays null while no handler is
        /// attached, which is what the RaiseOn methods test before invoking.
        /// </summary>
        private _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormatEvent;
        private _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormatEvent;
        private _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormatEvent;
        private _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvertEvent;
        private _DVdrawEvents_TimerEventHandler TimerEvent;
        private _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercentEvent;
        /// <summary>
        /// Events that have no argument class of their own use plain System.EventHandler, so their
        /// handlers receive only the sender and an EventArgs, with no data from the control.
        /// </summary>
        private System.EventHandler AfterOpenDocumentEvent;
        private System.EventHandler BeforeOpenDocumentEvent;
        /// <summary>
        /// When the public event name already ends in Event, the backing field gets a second Event
        /// suffix. The event CreateControlEvent is therefore backed by CreateControlEventEvent, and
        /// MouseUpEvent by MouseUpEventEvent.
        /// </summary>
        private System.EventHandler CreateControlEventEvent;
        private _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgDataEvent;
        private _DVdrawEvents_ChangeCoordEventHandler ChangeCoordEvent;
        /// <summary>
        /// These fields back MouseUpEvent, MouseDownEvent, KeyDownEvent and the others, which are
        /// separate members from the MouseUp, MouseDown and KeyDown events that AxHost inherits
        /// from Control. Subscribing to one does not subscribe to the other.
        /// </summary>
        private _DVdrawEvents_MouseUpEventHandler MouseUpEventEvent;
        private _DVdrawEvents_MouseMoveEventHandler MouseMoveEventEvent;
        private _DVdrawEvents_MouseDownEventHandler MouseDownEventEvent;
        private System.EventHandler DblClickEvent;
        private _DVdrawEvents_KeyUpEventHandler KeyUpEventEvent;
        private _DVdrawEvents_KeyPressEventHandler KeyPressEventEvent;
        private _DVdrawEvents_KeyDownEventHandler KeyDownEventEvent;
        private _DVdrawEvents_ScrollViewEventHandler ScrollViewEvent;
        private _DVdrawEvents_MouseWheelEventHandler MouseWheelEventEvent;
        private System.EventHandler ReadyStateChangeEvent;
        private _DVdrawEvents_OpenURLEventHandler OpenURLEvent;

        /// <summary>
        /// Only records the class ID with AxHost; ocx is still null when the constructor returns,
        /// so touching any forwarding member at this point throws InvalidActiveXStateException. The
        /// string must match the ClsidAttribute value above.
        /// </summary>
        public AxVDView() : base("85caeba4-f545-48c6-90bc-aea124686727")
        {
            // Registers AboutBox as the about-box delegate, so when AxHost offers its about-box
            // entry it calls the AboutBox method below. That method forwards to the control and
            // throws if the control has not been created.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Hidden stops the designer from writing this value into generated InitializeComponent
        /// code. The value lives in the COM object, not in this wrapper, and every property below
        /// carries the same attribute, so none of them is saved by the designer.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual short PickSize
        {
            // Getter shape shared by every property in this class: check ocx, then read straight
            // from the control. Nothing is cached in the wrapper, so each read is a new call into
            // the COM object.
            get
            {
                // ocx is null before AttachInterfaces has run, or after its cast failed. This
                // check turns that state into an AxHost exception that names the member, instead
                // of letting a NullReferenceException escape from the property.
                if (ocx == null)
                {
                    // The exception carries the member name and PropertyGet, so a caller can tell
                    // which access failed and in which direction. Setters pass PropertySet and the
                    // methods further down pass MethodInvoke.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PickSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The value comes back as a 16-bit short, so callers get a number from -32768 to
                // 32767 and must widen it themselves if they combine it with int arithmetic.
                return ocx.PickSize;
            }
            // Setter shape shared by every writable property: the same null check, then the value
            // goes straight to the control. No range check or validation is made in this wrapper.
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PickSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A caller starting from an int must cast to short. In an unchecked context, for
                // example, (short)40000 becomes -25536 (40000 minus 65536), and that wrapped value
                // is what reaches the control.
                ocx.PickSize = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual short CrossSize
        {
            // Same shape as PickSize: another short that is read directly from the control on
            // every access and never stored on the .NET side.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CrossSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CrossSize;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CrossSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CrossSize = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual short ScrollBar
        {
            // Typed as short rather than bool, so any value from -32768 to 32767 is accepted and
            // passed through unchanged. The wrapper gives no meaning to particular values.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ScrollBar;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Written through without checks, like every other setter; a value the control
                // rejects shows up only as whatever the COM call itself reports.
                ocx.ScrollBar = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual bool StatusBar
        {
            // Unlike ScrollBar this one is a bool. Converting it to and from the COM boolean
            // representation is left to the interop layer, not done here.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StatusBar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StatusBar;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StatusBar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StatusBar = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual string PropFileName
        {
            // String properties such as this one hand the .NET string to the control as is. A null
            // or empty value is not rejected by the wrapper.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PropFileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PropFileName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PropFileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Whatever the control does with the string, including a name it cannot use,
                // happens inside ocx. A failure HRESULT from the call surfaces in .NET as an
                // exception from this line.
                ocx.PropFileName = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual string VdrawRes
        {
            // Another string read fresh from the control each time; the wrapper keeps no copy to
            // compare against later reads.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VdrawRes", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VdrawRes;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VdrawRes", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.VdrawRes = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual short MousePointer
        {
            // A short like PickSize, with the same 16-bit range and the same need for callers to
            // cast when they start from an int.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MousePointer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MousePointer;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MousePointer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MousePointer = value;
            }
        }

        /// <summary>
        /// The COM side of this property is stdole.StdPicture, while the .NET side is
        /// System.Drawing.Image, which is why both accessors below convert between the two.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.StdPicture")]
        public virtual System.Drawing.Image MouseIcon
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MouseIcon", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetPictureFromIPicture is the AxHost helper that turns the control's OLE picture
                // into a System.Drawing.Image. The conversion runs on every read, so reading this
                // property in a loop converts each time.
                return GetPictureFromIPicture(ocx.MouseIcon);
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MouseIcon", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The reverse AxHost helper wraps the Image as an OLE picture. The cast to
                // stdole.StdPicture matches the type the control's interface takes, and throws
                // InvalidCastException if the helper's result is not of that type.
                ocx.MouseIcon = ((stdole.StdPicture)(GetIPictureFromPicture(value)));
            }
        }

        /// <summary>
        /// There is no setter, so ReadyState can only be read. Its DispId of -525 is the standard
        /// OLE dispatch ID for ReadyState, unlike the small positive IDs used for the control's own
        /// properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(-525)]
        public virtual int ReadyState
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadyState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The int is returned exactly as the control reports it; this wrapper defines no
                // named constants for its values.
                return ocx.ReadyState;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual string LicVAL
        {
            // A plain string forwarded in both directions. Nothing in the wrapper stores, checks
            // or transforms it on the way through.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LicVAL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LicVAL;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LicVAL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LicVAL = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual bool EnableToolTips
        {
            // A bool flag forwarded as soon as it is set. The wrapper raises no event of its own
            // when it changes.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableToolTips;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableToolTips = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual bool EnableURLs
        {
            // Another bool forwarded directly. Any effect on the events below, such as OpenURL, is
            // up to the control and not tied to this property in the wrapper.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableURLs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableURLs;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableURLs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableURLs = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides the property from the property grid. Combined with Hidden, the
        /// designer neither shows nor saves it, so it can only be used from code at run time once
        /// the control exists.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdCommand CommandAction
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommandAction", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns whatever reference ocx hands back, without wrapping it, so later calls
                // on the returned vdCommand go directly to the COM object.
                return ocx.CommandAction;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommandAction", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Passes the object to the control's own property setter. The wrapper keeps no
                // reference to it, so its lifetime is governed by the control and the caller.
                ocx.CommandAction = value;
            }
        }

        /// <summary>
        /// The DispIds jump here from 13 to 25, and next to 32. Each DispId must equal the
        /// control's own, since it identifies the member across COM, so these numbers cannot be
        /// renumbered to close the gaps.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual string DwgCodePage
        {
            // A string forwarded unchanged, as for the other string properties; the wrapper does
            // not interpret the code-page text.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DwgCodePage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DwgCodePage;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DwgCodePage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DwgCodePage = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual int CurveResolution
        {
            // An int forwarded unchanged. The wrapper does not clamp it, so zero or negative
            // values reach the control exactly as given.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CurveResolution", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CurveResolution;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CurveResolution", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CurveResolution = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3000)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdDocument ActiveDocument
        {
            // Object-typed and hidden from both designer and grid like CommandAction. The getter
            // hands back the control's current vdDocument reference.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActiveDocument", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ActiveDocument;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActiveDocument", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Assigning passes the vdDocument to the control's setter. The wrapper does not
                // check that the object came from this control.
                ocx.ActiveDocument = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3002)]
        public virtual int ActionValidates
        {
            // An int forwarded in both directions with no masking or validation in the wrapper.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActionValidates", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ActionValidates;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActionValidates", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ActionValidates = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3003)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdUtility Utility
        {
            // Returns the control's vdUtility object through the interface; like the other
            // object-typed properties it is not shown or saved by the designer.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Utility", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Utility;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Utility", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Utility = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4004)]
        public virtual int vdReadyState
        {
            // Read-only like ReadyState, but it is a separate dispatch member (4004). The wrapper
            // reads the two independently and does not relate one to the other.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("vdReadyState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.vdReadyState;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4005)]
        public virtual int IMGSaveSize
        {
            // An int that is read and written straight through to the control.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IMGSaveSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.IMGSaveSize;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IMGSaveSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.IMGSaveSize = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4006)]
        public virtual TorreDex.VdConstUCSIcon ShowWCSAxis
        {
            // VdConstUCSIcon is an enum from the TorreDex interop types. C# does not stop a caller
            // from casting a number outside its defined members to the enum, and such a value goes
            // to the control unchanged.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowWCSAxis", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowWCSAxis;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowWCSAxis", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowWCSAxis = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4007)]
        public virtual string version
        {
            // The property name is lowercase as declared. It is settable as well as readable, and
            // both directions go straight to the control.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("version", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.version;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("version", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.version = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4039)]
        public virtual string LoadingInfo
        {
            // Another string that is passed through on both get and set, with no caching in the
            // wrapper.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadingInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LoadingInfo;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadingInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LoadingInfo = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4097)]
        public virtual object CursorPos
        {
            // Typed as object, so the value crosses COM as a variant. The wrapper performs no
            // conversion, and callers must check the runtime type of what they get back.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CursorPos", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CursorPos;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CursorPos", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Whatever object is assigned is handed to the control as a variant; an
                // unsupported type is rejected, if at all, by the COM call rather than here.
                ocx.CursorPos = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4098)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdActions Actions
        {
            // Returns the control's vdActions object; hidden from the grid and designer like the
            // other object-typed properties.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Actions", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Actions;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Actions", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Actions = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4069)]
        public virtual int PanWaitTime
        {
            // An int forwarded unchanged; the wrapper applies no unit conversion or range check to
            // it.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PanWaitTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PanWaitTime;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PanWaitTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PanWaitTime = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4095)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdPalette Palette
        {
            // Returns the control's vdPalette object through the interface, hidden from the
            // designer like the other object-typed properties.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Palette", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Palette;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Palette", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Palette = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4119)]
        public virtual string MouseIconFile
        {
            // A string property with its own dispatch member, separate from MouseIcon. The wrapper
            // does not keep the two in step; any link between them is inside the control.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MouseIconFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MouseIconFile;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MouseIconFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MouseIconFile = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4023)]
        public virtual int ImageSaveQuality
        {
            // An int forwarded unchanged; any bounds on it are applied by the control, not by this
            // wrapper.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageSaveQuality", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageSaveQuality;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageSaveQuality", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ImageSaveQuality = value;
            }
        }

        /// <summary>
        /// SBBKCOLOR, SBTEXTCOLOR, SBBORDERCOLOR, SBBORDERBKCOLOR and SBPROGRESSCOLOR all share
        /// this shape: each gets and sets a vdColor object on the control and is hidden from the
        /// grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4024)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdColor SBBKCOLOR
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBBKCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBBKCOLOR;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBBKCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBBKCOLOR = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4025)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdColor SBTEXTCOLOR
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBTEXTCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBTEXTCOLOR;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBTEXTCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBTEXTCOLOR = value;
            }
        }

        /// <summary>
        /// The attributes are listed in a different order than on the neighbouring properties. C#
        /// attaches the same attributes whatever their order, so this property behaves like the
        /// others.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(4026)]
        public virtual TorreDex.vdColor SBBORDERCOLOR
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBBORDERCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBBORDERCOLOR;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBBORDERCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBBORDERCOLOR = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4028)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdColor SBBORDERBKCOLOR
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBBORDERBKCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBBORDERBKCOLOR;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBBORDERBKCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBBORDERBKCOLOR = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4029)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual TorreDex.vdColor SBPROGRESSCOLOR
        {
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBPROGRESSCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBPROGRESSCOLOR;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBPROGRESSCOLOR", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBPROGRESSCOLOR = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4034)]
        public virtual string SBTEXTFONTNAME
        {
            // A string forwarded unchanged; the wrapper does not check that the name matches an
            // installed font.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBTEXTFONTNAME", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBTEXTFONTNAME;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBTEXTFONTNAME", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBTEXTFONTNAME = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4036)]
        public virtual int SBSTYLE
        {
            // An int forwarded unchanged, with no named constants defined for it on the .NET side.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBSTYLE", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBSTYLE;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBSTYLE", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBSTYLE = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4041)]
        public virtual int SBDISABLEPANES
        {
            // An int passed through as is; the wrapper does not split it into separate flags.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBDISABLEPANES", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SBDISABLEPANES;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SBDISABLEPANES", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SBDISABLEPANES = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4042)]
        public virtual int BorderStyle
        {
            // An int, not the Windows Forms BorderStyle enum, so values go to the control as raw
            // numbers.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5037)]
        public virtual bool BackupOnSave
        {
            // A bool forwarded in both directions like the other flags.
            get
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackupOnSave", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BackupOnSave;
            }
            set
            {
                if (ocx == null)
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackupOnSave", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BackupOnSave = value;
            }
        }

        /// <summary>
        /// Custom event accessors replace the compiler's default ones so that the handler list
        /// lives in the backing field that the matching RaiseOn method reads.
        /// </summary>
        public event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat
        {
            // On an instance method, MethodImplOptions.Synchronized holds the monitor of this
            // instance for the whole accessor, the same object the lock statement inside takes.
            // Adds and removes on any event of this control therefore run one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    // Delegate.Combine returns a new delegate with value appended at the end, so
                    // handlers run in the order they were added. Combining with a null field just
                    // yields value, and adding null leaves the list unchanged.
                    GetSaveFileFilterFormatEvent = (_DVdrawEvents_GetSaveFileFilterFormatEventHandler)System.Delegate.Combine(GetSaveFileFilterFormatEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    // Delegate.Remove drops the last matching occurrence of value from the list.
                    // Removing the only handler sets the field back to null, and removing one that
                    // was never added leaves it unchanged.
                    GetSaveFileFilterFormatEvent = (_DVdrawEvents_GetSaveFileFilterFormatEventHandler)System.Delegate.Remove(GetSaveFileFilterFormatEvent, value);
                }
            }
        }

        /// <summary>
        /// Same add and remove pattern as GetSaveFileFilterFormat, backed by
        /// IsValidOpenFormatEvent.
        /// </summary>
        public event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    IsValidOpenFormatEvent = (_DVdrawEvents_IsValidOpenFormatEventHandler)System.Delegate.Combine(IsValidOpenFormatEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    IsValidOpenFormatEvent = (_DVdrawEvents_IsValidOpenFormatEventHandler)System.Delegate.Remove(IsValidOpenFormatEvent, value);
                }
            }
        }

        /// <summary>
        /// Backed by GetOpenFileFilterFormatEvent and raised only through
        /// RaiseOnGetOpenFileFilterFormat.
        /// </summary>
        public event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    GetOpenFileFilterFormatEvent = (_DVdrawEvents_GetOpenFileFilterFormatEventHandler)System.Delegate.Combine(GetOpenFileFilterFormatEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    GetOpenFileFilterFormatEvent = (_DVdrawEvents_GetOpenFileFilterFormatEventHandler)System.Delegate.Remove(GetOpenFileFilterFormatEvent, value);
                }
            }
        }

        /// <summary>
        /// Backed by NeedFileConvertEvent; the accessors only maintain the list, they never call
        /// the handlers themselves.
        /// </summary>
        public event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    NeedFileConvertEvent = (_DVdrawEvents_NeedFileConvertEventHandler)System.Delegate.Combine(NeedFileConvertEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    NeedFileConvertEvent = (_DVdrawEvents_NeedFileConvertEventHandler)System.Delegate.Remove(NeedFileConvertEvent, value);
                }
            }
        }

        /// <summary>
        /// Timer is an event on this control and is unrelated to the Timer classes in the
        /// framework. Its handlers are reached through TimerEvent, which RaiseOnTimer invokes.
        /// </summary>
        public event _DVdrawEvents_TimerEventHandler Timer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    TimerEvent = (_DVdrawEvents_TimerEventHandler)System.Delegate.Combine(TimerEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    TimerEvent = (_DVdrawEvents_TimerEventHandler)System.Delegate.Remove(TimerEvent, value);
                }
            }
        }

        /// <summary>
        /// Backed by ProgressBarPercentEvent and raised through RaiseOnProgressBarPercent.
        /// </summary>
        public event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    ProgressBarPercentEvent = (_DVdrawEvents_ProgressBarPercentEventHandler)System.Delegate.Combine(ProgressBarPercentEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    ProgressBarPercentEvent = (_DVdrawEvents_ProgressBarPercentEventHandler)System.Delegate.Remove(ProgressBarPercentEvent, value);
                }
            }
        }

        /// <summary>
        /// A plain EventHandler event, so its handlers get sender and EventArgs only.
        /// </summary>
        public event System.EventHandler AfterOpenDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    AfterOpenDocumentEvent = (System.EventHandler)System.Delegate.Combine(AfterOpenDocumentEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    AfterOpenDocumentEvent = (System.EventHandler)System.Delegate.Remove(AfterOpenDocumentEvent, value);
                }
            }
        }

        /// <summary>
        /// Also a plain EventHandler event, with its own backing field separate from
        /// AfterOpenDocument.
        /// </summary>
        public event System.EventHandler BeforeOpenDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    BeforeOpenDocumentEvent = (System.EventHandler)System.Delegate.Combine(BeforeOpenDocumentEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    BeforeOpenDocumentEvent = (System.EventHandler)System.Delegate.Remove(BeforeOpenDocumentEvent, value);
                }
            }
        }

        /// <summary>
        /// Named CreateControlEvent, so it does not collide with the CreateControl method that this
        /// class inherits from Control.
        /// </summary>
        public event System.EventHandler CreateControlEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    CreateControlEventEvent = (System.EventHandler)System.Delegate.Combine(CreateControlEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    CreateControlEventEvent = (System.EventHandler)System.Delegate.Remove(CreateControlEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Backed by UpdateDlgDataEvent; the same locking pattern applies to its add and remove.
        /// </summary>
        public event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    UpdateDlgDataEvent = (_DVdrawEvents_UpdateDlgDataEventHandler)System.Delegate.Combine(UpdateDlgDataEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    UpdateDlgDataEvent = (_DVdrawEvents_UpdateDlgDataEventHandler)System.Delegate.Remove(UpdateDlgDataEvent, value);
                }
            }
        }

        /// <summary>
        /// Backed by ChangeCoordEvent and raised through RaiseOnChangeCoord.
        /// </summary>
        public event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    ChangeCoordEvent = (_DVdrawEvents_ChangeCoordEventHandler)System.Delegate.Combine(ChangeCoordEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    ChangeCoordEvent = (_DVdrawEvents_ChangeCoordEventHandler)System.Delegate.Remove(ChangeCoordEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the MouseUp event inherited from Control. Handlers added here go into
        /// MouseUpEventEvent only.
        /// </summary>
        public event _DVdrawEvents_MouseUpEventHandler MouseUpEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    MouseUpEventEvent = (_DVdrawEvents_MouseUpEventHandler)System.Delegate.Combine(MouseUpEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    MouseUpEventEvent = (_DVdrawEvents_MouseUpEventHandler)System.Delegate.Remove(MouseUpEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the inherited MouseMove event; backed by MouseMoveEventEvent.
        /// </summary>
        public event _DVdrawEvents_MouseMoveEventHandler MouseMoveEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    MouseMoveEventEvent = (_DVdrawEvents_MouseMoveEventHandler)System.Delegate.Combine(MouseMoveEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    MouseMoveEventEvent = (_DVdrawEvents_MouseMoveEventHandler)System.Delegate.Remove(MouseMoveEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the inherited MouseDown event; backed by MouseDownEventEvent.
        /// </summary>
        public event _DVdrawEvents_MouseDownEventHandler MouseDownEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    MouseDownEventEvent = (_DVdrawEvents_MouseDownEventHandler)System.Delegate.Combine(MouseDownEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    MouseDownEventEvent = (_DVdrawEvents_MouseDownEventHandler)System.Delegate.Remove(MouseDownEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Control itself exposes DoubleClick, not DblClick, so this event is a separate member
        /// with its own EventHandler list.
        /// </summary>
        public event System.EventHandler DblClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    DblClickEvent = (System.EventHandler)System.Delegate.Combine(DblClickEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    DblClickEvent = (System.EventHandler)System.Delegate.Remove(DblClickEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the inherited KeyUp event; backed by KeyUpEventEvent.
        /// </summary>
        public event _DVdrawEvents_KeyUpEventHandler KeyUpEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    KeyUpEventEvent = (_DVdrawEvents_KeyUpEventHandler)System.Delegate.Combine(KeyUpEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    KeyUpEventEvent = (_DVdrawEvents_KeyUpEventHandler)System.Delegate.Remove(KeyUpEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the inherited KeyPress event; backed by KeyPressEventEvent.
        /// </summary>
        public event _DVdrawEvents_KeyPressEventHandler KeyPressEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    KeyPressEventEvent = (_DVdrawEvents_KeyPressEventHandler)System.Delegate.Combine(KeyPressEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    KeyPressEventEvent = (_DVdrawEvents_KeyPressEventHandler)System.Delegate.Remove(KeyPressEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the inherited KeyDown event; backed by KeyDownEventEvent.
        /// </summary>
        public event _DVdrawEvents_KeyDownEventHandler KeyDownEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    KeyDownEventEvent = (_DVdrawEvents_KeyDownEventHandler)System.Delegate.Combine(KeyDownEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    KeyDownEventEvent = (_DVdrawEvents_KeyDownEventHandler)System.Delegate.Remove(KeyDownEventEvent, value);
                }
            }
        }

        /// <summary>
        /// Backed by ScrollViewEvent and raised through RaiseOnScrollView.
        /// </summary>
        public event _DVdrawEvents_ScrollViewEventHandler ScrollView
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    ScrollViewEvent = (_DVdrawEvents_ScrollViewEventHandler)System.Delegate.Combine(ScrollViewEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    ScrollViewEvent = (_DVdrawEvents_ScrollViewEventHandler)System.Delegate.Remove(ScrollViewEvent, value);
                }
            }
        }

        /// <summary>
        /// Separate from the inherited MouseWheel event; backed by MouseWheelEventEvent.
        /// </summary>
        public event _DVdrawEvents_MouseWheelEventHandler MouseWheelEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    MouseWheelEventEvent = (_DVdrawEvents_MouseWheelEventHandler)System.Delegate.Combine(MouseWheelEventEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    MouseWheelEventEvent = (_DVdrawEvents_MouseWheelEventHandler)System.Delegate.Remove(MouseWheelEventEvent, value);
                }
            }
        }

        /// <summary>
        /// A plain EventHandler event; its handlers receive no ready-state value, and can read
        /// ReadyState from the control if they need it.
        /// </summary>
        public event System.EventHandler ReadyStateChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    ReadyStateChangeEvent = (System.EventHandler)System.Delegate.Combine(ReadyStateChangeEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    ReadyStateChangeEvent = (System.EventHandler)System.Delegate.Remove(ReadyStateChangeEvent, value);
                }
            }
        }

        /// <summary>
        /// The designer's default event, as set by DefaultEventAttribute on the class. Its list is
        /// kept in OpenURLEvent.
        /// </summary>
        public event _DVdrawEvents_OpenURLEventHandler OpenURL
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                lock (this)
                {
                    OpenURLEvent = (_DVdrawEvents_OpenURLEventHandler)System.Delegate.Combine(OpenURLEvent, value);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                lock (this)
                {
                    OpenURLEvent = (_DVdrawEvents_OpenURLEventHandler)System.Delegate.Remove(OpenURLEvent, value);
                }
            }
        }

        /// <summary>
        /// Method shape shared by every method below: check ocx, throw with MethodInvoke if it is
        /// null, otherwise forward the arguments and return what the control returns. Here the
        /// strings and showCmd are not checked or interpreted.
        /// </summary>
        public virtual bool VdShellExecute(string operation, string applicationName, string parameters, int showCmd)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VdShellExecute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VdShellExecute(operation, applicationName, parameters, showCmd);
        }

        /// <summary>
        /// Returns the control's bool for the write. The wrapper keeps no copy of the value
        /// written.
        /// </summary>
        public virtual bool WriteUserValue(string sectionName, string value)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteUserValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.WriteUserValue(sectionName, value);
        }

        /// <summary>
        /// Both sectionName and defaultValue go to the control, and the string returned is whatever
        /// it answers.
        /// </summary>
        public virtual string GetUserValue(string sectionName, string defaultValue)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUserValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetUserValue(sectionName, defaultValue);
        }

        /// <summary>
        /// Forwards bFreeze to the control. The wrapper's own handler lists and subscriptions are
        /// not changed by this call.
        /// </summary>
        public virtual void FreezeEvents(bool bFreeze)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FreezeEvents", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.FreezeEvents(bFreeze);
        }

        /// <summary>
        /// The wrapper keeps no table of timer ids, so an id that was never set is passed to the
        /// control unchanged.
        /// </summary>
        public virtual void KillTimer(int timerid)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("KillTimer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.KillTimer(timerid);
        }

        /// <summary>
        /// Both the id and the interval go straight to the control; zero or negative milliseconds
        /// are not rejected here.
        /// </summary>
        public virtual void SetTimer(int timerid, int milliseconds)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTimer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetTimer(timerid, milliseconds);
        }

        /// <summary>
        /// message is a 16-bit short and wParam an int. Both pass through without checks.
        /// </summary>
        public virtual void PostVdMessage(short message, int wParam)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PostVdMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PostVdMessage(message, wParam);
        }

        /// <summary>
        /// This is the control's own DoEvents, reached through ocx, and it is distinct from
        /// Application.DoEvents.
        /// </summary>
        public virtual void DoEvents()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DoEvents", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DoEvents();
        }

        /// <summary>
        /// Each colour component and the index are passed as 16-bit shorts; the index the control
        /// finds comes back through index. The bool result comes from the control.
        /// </summary>
        public virtual bool RGBToVdColorIndex(short redValue, short greenValue, short blueValue, ref short index)
        {
            // The wrapper does not clamp the components: a value such as 300, outside 0 to 255,
            // reaches the control exactly as given.
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RGBToVdColorIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Because index is passed by ref, the caller's variable holds what the control wrote
            // once the call returns. If the null check above throws, the call never happens and
            // index keeps its old value.
            return ocx.RGBToVdColorIndex(redValue, greenValue, blueValue, ref index);
        }

        /// <summary>
        /// Returns the int exactly as the control gives it; the wrapper does not unpack it into
        /// separate colour components.
        /// </summary>
        public virtual int VdColorIndexToRGB(short index)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VdColorIndexToRGB", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VdColorIndexToRGB(index);
        }

        /// <summary>
        /// Forwards position and value. The wrapper does not tie this call to any event currently
        /// being raised.
        /// </summary>
        public virtual void SetEventParamValue(int position, string value)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetEventParamValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetEventParamValue(position, value);
        }

        /// <summary>
        /// This is also the target of the delegate registered in the constructor, so AxHost's
        /// about-box entry reaches the control through this method and its null check.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Forwards directly; the wrapper does not call Invalidate or Refresh on the Windows Forms
        /// side.
        /// </summary>
        public virtual void Redraw()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Redraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Redraw();
        }

        /// <summary>
        /// The connection made by CreateSink and released by DetachSink. It is null if CreateSink
        /// never ran or failed before assigning it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost calls this to hook up events from the control. It needs ocx to have been set by
        /// AttachInterfaces, because the connection is made on that object.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is given this instance, which it can use to reach the internal
                // RaiseOn methods below. Those methods are internal, so only code in this assembly
                // can call them.
                eventMulticaster = new AxVDViewEventMulticaster(this);
                // ConnectionPointCookie finds the _DVdrawEvents connection point on ocx and
                // registers the multicaster as its sink. If this throws, cookie is not assigned,
                // the catch discards the exception, and no control event reaches the RaiseOn
                // methods.
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(TorreDex._DVdrawEvents));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// AxHost calls this when events are being unhooked. Disconnect ends the connection so the
        /// control stops calling the multicaster.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null and this call throws. The empty catch
                // discards that and any other exception, so teardown continues either way.
                cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the COM object exists. GetOcx returns that object, and the cast
        /// gives the typed interface that every member above uses.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object does not implement TorreDex._DVdraw, the cast throws, the
                // exception is discarded, and ocx is left unchanged. Later member calls then raise
                // InvalidActiveXStateException.
                ocx = ((TorreDex._DVdraw)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        ///Raises the OnGetSaveFileFilterFormat event.
        ///</summary>
        internal void RaiseOnGetSaveFileFilterFormat(object sender, _DVdrawEvents_GetSaveFileFilterFormatEvent e)
        {
            // With no handler attached the field is null, and the method returns without doing
            // anything.
            if (this.GetSaveFileFilterFormatEvent != null)
            {
                // Invokes each handler in the order added, passing sender and e through as
                // received. An exception thrown by one handler propagates out of this method and
                // the handlers after it do not run.
                this.GetSaveFileFilterFormatEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnIsValidOpenFormat event.
        ///</summary>
        internal void RaiseOnIsValidOpenFormat(object sender, _DVdrawEvents_IsValidOpenFormatEvent e)
        {
            // Same null test: nothing happens when IsValidOpenFormat has no subscribers.
            if (this.IsValidOpenFormatEvent != null)
            {
                // Every handler receives the same e object, and the handlers are called one after
                // another on the calling thread.
                this.IsValidOpenFormatEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnGetOpenFileFilterFormat event.
        ///</summary>
        internal void RaiseOnGetOpenFileFilterFormat(object sender, _DVdrawEvents_GetOpenFileFilterFormatEvent e)
        {
            // Returns silently when GetOpenFileFilterFormat has no subscribers.
            if (this.GetOpenFileFilterFormatEvent != null)
            {
                this.GetOpenFileFilterFormatEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnNeedFileConvert event.
        ///</summary>
        internal void RaiseOnNeedFileConvert(object sender, _DVdrawEvents_NeedFileConvertEvent e)
        {
            if (this.NeedFileConvertEvent != null)
            {
                // Handlers run in subscription order; a throwing handler stops the rest and the
                // exception leaves this method.
                this.NeedFileConvertEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnTimer event.
        ///</summary>
        internal void RaiseOnTimer(object sender, _DVdrawEvents_TimerEvent e)
        {
            // A null TimerEvent means no subscribers, so nothing is invoked.
            if (this.TimerEvent != null)
            {
                this.TimerEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnProgressBarPercent event.
        ///</summary>
        internal void RaiseOnProgressBarPercent(object sender, _DVdrawEvents_ProgressBarPercentEvent e)
        {
            if (this.ProgressBarPercentEvent != null)
            {
                // Forwards sender and e unchanged to the ProgressBarPercent handlers.
                this.ProgressBarPercentEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnAfterOpenDocument event.
        ///</summary>
        internal void RaiseOnAfterOpenDocument(object sender, System.EventArgs e)
        {
            // AfterOpenDocument carries plain EventArgs, so handlers get no data beyond sender.
            if (this.AfterOpenDocumentEvent != null)
            {
                this.AfterOpenDocumentEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnBeforeOpenDocument event.
        ///</summary>
        internal void RaiseOnBeforeOpenDocument(object sender, System.EventArgs e)
        {
            if (this.BeforeOpenDocumentEvent != null)
            {
                // Invokes the BeforeOpenDocument handlers in the order they were added.
                this.BeforeOpenDocumentEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnCreateControlEvent event.
        ///</summary>
        internal void RaiseOnCreateControlEvent(object sender, System.EventArgs e)
        {
            if (this.CreateControlEventEvent != null)
            {
                // Raises the handlers of CreateControlEvent only; the inherited
                // Control.CreateControl method is not involved.
                this.CreateControlEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnUpdateDlgData event.
        ///</summary>
        internal void RaiseOnUpdateDlgData(object sender, _DVdrawEvents_UpdateDlgDataEvent e)
        {
            if (this.UpdateDlgDataEvent != null)
            {
                // Passes e on unchanged to the UpdateDlgData handlers.
                this.UpdateDlgDataEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnChangeCoord event.
        ///</summary>
        internal void RaiseOnChangeCoord(object sender, _DVdrawEvents_ChangeCoordEvent e)
        {
            if (this.ChangeCoordEvent != null)
            {
                // Invokes the ChangeCoord handlers in order; does nothing when none are attached.
                this.ChangeCoordEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnMouseUpEvent event.
        ///</summary>
        internal void RaiseOnMouseUpEvent(object sender, _DVdrawEvents_MouseUpEvent e)
        {
            if (this.MouseUpEventEvent != null)
            {
                // Invokes only the handlers on MouseUpEvent; handlers on the inherited MouseUp
                // event are not called from here.
                this.MouseUpEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnMouseMoveEvent event.
        ///</summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DVdrawEvents_MouseMoveEvent e)
        {
            if (this.MouseMoveEventEvent != null)
            {
                // Only MouseMoveEvent handlers run here, not those on the inherited MouseMove
                // event.
                this.MouseMoveEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnMouseDownEvent event.
        ///</summary>
        internal void RaiseOnMouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            if (this.MouseDownEventEvent != null)
            {
                // Only MouseDownEvent handlers run here, not those on the inherited MouseDown
                // event.
                this.MouseDownEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnDblClick event.
        ///</summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if (this.DblClickEvent != null)
            {
                // Invokes the DblClick handlers; the inherited DoubleClick event is not raised by
                // this method.
                this.DblClickEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnKeyUpEvent event.
        ///</summary>
        internal void RaiseOnKeyUpEvent(object sender, _DVdrawEvents_KeyUpEvent e)
        {
            if (this.KeyUpEventEvent != null)
            {
                // Only KeyUpEvent handlers run here, not those on the inherited KeyUp event.
                this.KeyUpEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnKeyPressEvent event.
        ///</summary>
        internal void RaiseOnKeyPressEvent(object sender, _DVdrawEvents_KeyPressEvent e)
        {
            if (this.KeyPressEventEvent != null)
            {
                // Only KeyPressEvent handlers run here, not those on the inherited KeyPress event.
                this.KeyPressEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnKeyDownEvent event.
        ///</summary>
        internal void RaiseOnKeyDownEvent(object sender, _DVdrawEvents_KeyDownEvent e)
        {
            if (this.KeyDownEventEvent != null)
            {
                // Only KeyDownEvent handlers run here, not those on the inherited KeyDown event.
                this.KeyDownEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnScrollView event.
        ///</summary>
        internal void RaiseOnScrollView(object sender, _DVdrawEvents_ScrollViewEvent e)
        {
            if (this.ScrollViewEvent != null)
            {
                // Invokes the ScrollView handlers in order with the e they were given.
                this.ScrollViewEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnMouseWheelEvent event.
        ///</summary>
        internal void RaiseOnMouseWheelEvent(object sender, _DVdrawEvents_MouseWheelEvent e)
        {
            if (this.MouseWheelEventEvent != null)
            {
                // Only MouseWheelEvent handlers run here, not those on the inherited MouseWheel
                // event.
                this.MouseWheelEventEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnReadyStateChange event.
        ///</summary>
        internal void RaiseOnReadyStateChange(object sender, System.EventArgs e)
        {
            if (this.ReadyStateChangeEvent != null)
            {
                // Plain EventArgs again; handlers that need the new state must read ReadyState
                // themselves.
                this.ReadyStateChangeEvent(sender, e);
            }
        }

        /// <summary>
        ///Raises the OnOpenURL event.
        ///</summary>
        internal void RaiseOnOpenURL(object sender, _DVdrawEvents_OpenURLEvent e)
        {
            if (this.OpenURLEvent != null)
            {
                // Invokes the OpenURL handlers, the designer's default event, in subscription
                // order.
                this.OpenURLEvent(sender, e);
            }
        }
    }
}

/*
 * Each argument class keeps its values in public fields, not properties, so a handler assigns a
 * new value straight into e and the multicaster reads that field back once the Raise call returns.
 * Every constructor only copies its parameters into the fields of the same name and checks
 * nothing, so null strings and any numbers pass through. The multicaster, not this code, decides
 * which fields travel back to the control: a field that came from a by-value parameter can be
 * changed but is never read again.
 */
namespace AxTorreDex
{
	// The argument classes and handler delegates of AxVDView's events, one pair per _DVdrawEvents
	// method that has parameters. A handler may change the fields of by-ref parameters; the
	// multicaster copies them back to the control.
	public delegate void _DVdrawEvents_GetSaveFileFilterFormatEventHandler(object sender, _DVdrawEvents_GetSaveFileFilterFormatEvent e);

	/// <summary>
	/// fileFilterFormats is read back into the control's by-ref string, so a handler may replace
	/// the whole value.
	/// </summary>
	public class _DVdrawEvents_GetSaveFileFilterFormatEvent
	{
		public string fileFilterFormats;

		public _DVdrawEvents_GetSaveFileFilterFormatEvent(string fileFilterFormats)
		{
			this.fileFilterFormats = fileFilterFormats;
		}
	}

	/// <summary>
	/// Like every delegate here it receives the AxVDView as sender, since the multicaster passes
	/// its parent.
	/// </summary>
	public delegate void _DVdrawEvents_IsValidOpenFormatEventHandler(object sender, _DVdrawEvents_IsValidOpenFormatEvent e);

	/// <summary>
	/// Both fields are read back: fileExtension as well as bvalid.
	/// </summary>
	public class _DVdrawEvents_IsValidOpenFormatEvent
	{
		public string fileExtension;
		public bool bvalid;

		public _DVdrawEvents_IsValidOpenFormatEvent(string fileExtension, bool bvalid)
		{
			this.fileExtension = fileExtension;
			this.bvalid = bvalid;
		}
	}

	public delegate void _DVdrawEvents_GetOpenFileFilterFormatEventHandler(object sender, _DVdrawEvents_GetOpenFileFilterFormatEvent e);

	public class _DVdrawEvents_GetOpenFileFilterFormatEvent
	{
		public string fileFilterFormats;

		public _DVdrawEvents_GetOpenFileFilterFormatEvent(string fileFilterFormats)
		{
			this.fileFilterFormats = fileFilterFormats;
		}
	}

	public delegate void _DVdrawEvents_NeedFileConvertEventHandler(object sender, _DVdrawEvents_NeedFileConvertEvent e);

	/// <summary>
	/// cadVer is the only field not read back; changing it has no effect on the control.
	/// </summary>
	public class _DVdrawEvents_NeedFileConvertEvent
	{
		public string fileToOpen;
		public string tempFileName;
		public TorreDex.VdConstFileVer cadVer;
		public bool success;

		/// <summary>
		/// Parameters come in the same order as the control's NeedFileConvert call, with the by-ref
		/// ones taken by value here.
		/// </summary>
		public _DVdrawEvents_NeedFileConvertEvent(string fileToOpen, string tempFileName, TorreDex.VdConstFileVer cadVer, bool success)
		{
			this.fileToOpen = fileToOpen;
			this.tempFileName = tempFileName;
			this.cadVer = cadVer;
			this.success = success;
		}
	}

	public delegate void _DVdrawEvents_TimerEventHandler(object sender, _DVdrawEvents_TimerEvent e);

	/// <summary>
	/// cancel is a short, not a bool, and is read back; timerid is not.
	/// </summary>
	public class _DVdrawEvents_TimerEvent
	{
		public int timerid;
		public short cancel;

		public _DVdrawEvents_TimerEvent(int timerid, short cancel)
		{
			this.timerid = timerid;
			this.cancel = cancel;
		}
	}

	public delegate void _DVdrawEvents_ProgressBarPercentEventHandler(object sender, _DVdrawEvents_ProgressBarPercentEvent e);

	/// <summary>
	/// percent comes in only; cancel is read back.
	/// </summary>
	public class _DVdrawEvents_ProgressBarPercentEvent
	{
		public short percent;
		public short cancel;

		public _DVdrawEvents_ProgressBarPercentEvent(short percent, short cancel)
		{
			this.percent = percent;
			this.cancel = cancel;
		}
	}

	public delegate void _DVdrawEvents_UpdateDlgDataEventHandler(object sender, _DVdrawEvents_UpdateDlgDataEvent e);

	/// <summary>
	/// dlgItemID and saveAndValidateFlag come in only; value, textString and cancel are read back.
	/// </summary>
	public class _DVdrawEvents_UpdateDlgDataEvent
	{
		public int dlgItemID;
		public short saveAndValidateFlag;
		public double value;
		public string textString;
		public short cancel;

		public _DVdrawEvents_UpdateDlgDataEvent(int dlgItemID, short saveAndValidateFlag, double value, string textString, short cancel)
		{
			this.dlgItemID = dlgItemID;
			this.saveAndValidateFlag = saveAndValidateFlag;
			this.value = value;
			this.textString = textString;
			this.cancel = cancel;
		}
	}

	public delegate void _DVdrawEvents_ChangeCoordEventHandler(object sender, _DVdrawEvents_ChangeCoordEvent e);

	/// <summary>
	/// Of its five fields only newString is read back; stype, x, y and z are inputs.
	/// </summary>
	public class _DVdrawEvents_ChangeCoordEvent
	{
		public short stype;
		public double x;
		public double y;
		public double z;
		public string newString;

		public _DVdrawEvents_ChangeCoordEvent(short stype, double x, double y, double z, string newString)
		{
			this.stype = stype;
			this.x = x;
			this.y = y;
			this.z = z;
			this.newString = newString;
		}
	}

	public delegate void _DVdrawEvents_MouseUpEventHandler(object sender, _DVdrawEvents_MouseUpEvent e);

	/// <summary>
	/// None of the four fields of this class, or of the MouseMove and MouseDown classes below, is
	/// read back.
	/// </summary>
	public class _DVdrawEvents_MouseUpEvent
	{
		public short button;
		public short shift;
		public double x;
		public double y;

		public _DVdrawEvents_MouseUpEvent(short button, short shift, double x, double y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DVdrawEvents_MouseMoveEventHandler(object sender, _DVdrawEvents_MouseMoveEvent e);

	public class _DVdrawEvents_MouseMoveEvent
	{
		public short button;
		public short shift;
		public double x;
		public double y;

		public _DVdrawEvents_MouseMoveEvent(short button, short shift, double x, double y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DVdrawEvents_MouseDownEventHandler(object sender, _DVdrawEvents_MouseDownEvent e);

	public class _DVdrawEvents_MouseDownEvent
	{
		public short button;
		public short shift;
		public double x;
		public double y;

		public _DVdrawEvents_MouseDownEvent(short button, short shift, double x, double y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DVdrawEvents_KeyUpEventHandler(object sender, _DVdrawEvents_KeyUpEvent e);

	/// <summary>
	/// keyCode is read back and shift is not. The KeyDown class below has the same fields and
	/// behaves alike.
	/// </summary>
	public class _DVdrawEvents_KeyUpEvent
	{
		public short keyCode;
		public short shift;

		public _DVdrawEvents_KeyUpEvent(short keyCode, short shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}

	public delegate void _DVdrawEvents_KeyPressEventHandler(object sender, _DVdrawEvents_KeyPressEvent e);

	/// <summary>
	/// keyAscii is read back, so a handler can replace the value the control receives.
	/// </summary>
	public class _DVdrawEvents_KeyPressEvent
	{
		public short keyAscii;

		public _DVdrawEvents_KeyPressEvent(short keyAscii)
		{
			this.keyAscii = keyAscii;
		}
	}

	public delegate void _DVdrawEvents_KeyDownEventHandler(object sender, _DVdrawEvents_KeyDownEvent e);

	public class _DVdrawEvents_KeyDownEvent
	{
		public short keyCode;
		public short shift;

		public _DVdrawEvents_KeyDownEvent(short keyCode, short shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}

	public delegate void _DVdrawEvents_ScrollViewEventHandler(object sender, _DVdrawEvents_ScrollViewEvent e);

	/// <summary>
	/// All three fields are read back: dx and dy as well as cancel.
	/// </summary>
	public class _DVdrawEvents_ScrollViewEvent
	{
		public double dx;
		public double dy;
		public short cancel;

		public _DVdrawEvents_ScrollViewEvent(double dx, double dy, short cancel)
		{
			this.dx = dx;
			this.dy = dy;
			this.cancel = cancel;
		}
	}

	public delegate void _DVdrawEvents_MouseWheelEventHandler(object sender, _DVdrawEvents_MouseWheelEvent e);

	/// <summary>
	/// Only cancel is read back; flags, delta, xpos and ypos come in only.
	/// </summary>
	public class _DVdrawEvents_MouseWheelEvent
	{
		public short flags;
		public short delta;
		public double xpos;
		public double ypos;
		public short cancel;

		public _DVdrawEvents_MouseWheelEvent(short flags, short delta, double xpos, double ypos, short cancel)
		{
			this.flags = flags;
			this.delta = delta;
			this.xpos = xpos;
			this.ypos = ypos;
			this.cancel = cancel;
		}
	}

	public delegate void _DVdrawEvents_OpenURLEventHandler(object sender, _DVdrawEvents_OpenURLEvent e);

	/// <summary>
	/// Both fields are read back to the control.
	/// </summary>
	public class _DVdrawEvents_OpenURLEvent
	{
		public string urlName;
		public short cancel;

		public _DVdrawEvents_OpenURLEvent(string urlName, short cancel)
		{
			this.urlName = urlName;
			this.cancel = cancel;
		}
	}
}

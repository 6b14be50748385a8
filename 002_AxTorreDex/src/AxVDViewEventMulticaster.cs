/*
 * Each handler method follows one order: build an argument object from the control's values, pass
 * it with the AxVDView as sender to that view's matching Raise method, then, after that returns,
 * write the fields of by-ref parameters back into the caller's variables. Parameters passed by
 * value are copied into the object but never read back, so a handler's change to them is lost.
 * Methods with no parameters pass EventArgs.Empty and return nothing to the control.
 */
namespace AxTorreDex
{
	/// <summary>
	/// The sink CreateSink connects to the control: each _DVdrawEvents call is turned into the
	/// matching AxVDView event, and the by-ref values the handlers set are copied back to the caller.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxVDViewEventMulticaster : TorreDex._DVdrawEvents
	{
		/// <summary>
		/// Fixed at construction; it is both the object whose Raise methods are called and the
		/// sender every handler receives.
		/// </summary>
		private AxVDView parent;

		public AxVDViewEventMulticaster(AxVDView parent)
		{
			this.parent = parent;
		}

		public virtual void GetSaveFileFilterFormat(ref string fileFilterFormats)
		{
			_DVdrawEvents_GetSaveFileFilterFormatEvent e = new _DVdrawEvents_GetSaveFileFilterFormatEvent(fileFilterFormats);
			this.parent.RaiseOnGetSaveFileFilterFormat(this.parent, e);
			// e starts out holding the caller's string. Whatever it holds when
			// RaiseOnGetSaveFileFilterFormat returns, null included, goes back to the control.
			fileFilterFormats = e.fileFilterFormats;
		}

		public virtual void IsValidOpenFormat(ref string fileExtension, ref bool bvalid)
		{
			_DVdrawEvents_IsValidOpenFormatEvent e = new _DVdrawEvents_IsValidOpenFormatEvent(fileExtension, bvalid);
			this.parent.RaiseOnIsValidOpenFormat(this.parent, e);
			// Both parameters are by-ref, so both go back: the extension as well as the validity
			// flag.
			fileExtension = e.fileExtension;
			bvalid = e.bvalid;
		}

		public virtual void GetOpenFileFilterFormat(ref string fileFilterFormats)
		{
			_DVdrawEvents_GetOpenFileFilterFormatEvent e = new _DVdrawEvents_GetOpenFileFilterFormatEvent(fileFilterFormats);
			this.parent.RaiseOnGetOpenFileFilterFormat(this.parent, e);
			fileFilterFormats = e.fileFilterFormats;
		}

		public virtual void NeedFileConvert(ref string fileToOpen, ref string tempFileName, TorreDex.VdConstFileVer cadVer, ref bool success)
		{
			_DVdrawEvents_NeedFileConvertEvent e = new _DVdrawEvents_NeedFileConvertEvent(fileToOpen, tempFileName, cadVer, success);
			this.parent.RaiseOnNeedFileConvert(this.parent, e);
			// cadVer is passed by value, so only the two file names and success are copied back.
			fileToOpen = e.fileToOpen;
			tempFileName = e.tempFileName;
			success = e.success;
		}

		public virtual void Timer(int timerid, ref short cancel)
		{
			_DVdrawEvents_TimerEvent e = new _DVdrawEvents_TimerEvent(timerid, cancel);
			this.parent.RaiseOnTimer(this.parent, e);
			// timerid is input only; cancel, a short, goes back as the handler left it.
			cancel = e.cancel;
		}

		public virtual void ProgressBarPercent(short percent, ref short cancel)
		{
			_DVdrawEvents_ProgressBarPercentEvent e = new _DVdrawEvents_ProgressBarPercentEvent(percent, cancel);
			this.parent.RaiseOnProgressBarPercent(this.parent, e);
			cancel = e.cancel;
		}

		public virtual void AfterOpenDocument()
		{
			// The five parameterless events share EventArgs.Empty; their handlers have nothing to
			// send back.
			this.parent.RaiseOnAfterOpenDocument(this.parent, System.EventArgs.Empty);
		}

		public virtual void BeforeOpenDocument()
		{
			this.parent.RaiseOnBeforeOpenDocument(this.parent, System.EventArgs.Empty);
		}

		public virtual void CreateControl()
		{
			this.parent.RaiseOnCreateControlEvent(this.parent, System.EventArgs.Empty);
		}

		public virtual void UpdateDlgData(int dlgItemID, short saveAndValidateFlag, ref double value, ref string textString, ref short cancel)
		{
			_DVdrawEvents_UpdateDlgDataEvent e = new _DVdrawEvents_UpdateDlgDataEvent(dlgItemID, saveAndValidateFlag, value, textString, cancel);
			this.parent.RaiseOnUpdateDlgData(this.parent, e);
			// dlgItemID and saveAndValidateFlag are inputs; value, textString and cancel are
			// copied back in that order.
			value = e.value;
			textString = e.textString;
			cancel = e.cancel;
		}

		public virtual void ChangeCoord(short stype, double x, double y, double z, ref string newString)
		{
			_DVdrawEvents_ChangeCoordEvent e = new _DVdrawEvents_ChangeCoordEvent(stype, x, y, z, newString);
			this.parent.RaiseOnChangeCoord(this.parent, e);
			// Only newString returns; stype and the coordinates are inputs.
			newString = e.newString;
		}

		public virtual void MouseUp(short button, short shift, double x, double y)
		{
			_DVdrawEvents_MouseUpEvent e = new _DVdrawEvents_MouseUpEvent(button, shift, x, y);
			// The three mouse-button events return nothing, so nothing is read from e after the
			// call.
			this.parent.RaiseOnMouseUpEvent(this.parent, e);
		}

		public virtual void MouseMove(short button, short shift, double x, double y)
		{
			_DVdrawEvents_MouseMoveEvent e = new _DVdrawEvents_MouseMoveEvent(button, shift, x, y);
			this.parent.RaiseOnMouseMoveEvent(this.parent, e);
		}

		public virtual void MouseDown(short button, short shift, double x, double y)
		{
			_DVdrawEvents_MouseDownEvent e = new _DVdrawEvents_MouseDownEvent(button, shift, x, y);
			this.parent.RaiseOnMouseDownEvent(this.parent, e);
		}

		public virtual void DblClick()
		{
			this.parent.RaiseOnDblClick(this.parent, System.EventArgs.Empty);
		}

		public virtual void KeyUp(ref short keyCode, short shift)
		{
			_DVdrawEvents_KeyUpEvent e = new _DVdrawEvents_KeyUpEvent(keyCode, shift);
			this.parent.RaiseOnKeyUpEvent(this.parent, e);
			// shift is by value, so only keyCode goes back; KeyDown below does the same.
			keyCode = e.keyCode;
		}

		public virtual void KeyPress(ref short keyAscii)
		{
			_DVdrawEvents_KeyPressEvent e = new _DVdrawEvents_KeyPressEvent(keyAscii);
			this.parent.RaiseOnKeyPressEvent(this.parent, e);
			keyAscii = e.keyAscii;
		}

		public virtual void KeyDown(ref short keyCode, short shift)
		{
			_DVdrawEvents_KeyDownEvent e = new _DVdrawEvents_KeyDownEvent(keyCode, shift);
			this.parent.RaiseOnKeyDownEvent(this.parent, e);
			keyCode = e.keyCode;
		}

		public virtual void ScrollView(ref double dx, ref double dy, ref short cancel)
		{
			_DVdrawEvents_ScrollViewEvent e = new _DVdrawEvents_ScrollViewEvent(dx, dy, cancel);
			this.parent.RaiseOnScrollView(this.parent, e);
			// All three parameters are by-ref, so a handler can change dx and dy as well as
			// cancel.
			dx = e.dx;
			dy = e.dy;
			cancel = e.cancel;
		}

		public virtual void MouseWheel(short flags, short delta, double xpos, double ypos, ref short cancel)
		{
			_DVdrawEvents_MouseWheelEvent e = new _DVdrawEvents_MouseWheelEvent(flags, delta, xpos, ypos, cancel);
			this.parent.RaiseOnMouseWheelEvent(this.parent, e);
			// Only cancel returns; flags, delta and the position are inputs.
			cancel = e.cancel;
		}

		public virtual void ReadyStateChange()
		{
			this.parent.RaiseOnReadyStateChange(this.parent, System.EventArgs.Empty);
		}

		public virtual void OpenURL(ref string urlName, ref short cancel)
		{
			_DVdrawEvents_OpenURLEvent e = new _DVdrawEvents_OpenURLEvent(urlName, cancel);
			this.parent.RaiseOnOpenURL(this.parent, e);
			// Both the URL name and cancel go back to the control.
			urlName = e.urlName;
			cancel = e.cancel;
		}
	}
}

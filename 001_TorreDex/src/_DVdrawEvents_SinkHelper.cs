/*
 * Forwards each callback of the _DVdrawEvents interface to a public delegate field of matching
 * name. A method calls its delegate only when that field is non-null, so an unassigned event does
 * nothing. Parameters declared by ref let a handler write results back to the caller, such as
 * cancel flags, key codes, filter strings and file names. The constructor leaves every delegate
 * null and m_dwCookie at zero, and outside code fills in the fields afterwards.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace TorreDex
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is exposed to COM, so COM callers reach this
	/// object only through the _DVdrawEvents interface it implements.
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class _DVdrawEvents_SinkHelper : _DVdrawEvents
	{
		/// <summary>
		/// Each m_...Delegate field backs the interface method of the same event name; while a
		/// field is null, that method returns at once and leaves any ref arguments exactly as the
		/// caller passed them.
		/// </summary>
		public _DVdrawEvents_GetSaveFileFilterFormatEventHandler m_GetSaveFileFilterFormatDelegate;

		public _DVdrawEvents_IsValidOpenFormatEventHandler m_IsValidOpenFormatDelegate;

		public _DVdrawEvents_GetOpenFileFilterFormatEventHandler m_GetOpenFileFilterFormatDelegate;

		public _DVdrawEvents_NeedFileConvertEventHandler m_NeedFileConvertDelegate;

		public _DVdrawEvents_TimerEventHandler m_TimerDelegate;

		public _DVdrawEvents_ProgressBarPercentEventHandler m_ProgressBarPercentDelegate;

		public _DVdrawEvents_AfterOpenDocumentEventHandler m_AfterOpenDocumentDelegate;

		public _DVdrawEvents_BeforeOpenDocumentEventHandler m_BeforeOpenDocumentDelegate;

		public _DVdrawEvents_CreateControlEventHandler m_CreateControlDelegate;

		public _DVdrawEvents_UpdateDlgDataEventHandler m_UpdateDlgDataDelegate;

		public _DVdrawEvents_ChangeCoordEventHandler m_ChangeCoordDelegate;

		public _DVdrawEvents_MouseUpEventHandler m_MouseUpDelegate;

		public _DVdrawEvents_MouseMoveEventHandler m_MouseMoveDelegate;

		public _DVdrawEvents_MouseDownEventHandler m_MouseDownDelegate;

		public _DVdrawEvents_DblClickEventHandler m_DblClickDelegate;

		public _DVdrawEvents_KeyUpEventHandler m_KeyUpDelegate;

		public _DVdrawEvents_KeyPressEventHandler m_KeyPressDelegate;

		public _DVdrawEvents_KeyDownEventHandler m_KeyDownDelegate;

		public _DVdrawEvents_ScrollViewEventHandler m_ScrollViewDelegate;

		public _DVdrawEvents_MouseWheelEventHandler m_MouseWheelDelegate;

		public _DVdrawEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;

		public _DVdrawEvents_OpenURLEventHandler m_OpenURLDelegate;

		/// <summary>
		/// Set to 0 by the constructor, and no member of this class reads or changes it afterwards;
		/// it is public so code holding the sink can store a value in it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// FilterString is by ref, so a handler can supply the save-dialog filter text; with no
		/// handler the caller gets its own string back.
		/// </summary>
		public void GetSaveFileFilterFormat(ref string FilterString)
		{
			if (m_GetSaveFileFilterFormatDelegate != null)
			{
				m_GetSaveFileFilterFormatDelegate(ref FilterString);
			}
		}

		/// <summary>
		/// IsValid comes back unchanged when no handler is assigned, so the caller's starting value
		/// acts as the default answer.
		/// </summary>
		public void IsValidOpenFormat(ref string FileExtension, ref bool IsValid)
		{
			if (m_IsValidOpenFormatDelegate != null)
			{
				m_IsValidOpenFormatDelegate(ref FileExtension, ref IsValid);
			}
		}

		public void GetOpenFileFilterFormat(ref string FilterString)
		{
			if (m_GetOpenFileFilterFormatDelegate != null)
			{
				m_GetOpenFileFilterFormatDelegate(ref FilterString);
			}
		}

		public void NeedFileConvert(ref string FileToOpen, ref string TempFileName, VdConstFileVer CadVer, ref bool success)
		{
			if (m_NeedFileConvertDelegate != null)
			{
				// success and both file names are by ref, letting the handler change the target
				// name or stop the conversion.
				m_NeedFileConvertDelegate(ref FileToOpen, ref TempFileName, CadVer, ref success);
			}
		}

		public void Timer(int timerid, ref short Cancel)
		{
			if (m_TimerDelegate != null)
			{
				// The short Cancel is written back to the viewer, so a handler can set it to
				// end the timer loop.
				m_TimerDelegate(timerid, ref Cancel);
			}
		}

		/// <summary>
		/// PercentValue is passed in only, while IsCancel is by ref, so a handler can report that
		/// the operation should stop.
		/// </summary>
		public void ProgressBarPercent(short PercentValue, ref short IsCancel)
		{
			if (m_ProgressBarPercentDelegate != null)
			{
				m_ProgressBarPercentDelegate(PercentValue, ref IsCancel);
			}
		}

		public void AfterOpenDocument()
		{
			if (m_AfterOpenDocumentDelegate != null)
			{
				m_AfterOpenDocumentDelegate();
			}
		}

		public void BeforeOpenDocument()
		{
			if (m_BeforeOpenDocumentDelegate != null)
			{
				m_BeforeOpenDocumentDelegate();
			}
		}

		public void CreateControl()
		{
			if (m_CreateControlDelegate != null)
			{
				m_CreateControlDelegate();
			}
		}

		public void UpdateDlgData(int DlgItemID, short SaveAndValidateFlag, ref double Value, ref string TextString, ref short Cancel)
		{
			if (m_UpdateDlgDataDelegate != null)
			{
				// Value, TextString and Cancel are all by ref, so a handler can both fill dialog data
				// and cancel.
				m_UpdateDlgDataDelegate(DlgItemID, SaveAndValidateFlag, ref Value, ref TextString, ref Cancel);
			}
		}

		/// <summary>
		/// The X, Y and Z coordinates are passed by value, and only NewString can be replaced by
		/// the handler.
		/// </summary>
		public void ChangeCoord(short stype, double X, double Y, double Z, ref string NewString)
		{
			if (m_ChangeCoordDelegate != null)
			{
				m_ChangeCoordDelegate(stype, X, Y, Z, ref NewString);
			}
		}

		/// <summary>
		/// MouseUp, MouseMove and MouseDown pass every argument by value, so their handlers can
		/// observe mouse input but return nothing to the caller.
		/// </summary>
		public void MouseUp(short Button, short Shift, double X, double Y)
		{
			if (m_MouseUpDelegate != null)
			{
				m_MouseUpDelegate(Button, Shift, X, Y);
			}
		}

		public void MouseMove(short Button, short Shift, double X, double Y)
		{
			if (m_MouseMoveDelegate != null)
			{
				m_MouseMoveDelegate(Button, Shift, X, Y);
			}
		}

		public void MouseDown(short Button, short Shift, double X, double Y)
		{
			if (m_MouseDownDelegate != null)
			{
				m_MouseDownDelegate(Button, Shift, X, Y);
			}
		}

		public void DblClick()
		{
			if (m_DblClickDelegate != null)
			{
				m_DblClickDelegate();
			}
		}

		/// <summary>
		/// KeyCode is by ref, so a KeyUp or KeyDown handler can alter the reported key; Shift is
		/// input only.
		/// </summary>
		public void KeyUp(ref short KeyCode, short Shift)
		{
			if (m_KeyUpDelegate != null)
			{
				m_KeyUpDelegate(ref KeyCode, Shift);
			}
		}

		/// <summary>
		/// KeyAscii is by ref, so a handler can replace the character being reported.
		/// </summary>
		public void KeyPress(ref short KeyAscii)
		{
			if (m_KeyPressDelegate != null)
			{
				m_KeyPressDelegate(ref KeyAscii);
			}
		}

		public void KeyDown(ref short KeyCode, short Shift)
		{
			if (m_KeyDownDelegate != null)
			{
				m_KeyDownDelegate(ref KeyCode, Shift);
			}
		}

		public void ScrollView(ref double ScrollX, ref double ScrollY, ref short Cancel)
		{
			if (m_ScrollViewDelegate != null)
			{
				// ScrollX, ScrollY and Cancel are written back, so a handler can adjust or
				// block the scroll.
				m_ScrollViewDelegate(ref ScrollX, ref ScrollY, ref Cancel);
			}
		}

		/// <summary>
		/// Only Cancel is written back; the wheel Flags, Delta and position are input only.
		/// </summary>
		public void MouseWheel(short Flags, short Delta, double X, double Y, ref short Cancel)
		{
			if (m_MouseWheelDelegate != null)
			{
				m_MouseWheelDelegate(Flags, Delta, X, Y, ref Cancel);
			}
		}

		public void ReadyStateChange()
		{
			if (m_ReadyStateChangeDelegate != null)
			{
				m_ReadyStateChangeDelegate();
			}
		}

		/// <summary>
		/// Both URLname and Cancel are by ref, so a handler can redirect the URL or cancel opening
		/// it.
		/// </summary>
		public void OpenURL(ref string URLname, ref short Cancel)
		{
			if (m_OpenURLDelegate != null)
			{
				m_OpenURLDelegate(ref URLname, ref Cancel);
			}
		}

		/// <summary>
		/// Being internal, only code in the same assembly can create a sink. The explicit
		/// assignments match the default field values, so after construction every event method is
		/// a no-op until a delegate is assigned.
		/// </summary>
		internal _DVdrawEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_GetSaveFileFilterFormatDelegate = null;
			m_IsValidOpenFormatDelegate = null;
			m_GetOpenFileFilterFormatDelegate = null;
			m_NeedFileConvertDelegate = null;
			m_TimerDelegate = null;
			m_ProgressBarPercentDelegate = null;
			m_AfterOpenDocumentDelegate = null;
			m_BeforeOpenDocumentDelegate = null;
			m_CreateControlDelegate = null;
			m_UpdateDlgDataDelegate = null;
			m_ChangeCoordDelegate = null;
			m_MouseUpDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseDownDelegate = null;
			m_DblClickDelegate = null;
			m_KeyUpDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyDownDelegate = null;
			m_ScrollViewDelegate = null;
			m_MouseWheelDelegate = null;
			m_ReadyStateChangeDelegate = null;
			m_OpenURLDelegate = null;
		}
	}
}

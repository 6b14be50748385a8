/*
 * Exposes the drawing control's COM events as .NET events. VDView joins the control's dispatch
 * interface with _DVdrawEvents_Event, and _DVdrawEvents_EventProvider serves every event's add and
 * remove; it is given the object that holds the connection points. Each add builds its own sink
 * carrying just that one delegate and advises it on the control's _DVdrawEvents connection point.
 * Each remove finds the handler in a list kept in step with the sinks and unadvises that sink's
 * cookie. The connection point is looked up on the first add and released on Dispose, and all
 * three steps run under one lock on the provider.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TorreDex
{
	/// <summary>
	/// The control's coclass interface: its Guid is the _DVdraw IID and
	/// new VDView() creates a VDViewClass.
	/// </summary>
	[ComImport, Guid("26EE8114-95C0-45EB-9FF1-3D4A3E9BFA3B"), CoClass(typeof(VDViewClass))]
	public interface VDView : _DVdraw, _DVdrawEvents_Event
	{
	}

	/// <summary>
	/// The control's events as .NET events; the runtime routes add/remove to _DVdrawEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DVdrawEvents), typeof(_DVdrawEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DVdrawEvents_Event
	{
		event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat;
		event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat;
		event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat;
		event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert;
		event _DVdrawEvents_TimerEventHandler Timer;
		event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent;
		event _DVdrawEvents_AfterOpenDocumentEventHandler AfterOpenDocument;
		event _DVdrawEvents_BeforeOpenDocumentEventHandler BeforeOpenDocument;
		event _DVdrawEvents_CreateControlEventHandler CreateControl;
		event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData;
		event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord;
		event _DVdrawEvents_MouseUpEventHandler MouseUp;
		event _DVdrawEvents_MouseMoveEventHandler MouseMove;
		event _DVdrawEvents_MouseDownEventHandler MouseDown;
		event _DVdrawEvents_DblClickEventHandler DblClick;
		event _DVdrawEvents_KeyUpEventHandler KeyUp;
		event _DVdrawEvents_KeyPressEventHandler KeyPress;
		event _DVdrawEvents_KeyDownEventHandler KeyDown;
		event _DVdrawEvents_ScrollViewEventHandler ScrollView;
		event _DVdrawEvents_MouseWheelEventHandler MouseWheel;
		event _DVdrawEvents_ReadyStateChangeEventHandler ReadyStateChange;
		event _DVdrawEvents_OpenURLEventHandler OpenURL;
	}

	/// <summary>
	/// Connects one _DVdrawEvents_SinkHelper per subscribed handler to the control's connection
	/// point, and disconnects it when the handler is removed or the provider is disposed.
	/// </summary>
	internal sealed class _DVdrawEvents_EventProvider : _DVdrawEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; every later lookup of the connection point goes through it.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Null until the first Advise and again after Dispose. Unadvise reaches it only after
		/// finding a handler, which means a sink was advised, so it is set by then.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		// sinks[i] was advised for handlers[i]
		private ArrayList sinks = new ArrayList();
		/// <summary>
		/// Both lists grow and shrink only together under the lock, so an index found in handlers
		/// is valid in sinks.
		/// </summary>
		private ArrayList handlers = new ArrayList();

		/// <summary>
		/// A failed cast here throws InvalidCastException at once, before any event is added.
		/// </summary>
		public _DVdrawEvents_EventProvider(object pointContainer)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)pointContainer;
		}

		/// <summary>
		/// Called once the sink's delegate field is set, so no event reaches a sink without its handler.
		/// </summary>
		private void Advise(Delegate handler, _DVdrawEvents_SinkHelper sink)
		{
			// Adds and removes of all events share this one lock, so the lookup below happens once
			// and the two lists never go out of step.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					// The IID asked for is the source interface named in the ComEventInterface
					// attribute on _DVdrawEvents_Event.
					Guid iid = typeof(_DVdrawEvents).GUID;
					// A failed lookup throws, and nothing is added to either list.
					m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
				}
				// The control returns the cookie into the sink's own field. The lists are appended
				// only after Advise succeeds, so a failure leaves them unchanged.
				m_ConnectionPoint.Advise(sink, out sink.m_dwCookie);
				sinks.Add(sink);
				handlers.Add(handler);
			}
		}

		private void Unadvise(Delegate handler)
		{
			lock (this)
			{
				// Delegates compare by target and method, so a handler added twice has two sinks
				// and is called twice per event. LastIndexOf picks the newest, and a single remove
				// disconnects only that one.
				int i = handlers.LastIndexOf(handler);
				if (i < 0)
				{
					// A handler that was never added, or was already removed, is ignored.
					return;
				}
				// The cookie is read before RemoveAt, so the sink being dropped is the one
				// unadvised.
				m_ConnectionPoint.Unadvise(((_DVdrawEvents_SinkHelper)sinks[i]).m_dwCookie);
				sinks.RemoveAt(i);
				handlers.RemoveAt(i);
			}
		}

		public void Dispose()
		{
			lock (this)
			{
				// Every advised sink is disconnected. Afterwards an add finds the point null and
				// looks it up again.
				foreach (_DVdrawEvents_SinkHelper sink in sinks)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				sinks.Clear();
				handlers.Clear();
				// The point is null when no add has happened since construction or since the last
				// Dispose, so a second Dispose does nothing.
				if (m_ConnectionPoint != null)
				{
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
				}
			}
		}

		/// <summary>
		/// Every accessor below follows this one: the delegate is stored in the sink before Advise,
		/// and remove passes the same delegate value to Unadvise, which matches by equality, not by
		/// sink.
		/// </summary>
		public event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_GetSaveFileFilterFormatDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_IsValidOpenFormatDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_GetOpenFileFilterFormatDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_NeedFileConvertDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_TimerEventHandler Timer
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_TimerDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_ProgressBarPercentDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_AfterOpenDocumentEventHandler AfterOpenDocument
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_AfterOpenDocumentDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_BeforeOpenDocumentEventHandler BeforeOpenDocument
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_BeforeOpenDocumentDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_CreateControlEventHandler CreateControl
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_CreateControlDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_UpdateDlgDataDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_ChangeCoordDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_MouseUpEventHandler MouseUp
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_MouseUpDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_MouseMoveEventHandler MouseMove
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_MouseMoveDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_MouseDownEventHandler MouseDown
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_MouseDownDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_DblClickEventHandler DblClick
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_DblClickDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_KeyUpEventHandler KeyUp
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_KeyUpDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_KeyPressEventHandler KeyPress
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_KeyPressDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_KeyDownEventHandler KeyDown
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_KeyDownDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_ScrollViewEventHandler ScrollView
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_ScrollViewDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_MouseWheelEventHandler MouseWheel
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_MouseWheelDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_ReadyStateChangeEventHandler ReadyStateChange
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_ReadyStateChangeDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
		public event _DVdrawEvents_OpenURLEventHandler OpenURL
		{
			add { _DVdrawEvents_SinkHelper sink = new _DVdrawEvents_SinkHelper(); sink.m_OpenURLDelegate = value; Advise(value, sink); }
			remove { Unadvise(value); }
		}
	}
}

using AxTorreDex;
using Xunit;

namespace Tests
{
	public class InteropTests
	{
		private object mouseSender;
		private _DVdrawEvents_MouseDownEvent mouseArgs;

		private void view_MouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			mouseSender = sender;
			mouseArgs = e;
		}

		private void view_OpenURL(object sender, _DVdrawEvents_OpenURLEvent e)
		{
			Assert.Equal("http://a/", e.urlName);
			e.urlName = "http://b/";
			e.cancel = 1;
		}

		// The control's events reach the AxVDView handlers through the multicaster (the sink
		// CreateSink connects), and by-ref values set by a handler go back to the caller.
		[Fact]
		public void ControlEventsReachAxVDViewHandlers()
		{
			AxVDView view = new AxVDView();
			view.MouseDownEvent += new _DVdrawEvents_MouseDownEventHandler(this.view_MouseDownEvent);
			view.OpenURL += new _DVdrawEvents_OpenURLEventHandler(this.view_OpenURL);
			TorreDex._DVdrawEvents sink = new AxVDViewEventMulticaster(view);

			sink.MouseDown(1, 2, 3.5, -4.5);
			Assert.Same(view, mouseSender);
			Assert.Equal(1, mouseArgs.button);
			Assert.Equal(2, mouseArgs.shift);
			Assert.Equal(3.5, mouseArgs.x);
			Assert.Equal(-4.5, mouseArgs.y);

			string url = "http://a/";
			short cancel = 0;
			sink.OpenURL(ref url, ref cancel);
			Assert.Equal("http://b/", url);
			Assert.Equal(1, cancel);
		}
	}
}

using System;
using System.Diagnostics;
using System.Windows.Forms;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Registering this copy from the About dialog. Client.Register reports a failure in a modal
	/// message box: a DialogDriver started before the call takes its text and closes it.
	/// </summary>
	public class RegistrationTests
	{
		private bool changed;

		[Fact]
		public void TheLicenceStandInRefusesAndTheMenusStayDisabled()
		{
			string address;
			Process server = StartLicenceServer(out address);
			SankeyEditor.Register.Register.RegisteredChanged += new EventHandler(Register_RegisteredChanged);
			try
			{
				using (MDIMain main = EditorTests.ShowMain())
				using (AboutDlg about = new AboutDlg())
				using (DialogDriver closer = DialogDriver.Answering(null, null))
				{
					about.Show(main);
					about.Controls.Find("serverTx", true)[0].Text = address;
					about.Controls.Find("passwordTx", true)[0].Text = "secret";
					((Button)about.Controls.Find("registerBtn", true)[0]).PerformClick();

					Assert.Equal(new object[] { "Wrong server password" }, closer.Messages.ToArray());
					Assert.False(SankeyEditor.Register.Register.Registered);
					Assert.False(changed);
					Assert.Equal("Not registered", about.Controls.Find("stateLbl", true)[0].Text);
					foreach (string menu in new string[] {"menuFile", "menuView", "menuPreferences", "menuWindow"})
					{
						Crownwood.Magic.Menus.MenuCommand command = (Crownwood.Magic.Menus.MenuCommand)TestHelpers.Field(main, menu);
						Assert.False(command.Enabled, menu);
					}
				}
			}
			finally
			{
				SankeyEditor.Register.Register.RegisteredChanged -= new EventHandler(Register_RegisteredChanged);
				server.Kill();
				server.WaitForExit();
			}
		}

		[Fact]
		public void NoServerListeningIsReportedAndLeavesItUnregistered()
		{
			using (DialogDriver closer = DialogDriver.Answering(null, null))
			{
				bool registered = SankeyEditor.Register.Register.RegisterCopy("127.0.0.2", "secret");

				Assert.False(registered);
				Assert.False(SankeyEditor.Register.Register.Registered);
				Assert.Equal(1, closer.Messages.Count);
				Assert.StartsWith("Failed to communicate with the server", (string)closer.Messages[0]);
			}
		}

		private void Register_RegisteredChanged(object sender, EventArgs e)
		{
			changed = true;
		}

		/// <summary>
		/// Client.Register always connects to port 2317, which a stand-in started by hand or by
		/// another test run may hold on 127.0.0.1: then the next odd loopback address is tried
		/// (127.0.0.2 stays the address where nothing listens).
		/// </summary>
		private static Process StartLicenceServer(out string address)
		{
			string root = TestHelpers.RepoRoot();
			for (int n = 1; n < 20; n += 2)
			{
				address = "127.0.0." + n;
				ProcessStartInfo info = new ProcessStartInfo("python3", "stubs/licenceserver/licence_server.py 2317 " + address);
				info.WorkingDirectory = root;
				info.UseShellExecute = false;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				Process server = Process.Start(info);
				// The stand-in prints a line once it listens, and exits when the address is taken.
				if (server.StandardOutput.ReadLine() != null)
					return server;
			}
			throw new InvalidOperationException("No loopback address is free for the licence stand-in");
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Registering this copy from the About dialog. Client.Register reports a failure in a modal
	/// message box: a timer started before the call takes its text and closes it.
	/// </summary>
	public class RegistrationTests
	{
		private string message;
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
				{
					about.Show(main);
					about.Controls.Find("serverTx", true)[0].Text = address;
					about.Controls.Find("passwordTx", true)[0].Text = "secret";
					Timer closer = StartMessageCloser();
					((Button)about.Controls.Find("registerBtn", true)[0]).PerformClick();
					closer.Stop();

					Assert.Equal("Wrong server password", message);
					Assert.False(SankeyEditor.Register.Register.Registered);
					Assert.False(changed);
					Assert.Equal("Not registered", about.Controls.Find("stateLbl", true)[0].Text);
					foreach (string menu in new string[] {"menuFile", "menuView", "menuPreferences", "menuWindow"})
					{
						Crownwood.Magic.Menus.MenuCommand command = (Crownwood.Magic.Menus.MenuCommand)typeof(MDIMain).
							GetField(menu, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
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
			Timer closer = StartMessageCloser();
			bool registered = SankeyEditor.Register.Register.RegisterCopy("127.0.0.2", "secret");
			closer.Stop();

			Assert.False(registered);
			Assert.False(SankeyEditor.Register.Register.Registered);
			Assert.StartsWith("Failed to communicate with the server", message);
		}

		private void Register_RegisteredChanged(object sender, EventArgs e)
		{
			changed = true;
		}

		private Timer StartMessageCloser()
		{
			Timer closer = new Timer();
			closer.Interval = 100;
			closer.Tick += new EventHandler(closer_Tick);
			closer.Start();
			return closer;
		}

		/// <summary>
		/// Mono's message box is a modal form that keeps its text in the field msgbox_text.
		/// </summary>
		private void closer_Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal)
				{
					message = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					form.Close();
					return;
				}
			}
		}

		/// <summary>
		/// Client.Register always connects to port 2317, which a stand-in started by hand or by
		/// another test run may hold on 127.0.0.1: then the next odd loopback address is tried
		/// (127.0.0.2 stays the address where nothing listens).
		/// </summary>
		private static Process StartLicenceServer(out string address)
		{
			string root = Path.GetDirectoryName(typeof(RegistrationTests).Assembly.Location);
			while (!File.Exists(Path.Combine(root, "Sankey.sln")))
				root = Path.GetDirectoryName(root);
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

// Stands in for the SplashScreen library: a splash window showing the application state and a
// status line while the program starts. It is shown on the UI thread and repainted on each status.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
	public class SplashScreen : Form
	{
		private static SplashScreen splash;
		private static string applicationState = "";

		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label stateLabel;
		private System.Windows.Forms.Label statusLabel;

		private SplashScreen()
		{
			InitializeComponent();
			titleLabel.Text = Application.ProductName;
			stateLabel.Text = applicationState;
		}

		private void InitializeComponent()
		{
			this.titleLabel = new System.Windows.Forms.Label();
			this.stateLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
			this.titleLabel.Location = new System.Drawing.Point(16, 24);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(328, 40);
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// stateLabel
			// 
			this.stateLabel.Location = new System.Drawing.Point(16, 80);
			this.stateLabel.Name = "stateLabel";
			this.stateLabel.Size = new System.Drawing.Size(328, 20);
			this.stateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(16, 136);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(328, 20);
			// 
			// SplashScreen
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(360, 168);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.stateLabel);
			this.Controls.Add(this.statusLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ControlBox = false;
			this.ResumeLayout(false);
		}

		/// <summary>Shown under the title; set it before ShowSplashScreen.</summary>
		public static string ApplicationState
		{
			get { return applicationState; }
			set { applicationState = value; }
		}

		/// <summary>The splash window, or null once it is closed.</summary>
		public static Form SplashForm
		{
			get { return splash; }
		}

		public static void ShowSplashScreen()
		{
			splash = new SplashScreen();
			splash.Show();
			splash.Refresh();
		}

		public static void SetStatus(string status)
		{
			splash.statusLabel.Text = status;
			// The caller goes on working on this thread, so the window is painted now.
			Application.DoEvents();
		}

		public static void CloseForm()
		{
			// Closed once the message loop runs: closing it while the main form that owns it is
			// being laid out upsets Mono's X11 driver.
			splash.BeginInvoke(new MethodInvoker(splash.Close));
			splash = null;
		}
	}
}

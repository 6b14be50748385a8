/*
 * A fixed-size modal dialog that shows the application's product name and version and the licence
 * state kept by the static Register.Register class. The constructor fills the labels once the
 * designer code has built the controls, then calls UpdateState. The Register button passes the
 * server and password text to RegisterCopy and then calls UpdateState again, so the label and the
 * button enabled state follow the outcome.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SankeyEditor
{
	/// <summary>
	/// Shows the product name, its version and the registration state, and registers this copy
	/// with a licence server.
	/// </summary>
	public class AboutDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label productLbl;
		private System.Windows.Forms.Label versionLbl;
		private System.Windows.Forms.Label stateLbl;
		private System.Windows.Forms.GroupBox registerGrp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox serverTx;
		private System.Windows.Forms.TextBox passwordTx;
		private System.Windows.Forms.Button registerBtn;
		private System.Windows.Forms.Button okBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must come after InitializeComponent, because the labels are created there.
			productLbl.Text = Application.ProductName;
			versionLbl.Text = "Version " + Application.ProductVersion;
			UpdateState();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.productLbl = new System.Windows.Forms.Label();
			this.versionLbl = new System.Windows.Forms.Label();
			this.stateLbl = new System.Windows.Forms.Label();
			this.registerGrp = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.serverTx = new System.Windows.Forms.TextBox();
			this.passwordTx = new System.Windows.Forms.TextBox();
			this.registerBtn = new System.Windows.Forms.Button();
			this.okBtn = new System.Windows.Forms.Button();
			this.registerGrp.SuspendLayout();
			this.SuspendLayout();
			// 
			// productLbl
			// 
			this.productLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.productLbl.Location = new System.Drawing.Point(16, 16);
			this.productLbl.Name = "productLbl";
			this.productLbl.Size = new System.Drawing.Size(296, 24);
			this.productLbl.TabIndex = 0;
			// 
			// versionLbl
			// 
			this.versionLbl.Location = new System.Drawing.Point(16, 48);
			this.versionLbl.Name = "versionLbl";
			this.versionLbl.Size = new System.Drawing.Size(296, 16);
			this.versionLbl.TabIndex = 1;
			// 
			// stateLbl
			// 
			this.stateLbl.Location = new System.Drawing.Point(16, 72);
			this.stateLbl.Name = "stateLbl";
			this.stateLbl.Size = new System.Drawing.Size(296, 16);
			this.stateLbl.TabIndex = 2;
			// 
			// registerGrp
			// 
			this.registerGrp.Controls.Add(this.registerBtn);
			this.registerGrp.Controls.Add(this.passwordTx);
			this.registerGrp.Controls.Add(this.serverTx);
			this.registerGrp.Controls.Add(this.label2);
			this.registerGrp.Controls.Add(this.label1);
			this.registerGrp.Location = new System.Drawing.Point(16, 100);
			this.registerGrp.Name = "registerGrp";
			this.registerGrp.Size = new System.Drawing.Size(296, 112);
			this.registerGrp.TabIndex = 3;
			this.registerGrp.TabStop = false;
			this.registerGrp.Text = "Registration";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Server:";
			// 
			// serverTx
			// 
			this.serverTx.Location = new System.Drawing.Point(80, 24);
			this.serverTx.Name = "serverTx";
			this.serverTx.Size = new System.Drawing.Size(200, 20);
			this.serverTx.TabIndex = 1;
			this.serverTx.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Password:";
			// 
			// passwordTx
			// 
			this.passwordTx.Location = new System.Drawing.Point(80, 52);
			this.passwordTx.Name = "passwordTx";
			this.passwordTx.PasswordChar = '*';
			this.passwordTx.Size = new System.Drawing.Size(200, 20);
			this.passwordTx.TabIndex = 3;
			this.passwordTx.Text = "";
			// 
			// registerBtn
			// 
			this.registerBtn.Location = new System.Drawing.Point(205, 80);
			this.registerBtn.Name = "registerBtn";
			this.registerBtn.TabIndex = 4;
			this.registerBtn.Text = "&Register";
			this.registerBtn.Click += new System.EventHandler(this.registerBtn_Click);
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(237, 224);
			this.okBtn.Name = "okBtn";
			this.okBtn.TabIndex = 4;
			this.okBtn.Text = "OK";
			// 
			// AboutDlg
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.okBtn;
			this.ClientSize = new System.Drawing.Size(328, 260);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.registerGrp);
			this.Controls.Add(this.stateLbl);
			this.Controls.Add(this.versionLbl);
			this.Controls.Add(this.productLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.registerGrp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void UpdateState()
		{
			// DemoVersion is checked first and takes over the label text; it does not affect
			// whether the button is enabled.
			if (Register.Register.DemoVersion)
				stateLbl.Text = "Demo Version";
			else
				stateLbl.Text = Register.Register.Registered?"Registered":"Not registered";
			// Only Registered decides the button, so a demo copy that is not registered can still
			// attempt registration.
			registerBtn.Enabled = !Register.Register.Registered;
		}

		/// <summary>
		/// The licence client reports a failure in its own message box.
		/// </summary>
		private void registerBtn_Click(object sender, System.EventArgs e)
		{
			// RegisterCopy is called synchronously on the UI thread, so the wait cursor stays
			// visible until it returns.
			Cursor = Cursors.WaitCursor;
			Register.Register.RegisterCopy(serverTx.Text, passwordTx.Text);
			Cursor = Cursors.Default;
			// Reads the state again, so a successful registration disables the button and updates
			// the label.
			UpdateState();
		}
	}
}

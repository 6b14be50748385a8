/*
 * A fixed-size dialog that gathers two strings and checks neither of them. The caller reads
 * DbNameTxt and DestFolderTxt after ShowDialog returns OK; both start empty, and Enter and Esc map
 * to OK and Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SankeyEditor
{
	/// <summary>
	/// Asks for the name of a new database and the folder of its files.
	/// </summary>
	public class DlgEnterDbName : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Public for the caller; an empty or blank name is returned just as typed.
		/// </summary>
		public System.Windows.Forms.TextBox DbNameTxt;
		/// <summary>
		/// A plain text box with no folder browser, so the text is not checked to name an existing
		/// folder.
		/// </summary>
		public System.Windows.Forms.TextBox DestFolderTxt;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgEnterDbName()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.DbNameTxt = new System.Windows.Forms.TextBox();
			this.DestFolderTxt = new System.Windows.Forms.TextBox();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Database name:";
			// 
			// DbNameTxt
			// 
			this.DbNameTxt.Location = new System.Drawing.Point(120, 16);
			this.DbNameTxt.Name = "DbNameTxt";
			this.DbNameTxt.Size = new System.Drawing.Size(240, 20);
			this.DbNameTxt.TabIndex = 1;
			this.DbNameTxt.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Files folder:";
			// 
			// DestFolderTxt
			// 
			this.DestFolderTxt.Location = new System.Drawing.Point(120, 48);
			this.DestFolderTxt.Name = "DestFolderTxt";
			this.DestFolderTxt.Size = new System.Drawing.Size(240, 20);
			this.DestFolderTxt.TabIndex = 3;
			this.DestFolderTxt.Text = "";
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(204, 84);
			this.okBtn.Name = "okBtn";
			this.okBtn.TabIndex = 4;
			this.okBtn.Text = "OK";
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(285, 84);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.TabIndex = 5;
			this.cancelBtn.Text = "Cancel";
			// 
			// DlgEnterDbName
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(376, 122);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.DestFolderTxt);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.DbNameTxt);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgEnterDbName";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Database";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

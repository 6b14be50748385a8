/*
 * A fixed-size dialog offering three mutually exclusive choices, since all three buttons sit in
 * the same form. rbModified starts checked, so pressing OK without touching anything means that
 * the changed fields go to all nodes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SankeyEditor
{
	/// <summary>
	/// Asks whether the edit of one node is carried over to the other nodes. With neither rbNo nor
	/// rbAll checked, only the changed fields are copied.
	/// </summary>
	public class ModifyNodes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Only rbNo and rbAll are public; the caller reads the third choice as neither of these
		/// being checked.
		/// </summary>
		public System.Windows.Forms.RadioButton rbNo;
		public System.Windows.Forms.RadioButton rbAll;
		/// <summary>
		/// Private, because its state follows from the other two.
		/// </summary>
		private System.Windows.Forms.RadioButton rbModified;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ModifyNodes()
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
			this.rbNo = new System.Windows.Forms.RadioButton();
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.rbModified = new System.Windows.Forms.RadioButton();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Apply these changes to the other nodes too?";
			// 
			// rbNo
			// 
			this.rbNo.Location = new System.Drawing.Point(24, 40);
			this.rbNo.Name = "rbNo";
			this.rbNo.Size = new System.Drawing.Size(320, 20);
			this.rbNo.TabIndex = 1;
			this.rbNo.Text = "No, change this node only";
			// 
			// rbAll
			// 
			this.rbAll.Location = new System.Drawing.Point(24, 64);
			this.rbAll.Name = "rbAll";
			this.rbAll.Size = new System.Drawing.Size(320, 20);
			this.rbAll.TabIndex = 2;
			this.rbAll.Text = "Copy all fields to all nodes";
			// 
			// rbModified
			// 
			this.rbModified.Checked = true;
			this.rbModified.Location = new System.Drawing.Point(24, 88);
			this.rbModified.Name = "rbModified";
			this.rbModified.Size = new System.Drawing.Size(320, 20);
			this.rbModified.TabIndex = 3;
			this.rbModified.TabStop = true;
			this.rbModified.Text = "Copy the changed fields to all nodes";
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(188, 124);
			this.okBtn.Name = "okBtn";
			this.okBtn.TabIndex = 4;
			this.okBtn.Text = "OK";
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(269, 124);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.TabIndex = 5;
			this.cancelBtn.Text = "Cancel";
			// 
			// ModifyNodes
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(360, 162);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.rbModified);
			this.Controls.Add(this.rbAll);
			this.Controls.Add(this.rbNo);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModifyNodes";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modify Nodes";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

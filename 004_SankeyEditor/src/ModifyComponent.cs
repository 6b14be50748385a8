using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SankeyEditor
{
	/// <summary>
	/// Edits the name, dimension and factor of a component; the caller fills the boxes.
	/// </summary>
	public class ModifyComponent : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox descriptionTx;
		public System.Windows.Forms.TextBox dimensionTx;
		public System.Windows.Forms.TextBox factorTx;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ModifyComponent()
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
			this.label3 = new System.Windows.Forms.Label();
			this.descriptionTx = new System.Windows.Forms.TextBox();
			this.dimensionTx = new System.Windows.Forms.TextBox();
			this.factorTx = new System.Windows.Forms.TextBox();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			// 
			// descriptionTx
			// 
			this.descriptionTx.Location = new System.Drawing.Point(96, 16);
			this.descriptionTx.Name = "descriptionTx";
			this.descriptionTx.Size = new System.Drawing.Size(160, 20);
			this.descriptionTx.TabIndex = 1;
			this.descriptionTx.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Dimension:";
			// 
			// dimensionTx
			// 
			this.dimensionTx.Location = new System.Drawing.Point(96, 48);
			this.dimensionTx.Name = "dimensionTx";
			this.dimensionTx.Size = new System.Drawing.Size(160, 20);
			this.dimensionTx.TabIndex = 3;
			this.dimensionTx.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Factor:";
			// 
			// factorTx
			// 
			this.factorTx.Location = new System.Drawing.Point(96, 80);
			this.factorTx.Name = "factorTx";
			this.factorTx.Size = new System.Drawing.Size(160, 20);
			this.factorTx.TabIndex = 5;
			this.factorTx.Text = "";
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(100, 116);
			this.okBtn.Name = "okBtn";
			this.okBtn.TabIndex = 6;
			this.okBtn.Text = "OK";
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(181, 116);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.TabIndex = 7;
			this.cancelBtn.Text = "Cancel";
			// 
			// ModifyComponent
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(272, 154);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.factorTx);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dimensionTx);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.descriptionTx);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModifyComponent";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modify Component";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

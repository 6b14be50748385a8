/*
 * Lets the user pick a colour and, optionally, its alpha. The RGB part is kept in the color field
 * and shown fully opaque on the swatch, while the alpha lives in opacityVal. The Color property
 * joins the two again on every read. Clicking either the swatch or the button opens the colour
 * dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SankeyEditor
{
	/// <summary>
	/// Chooses a colour with its opacity: a swatch, a button that opens the colour dialog, and the
	/// alpha value from 0 (transparent) to 255 (opaque).
	/// </summary>
	public class ColorTransChoose : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel colorPnl;
		private System.Windows.Forms.Button chooseBtn;
		private System.Windows.Forms.NumericUpDown opacityVal;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		// The colour without its alpha, which opacityVal holds.
		private Color color = Color.Black;

		public ColorTransChoose()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.colorPnl = new System.Windows.Forms.Panel();
			this.chooseBtn = new System.Windows.Forms.Button();
			this.opacityVal = new System.Windows.Forms.NumericUpDown();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.opacityVal)).BeginInit();
			this.SuspendLayout();
			// 
			// colorPnl
			// 
			this.colorPnl.BackColor = System.Drawing.Color.Black;
			this.colorPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorPnl.Location = new System.Drawing.Point(0, 1);
			this.colorPnl.Name = "colorPnl";
			this.colorPnl.Size = new System.Drawing.Size(72, 22);
			this.colorPnl.TabIndex = 0;
			this.toolTip1.SetToolTip(this.colorPnl, "Colour");
			this.colorPnl.Click += new System.EventHandler(this.chooseBtn_Click);
			// 
			// chooseBtn
			// 
			this.chooseBtn.Location = new System.Drawing.Point(76, 0);
			this.chooseBtn.Name = "chooseBtn";
			this.chooseBtn.Size = new System.Drawing.Size(24, 24);
			this.chooseBtn.TabIndex = 1;
			this.chooseBtn.Text = "...";
			this.toolTip1.SetToolTip(this.chooseBtn, "Choose the colour");
			this.chooseBtn.Click += new System.EventHandler(this.chooseBtn_Click);
			// 
			// opacityVal
			// 
			this.opacityVal.Location = new System.Drawing.Point(104, 2);
			this.opacityVal.Maximum = new System.Decimal(new int[] {
																	  255,
																	  0,
																	  0,
																	  0});
			this.opacityVal.Name = "opacityVal";
			this.opacityVal.Size = new System.Drawing.Size(56, 20);
			this.opacityVal.TabIndex = 2;
			this.toolTip1.SetToolTip(this.opacityVal, "Opacity: 0 transparent, 255 opaque");
			this.opacityVal.Value = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	0});
			this.opacityVal.Visible = false;
			// 
			// ColorTransChoose
			// 
			this.Controls.Add(this.opacityVal);
			this.Controls.Add(this.chooseBtn);
			this.Controls.Add(this.colorPnl);
			this.Name = "ColorTransChoose";
			this.Size = new System.Drawing.Size(163, 24);
			((System.ComponentModel.ISupportInitialize)(this.opacityVal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public Color Color
		{
			// Joins the stored RGB with the box's alpha; for example, red with a box value of 128
			// reads back as ARGB(128, 255, 0, 0).
			get{ return Color.FromArgb((int)opacityVal.Value, color); }
			set
			{
				// Alpha is stripped here so that the swatch always shows the colour opaque; the
				// alpha goes to opacityVal below, whose 0 to 255 range takes any byte.
				color = Color.FromArgb(255, value);
				colorPnl.BackColor = color;
				opacityVal.Value = value.A;
			}
		}

		public bool ShowOpacity
		{
			// The box starts hidden, but hiding it does not reset its value, so a colour set with
			// a lower alpha still reads back with that alpha.
			set{ opacityVal.Visible = value; }
		}

		private void chooseBtn_Click(object sender, System.EventArgs e)
		{
			colorDialog1.Color = color;
			if (colorDialog1.ShowDialog(this) != DialogResult.OK)
				return;
			// The dialog's colour carries no useful alpha, so the current box value is put back on
			// it before going through the setter.
			Color = Color.FromArgb((int)opacityVal.Value, colorDialog1.Color);
		}
	}
}

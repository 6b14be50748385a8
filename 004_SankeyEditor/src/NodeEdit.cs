/*
 * A modal dialog that edits one Sankey node: it copies the node's properties into tabbed controls,
 * lets the user change them, and writes them back when OK is pressed. EditNode stores the undo
 * buffer, the node and the diagram, fills the controls, then shows the dialog. okBtn_Click checks
 * both font sizes first. If MDIMain.modifyAskTransfer is set, it may copy changed settings to the
 * other nodes, then it assigns every field and syncs the level list. It records all of this as a
 * single UndoState. Cancel closes the dialog without touching any node, because cancelBtn carries
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	/// <summary>
	/// Summary description for NodeEdit.
	/// </summary>
	public class NodeEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Diagram whose Nodes are walked by UpdateAllNodes and whose levels fill the Add Level
		/// choices; these three fields are null until EditNode sets them.
		/// </summary>
		private DiagramData data;
		private SNode node;
        /// <summary>
        /// Receives exactly one UndoState per successful OK.
        /// </summary>
        private UndoBuffer _undoBuffer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox showValueCb;
		private System.Windows.Forms.CheckBox showDescCb;
		private System.Windows.Forms.ComboBox valFontCmb;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private ColorTransChoose valBackCol;
		private ColorTransChoose valCol;
		private System.Windows.Forms.ComboBox descFontCmb;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private ColorTransChoose descBackCol;
		private ColorTransChoose descCol;
		private System.Windows.Forms.TextBox nameTx;
		private System.Windows.Forms.ComboBox nodeFormCb;
		private System.Windows.Forms.ListBox levelsLb;
		private System.Windows.Forms.Button addBtn;
		private System.Windows.Forms.Button removeBtn;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Label label6;
		private ColorTransChoose backgroundColFrom;
		private ColorTransChoose backgroundColTo;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private ColorTransChoose borderCol;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox descAlignCmb;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabAppearance;
		private System.Windows.Forms.TabPage tabValue;
		private System.Windows.Forms.TabPage tabDescription;
		private System.Windows.Forms.TabPage tabLevels;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown angleVal;
		private System.Windows.Forms.NumericUpDown minWidthVal;
		private System.Windows.Forms.NumericUpDown borderWidthVal;
		private System.Windows.Forms.NumericUpDown lengthVal;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the node's values are loaded by EditNode, so the dialog must
		/// be shown through EditNode, not through ShowDialog directly.
		/// </summary>
		public NodeEdit()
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
				if(components != null)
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
			this.nameTx = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.nodeFormCb = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.showValueCb = new System.Windows.Forms.CheckBox();
			this.showDescCb = new System.Windows.Forms.CheckBox();
			this.backgroundColFrom = new SankeyEditor.ColorTransChoose();
			this.valFontCmb = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.valBackCol = new SankeyEditor.ColorTransChoose();
			this.valCol = new SankeyEditor.ColorTransChoose();
			this.label8 = new System.Windows.Forms.Label();
			this.descAlignCmb = new System.Windows.Forms.ComboBox();
			this.descFontCmb = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.descBackCol = new SankeyEditor.ColorTransChoose();
			this.descCol = new SankeyEditor.ColorTransChoose();
			this.levelsLb = new System.Windows.Forms.ListBox();
			this.addBtn = new System.Windows.Forms.Button();
			this.removeBtn = new System.Windows.Forms.Button();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.backgroundColTo = new SankeyEditor.ColorTransChoose();
			this.button1 = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.borderCol = new SankeyEditor.ColorTransChoose();
			this.label18 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.lengthVal = new System.Windows.Forms.NumericUpDown();
			this.borderWidthVal = new System.Windows.Forms.NumericUpDown();
			this.minWidthVal = new System.Windows.Forms.NumericUpDown();
			this.angleVal = new System.Windows.Forms.NumericUpDown();
			this.tabValue = new System.Windows.Forms.TabPage();
			this.tabDescription = new System.Windows.Forms.TabPage();
			this.tabLevels = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabAppearance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lengthVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.borderWidthVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minWidthVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angleVal)).BeginInit();
			this.tabValue.SuspendLayout();
			this.tabDescription.SuspendLayout();
			this.tabLevels.SuspendLayout();
			this.SuspendLayout();
			// 
			// nameTx
			// 
			this.nameTx.AcceptsReturn = true;
			this.nameTx.AcceptsTab = true;
			this.nameTx.Location = new System.Drawing.Point(24, 40);
			this.nameTx.Multiline = true;
			this.nameTx.Name = "nameTx";
			this.nameTx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.nameTx.Size = new System.Drawing.Size(200, 56);
			this.nameTx.TabIndex = 1;
			this.nameTx.Text = "textBox1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 200);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Node Form";
			// 
			// nodeFormCb
			// 
			this.nodeFormCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.nodeFormCb.Items.AddRange(new object[] {
															"RectangleSquare",
															"RectangleRounded",
															"FilledArrow",
															"FilledArrowWithGap",
															"OutlinedArrowWithGap",
															"RectangleOutputArrow",
															"RectangelInputArrow"});
			this.nodeFormCb.Location = new System.Drawing.Point(96, 200);
			this.nodeFormCb.Name = "nodeFormCb";
			this.nodeFormCb.Size = new System.Drawing.Size(144, 21);
			this.nodeFormCb.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Angle";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 24;
			this.label4.Text = "Border width";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(144, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 26;
			this.label5.Text = "Minimum width";
			// 
			// showValueCb
			// 
			this.showValueCb.Location = new System.Drawing.Point(24, 16);
			this.showValueCb.Name = "showValueCb";
			this.showValueCb.Size = new System.Drawing.Size(136, 16);
			this.showValueCb.TabIndex = 29;
			this.showValueCb.Text = "Show value text";
			// 
			// showDescCb
			// 
			this.showDescCb.Location = new System.Drawing.Point(24, 16);
			this.showDescCb.Name = "showDescCb";
			this.showDescCb.Size = new System.Drawing.Size(144, 16);
			this.showDescCb.TabIndex = 28;
			this.showDescCb.Text = "Show Description Text";
			// 
			// backgroundColFrom
			// 
			this.backgroundColFrom.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.backgroundColFrom.Location = new System.Drawing.Point(96, 152);
			this.backgroundColFrom.Name = "backgroundColFrom";
			this.backgroundColFrom.ShowOpacity = true;
			this.backgroundColFrom.Size = new System.Drawing.Size(163, 24);
			this.backgroundColFrom.TabIndex = 36;
			// 
			// valFontCmb
			// 
			this.valFontCmb.Items.AddRange(new object[] {
															"6",
															"8",
															"9",
															"10",
															"12",
															"14",
															"16",
															"18",
															"20"});
			this.valFontCmb.Location = new System.Drawing.Point(96, 48);
			this.valFontCmb.Name = "valFontCmb";
			this.valFontCmb.Size = new System.Drawing.Size(120, 21);
			this.valFontCmb.TabIndex = 25;
			this.valFontCmb.Text = "comboBox1";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(24, 56);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 16);
			this.label13.TabIndex = 24;
			this.label13.Text = "Font size";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(24, 136);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 16);
			this.label14.TabIndex = 23;
			this.label14.Text = "Background";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(24, 96);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 16);
			this.label15.TabIndex = 22;
			this.label15.Text = "Text color";
			// 
			// valBackCol
			// 
			this.valBackCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.valBackCol.Location = new System.Drawing.Point(96, 128);
			this.valBackCol.Name = "valBackCol";
			this.valBackCol.ShowOpacity = true;
			this.valBackCol.Size = new System.Drawing.Size(168, 24);
			this.valBackCol.TabIndex = 26;
			// 
			// valCol
			// 
			this.valCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.valCol.Location = new System.Drawing.Point(96, 88);
			this.valCol.Name = "valCol";
			this.valCol.ShowOpacity = true;
			this.valCol.Size = new System.Drawing.Size(168, 24);
			this.valCol.TabIndex = 25;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(24, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 30;
			this.label8.Text = "Alignment";
			// 
			// descAlignCmb
			// 
			this.descAlignCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.descAlignCmb.Items.AddRange(new object[] {
															  "Left",
															  "Center",
															  "Right"});
			this.descAlignCmb.Location = new System.Drawing.Point(96, 208);
			this.descAlignCmb.Name = "descAlignCmb";
			this.descAlignCmb.Size = new System.Drawing.Size(128, 21);
			this.descAlignCmb.TabIndex = 29;
			// 
			// descFontCmb
			// 
			this.descFontCmb.Items.AddRange(new object[] {
															 "6",
															 "8",
															 "9",
															 "10",
															 "12",
															 "14",
															 "16",
															 "18",
															 "20"});
			this.descFontCmb.Location = new System.Drawing.Point(96, 176);
			this.descFontCmb.Name = "descFontCmb";
			this.descFontCmb.Size = new System.Drawing.Size(128, 21);
			this.descFontCmb.TabIndex = 25;
			this.descFontCmb.Text = "comboBox1";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(24, 184);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 16);
			this.label12.TabIndex = 24;
			this.label12.Text = "Font size";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(24, 152);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 23);
			this.label11.TabIndex = 23;
			this.label11.Text = "Background";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(24, 120);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "Text color";
			// 
			// descBackCol
			// 
			this.descBackCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.descBackCol.Location = new System.Drawing.Point(96, 144);
			this.descBackCol.Name = "descBackCol";
			this.descBackCol.ShowOpacity = true;
			this.descBackCol.Size = new System.Drawing.Size(168, 24);
			this.descBackCol.TabIndex = 26;
			// 
			// descCol
			// 
			this.descCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.descCol.Location = new System.Drawing.Point(96, 112);
			this.descCol.Name = "descCol";
			this.descCol.ShowOpacity = true;
			this.descCol.Size = new System.Drawing.Size(168, 24);
			this.descCol.TabIndex = 25;
			// 
			// levelsLb
			// 
			this.levelsLb.Items.AddRange(new object[] {
														  "1",
														  "2",
														  "4",
														  "7",
														  "10",
														  "34",
														  "345",
														  "65"});
			this.levelsLb.Location = new System.Drawing.Point(56, 48);
			this.levelsLb.Name = "levelsLb";
			this.levelsLb.Size = new System.Drawing.Size(168, 108);
			this.levelsLb.TabIndex = 38;
			this.levelsLb.SelectedIndexChanged += new System.EventHandler(this.levelsLb_SelectedIndexChanged);
			// 
			// addBtn
			// 
			this.addBtn.Location = new System.Drawing.Point(56, 184);
			this.addBtn.Name = "addBtn";
			this.addBtn.TabIndex = 39;
			this.addBtn.Text = "Add...";
			this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
			// 
			// removeBtn
			// 
			this.removeBtn.Location = new System.Drawing.Point(152, 184);
			this.removeBtn.Name = "removeBtn";
			this.removeBtn.TabIndex = 40;
			this.removeBtn.Text = "Remove";
			this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
			// 
			// okBtn
			// 
			this.okBtn.Location = new System.Drawing.Point(16, 280);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(88, 23);
			this.okBtn.TabIndex = 41;
			this.okBtn.Text = "OK";
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(112, 280);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new System.Drawing.Size(88, 23);
			this.cancelBtn.TabIndex = 42;
			this.cancelBtn.Text = "Cancel";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(144, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 44;
			this.label6.Text = "Length";
			// 
			// backgroundColTo
			// 
			this.backgroundColTo.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.backgroundColTo.Location = new System.Drawing.Point(96, 176);
			this.backgroundColTo.Name = "backgroundColTo";
			this.backgroundColTo.ShowOpacity = true;
			this.backgroundColTo.Size = new System.Drawing.Size(163, 24);
			this.backgroundColTo.TabIndex = 47;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(208, 280);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 23);
			this.button1.TabIndex = 48;
			this.button1.Text = "Help";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(24, 152);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(72, 23);
			this.label19.TabIndex = 35;
			this.label19.Text = "Color from";
			// 
			// borderCol
			// 
			this.borderCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.borderCol.Location = new System.Drawing.Point(96, 128);
			this.borderCol.Name = "borderCol";
			this.borderCol.ShowOpacity = true;
			this.borderCol.Size = new System.Drawing.Size(163, 24);
			this.borderCol.TabIndex = 31;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(24, 128);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 16);
			this.label18.TabIndex = 34;
			this.label18.Text = "Border color";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(24, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 23);
			this.label7.TabIndex = 46;
			this.label7.Text = "Color to";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabAppearance);
			this.tabControl1.Controls.Add(this.tabValue);
			this.tabControl1.Controls.Add(this.tabDescription);
			this.tabControl1.Controls.Add(this.tabLevels);
			this.tabControl1.Location = new System.Drawing.Point(8, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(296, 272);
			this.tabControl1.TabIndex = 50;
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.lengthVal);
			this.tabAppearance.Controls.Add(this.borderWidthVal);
			this.tabAppearance.Controls.Add(this.minWidthVal);
			this.tabAppearance.Controls.Add(this.angleVal);
			this.tabAppearance.Controls.Add(this.label4);
			this.tabAppearance.Controls.Add(this.label5);
			this.tabAppearance.Controls.Add(this.label18);
			this.tabAppearance.Controls.Add(this.backgroundColTo);
			this.tabAppearance.Controls.Add(this.borderCol);
			this.tabAppearance.Controls.Add(this.backgroundColFrom);
			this.tabAppearance.Controls.Add(this.label7);
			this.tabAppearance.Controls.Add(this.label19);
			this.tabAppearance.Controls.Add(this.label6);
			this.tabAppearance.Controls.Add(this.label2);
			this.tabAppearance.Controls.Add(this.nodeFormCb);
			this.tabAppearance.Controls.Add(this.label3);
			this.tabAppearance.Location = new System.Drawing.Point(4, 22);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Size = new System.Drawing.Size(288, 246);
			this.tabAppearance.TabIndex = 0;
			this.tabAppearance.Text = "Appearance";
			// 
			// lengthVal
			// 
			this.lengthVal.DecimalPlaces = 2;
			this.lengthVal.Location = new System.Drawing.Point(152, 88);
			this.lengthVal.Maximum = new System.Decimal(new int[] {
																	  10000,
																	  0,
																	  0,
																	  0});
			this.lengthVal.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  131072});
			this.lengthVal.Name = "lengthVal";
			this.lengthVal.Size = new System.Drawing.Size(88, 20);
			this.lengthVal.TabIndex = 51;
			this.lengthVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.lengthVal.Value = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			// 
			// borderWidthVal
			// 
			this.borderWidthVal.DecimalPlaces = 2;
			this.borderWidthVal.Location = new System.Drawing.Point(32, 88);
			this.borderWidthVal.Maximum = new System.Decimal(new int[] {
																		   1000,
																		   0,
																		   0,
																		   0});
			this.borderWidthVal.Name = "borderWidthVal";
			this.borderWidthVal.Size = new System.Drawing.Size(88, 20);
			this.borderWidthVal.TabIndex = 50;
			this.borderWidthVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// minWidthVal
			// 
			this.minWidthVal.DecimalPlaces = 2;
			this.minWidthVal.Location = new System.Drawing.Point(152, 32);
			this.minWidthVal.Maximum = new System.Decimal(new int[] {
																		10000,
																		0,
																		0,
																		0});
			this.minWidthVal.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		131072});
			this.minWidthVal.Name = "minWidthVal";
			this.minWidthVal.Size = new System.Drawing.Size(88, 20);
			this.minWidthVal.TabIndex = 49;
			this.minWidthVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.minWidthVal.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  131072});
			// 
			// angleVal
			// 
			this.angleVal.DecimalPlaces = 2;
			this.angleVal.Location = new System.Drawing.Point(32, 32);
			this.angleVal.Maximum = new System.Decimal(new int[] {
																	 360,
																	 0,
																	 0,
																	 0});
			this.angleVal.Minimum = new System.Decimal(new int[] {
																	 360,
																	 0,
																	 0,
																	 -2147483648});
			this.angleVal.Name = "angleVal";
			this.angleVal.Size = new System.Drawing.Size(88, 20);
			this.angleVal.TabIndex = 48;
			this.angleVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tabValue
			// 
			this.tabValue.Controls.Add(this.showValueCb);
			this.tabValue.Controls.Add(this.valFontCmb);
			this.tabValue.Controls.Add(this.label13);
			this.tabValue.Controls.Add(this.label14);
			this.tabValue.Controls.Add(this.label15);
			this.tabValue.Controls.Add(this.valBackCol);
			this.tabValue.Controls.Add(this.valCol);
			this.tabValue.Location = new System.Drawing.Point(4, 22);
			this.tabValue.Name = "tabValue";
			this.tabValue.Size = new System.Drawing.Size(288, 246);
			this.tabValue.TabIndex = 1;
			this.tabValue.Text = "Value";
			// 
			// tabDescription
			// 
			this.tabDescription.Controls.Add(this.descAlignCmb);
			this.tabDescription.Controls.Add(this.descFontCmb);
			this.tabDescription.Controls.Add(this.label12);
			this.tabDescription.Controls.Add(this.label11);
			this.tabDescription.Controls.Add(this.label10);
			this.tabDescription.Controls.Add(this.showDescCb);
			this.tabDescription.Controls.Add(this.descBackCol);
			this.tabDescription.Controls.Add(this.nameTx);
			this.tabDescription.Controls.Add(this.descCol);
			this.tabDescription.Controls.Add(this.label8);
			this.tabDescription.Location = new System.Drawing.Point(4, 22);
			this.tabDescription.Name = "tabDescription";
			this.tabDescription.Size = new System.Drawing.Size(288, 246);
			this.tabDescription.TabIndex = 2;
			this.tabDescription.Text = "Description";
			// 
			// tabLevels
			// 
			this.tabLevels.Controls.Add(this.label1);
			this.tabLevels.Controls.Add(this.levelsLb);
			this.tabLevels.Controls.Add(this.addBtn);
			this.tabLevels.Controls.Add(this.removeBtn);
			this.tabLevels.Location = new System.Drawing.Point(4, 22);
			this.tabLevels.Name = "tabLevels";
			this.tabLevels.Size = new System.Drawing.Size(288, 246);
			this.tabLevels.TabIndex = 3;
			this.tabLevels.Text = "Levels";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 41;
			this.label1.Text = "Levels";
			// 
			// NodeEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(314, 312);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "NodeEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modify Node";
			this.Load += new System.EventHandler(this.NodeEdit_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabAppearance.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lengthVal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.borderWidthVal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minWidthVal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angleVal)).EndInit();
			this.tabValue.ResumeLayout(false);
			this.tabDescription.ResumeLayout(false);
			this.tabLevels.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public DialogResult EditNode(IWin32Window owner, UndoBuffer undoBuffer, SNode snode, DiagramData diagData)
		{
            _undoBuffer = undoBuffer;
			node = snode;
			data = diagData;

			this.nameTx.Text = node.Name;
			// Node angles are stored in radians and shown in degrees, e.g. π/2 becomes 90; the
			// clamp keeps the value inside angleVal's -360..360 range, which the Value setter
			// would otherwise reject.
			double angle = node.Angle * 180 / Math.PI;
			if (angle > 360) angle = 360;
			if (angle < -360) angle = -360;
			this.angleVal.Value = (decimal)angle;
			this.borderWidthVal.Value = (decimal)node.BorderWidth;
			this.minWidthVal.Value = (decimal)node.MinWidth;
			this.lengthVal.Value = (decimal)node.Length;

			this.showDescCb.Checked = node.ShowDescription;
			this.showValueCb.Checked = node.ShowValue;

			this.borderCol.Color = node.BorderColor;
			this.backgroundColFrom.Color = node.ColorFrom;
			this.backgroundColTo.Color = node.ColorTo;

			this.descCol.Color = node.DescriptionColor;
			this.descBackCol.Color = node.DescriptionBkColor;
			// Font sizes are set as text because these combos accept typed values that need not be
			// in the list.
			this.descFontCmb.Text = ""+node.DescriptionFontSize;
			this.descAlignCmb.SelectedIndex = (int)node.DescriptionAlign;
			
			this.valCol.Color = node.ValueColor;
			this.valBackCol.Color = node.ValueBkColor;
			this.valFontCmb.Text = ""+node.ValueFontSize;
			// The combo lists forms in enum order starting from value 1, so index is NodeForm
			// minus one, e.g. value 1 selects RectangleSquare at index 0.
			this.nodeFormCb.SelectedIndex = (int)node.NodeForm-1;

			// Clears the designer's sample entries before loading the node's own levels.
			this.levelsLb.Items.Clear();
			foreach(string l in node.Levels)
			{
				this.levelsLb.Items.Add(l);
			}
			// The list was just refilled with nothing selected, so Remove starts disabled.
			this.removeBtn.Enabled = false;
			
			// Returns OK only when okBtn_Click completes; an early return there leaves the dialog
			// open.
			return ShowDialog(owner);
		}

		/// <summary>
		/// Keeps Remove usable only while a level is selected.
		/// </summary>
		private void levelsLb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.levelsLb.SelectedIndex != -1)
				this.removeBtn.Enabled = true;
			else
				this.removeBtn.Enabled = false;
		}

		private void addBtn_Click(object sender, System.EventArgs e)
		{
			AddLevel addLevel = new AddLevel();
			addLevel.FillLevels(data);
			// Levels already in the list are removed from the choices.
			foreach(string s in levelsLb.Items)
			{
				addLevel.LevelTx.Items.Remove(s);
			}

			// The AddLevel dialog is disposed on both the cancel path and the success path.
			if (addLevel.ShowDialog(this) != DialogResult.OK)
			{
				addLevel.Dispose();
				return;
			}

			// Levels already in the list are not added again.
			if (!levelsLb.Items.Contains(addLevel.LevelTx.Text))
				this.levelsLb.Items.Add(addLevel.LevelTx.Text);
			addLevel.Dispose();
		}

		private void removeBtn_Click(object sender, System.EventArgs e)
		{
			int index = this.levelsLb.SelectedIndex;
			// Guards against a click with no selection.
			if (index == -1) return;
			this.levelsLb.Items.RemoveAt(index);
		}

		/// <summary>
		/// Offers to pass the dialog's settings on to every other node. It returns false only when
		/// the ModifyNodes dialog is cancelled, before anything is recorded. rbNo returns true with
		/// no changes. rbAll copies every setting. Otherwise a setting is copied only where the
		/// control differs from the edited node's old value. For example, if the angle was 0 and is
		/// now 45, other nodes get 45°, while an unchanged border width leaves theirs alone. Name
		/// and levels are never copied.
		/// </summary>
		private bool UpdateAllNodes(UndoState undoState)
		{
			SNode snode = node;
			ModifyNodes modifyNodes = new ModifyNodes();
			if (modifyNodes.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			if (modifyNodes.rbNo.Checked) return true;

			bool always = modifyNodes.rbAll.Checked;
			// The loop variable hides the field; snode is the node being edited and is skipped.
			foreach (SNode node in data.Nodes)
			{
				if (node != snode)
				{
					// Each other node is snapshotted before any of its properties change, so the
					// shared undo state can restore it.
					undoState.AddAction(new NodeSetAction(node));
					if (always || this.angleVal.Value != (decimal)(snode.Angle * 180 / Math.PI)) node.Angle = (float)((float)this.angleVal.Value * Math.PI / 180);
					if (always || this.borderWidthVal.Value != (decimal)snode.BorderWidth) node.BorderWidth = (float)this.borderWidthVal.Value;
					if (always || this.minWidthVal.Value != (decimal)snode.MinWidth) node.MinWidth = (float)this.minWidthVal.Value;
					if (always || this.lengthVal.Value != (decimal)snode.Length) node.Length = (float)this.lengthVal.Value;

					if (always || this.showDescCb.Checked != snode.ShowDescription) node.ShowDescription = this.showDescCb.Checked;
					if (always || this.showValueCb.Checked != snode.ShowValue) node.ShowValue = this.showValueCb.Checked;

					// Colors are compared by ARGB value, so a named color and an equal ARGB color
					// count as unchanged.
					if (always || this.borderCol.Color.ToArgb() != snode.BorderColor.ToArgb()) node.BorderColor = this.borderCol.Color;
					if (always || this.backgroundColFrom.Color.ToArgb() != snode.ColorFrom.ToArgb()) node.ColorFrom = this.backgroundColFrom.Color;
					if (always || this.backgroundColTo.Color.ToArgb() != snode.ColorTo.ToArgb()) node.ColorTo = this.backgroundColTo.Color;

					if (always || this.descCol.Color.ToArgb() != snode.DescriptionColor.ToArgb()) node.DescriptionColor = this.descCol.Color;
					if (always || this.descBackCol.Color.ToArgb() != snode.DescriptionBkColor.ToArgb()) node.DescriptionBkColor = this.descBackCol.Color;
					// Compares text against the number's string form, e.g. "10" matches 10, so a
					// retyped but equal size is not seen as changed.
					if (always || this.descFontCmb.Text != ""+snode.DescriptionFontSize) node.DescriptionFontSize = float.Parse(this.descFontCmb.Text);
					if (always || this.descAlignCmb.SelectedIndex != (int)snode.DescriptionAlign) node.DescriptionAlign = (TextAlignment)this.descAlignCmb.SelectedIndex;
				
					if (always || this.valCol.Color.ToArgb() != snode.ValueColor.ToArgb()) node.ValueColor = this.valCol.Color;
					if (always || this.valBackCol.Color.ToArgb() != snode.ValueBkColor.ToArgb()) node.ValueBkColor = this.valBackCol.Color;
					if (always || this.valFontCmb.Text != ""+snode.ValueFontSize) node.ValueFontSize = float.Parse(this.valFontCmb.Text);
					if (always || snode.NodeForm != (SNodeForm)(this.nodeFormCb.SelectedIndex+1)) 
					{
						node.NodeForm = (SNodeForm)(this.nodeFormCb.SelectedIndex+1);
					}
				}
			}
			return true;
		}
		private void okBtn_Click(object sender, System.EventArgs e)
		{
            UndoState undoState = new UndoState("Modify node");
			// Font sizes are checked before any node changes, so a size that is not a number
			// leaves every node as it was and this dialog open.
			float fontSize;
			// fontSize is discarded; the parses only check that both texts are numbers before
			// float.Parse runs later.
			if (!float.TryParse(this.descFontCmb.Text, out fontSize) || !float.TryParse(this.valFontCmb.Text, out fontSize))
			{
				MessageBox.Show(this, "Couldn't modify the node,\nThe font size is not a number.", "Modify Node Error");
				return;
			}
			// Must run before the edited node is assigned below, since UpdateAllNodes compares the
			// controls against this node's old values.
			if (MDIMain.modifyAskTransfer && !UpdateAllNodes(undoState)) return;
			// Snapshot of the edited node taken before its fields change.
			undoState.AddAction(new NodeSetAction(node));

			node.Name = this.nameTx.Text;			
			// Degrees back to radians, e.g. 180 becomes π.
			node.Angle = (float)((double)this.angleVal.Value * Math.PI / 180);
			node.MinWidth = (float)this.minWidthVal.Value;
			node.BorderWidth = (float)this.borderWidthVal.Value;
			node.Length = (float)this.lengthVal.Value;

			node.ShowDescription = this.showDescCb.Checked;
			node.ShowValue = this.showValueCb.Checked;

			node.BorderColor = this.borderCol.Color;
			node.ColorFrom = this.backgroundColFrom.Color;
			node.ColorTo = this.backgroundColTo.Color;

			node.DescriptionColor = this.descCol.Color;
			node.DescriptionBkColor = this.descBackCol.Color;
			node.DescriptionFontSize = float.Parse(this.descFontCmb.Text);
			node.DescriptionAlign = (TextAlignment)this.descAlignCmb.SelectedIndex;
			
			node.ValueColor = this.valCol.Color;
			node.ValueBkColor = this.valBackCol.Color;
			node.ValueFontSize = float.Parse(this.valFontCmb.Text);
			node.NodeForm = (SNodeForm)(this.nodeFormCb.SelectedIndex+1);

			// Copies the list into an array so Array.IndexOf can test membership below.
			string[] levels = new string[levelsLb.Items.Count];
			for(int i =0; i<levels.Length; i++)
			{
				levels[i] = (string) levelsLb.Items[i];
			}
			// Adds levels chosen in the dialog that the node lacks.
			foreach(string l in levels)
			{
				if(!node.Levels.Contains(l))
				{
					node.Levels.Add(l);
				}
			}
			// Walks backwards so removals do not shift the entries still to be checked.
			for(int i=node.Levels.Count-1;i>=0;i--)
			{
				string l = node.Levels[i];
				if(Array.IndexOf(levels,l) == -1)
				{
					node.Levels.Remove(l);
				}
			}
            // One undo entry covers the edited node and any others changed by UpdateAllNodes.
            _undoBuffer.AddUndo(undoState);
			// Setting DialogResult closes the modal dialog and makes EditNode return OK.
			DialogResult = DialogResult.OK;			

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Opens the help file Sankey.chm.
			System.Windows.Forms.Help.ShowHelp(this, "Sankey.chm");
		}

		/// <summary>
		/// Applies system styling only on Windows version 5.1 or later, and only when a manifest
		/// file sits beside the executable.
		/// </summary>
		private void NodeEdit_Load(object sender, System.EventArgs e)
		{
			// Check whether to use Windows visual style
			if(System.Environment.OSVersion.Version >= new Version(5, 1) && 
				System.IO.File.Exists(System.Windows.Forms.Application.ExecutablePath+".manifest"))
			{
				for (int ctrl=0; ctrl<this.Controls.Count; ctrl++)
				{
					// Matches only controls whose direct base is ButtonBase, such as Button or
					// CheckBox. Only the form's top-level controls are checked here, e.g. OK,
					// Cancel and Help.
					if(this.Controls[ctrl].GetType().BaseType==typeof(ButtonBase))
					{
						((ButtonBase)this.Controls[ctrl]).FlatStyle = FlatStyle.System;
					}
					Util.RecursivelyFormatForWinXP(this.Controls[ctrl]);
				}
			}
		}
	}
}

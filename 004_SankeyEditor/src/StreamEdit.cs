/*
 * Runs a modal dialog that edits one Sankey stream: its shape, colours, label settings and the
 * component amounts at each of its time points. EditStream loads the stream's values into the
 * controls. It builds a grid table with a Time column plus one float column per diagram component,
 * records a StreamSetAction in a fresh undo state and then blocks in ShowDialog. Grid edits and
 * the time point buttons write straight into the stream while the dialog is open, and Cancel calls
 * Undo on that state. OK may first copy settings to other streams through ModifyStreams. It then
 * writes the controls into this stream and pushes the undo state onto the shared undo buffer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Sankey;

namespace SankeyEditor
{
	public class StreamEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by EditStream before the dialog is shown; every handler reads it, so none may run
		/// before EditStream.
		/// </summary>
		SStream stream;
		/// <summary>
		/// Supplies the component list that fixes the grid's columns, plus the time unit, the start
		/// time and the offset mode.
		/// </summary>
		DiagramData data;
		ArrayList removeComp = new ArrayList();
		UndoBuffer _undoBuffer;
		/// <summary>
		/// Replaced at the start of each EditStream call, so each editing session collects its own
		/// actions.
		/// </summary>
		UndoState undoState = new UndoState("Modify stream");

		private SankeyEditor.ColorTransChoose borderCol;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox nameTx;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label sourceNodeLbl;
		private System.Windows.Forms.Label targetNodeLbl;
		private System.Windows.Forms.CheckBox showDescCb;
		private System.Windows.Forms.CheckBox showValueCb;
		private System.Windows.Forms.CheckBox showCompTextCb;
		private System.Windows.Forms.CheckBox ShowCompValCb;
		private System.Windows.Forms.CheckBox showComponentDimCb;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox descFontCmb;
		private SankeyEditor.ColorTransChoose descBackCol;
		private System.Windows.Forms.ComboBox valFontCmb;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private SankeyEditor.ColorTransChoose valBackCol;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.CheckBox showValDimCb;
		private SankeyEditor.ColorTransChoose descCol;
		private SankeyEditor.ColorTransChoose valCol;
		private SankeyEditor.ColorTransChoose backgroundColFrom;
		private ColorTransChoose backgroundColTo;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox descAlignCmb;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox valueAlignCmb;
		private System.Windows.Forms.NumericUpDown cornersCountTx;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.DataGrid valuesGrid;
        /// <summary>
        /// Column 0 holds the time text, and column j+1 holds the amount for data.Components[j].
        /// </summary>
        private DataTable valuesTable = new DataTable();
        private System.Windows.Forms.Button butAddTimePoint;
        internal System.Windows.Forms.DateTimePicker timePointDt;
        private System.Windows.Forms.Button butRemoveTime;
        private System.Windows.Forms.Button butChangeTime;
        private System.Windows.Forms.Button butGetCurTime;
        private System.Windows.Forms.NumericUpDown borderWidthVal;
        private System.Windows.Forms.NumericUpDown radiusVal;
        private System.Windows.Forms.NumericUpDown maxWidthVal;
        private System.Windows.Forms.NumericUpDown minWidthVal;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.NumericUpDown timeOffsetVal;
		private System.Windows.Forms.Label timeUnitLbl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public StreamEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The view forbids adding and deleting rows, so rows come only from FillGrid and row i
			// always stands for time point i of the stream.
			DataView v = new DataView(valuesTable);
			valuesTable.TableName = "Table1";
			v.AllowDelete = false;
			v.AllowNew = false;

			valuesGrid.DataSource = v;

			// Every committed cell edit, and every row FillGrid adds, passes through
			// valuesTable_RowChanged back into the stream.
			valuesTable.RowChanged += new DataRowChangeEventHandler(valuesTable_RowChanged);
		}

        /// <summary>
        /// Rebuilds the table's schema for the current diagram's components, then fills it. It
        /// needs data and stream to be set.
        /// </summary>
        private void CreateTableColumns()
		{
			valuesTable.Rows.Clear();
			valuesTable.Columns.Clear();
			DataColumn timeCol = new DataColumn("Time");
			// The time is changed only through the Change button, which moves the time point
			// itself.
			timeCol.ReadOnly = true;
			valuesTable.Columns.Add( timeCol );

			foreach (SComponent comp in data.Components)
			{
				// The column is named after the component and typed float, so the grid rejects
				// input that is not a number.
				valuesTable.Columns.Add(comp.Name, typeof(float));
			}

			FillGrid();
		}

		/// <summary>
		/// Rebuilds every row from the stream's time points, in the stream's index order.
		/// </summary>
		private void FillGrid()
		{
			valuesTable.Rows.Clear();
			for (int i=0; i<stream.TimePointsCount; i++)
			{
				Object[] items = new Object[data.Components.Count + 1];
				TimePoint tp = stream.GetTimePoint(i);
				// In offset mode the time shows as a number with at most two decimals, for example
				// 1.5 or 2. Otherwise it uses the general date and time format.
				if (data.ShowTimeOffset)
					items[0] = TimeToOffset(tp.Time).ToString("#0.##");             
                else
					items[0] = tp.Time.ToString("G");

				for (int j=0; j<data.Components.Count; j++)
				{
					// The amount is looked up by the component object, in the same order the
					// columns were created.
					items[j+1] = tp.Components[data.Components[j]];
				}

				// Rows.Add raises RowChanged, so the handler writes the values just read back into
				// the same time point.
				valuesTable.Rows.Add(items);
			}
			Util.RebindGrid(valuesGrid);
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
	        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StreamEdit));
            this.borderCol = new SankeyEditor.ColorTransChoose();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nameTx = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.sourceNodeLbl = new System.Windows.Forms.Label();
            this.targetNodeLbl = new System.Windows.Forms.Label();
            this.showDescCb = new System.Windows.Forms.CheckBox();
            this.showValueCb = new System.Windows.Forms.CheckBox();
            this.showValDimCb = new System.Windows.Forms.CheckBox();
            this.showCompTextCb = new System.Windows.Forms.CheckBox();
            this.ShowCompValCb = new System.Windows.Forms.CheckBox();
            this.showComponentDimCb = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.descFontCmb = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.descBackCol = new SankeyEditor.ColorTransChoose();
            this.descCol = new SankeyEditor.ColorTransChoose();
            this.descAlignCmb = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.valueAlignCmb = new System.Windows.Forms.ComboBox();
            this.valFontCmb = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.valBackCol = new SankeyEditor.ColorTransChoose();
            this.valCol = new SankeyEditor.ColorTransChoose();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.backgroundColFrom = new SankeyEditor.ColorTransChoose();
            this.button4 = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.backgroundColTo = new SankeyEditor.ColorTransChoose();
            this.label7 = new System.Windows.Forms.Label();
            this.cornersCountTx = new System.Windows.Forms.NumericUpDown();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.minWidthVal = new System.Windows.Forms.NumericUpDown();
            this.maxWidthVal = new System.Windows.Forms.NumericUpDown();
            this.radiusVal = new System.Windows.Forms.NumericUpDown();
            this.borderWidthVal = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.timeUnitLbl = new System.Windows.Forms.Label();
            this.timeOffsetVal = new System.Windows.Forms.NumericUpDown();
            this.butGetCurTime = new System.Windows.Forms.Button();
            this.butChangeTime = new System.Windows.Forms.Button();
            this.timePointDt = new System.Windows.Forms.DateTimePicker();
            this.butRemoveTime = new System.Windows.Forms.Button();
            this.butAddTimePoint = new System.Windows.Forms.Button();
            this.valuesGrid = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.cornersCountTx)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minWidthVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxWidthVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiusVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderWidthVal)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeOffsetVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valuesGrid)).BeginInit();
            this.SuspendLayout();
            this.borderCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.borderCol.Location = new System.Drawing.Point(88, 200);
            this.borderCol.Name = "borderCol";
            this.borderCol.ShowOpacity = true;
            this.borderCol.Size = new System.Drawing.Size(168, 24);
            this.borderCol.TabIndex = 1;
            this.label2.Location = new System.Drawing.Point(16, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Number of corners";
            this.label3.Location = new System.Drawing.Point(200, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Minimum width";
            this.label4.Location = new System.Drawing.Point(16, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 23);
            this.label4.TabIndex = 5;
            this.label4.Text = "Border width";
            this.nameTx.Location = new System.Drawing.Point(88, 16);
            this.nameTx.Multiline = true;
            this.nameTx.Name = "nameTx";
            this.nameTx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.nameTx.Size = new System.Drawing.Size(216, 72);
            this.nameTx.TabIndex = 6;
            this.nameTx.Text = "textBox1";
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 7;
            this.label5.Text = "Source";
            this.label6.Location = new System.Drawing.Point(200, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 8;
            this.label6.Text = "Target";
            this.sourceNodeLbl.Location = new System.Drawing.Point(64, 8);
            this.sourceNodeLbl.Name = "sourceNodeLbl";
            this.sourceNodeLbl.Size = new System.Drawing.Size(112, 16);
            this.sourceNodeLbl.TabIndex = 9;
            this.sourceNodeLbl.Text = "sourceNodeLable";
            this.targetNodeLbl.Location = new System.Drawing.Point(264, 8);
            this.targetNodeLbl.Name = "targetNodeLbl";
            this.targetNodeLbl.Size = new System.Drawing.Size(120, 16);
            this.targetNodeLbl.TabIndex = 10;
            this.targetNodeLbl.Text = "targetNodeLable";
            this.showDescCb.Location = new System.Drawing.Point(16, 128);
            this.showDescCb.Name = "showDescCb";
            this.showDescCb.Size = new System.Drawing.Size(144, 16);
            this.showDescCb.TabIndex = 12;
            this.showDescCb.Text = "Show Description Text";
            this.showValueCb.Location = new System.Drawing.Point(24, 16);
            this.showValueCb.Name = "showValueCb";
            this.showValueCb.Size = new System.Drawing.Size(112, 16);
            this.showValueCb.TabIndex = 13;
            this.showValueCb.Text = "Show value text";
            this.showValueCb.CheckedChanged += new System.EventHandler(this.showValueCb_CheckedChanged);
            this.showValDimCb.Location = new System.Drawing.Point(168, 16);
            this.showValDimCb.Name = "showValDimCb";
            this.showValDimCb.Size = new System.Drawing.Size(136, 16);
            this.showValDimCb.TabIndex = 14;
            this.showValDimCb.Text = "Show dimension";
            this.showCompTextCb.Location = new System.Drawing.Point(16, 152);
            this.showCompTextCb.Name = "showCompTextCb";
            this.showCompTextCb.Size = new System.Drawing.Size(144, 16);
            this.showCompTextCb.TabIndex = 15;
            this.showCompTextCb.Text = "Show component text";
            this.showCompTextCb.CheckedChanged += new System.EventHandler(this.showCompTextCb_CheckedChanged);
            this.ShowCompValCb.Location = new System.Drawing.Point(192, 128);
            this.ShowCompValCb.Name = "ShowCompValCb";
            this.ShowCompValCb.Size = new System.Drawing.Size(152, 16);
            this.ShowCompValCb.TabIndex = 16;
            this.ShowCompValCb.Text = "Show component value";
            this.showComponentDimCb.Location = new System.Drawing.Point(192, 152);
            this.showComponentDimCb.Name = "showComponentDimCb";
            this.showComponentDimCb.Size = new System.Drawing.Size(168, 16);
            this.showComponentDimCb.TabIndex = 18;
            this.showComponentDimCb.Text = "Show component dimension";
            this.label9.Location = new System.Drawing.Point(200, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 19;
            this.label9.Text = "Radius of edge";
            this.label10.Location = new System.Drawing.Point(16, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 16);
            this.label10.TabIndex = 22;
            this.label10.Text = "Text color";
            this.label1.Location = new System.Drawing.Point(192, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 27;
            this.label1.Text = "Alignment";
            this.descFontCmb.Items.AddRange(new Object[] {"6", "8", "9", "10", "12", "14", "16", "18", "20"});
            this.descFontCmb.Location = new System.Drawing.Point(88, 96);
            this.descFontCmb.Name = "descFontCmb";
            this.descFontCmb.Size = new System.Drawing.Size(96, 21);
            this.descFontCmb.TabIndex = 25;
            this.descFontCmb.Text = "comboBox1";
            this.label12.Location = new System.Drawing.Point(16, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 16);
            this.label12.TabIndex = 24;
            this.label12.Text = "Font size";
            this.label11.Location = new System.Drawing.Point(16, 216);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 23);
            this.label11.TabIndex = 23;
            this.label11.Text = "Background";
            this.descBackCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.descBackCol.Location = new System.Drawing.Point(88, 208);
            this.descBackCol.Name = "descBackCol";
            this.descBackCol.ShowOpacity = true;
            this.descBackCol.Size = new System.Drawing.Size(163, 24);
            this.descBackCol.TabIndex = 26;
            this.descCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.descCol.Location = new System.Drawing.Point(88, 176);
            this.descCol.Name = "descCol";
            this.descCol.ShowOpacity = true;
            this.descCol.Size = new System.Drawing.Size(163, 24);
            this.descCol.TabIndex = 25;
            this.descAlignCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.descAlignCmb.Items.AddRange(new Object[] {"Left", "Center", "Right"});
            this.descAlignCmb.Location = new System.Drawing.Point(256, 96);
            this.descAlignCmb.Name = "descAlignCmb";
            this.descAlignCmb.Size = new System.Drawing.Size(104, 21);
            this.descAlignCmb.TabIndex = 27;
            this.label8.Location = new System.Drawing.Point(168, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 16);
            this.label8.TabIndex = 29;
            this.label8.Text = "Alignment";
            this.valueAlignCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.valueAlignCmb.Items.AddRange(new Object[] {"Left", "Center", "Right"});
            this.valueAlignCmb.Location = new System.Drawing.Point(168, 64);
            this.valueAlignCmb.Name = "valueAlignCmb";
            this.valueAlignCmb.Size = new System.Drawing.Size(121, 21);
            this.valueAlignCmb.TabIndex = 28;
            this.valFontCmb.Items.AddRange(new Object[] {"6", "8", "9", "10", "12", "14", "16", "18", "20"});
            this.valFontCmb.Location = new System.Drawing.Point(24, 64);
            this.valFontCmb.Name = "valFontCmb";
            this.valFontCmb.Size = new System.Drawing.Size(96, 21);
            this.valFontCmb.TabIndex = 25;
            this.valFontCmb.Text = "comboBox1";
            this.label13.Location = new System.Drawing.Point(24, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 16);
            this.label13.TabIndex = 24;
            this.label13.Text = "Font size";
            this.label14.Location = new System.Drawing.Point(16, 152);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 16);
            this.label14.TabIndex = 23;
            this.label14.Text = "Background";
            this.label15.Location = new System.Drawing.Point(16, 112);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 16);
            this.label15.TabIndex = 22;
            this.label15.Text = "Text color";
            this.valBackCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.valBackCol.Location = new System.Drawing.Point(88, 144);
            this.valBackCol.Name = "valBackCol";
            this.valBackCol.ShowOpacity = true;
            this.valBackCol.Size = new System.Drawing.Size(163, 24);
            this.valBackCol.TabIndex = 26;
            this.valCol.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.valCol.Location = new System.Drawing.Point(88, 104);
            this.valCol.Name = "valCol";
            this.valCol.ShowOpacity = true;
            this.valCol.Size = new System.Drawing.Size(163, 25);
            this.valCol.TabIndex = 25;
            this.label18.Location = new System.Drawing.Point(16, 200);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 16);
            this.label18.TabIndex = 28;
            this.label18.Text = "Border color";
            this.label19.Location = new System.Drawing.Point(16, 136);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 23);
            this.label19.TabIndex = 29;
            this.label19.Text = "Color From";
            this.backgroundColFrom.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.backgroundColFrom.Location = new System.Drawing.Point(88, 136);
            this.backgroundColFrom.Name = "backgroundColFrom";
            this.backgroundColFrom.ShowOpacity = true;
            this.backgroundColFrom.Size = new System.Drawing.Size(163, 24);
            this.backgroundColFrom.TabIndex = 30;
            this.button4.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.button4.Location = new System.Drawing.Point(24, 288);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(88, 23);
            this.button4.TabIndex = 43;
            this.button4.Text = "OK";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(160, 288);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(88, 23);
            this.butCancel.TabIndex = 44;
            this.butCancel.Text = "Cancel";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            this.button6.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.button6.Location = new System.Drawing.Point(296, 288);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(88, 24);
            this.button6.TabIndex = 45;
            this.button6.Text = "Help";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.backgroundColTo.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.backgroundColTo.Location = new System.Drawing.Point(88, 168);
            this.backgroundColTo.Name = "backgroundColTo";
            this.backgroundColTo.ShowOpacity = true;
            this.backgroundColTo.Size = new System.Drawing.Size(163, 24);
            this.backgroundColTo.TabIndex = 47;
            this.label7.Location = new System.Drawing.Point(24, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 46;
            this.label7.Text = "Color To";
            this.cornersCountTx.Location = new System.Drawing.Point(120, 104);
            this.cornersCountTx.Maximum = new System.Decimal(new System.Int32[] {30, 0, 0, 0});
            this.cornersCountTx.Minimum = new System.Decimal(new System.Int32[] {2, 0, 0, 0});
            this.cornersCountTx.Name = "cornersCountTx";
            this.cornersCountTx.Size = new System.Drawing.Size(56, 20);
            this.cornersCountTx.TabIndex = 48;
            this.cornersCountTx.Value = new System.Decimal(new System.Int32[] {2, 0, 0, 0});
            this.cornersCountTx.Leave += new System.EventHandler(this.cornersCountTx_Leave);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(392, 272);
            this.tabControl1.TabIndex = 49;
            this.tabPage1.Controls.Add(this.minWidthVal);
            this.tabPage1.Controls.Add(this.maxWidthVal);
            this.tabPage1.Controls.Add(this.radiusVal);
            this.tabPage1.Controls.Add(this.borderWidthVal);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.targetNodeLbl);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.sourceNodeLbl);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.cornersCountTx);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.backgroundColFrom);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.backgroundColTo);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.borderCol);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(384, 246);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Appearance";
            this.minWidthVal.DecimalPlaces = 2;
            this.minWidthVal.Location = new System.Drawing.Point(288, 72);
            this.minWidthVal.Maximum = new System.Decimal(new System.Int32[] {10000, 0, 0, 0});
            this.minWidthVal.Minimum = new System.Decimal(new System.Int32[] {1, 0, 0, 131072});
            this.minWidthVal.Name = "minWidthVal";
            this.minWidthVal.Size = new System.Drawing.Size(80, 20);
            this.minWidthVal.TabIndex = 54;
            this.minWidthVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.minWidthVal.Value = new System.Decimal(new System.Int32[] {1, 0, 0, 131072});
            this.maxWidthVal.DecimalPlaces = 2;
            this.maxWidthVal.Location = new System.Drawing.Point(104, 72);
            this.maxWidthVal.Maximum = new System.Decimal(new System.Int32[] {10000, 0, 0, 0});
            this.maxWidthVal.Minimum = new System.Decimal(new System.Int32[] {1, 0, 0, 131072});
            this.maxWidthVal.Name = "maxWidthVal";
            this.maxWidthVal.Size = new System.Drawing.Size(80, 20);
            this.maxWidthVal.TabIndex = 53;
            this.maxWidthVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxWidthVal.Value = new System.Decimal(new System.Int32[] {1, 0, 0, 131072});
            this.radiusVal.DecimalPlaces = 2;
            this.radiusVal.Location = new System.Drawing.Point(288, 32);
            this.radiusVal.Maximum = new System.Decimal(new System.Int32[] {1000, 0, 0, 0});
            this.radiusVal.Name = "radiusVal";
            this.radiusVal.Size = new System.Drawing.Size(80, 20);
            this.radiusVal.TabIndex = 52;
            this.radiusVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.borderWidthVal.DecimalPlaces = 2;
            this.borderWidthVal.Location = new System.Drawing.Point(104, 32);
            this.borderWidthVal.Maximum = new System.Decimal(new System.Int32[] {1000, 0, 0, 0});
            this.borderWidthVal.Name = "borderWidthVal";
            this.borderWidthVal.Size = new System.Drawing.Size(80, 20);
            this.borderWidthVal.TabIndex = 51;
            this.borderWidthVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.label22.Location = new System.Drawing.Point(16, 72);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 16);
            this.label22.TabIndex = 49;
            this.label22.Text = "Maximum width";
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.valBackCol);
            this.tabPage3.Controls.Add(this.valCol);
            this.tabPage3.Controls.Add(this.showValueCb);
            this.tabPage3.Controls.Add(this.showValDimCb);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.valueAlignCmb);
            this.tabPage3.Controls.Add(this.valFontCmb);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(384, 246);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Value";
            this.tabPage2.Controls.Add(this.label23);
            this.tabPage2.Controls.Add(this.nameTx);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.descBackCol);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.descCol);
            this.tabPage2.Controls.Add(this.descFontCmb);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.descAlignCmb);
            this.tabPage2.Controls.Add(this.showComponentDimCb);
            this.tabPage2.Controls.Add(this.showDescCb);
            this.tabPage2.Controls.Add(this.showCompTextCb);
            this.tabPage2.Controls.Add(this.ShowCompValCb);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(384, 246);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Description";
            this.label23.Location = new System.Drawing.Point(8, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(64, 16);
            this.label23.TabIndex = 25;
            this.label23.Text = "Description";
            this.tabPage5.Controls.Add(this.timeUnitLbl);
            this.tabPage5.Controls.Add(this.timeOffsetVal);
            this.tabPage5.Controls.Add(this.butGetCurTime);
            this.tabPage5.Controls.Add(this.butChangeTime);
            this.tabPage5.Controls.Add(this.timePointDt);
            this.tabPage5.Controls.Add(this.butRemoveTime);
            this.tabPage5.Controls.Add(this.butAddTimePoint);
            this.tabPage5.Controls.Add(this.valuesGrid);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(384, 246);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Components";
            this.timeUnitLbl.Location = new System.Drawing.Point(120, 216);
            this.timeUnitLbl.Name = "timeUnitLbl";
            this.timeUnitLbl.Size = new System.Drawing.Size(48, 16);
            this.timeUnitLbl.TabIndex = 13;
            this.timeUnitLbl.Text = "label16";
            this.timeOffsetVal.DecimalPlaces = 2;
            this.timeOffsetVal.Location = new System.Drawing.Point(32, 216);
            this.timeOffsetVal.Maximum = new System.Decimal(new System.Int32[] {10000, 0, 0, 0});
            this.timeOffsetVal.Name = "timeOffsetVal";
            this.timeOffsetVal.Size = new System.Drawing.Size(88, 20);
            this.timeOffsetVal.TabIndex = 12;
            this.timeOffsetVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.butGetCurTime.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.butGetCurTime.Image = ((System.Drawing.Image)(resources.GetObject("butGetCurTime.Image")));
            this.butGetCurTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butGetCurTime.Location = new System.Drawing.Point(8, 215);
            this.butGetCurTime.Name = "butGetCurTime";
            this.butGetCurTime.Size = new System.Drawing.Size(23, 23);
            this.butGetCurTime.TabIndex = 11;
            this.butGetCurTime.Tag = "Get current time";
            this.butGetCurTime.Click += new System.EventHandler(this.butGetCurTime_Click);
            this.butChangeTime.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.butChangeTime.Location = new System.Drawing.Point(192, 216);
            this.butChangeTime.Name = "butChangeTime";
            this.butChangeTime.Size = new System.Drawing.Size(56, 23);
            this.butChangeTime.TabIndex = 10;
            this.butChangeTime.Text = "Change";
            this.butChangeTime.Click += new System.EventHandler(this.butChangeTime_Click);
            this.timePointDt.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.timePointDt.Checked = false;
            this.timePointDt.CustomFormat = "d MMM yyyy  H:mm:s";
            this.timePointDt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePointDt.Location = new System.Drawing.Point(32, 216);
            this.timePointDt.Name = "timePointDt";
            this.timePointDt.ShowUpDown = true;
            this.timePointDt.Size = new System.Drawing.Size(152, 20);
            this.timePointDt.TabIndex = 9;
            this.butRemoveTime.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.butRemoveTime.Location = new System.Drawing.Point(320, 216);
            this.butRemoveTime.Name = "butRemoveTime";
            this.butRemoveTime.Size = new System.Drawing.Size(56, 23);
            this.butRemoveTime.TabIndex = 2;
            this.butRemoveTime.Text = "Remove";
            this.butRemoveTime.Click += new System.EventHandler(this.butRemoveTime_Click);
            this.butAddTimePoint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.butAddTimePoint.Location = new System.Drawing.Point(256, 216);
            this.butAddTimePoint.Name = "butAddTimePoint";
            this.butAddTimePoint.Size = new System.Drawing.Size(56, 23);
            this.butAddTimePoint.TabIndex = 1;
            this.butAddTimePoint.Text = "Add";
            this.butAddTimePoint.Click += new System.EventHandler(this.butAddTimePoint_Click);
            this.valuesGrid.AllowSorting = false;
            this.valuesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.valuesGrid.BackgroundColor = System.Drawing.Color.DarkGray;
            this.valuesGrid.DataMember = "";
            this.valuesGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.valuesGrid.Location = new System.Drawing.Point(0, 0);
            this.valuesGrid.Name = "valuesGrid";
            this.valuesGrid.Size = new System.Drawing.Size(384, 208);
            this.valuesGrid.TabIndex = 0;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(410, 320);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.button4);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(418, 354);
            this.Name = "StreamEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StreamEdit";
            this.Load += new System.EventHandler(this.StreamEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cornersCountTx)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.minWidthVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxWidthVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiusVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderWidthVal)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeOffsetVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valuesGrid)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Needs a stream that has start and end nodes. Because ShowDialog blocks, the call returns
		/// only after OK or Cancel has closed the form.
		/// </summary>
		public void EditStream(IWin32Window dialogOwner, UndoBuffer undoBuffer, SStream sstream, DiagramData diagramData)
		{
			undoState = new UndoState("Modify stream");

			this._undoBuffer = undoBuffer;
			
            this.stream = sstream;
            this.data = diagramData;

			//Init values in the objects
			sourceNodeLbl.Text = stream.StartNode.Name;
			targetNodeLbl.Text = stream.EndNode.Name;

			nameTx.Text = stream.Name;
			borderWidthVal.Value = (decimal)stream.BorderWidth;
			// Set through Text rather than Value. The control is limited to 2 through 30.
			cornersCountTx.Text = stream.CornersCount.ToString();
			minWidthVal.Value = (decimal)stream.MinWidth;
			maxWidthVal.Value = (decimal)stream.MaxWidth;
			radiusVal.Value = (decimal)stream.CornerRadius;

			showDescCb.Checked = stream.ShowDescription;
			showValueCb.Checked = stream.ShowValue;
			showValDimCb.Checked = stream.ShowValueDimension;
			showCompTextCb.Checked = stream.ShowComponentsText;
			ShowCompValCb.Checked = stream.ShowComponentsValue;
			showComponentDimCb.Checked = stream.ShowComponentsDimension;

			borderCol.Color = stream.BorderColor;
			backgroundColFrom.Color = stream.ColorFrom;
			backgroundColTo.Color = stream.ColorTo;
			descCol.Color = stream.DescriptionColor;
			descBackCol.Color = stream.DescriptionBkColor;
			descFontCmb.Text = stream.DescriptionFontSize.ToString();
			// The enum value is used as a list index, so 0, 1 and 2 select the Left, Center and
			// Right items.
			descAlignCmb.SelectedIndex = (int)stream.DescriptionAlign;

			valCol.Color = stream.ValueColor;
			valBackCol.Color = stream.ValueBkColor;
			valFontCmb.Text = stream.ValueFontSize.ToString();
			valueAlignCmb.SelectedIndex = (int)stream.ValueAlign;

			// Offset mode shows the numeric offset and its unit label. Otherwise the date picker
			// shows, in the same place on the tab.
			this.timeUnitLbl.Visible = this.data.ShowTimeOffset;
			this.timeOffsetVal.Visible = this.data.ShowTimeOffset;
			this.timePointDt.Visible = !this.data.ShowTimeOffset;
		
			timeUnitLbl.Text = data.TimeUnit.ToString();
			
			removeComp.Clear();
			// Must come after stream and data are assigned, because it reads the components and
			// the time points.
			CreateTableColumns();

            undoState.AddAction(new StreamSetAction(stream)); // Used by the Cancel button to wipe out changes in this dialog.

			this.ShowDialog(dialogOwner);
		}

		#region Event Handlers
		/// <summary>
		/// Component value and dimension can be chosen only while component text is shown. Their
		/// checked states are kept while they are disabled.
		/// </summary>
		private void showCompTextCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (showCompTextCb.Checked )
			{
				ShowCompValCb.Enabled = true;
				showComponentDimCb.Enabled = true;
			}
			else
			{
                ShowCompValCb.Enabled = false;
                showComponentDimCb.Enabled = false;
			}
		}

		/// <summary>
		/// The value dimension option is usable only while the value text is shown.
		/// </summary>
		private void showValueCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (showValueCb.Checked)
				showValDimCb.Enabled = true;
			else showValDimCb.Enabled = false;
		}

		/// <summary>
		/// Returns false as soon as a component listed in either stream yields 0 when looked up in
		/// the other. For example, if the model lists A and B but the other stream lists only A,
		/// looking up B in the other gives 0 and the result is false.
		/// </summary>
		private bool CheckSameComponents(SStream streamModel, SStream stream)
		{
			for (int i=0; i < streamModel.Components.Count; i++)
			{
				if (stream.Components[streamModel.Components[i].Component] == 0)
					return false;
			}
			for (int i=0; i < stream.Components.Count; i++)
			{
				if (streamModel.Components[stream.Components[i].Component] == 0)
					return false;
			}
			return true;
		}

        /// <summary>
        /// Asks through ModifyStreams whether to copy this dialog's settings to the diagram's other
        /// streams. It returns false only if that dialog is not confirmed. "No" returns true and
        /// copies nothing.
        /// </summary>
        private bool UpdateAllStreams(UndoState undoState)
		{
            SStream streamModel = this.stream;
			ModifyStreams form = new ModifyStreams();
			
			if (form.ShowDialog(this) != DialogResult.OK)
				return false;

			if (form.rbNo.Checked)
				return true;

			// "All" copies every setting. Otherwise only settings whose control differs from the
			// model stream's current value are copied. "Modified same" also limits copying to
			// streams that pass CheckSameComponents.
			bool all = form.rbAll.Checked;
			bool same = form.rbModifiedSame.Checked;

			foreach (SStream stream in data.Streams)
			{
				// The stream being edited is skipped, because button4_Click writes it afterwards.
				// The name is never copied to other streams.
				if (stream!=streamModel)
				if (!same || CheckSameComponents(streamModel, stream))
				{
                    // A snapshot is recorded before any field of that stream changes, so undoing
                    // the session restores the other streams as well.
                    undoState.AddAction(new StreamSetAction(stream));

					if (all || borderWidthVal.Value != (decimal)streamModel.BorderWidth)
						stream.BorderWidth = (float)borderWidthVal.Value;

					// Compared as text. For example, a Text of "4" equals CornersCount 4 after
					// ToString.
					if (all || cornersCountTx.Text != streamModel.CornersCount.ToString())
						stream.CornersCount = int.Parse(cornersCountTx.Text);

					// MinWidth may not pass the present maximum, so a larger maximum goes in first.
					if ((all || maxWidthVal.Value != (decimal)streamModel.MaxWidth) && (float)minWidthVal.Value > stream.MaxWidth)
						stream.MaxWidth = (float)maxWidthVal.Value;

					// For example, another stream with minimum 1 and maximum 5, given minimum 8
					// and maximum 10, first has its maximum set to 10 and then its minimum set to
					// 8.
					if (all || minWidthVal.Value != (decimal)streamModel.MinWidth)
						stream.MinWidth =  (float)minWidthVal.Value;

					if (all || maxWidthVal.Value != (decimal)streamModel.MaxWidth)
						stream.MaxWidth = (float)maxWidthVal.Value;

					if (all || radiusVal.Value != (decimal)streamModel.CornerRadius)
						stream.CornerRadius = (float)radiusVal.Value;

					if (all || showDescCb.Checked != streamModel.ShowDescription)
						stream.ShowDescription = showDescCb.Checked;
					
					if (all || showValueCb.Checked != streamModel.ShowValue)
						stream.ShowValue = showValueCb.Checked;

					if (all || showValDimCb.Checked != streamModel.ShowValueDimension)
						stream.ShowValueDimension = showValDimCb.Checked;

					if (all || showCompTextCb.Checked != streamModel.ShowComponentsText)
						stream.ShowComponentsText = showCompTextCb.Checked;
			
					if (all || ShowCompValCb.Checked != streamModel.ShowComponentsValue)
						stream.ShowComponentsValue = ShowCompValCb.Checked;

					if (all || showComponentDimCb.Checked != streamModel.ShowComponentsDimension)
						stream.ShowComponentsDimension = showComponentDimCb.Checked;

					// Colours are compared by ARGB value, so two equal colours built in different
					// ways still count as unchanged.
					if (all || borderCol.Color.ToArgb() != streamModel.BorderColor.ToArgb())
                        stream.BorderColor = borderCol.Color;
			
					if (all || backgroundColFrom.Color.ToArgb() != streamModel.ColorFrom.ToArgb())
						stream.ColorFrom = backgroundColFrom.Color;
			
					if (all || backgroundColTo.Color.ToArgb() != streamModel.ColorTo.ToArgb())
						stream.ColorTo = backgroundColTo.Color;

					if (all || descCol.Color.ToArgb() != streamModel.DescriptionColor.ToArgb())
						stream.DescriptionColor = descCol.Color;
			
					if (all || descBackCol.Color.ToArgb() != streamModel.DescriptionBkColor.ToArgb())
						stream.DescriptionBkColor = descBackCol.Color;
			
					// Font sizes are compared as text against the model's ToString, for example
					// "10" against 10.
					if (all || descFontCmb.Text != streamModel.DescriptionFontSize.ToString())
						stream.DescriptionFontSize = float.Parse(descFontCmb.Text);
			
					if (all || descAlignCmb.SelectedIndex != (int)streamModel.DescriptionAlign)
						stream.DescriptionAlign = (TextAlignment)descAlignCmb.SelectedIndex;

					if (all || valCol.Color.ToArgb() != streamModel.ValueColor.ToArgb())
						stream.ValueColor = valCol.Color;
			
					if (all || valBackCol.Color.ToArgb() != streamModel.ValueBkColor.ToArgb())
						stream.ValueBkColor = valBackCol.Color;
			
					if (all || valFontCmb.Text != streamModel.ValueFontSize.ToString())
						stream.ValueFontSize = float.Parse(valFontCmb.Text);
			
					if (all || valueAlignCmb.SelectedIndex != (int)streamModel.ValueAlign)
						stream.ValueAlign = (TextAlignment)valueAlignCmb.SelectedIndex;
				}
			}
			return true;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// Other flows must be updated before this flow's fields are written. In "modified
			// only" mode each control is compared with this flow's old value, so writing this flow
			// first would make every comparison equal and nothing would be copied. A false result
			// means the transfer dialog was cancelled, and this dialog stays open. Font sizes are
			// checked first, so a size that is not a number changes no flow and keeps it open too.
			float fontSize;
			if (!float.TryParse(descFontCmb.Text, out fontSize) || !float.TryParse(valFontCmb.Text, out fontSize))
			{
				MessageBox.Show(this, "Couldn't modify the stream,\nThe font size is not a number.", "Modify Stream Error");
				return;
			}
			if( MDIMain.modifyAskTransfer && !UpdateAllStreams(this.undoState) )
				return;
			
			// Everything after this point writes only the stream being edited.
			stream.Name = nameTx.Text;
			stream.BorderWidth = (float)borderWidthVal.Value;
			// Here the corner count comes from Value, while UpdateAllStreams parses Text.
			stream.CornersCount = (int)cornersCountTx.Value;
			// MinWidth may not pass the present maximum, so a larger maximum goes in first.
			if ((float)minWidthVal.Value > stream.MaxWidth) stream.MaxWidth = (float)maxWidthVal.Value;
			stream.MinWidth = (float)minWidthVal.Value;
			stream.MaxWidth = (float)maxWidthVal.Value;
			stream.CornerRadius = (float)radiusVal.Value;

			stream.ShowDescription = showDescCb.Checked;
			stream.ShowValue = showValueCb.Checked;
			stream.ShowValueDimension = showValDimCb.Checked;
			stream.ShowComponentsText = showCompTextCb.Checked;
			stream.ShowComponentsValue = ShowCompValCb.Checked;
			stream.ShowComponentsDimension = showComponentDimCb.Checked;

			stream.BorderColor = borderCol.Color;
			stream.ColorFrom = backgroundColFrom.Color;
			stream.ColorTo = backgroundColTo.Color;
			stream.DescriptionColor = descCol.Color;
			stream.DescriptionBkColor = descBackCol.Color;

			// Parsing cannot fail here, because both font texts passed TryParse at the top.
			stream.DescriptionFontSize = float.Parse(descFontCmb.Text);
			stream.DescriptionAlign = (TextAlignment)descAlignCmb.SelectedIndex;
			stream.ValueColor = valCol.Color;
			stream.ValueBkColor = valBackCol.Color;

			stream.ValueFontSize = float.Parse(valFontCmb.Text);
			stream.ValueAlign = (TextAlignment)valueAlignCmb.SelectedIndex;

			// The undo state reaches the buffer only on OK. Setting DialogResult closes the modal
			// dialog.
			_undoBuffer.AddUndo(undoState);
			this.DialogResult = DialogResult.OK;
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "Sankey.chm");
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// On Windows XP or later, with a manifest beside the executable, direct child controls
		/// whose immediate base type is ButtonBase get system styling. Util then formats each
		/// child's subtree.
		/// </summary>
		private void StreamEdit_Load(object sender, System.EventArgs e)
		{
			//Winxp manifest file OS support, needs to change controls appearance to flat
           if( (System.Environment.OSVersion.Version >= new Version(5, 1)) &&
			   File.Exists(Application.ExecutablePath + ".manifest")) {

				for(int ix = 0; ix < Controls.Count; ++ix) {
					if(Controls[ix].GetType().BaseType == typeof(ButtonBase)) {
						((ButtonBase)Controls[ix]).FlatStyle = FlatStyle.System;
					}
					Util.RecursivelyFormatForWinXP(Controls[ix]);
				}
			}

			// System style does not draw a button's Image, and this button shows only an image.
			butGetCurTime.FlatStyle = FlatStyle.Standard;
		}

		/// <summary>
		/// Adds a point at the picker's time, then rebuilds the grid so its rows follow the
		/// stream's new time point order.
		/// </summary>
		private void butAddTimePoint_Click(object sender, System.EventArgs e)
		{
			stream.AddTimePoint(timePointDt.Value);
			FillGrid();
		}

		/// <summary>
		/// Finds the row by reference, returning -1 when it is not in the table.
		/// </summary>
		private int FindRowIndex(DataTable table, DataRow row)
		{
			for (int i=0; i<table.Rows.Count; i++)
				if (row == table.Rows[i])
					return i;
			return -1;
		}

		/// <summary>
		/// Copies every component cell of the changed row into the time point with the same index.
		/// </summary>
		private void valuesTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			int rowIndex = FindRowIndex(valuesTable, e.Row);
			TimePoint tp = stream.GetTimePoint(rowIndex);
			for (int j=0; j<data.Components.Count; j++)
			{
				// A cleared cell holds DBNull and counts as no amount.
				tp.Components[data.Components[j]] = e.Row.IsNull(j+1) ? 0 : (float)e.Row.ItemArray[j+1];
			}		
		}

		/// <summary>
		/// Moves the current row's time point to a new time while keeping its amounts.
		/// </summary>
		private void butChangeTime_Click(object sender, System.EventArgs e)
		{
			// In offset mode the offset is turned into a date first, so both modes use the
			// picker's value below.
			if (data.ShowTimeOffset)
				timePointDt.Value = OffsetToTime((double)timeOffsetVal.Value);

			TimePoint tp = stream.GetTimePoint(valuesGrid.CurrentRowIndex);
			// The old point is removed and a new one is added, then each of the old point's
			// amounts is copied onto the new point by component.
			stream.RemoveTimePoint(tp);
			stream.AddTimePoint(timePointDt.Value);
			// The new point is found by its time, not its index, because adding may change the
			// order.
			TimePoint newTp = stream.GetTimePoint(timePointDt.Value);
			for (int i=0; i<tp.Components.Count; i++)
			{
				newTp.Components[tp.Components[i].Component] = tp.Components[i].Value;
			}

			FillGrid();
			// Selects the row of the moved point, whose index may differ from the old one.
			valuesGrid.CurrentRowIndex = stream.GetTimePointIndex(newTp.Time);
		}

		/// <summary>
		/// Removes the time point behind the grid's current row and rebuilds the grid.
		/// </summary>
		private void butRemoveTime_Click(object sender, System.EventArgs e)
		{
			stream.RemoveTimePoint(stream.GetTimePoint(valuesGrid.CurrentRowIndex));
			FillGrid();
		}

		/// <summary>
		/// Converts an offset in the diagram's time unit to a DateTime after StartTime, in 100 ns
		/// ticks. For example, 1.5 in Minute is 1.5 × 600,000,000 = 900,000,000 ticks, which is 90
		/// s. Any other unit treats the offset as raw ticks.
		/// </summary>
		private DateTime OffsetToTime(double offset)
		{
			double ticks = offset;
            switch (data.TimeUnit)
            {
                case Sankey.TimeUnit.Second:
                    ticks *= TimeSpan.TicksPerSecond;
                    break;
                case Sankey.TimeUnit.Minute:
                    ticks *= TimeSpan.TicksPerMinute;
                    break;
                case Sankey.TimeUnit.Hour:
                    ticks *= TimeSpan.TicksPerHour;
                    break;
                case Sankey.TimeUnit.Day:
                    ticks *= TimeSpan.TicksPerDay;
                    break;
            }

			// Shifts the offset so it counts from the diagram's start time.
			ticks += data.StartTime.Ticks;
			// The cast drops any fraction of a tick.
			return new DateTime((long)ticks);
		}

		/// <summary>
		/// Inverse of OffsetToTime. For example, two hours after StartTime in Hour gives
		/// 72,000,000,000 / 36,000,000,000 = 2. Times before StartTime give 0.
		/// </summary>
		private double TimeToOffset(DateTime time)
		{
			// The span from the start time, in ticks, converted to double so the unit division
			// keeps its fraction.
			double offset = (time - data.StartTime).Ticks;

			switch(data.TimeUnit)
			{
                case Sankey.TimeUnit.Second:
                    offset /= TimeSpan.TicksPerSecond;
                    break;
                case Sankey.TimeUnit.Minute:
                    offset /= TimeSpan.TicksPerMinute;
                    break;
                case Sankey.TimeUnit.Hour:
                    offset /= TimeSpan.TicksPerHour;
                    break;
                case Sankey.TimeUnit.Day:
                    offset /= TimeSpan.TicksPerDay;
                    break;
			}

			// The result is clamped, so it is never negative.
			if (offset < 0)
				return 0;
			else
				return offset;
		}

		private void butGetCurTime_Click(object sender, System.EventArgs e)
		{
			// Any failure stops at the failing assignment. Examples are no current row, or an
			// offset above the control's maximum of 10000, which still leaves the date set.
			try
			{
				timePointDt.Value = stream.GetTimePoint(valuesGrid.CurrentRowIndex).Time;
				timeOffsetVal.Value = (decimal)TimeToOffset(stream.GetTimePoint(valuesGrid.CurrentRowIndex).Time);
			}
			catch {}
		}
		#endregion

		/// <summary>
		/// The button's DialogResult of Cancel closes the dialog after this runs. Undo reverts the
		/// stream, including grid and time point edits already written into it.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
            this.undoState.Undo();
		}

		private void cornersCountTx_Leave(object sender, System.EventArgs e)
		{
		}
	}
}

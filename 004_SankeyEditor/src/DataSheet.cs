/*
 * A modal dialog that shows a diagram's components, streams and nodes in three DataGrid tables,
 * writes the user's edits back into the DiagramData model, and can print the tables or export and
 * import them as Excel or CSV files. ShowGrid records the state of every component and stream in
 * one UndoState, builds the columns with CreateTables, fills the rows with FillGrid, then shows
 * the form. OK hands that UndoState to the undo buffer, while Cancel or closing the window rolls
 * it back. Each RowChanged handler copies the edited cells into the model and calls UpdateGrid,
 * which rewrites every row in place from the model. The userMode flag keeps those programmatic
 * writes from re-entering the handlers. Table rows stay in the same order as data.Components,
 * data.Streams and data.Nodes, so a row index is used directly as a model index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Sankey;

namespace SankeyEditor
{
    public class DataSheet : System.Windows.Forms.Form
    {
        #region Designer Code

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGrid componentsGrid;
        private System.Windows.Forms.DataGrid streamsGrid;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGrid nodesGrid;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button printBtn;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button importBtn;
        private System.Windows.Forms.Button exportBtn;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label timeUnitLbl;
        private System.Windows.Forms.NumericUpDown timeOffsetVal;
        internal System.Windows.Forms.DateTimePicker timePointDt;
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Model being edited. It is set by ShowGrid before any table is built, and every handler
        /// reads and writes it directly.
        /// </summary>
        DiagramData data = null;

        /// <summary>
        /// Undo buffer of the caller. The dialog's UndoState is pushed onto it only when OK is
        /// clicked.
        /// </summary>
        SankeyEditor.UndoBuffer _undoBuffer = null;
        /// <summary>
        /// Holds a set action for every component and stream as they were when ShowGrid ran. OK
        /// commits it, and Cancel or an abnormal close calls its Undo.
        /// </summary>
        SankeyEditor.UndoState undoState = null;
        /// <summary>
        /// Column index of "Value" in streamsTable, equal to data.Components.Count + 1. With 2
        /// components, Name is column 0, the components are 1 and 2, Value is 3, and the two node
        /// values are 4 and 5.
        /// </summary>
        int streamValPos = 0;

        /// <summary>
        /// Backing tables for the three grids. They are rebuilt by CreateTables on each ShowGrid
        /// call and rewritten in place by UpdateGrid.
        /// </summary>
        DataTable componentsTable = new DataTable();
        DataTable streamsTable = new DataTable();
        DataTable nodesTable = new DataTable();

        /// <summary>
        /// When false, the RowChanged handlers ignore changes. This way, rows written by
        /// CreateTables, FillGrid and UpdateGrid don't get copied back into the model or trigger
        /// another refresh.
        /// </summary>
        bool userMode = true;

        /// <summary>
        /// Set by the OK and Cancel handlers so that DataSheet_Closing knows whether the close
        /// still has to roll back the edits.
        /// </summary>
        bool goodExit = false;

        /// <summary>
        /// Each grid is bound through a DataView rather than to the table directly, so that row
        /// adding and deleting can be switched off in the grid.
        /// </summary>
        public DataSheet()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Bind the grids to the tables
            DataView dv = new DataView(componentsTable);
            // With no new or deleted rows, row i of each table always corresponds to item i of the
            // matching model list, which FindRowIndex and the handlers depend on.
            dv.AllowDelete = false;
            dv.AllowNew = false;
            componentsGrid.DataSource = dv;

            dv = new DataView(streamsTable);
            dv.AllowDelete = false;
            dv.AllowNew = false;
            streamsGrid.DataSource = dv;

            dv = new DataView(nodesTable);
            dv.AllowDelete = false;
            dv.AllowNew = false;
            nodesGrid.DataSource = dv;

            // Register event handlers after binding the grids to the tables
            // Binding doesn't cause the handlers to fire. Modification do.
            componentsTable.RowChanged += new System.Data.DataRowChangeEventHandler(this.componentsTable_RowChanged);
            streamsTable.RowChanged += new System.Data.DataRowChangeEventHandler(this.streamsTable_RowChanged);
            nodesTable.RowChanged += new System.Data.DataRowChangeEventHandler(this.nodesTable_RowChanged);
        }

        /// <summary>
        /// Only the designer's component container is disposed here. The three DataTables and the
        /// print objects are left to the base class and the garbage collector.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataSheet));
            this.panel1 = new System.Windows.Forms.Panel();
            this.componentsGrid = new System.Windows.Forms.DataGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.streamsGrid = new System.Windows.Forms.DataGrid();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.timeUnitLbl = new System.Windows.Forms.Label();
            this.timeOffsetVal = new System.Windows.Forms.NumericUpDown();
            this.timePointDt = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.exportBtn = new System.Windows.Forms.Button();
            this.importBtn = new System.Windows.Forms.Button();
            this.printBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.nodesGrid = new System.Windows.Forms.DataGrid();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.componentsGrid)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.streamsGrid)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeOffsetVal)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nodesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.componentsGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 100);
            this.panel1.TabIndex = 0;
            // 
            // componentsGrid
            // 
            this.componentsGrid.AlternatingBackColor = System.Drawing.Color.White;
            this.componentsGrid.BackColor = System.Drawing.Color.White;
            this.componentsGrid.BackgroundColor = System.Drawing.Color.Ivory;
            this.componentsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.componentsGrid.CaptionBackColor = System.Drawing.Color.DarkSlateBlue;
            this.componentsGrid.CaptionForeColor = System.Drawing.Color.Lavender;
            this.componentsGrid.CaptionText = "Components";
            this.componentsGrid.DataMember = "";
            this.componentsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.componentsGrid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.componentsGrid.ForeColor = System.Drawing.Color.Black;
            this.componentsGrid.GridLineColor = System.Drawing.Color.Wheat;
            this.componentsGrid.HeaderBackColor = System.Drawing.Color.CadetBlue;
            this.componentsGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.componentsGrid.HeaderForeColor = System.Drawing.Color.Black;
            this.componentsGrid.LinkColor = System.Drawing.Color.DarkSlateBlue;
            this.componentsGrid.Location = new System.Drawing.Point(0, 0);
            this.componentsGrid.Name = "componentsGrid";
            this.componentsGrid.ParentRowsBackColor = System.Drawing.Color.Ivory;
            this.componentsGrid.ParentRowsForeColor = System.Drawing.Color.Black;
            this.componentsGrid.RowHeadersVisible = false;
            this.componentsGrid.SelectionBackColor = System.Drawing.Color.Wheat;
            this.componentsGrid.SelectionForeColor = System.Drawing.Color.DarkSlateBlue;
            this.componentsGrid.Size = new System.Drawing.Size(400, 100);
            this.componentsGrid.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 100);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(400, 6);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.streamsGrid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 106);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 150);
            this.panel2.TabIndex = 1;
            // 
            // streamsGrid
            // 
            this.streamsGrid.AlternatingBackColor = System.Drawing.Color.White;
            this.streamsGrid.BackColor = System.Drawing.Color.White;
            this.streamsGrid.BackgroundColor = System.Drawing.Color.Ivory;
            this.streamsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.streamsGrid.CaptionBackColor = System.Drawing.Color.DarkSlateBlue;
            this.streamsGrid.CaptionForeColor = System.Drawing.Color.Lavender;
            this.streamsGrid.CaptionText = "Streams";
            this.streamsGrid.DataMember = "";
            this.streamsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.streamsGrid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.streamsGrid.ForeColor = System.Drawing.Color.Black;
            this.streamsGrid.GridLineColor = System.Drawing.Color.Wheat;
            this.streamsGrid.HeaderBackColor = System.Drawing.Color.CadetBlue;
            this.streamsGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.streamsGrid.HeaderForeColor = System.Drawing.Color.Black;
            this.streamsGrid.LinkColor = System.Drawing.Color.DarkSlateBlue;
            this.streamsGrid.Location = new System.Drawing.Point(0, 0);
            this.streamsGrid.Name = "streamsGrid";
            this.streamsGrid.ParentRowsBackColor = System.Drawing.Color.Ivory;
            this.streamsGrid.ParentRowsForeColor = System.Drawing.Color.Black;
            this.streamsGrid.RowHeadersVisible = false;
            this.streamsGrid.SelectionBackColor = System.Drawing.Color.Wheat;
            this.streamsGrid.SelectionForeColor = System.Drawing.Color.DarkSlateBlue;
            this.streamsGrid.Size = new System.Drawing.Size(400, 150);
            this.streamsGrid.TabIndex = 0;
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 256);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(400, 6);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.timeUnitLbl);
            this.panel3.Controls.Add(this.timeOffsetVal);
            this.panel3.Controls.Add(this.timePointDt);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.exportBtn);
            this.panel3.Controls.Add(this.importBtn);
            this.panel3.Controls.Add(this.printBtn);
            this.panel3.Controls.Add(this.cancelBtn);
            this.panel3.Controls.Add(this.okBtn);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 342);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 64);
            this.panel3.TabIndex = 2;
            // 
            // timeUnitLbl
            // 
            this.timeUnitLbl.Location = new System.Drawing.Point(144, 8);
            this.timeUnitLbl.Name = "timeUnitLbl";
            this.timeUnitLbl.Size = new System.Drawing.Size(48, 16);
            this.timeUnitLbl.TabIndex = 16;
            this.timeUnitLbl.Text = "label16";
            // 
            // timeOffsetVal
            // 
            this.timeOffsetVal.DecimalPlaces = 2;
            this.timeOffsetVal.Location = new System.Drawing.Point(56, 8);
            this.timeOffsetVal.Maximum = new decimal(new int[] {
                                                                   10000,
                                                                   0,
                                                                   0,
                                                                   0});
            this.timeOffsetVal.Name = "timeOffsetVal";
            this.timeOffsetVal.Size = new System.Drawing.Size(88, 20);
            this.timeOffsetVal.TabIndex = 15;
            this.timeOffsetVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.timeOffsetVal.ValueChanged += new System.EventHandler(this.timeOffsetVal_ValueChanged);
            this.timeOffsetVal.Leave += new System.EventHandler(this.timeOffsetVal_Leave);
            // 
            // timePointDt
            // 
            this.timePointDt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.timePointDt.Checked = false;
            this.timePointDt.CustomFormat = "d MMM yyyy  H:mm:s";
            this.timePointDt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePointDt.Location = new System.Drawing.Point(56, 8);
            this.timePointDt.Name = "timePointDt";
            this.timePointDt.ShowUpDown = true;
            this.timePointDt.Size = new System.Drawing.Size(152, 20);
            this.timePointDt.TabIndex = 14;
            this.timePointDt.Leave += new System.EventHandler(this.timePointDt_Leave);
            this.timePointDt.ValueChanged += new System.EventHandler(this.timePointDt_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "Time:";
            // 
            // exportBtn
            // 
            this.exportBtn.Location = new System.Drawing.Point(248, 32);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(64, 23);
            this.exportBtn.TabIndex = 4;
            this.exportBtn.Text = "Export...";
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // importBtn
            // 
            this.importBtn.Location = new System.Drawing.Point(168, 32);
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(64, 23);
            this.importBtn.TabIndex = 3;
            this.importBtn.Text = "Import...";
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
            // 
            // printBtn
            // 
            this.printBtn.Location = new System.Drawing.Point(88, 32);
            this.printBtn.Name = "printBtn";
            this.printBtn.Size = new System.Drawing.Size(64, 23);
            this.printBtn.TabIndex = 2;
            this.printBtn.Text = "Print...";
            this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(328, 32);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(64, 24);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(8, 32);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(64, 24);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.nodesGrid);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 262);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(400, 80);
            this.panel4.TabIndex = 4;
            // 
            // nodesGrid
            // 
            this.nodesGrid.AlternatingBackColor = System.Drawing.Color.White;
            this.nodesGrid.BackColor = System.Drawing.Color.White;
            this.nodesGrid.BackgroundColor = System.Drawing.Color.Ivory;
            this.nodesGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nodesGrid.CaptionBackColor = System.Drawing.Color.DarkSlateBlue;
            this.nodesGrid.CaptionForeColor = System.Drawing.Color.Lavender;
            this.nodesGrid.CaptionText = "Nodes";
            this.nodesGrid.DataMember = "";
            this.nodesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesGrid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.nodesGrid.ForeColor = System.Drawing.Color.Black;
            this.nodesGrid.GridLineColor = System.Drawing.Color.Wheat;
            this.nodesGrid.HeaderBackColor = System.Drawing.Color.CadetBlue;
            this.nodesGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.nodesGrid.HeaderForeColor = System.Drawing.Color.Black;
            this.nodesGrid.LinkColor = System.Drawing.Color.DarkSlateBlue;
            this.nodesGrid.Location = new System.Drawing.Point(0, 0);
            this.nodesGrid.Name = "nodesGrid";
            this.nodesGrid.ParentRowsBackColor = System.Drawing.Color.Ivory;
            this.nodesGrid.ParentRowsForeColor = System.Drawing.Color.Black;
            this.nodesGrid.RowHeadersVisible = false;
            this.nodesGrid.SelectionBackColor = System.Drawing.Color.Wheat;
            this.nodesGrid.SelectionForeColor = System.Drawing.Color.DarkSlateBlue;
            this.nodesGrid.Size = new System.Drawing.Size(400, 80);
            this.nodesGrid.TabIndex = 0;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Location = new System.Drawing.Point(148, 17);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = @"Excel file (*.xls)|*.xls|CSV file (*.csv;*.txt)|*.csv;*.txt";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = @"Excel file (*.xls)|*.xls|CSV file (*.csv;*.txt)|*.csv;*.txt";
            // 
            // DataSheet
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(400, 406);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(408, 440);
            this.Name = "DataSheet";
            this.Text = "Modify Values";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DataSheet_Closing);
            this.Load += new System.EventHandler(this.DataSheet_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.componentsGrid)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.streamsGrid)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeOffsetVal)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nodesGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Entry point of the dialog. It returns only after the user closes the form, because
        /// ShowDialog is modal. The model must be assigned before CreateTables, which reads
        /// data.Components to build the stream columns.
        /// </summary>
        public void ShowGrid(IWin32Window owner, SankeyEditor.UndoBuffer undoBuffer, DiagramData diagData)
        {
            data = diagData;

            //save value for undooperations
            _undoBuffer = undoBuffer;

            // The form can be shown more than once, so the flag from an earlier session is cleared
            // before the new session starts.
            goodExit = false;

            // Snapshot actions are added for every component and stream before the grid allows any
            // edit, so that Undo restores the values from before the dialog.
            undoState = new UndoState("Modify Values");

            foreach (SComponent comp in data.Components)
            {
                undoState.AddAction(new ComponentSetAction(comp));
            }

            foreach (SStream stream in data.Streams)
            {
                undoState.AddAction(new StreamSetAction(stream));
            }

            // Only one time editor is visible. A numeric offset with its unit label is shown when
            // the diagram uses a time offset, and otherwise a date picker limited to the diagram's
            // start and end.
            timeUnitLbl.Visible = data.ShowTimeOffset;
            timeOffsetVal.Visible = data.ShowTimeOffset;
            timePointDt.Visible = !data.ShowTimeOffset;
            // The picker's range is set before FillGrid assigns its Value, because a
            // DateTimePicker rejects a value outside MinDate and MaxDate.
            timePointDt.MinDate = data.StartTime;
            timePointDt.MaxDate = data.EndTime;
            timeUnitLbl.Text = data.TimeUnit.ToString();

            CreateTables();
            FillGrid();

            ShowDialog(owner);
        }

        /// <summary>
        /// Rebuilds the column layout of all three tables from the current model. Clearing rows
        /// before columns empties the tables before their schemas change. Stream columns are Name,
        /// one Single column per component in data.Components order, then Value and the two node
        /// values.
        /// </summary>
        void CreateTables()
        {
            // Columns and rows are being replaced, so row events must not reach the model.
            userMode = false;

            DataTable dataTable = componentsTable;

            dataTable.Rows.Clear();

            dataTable.Columns.Clear();

            
            DataColumn col = new DataColumn("Name");
            col.ReadOnly = true;
            dataTable.Columns.Add(col);
            // Factor is stored as Single, so edited cells come back as boxed floats, which
            // componentsTable_RowChanged casts with (float).
            dataTable.Columns.Add("Factor", System.Type.GetType("System.Single"));
            dataTable.Columns.Add("Dimension", System.Type.GetType("System.String"));

            dataTable = streamsTable;

            dataTable.Rows.Clear();

            dataTable.Columns.Clear();

            col = new DataColumn("Name");
            col.ReadOnly = true;
            dataTable.Columns.Add(col);
            foreach (SComponent comp in data.Components)
            {
                // Columns are named after the components, so the stream header row that export
                // writes is the list of component names that import later looks up.
                dataTable.Columns.Add(comp.Name, System.Type.GetType("System.Single"));
            }

            col = new DataColumn("Value", System.Type.GetType("System.Single"));
            col.ReadOnly = true;
            dataTable.Columns.Add(col);
            col = new DataColumn("Input node val", System.Type.GetType("System.Single"));
            col.ReadOnly = true;
            dataTable.Columns.Add(col);
            col = new DataColumn("Output node val", System.Type.GetType("System.Single"));
            col.ReadOnly = true;
            dataTable.Columns.Add(col);

            // Value sits right after Name and the per-component columns. FillGrid and UpdateGrid
            // write the three trailing values at streamValPos, streamValPos+1 and streamValPos+2.
            streamValPos = data.Components.Count + 1;


            dataTable = nodesTable;

            dataTable.Rows.Clear();


            dataTable.Columns.Clear();

            col = new DataColumn("Name");
            col.ReadOnly = true;
            dataTable.Columns.Add(col);
            col = new DataColumn("Input value", System.Type.GetType("System.Single"));
            col.ReadOnly = true;
            dataTable.Columns.Add(col);
            col = new DataColumn("Output value", System.Type.GetType("System.Single"));
            col.ReadOnly = true;
            dataTable.Columns.Add(col);

            // All columns of all three tables end up writable, whatever ReadOnly value they were
            // created with. A cell edited outside the fields the handlers copy is simply
            // overwritten by UpdateGrid's refresh from the model.
            foreach (DataColumn column in this.componentsTable.Columns)
            {
                column.ReadOnly = false;
            }

            foreach (DataColumn column in this.streamsTable.Columns)
            {
                column.ReadOnly = false;
            }

            foreach (DataColumn column in this.nodesTable.Columns)
            {
                column.ReadOnly = false;
            }

            userMode = true;
        }
        
        /// <summary>
        /// Appends one row per model item in model order. Stream rows have Count+4 cells, for
        /// example 6 cells with 2 components. Node rows hold the summed Value of the node's input
        /// and output streams.
        /// </summary>
        void FillGrid()
        {
            // Rows are added, not edited, but the flag still keeps any row event from writing back
            // to the model.
            userMode = false;

            DataTable dataTable = componentsTable;


            DataRowCollection rows = dataTable.Rows;

            foreach (SComponent comp in data.Components)
            {
                rows.Add(new Object[]{comp.Name, comp.Factor, comp.Dimension});
            }

            dataTable = streamsTable;


            rows = dataTable.Rows;

            foreach (SStream stream in data.Streams)
            {
                Object[] items = new Object[data.Components.Count + 4];
                items[0] = stream.Name;
                for (int i=0; i<data.Components.Count; i++)
                {
                    items[i+1] = stream.Components[data.Components[i]];
                }

                items[streamValPos] = stream.Value;
                items[streamValPos+1] = stream.StartNode.Value;
                items[streamValPos+2] = stream.EndNode.Value;

                rows.Add(items);
            }

            dataTable = nodesTable;

            rows = dataTable.Rows;

            foreach (SNode node in data.Nodes)
            {
                // A node with no input or output streams shows 0 for that side.
                float dataIn = 0, dataOut = 0;
                foreach (SStream stream in node.InputStreams)
                {
                    dataIn += stream.Value;
                }

                foreach (SStream stream in node.OutputStreams)
                {
                    dataOut += stream.Value;
                }

                rows.Add(new Object[] {node.Name, dataIn, dataOut});
            }

            // Util.RebindGrid is applied to each grid after the tables are filled.
            foreach (DataGrid grid in new DataGrid[] {componentsGrid, streamsGrid, nodesGrid})
                Util.RebindGrid(grid);

            // userMode is back on before the time controls are set. Their ValueChanged handlers
            // are guarded by focus instead of by this flag.
            userMode = true;

            if (data.ShowTimeOffset)
            {
                ShowTimeOffset();
            }
            else
            {
                timePointDt.Value = data.CurrentTime;
            }
        }

        /// <summary>
        /// NumericUpDown throws when Value is outside Minimum/Maximum, so the designer's range is
        /// widened first to show an offset outside it.
        /// </summary>
        void ShowTimeOffset()
        {
            // For example, an offset of 12000 against the designer Maximum of 10000 raises Maximum
            // to 12000 first. An offset of -5 lowers Minimum (0 by default) to -5.
            if (data.TimeOffset < (double)timeOffsetVal.Minimum)
                timeOffsetVal.Minimum = (decimal)data.TimeOffset;
            if (data.TimeOffset > (double)timeOffsetVal.Maximum)
                timeOffsetVal.Maximum = (decimal)data.TimeOffset;
            timeOffsetVal.Value = (decimal)data.TimeOffset;
        }

        /// <summary>
        /// Rewrites every existing row through ItemArray with fresh values from the model, reusing
        /// FillGrid's layout. It relies on the row counts still matching the model counts, because
        /// it indexes Rows[i] without adding rows. It is called after every user edit, import and
        /// time change, so derived columns such as stream Value and node sums are recalculated.
        /// </summary>
        void UpdateGrid()
        {
            // UpdateGrid is itself called from inside the RowChanged handlers. Turning the flag
            // off stops its ItemArray writes from calling the handlers again.
            userMode = false;

            DataTable dataTable = componentsTable;

            int i=0;

            foreach (SComponent comp in data.Components)
            {
                dataTable.Rows[i++].ItemArray = new Object[]{comp.Name, comp.Factor, comp.Dimension};
            }
            componentsTable.AcceptChanges();            // otherwise throws concurrency exception


            dataTable = streamsTable;

            i=0;
            foreach (SStream stream in data.Streams)
            {
                Object[] items = new Object[data.Components.Count + 4];
                items[0] = stream.Name;
                for (int j=0; j<data.Components.Count; j++)
                {
                    items[j+1] = stream.Components[data.Components[j]];
                }

                items[streamValPos] = stream.Value;
                items[streamValPos+1] = stream.StartNode.Value;
                items[streamValPos+2] = stream.EndNode.Value;

                dataTable.Rows[i++].ItemArray = items;
            }
            streamsTable.AcceptChanges();       // compensate get dataConcurrencyException otherwise

            dataTable = nodesTable;

            i=0;
            foreach (SNode node in data.Nodes)
            {
                float dataIn = 0, dataOut = 0;
                foreach (SStream stream in node.InputStreams)
                {
                    dataIn += stream.Value;
                }

                foreach (SStream stream in node.OutputStreams)
                {
                    dataOut += stream.Value;
                }


                dataTable.Rows[i++].ItemArray = new Object[] {node.Name, dataIn, dataOut};
            }

            nodesTable.AcceptChanges();         // somehow we can't update the row without accepting first

            userMode = true;

            if (data.ShowTimeOffset)
            {
                ShowTimeOffset();
            }
            else
            {
                // DateTimePicker throws when Value is outside MinDate/MaxDate, so the range is
                // widened first as well.
                if (data.CurrentTime < timePointDt.MinDate)
                    timePointDt.MinDate = data.CurrentTime;
                if (data.CurrentTime > timePointDt.MaxDate)
                    timePointDt.MaxDate = data.CurrentTime;
                timePointDt.Value = data.CurrentTime;
            }
        }

        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Linear search by reference. It returns the position of the row within the table, or -1
        /// when the row is not in it. Because the views forbid adding and deleting rows, this
        /// position is also the model index.
        /// </summary>
        int FindRowIndex(DataTable table, DataRow row)
        {
            for (int i=0; i<table.Rows.Count; i++)
            {
                if (row == table.Rows[i])
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Copies the edited Factor and Dimension of a component row into the matching model
        /// component, then refreshes every table so stream values and node sums reflect the new
        /// factor. An edit to the Name cell is not copied and gets overwritten by the refresh.
        /// </summary>
        private void componentsTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (userMode)
            {
                int rowIndex = FindRowIndex(componentsTable, e.Row);
                data.Components[rowIndex].Factor = (float)e.Row.ItemArray[1];
                data.Components[rowIndex].Dimension = (string)e.Row.ItemArray[2];
                UpdateGrid();
            }
        }

        /// <summary>
        /// Copies every component amount from the edited stream row into the model stream, reading
        /// columns 1 to Count in data.Components order. The Value and node columns are not read, so
        /// they are recomputed by UpdateGrid.
        /// </summary>
        private void streamsTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (userMode)
            {
                int rowIndex = FindRowIndex(streamsTable, e.Row);
                int column = 0;
                foreach (SComponent comp in data.Components)
                {
                    // Column k+1 holds the amount of data.Components[k]; this is the layout built
                    // in CreateTables.
                    // A cleared cell holds DBNull and counts as no amount.
                    data.Streams[rowIndex].Components[comp] = e.Row.IsNull(column+1) ? 0 : (float)e.Row.ItemArray[column+1];
                    // Starts at 0 so that the first component reads column 1, after the Name
                    // column.
                    column++;
                }
                UpdateGrid();
            }
        }

        private void nodesTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            
        }

        /// <summary>
        /// Pushes the session's UndoState so that the whole set of edits can be undone later as one
        /// step.
        /// </summary>
        private void okBtn_Click(object sender, System.EventArgs e)
        {
            _undoBuffer.AddUndo(undoState);

            // Setting DialogResult closes the modal form, which raises Closing. goodExit must
            // already be true at that point, or the edits would be rolled back there.
            goodExit = true;

            this.DialogResult = DialogResult.OK;
            
        }

        /// <summary>
        /// Restores the snapshot of every component and stream taken in ShowGrid. goodExit then
        /// stops DataSheet_Closing from undoing a second time.
        /// </summary>
        private void cancelBtn_Click(object sender, System.EventArgs e)
        {
            undoState.Undo();

            goodExit = true;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reached with goodExit false only when the form closes without OK or Cancel, such as from
        /// the title bar. That case is treated as a cancel.
        /// </summary>
        private void DataSheet_Closing(object sender, CancelEventArgs e)
        {
            if (!goodExit)
                undoState.Undo();
        }

        private void DataSheet_Load(object sender, System.EventArgs e)
        {
            // System button styling and the XP formatting are applied only when the application
            // has a manifest file and the OS version is 5.1 or later. For example, 5.1 and 6.0
            // pass, while 5.0 doesn't.
            if (System.Environment.OSVersion.Version >= new Version(5, 1)
                && File.Exists(Application.ExecutablePath + ".manifest"))
            {
                // Only the form's direct children are visited here. Controls nested in panels,
                // such as the buttons, are reached only through Util.RecursivelyFormatForWinXP.
                for (int i=0; i<this.Controls.Count; i++)
                {
                    // The exact-base check matches controls whose immediate base class is
                    // ButtonBase, such as Button. Classes derived further down are not matched.
                    if (this.Controls[i].GetType().BaseType == typeof(ButtonBase))
                        ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;

                    Util.RecursivelyFormatForWinXP(this.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Printing goes through printGrid's dialog with printDocument1. The document's BeginPrint
        /// and PrintPage handlers below produce the pages.
        /// </summary>
        private void printBtn_Click(object sender, System.EventArgs e)
        {
            printGrid.ShowPrintDialog(this, printDocument1);
        }

        // state variables used between page prints. Don't keep state in the dgp!
        DataGridPrinter dgPrinter = null;
        /// <summary>
        /// printPhase selects which grid is printing: 0 is components, 1 is streams, 2 is nodes.
        /// printPageNumber counts pages across all three grids for the footer.
        /// </summary>
        int printPhase = 0;
        int printPageNumber = 0;
        PrintGrid printGrid = new PrintGrid();

        /// <summary>
        /// Resets the phase, the page count and the printer at the start of each print or preview
        /// run, so a second run starts again with the components grid.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            printPhase = 0;
            printPageNumber = 0;
            dgPrinter = new DataGridPrinter(componentsGrid, componentsTable);
        }

        /// <summary>
        /// Called once per page. The current grid's printer prints a page, and when PrintPage
        /// returns false that grid is finished and the next phase gets a new printer. After phases
        /// 0 and 1 another page is always requested, so each grid starts on a fresh page. In phase
        /// 2, a finished nodes grid ends the job.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            switch (printPhase)
            {
                case 0:
                    if (!dgPrinter.PrintPage(e))
                    {
                        printPhase++;
                        dgPrinter = new DataGridPrinter(streamsGrid, streamsTable);
                    }
                    e.HasMorePages = true;
                    break;
                case 1:
                    if (!dgPrinter.PrintPage(e))
                    {
                        printPhase++;
                        dgPrinter = new DataGridPrinter(nodesGrid, nodesTable);
                    }
                    e.HasMorePages = true;
                    break;
                case 2:
                    if (!dgPrinter.PrintPage(e))
                    {
                        e.HasMorePages = false;
                    }
                    break;
            }

            // Every page gets a number, centred between the left and right margins and 35 units
            // above the bottom edge of the page.
            printPageNumber++;
            Font font = new Font("Times New Roman", 10);
            e.Graphics.DrawString(printPageNumber.ToString(), font, Brushes.Black, (e.MarginBounds.Left + e.MarginBounds.Right)/2, e.PageBounds.Bottom - 35);
            font.Dispose();
        }

        #region Import/Export

        /// <summary>
        /// The file type is chosen by extension only. ".xls" in any letter case goes to Excel
        /// automation, and any other name is written as CSV. Any exception is shown in a message
        /// box and the dialog stays open.
        /// </summary>
        private void exportBtn_Click(object sender, System.EventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
 
            FileInfo fileInfo = new FileInfo(saveFileDialog1.FileName);

            try
            {
                if (fileInfo.Extension.ToLower() == ".xls")
                    ExportExcel(fileInfo.FullName);
                else
                    ExportCSV(fileInfo.FullName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// The import needs an existing file and a time choice from the ValuesImport dialog.
        /// Cancelling either one leaves the model untouched. Errors thrown while reading are shown
        /// in a message box, and any values already applied before the error stay in the model.
        /// </summary>
        private void importBtn_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;

            FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);

            if (!fileInfo.Exists)
            {
                MessageBox.Show(this, "File not found\n" + fileInfo.FullName, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ValuesImport valuesImport = new ValuesImport();
            if (valuesImport.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                if (fileInfo.Extension.ToLower() == ".xls")
                    ImportExcel(fileInfo.FullName, valuesImport.TimeType);
                else
                    ImportCSV(fileInfo.FullName, valuesImport.TimeType);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the cell's relative A1 reference without dollar signs. For example, row 7,
        /// column 3 gives "C7". The export pastes these references into formulas.
        /// </summary>
        private string CellAddress(Excel._Worksheet sheet, int row, int column)
        {
            return ((Excel.Range)sheet.Cells[row, column]).get_Address(0,0, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// The color is a single int packed from three bytes, shifted by 16 and 8 and added
        /// together, and it is assigned to the cell's Interior.Color.
        /// </summary>
        private void SetCellColor(Object cell, int color)
        {
            ((Excel.Range)cell).Interior.Color = color;
        }
        
        /// <summary>
        /// Reads the cell's displayed text, not its stored value, so number formatting in the sheet
        /// affects what CellVal parses.
        /// </summary>
        private string CellText(Excel._Worksheet sheet, int row, int col)
        {
            return (string)((Excel.Range)sheet.Cells[row,col]).Text;
        }

        /// <summary>
        /// Single.Parse uses the current culture, so the displayed text must use this machine's
        /// decimal format. An empty or non-numeric cell throws.
        /// </summary>
        private float CellVal(Excel._Worksheet sheet, int row, int col)
        {
            return Single.Parse(CellText(sheet, row, col));
        }


        /// <summary>
        /// Builds a worksheet with formulas rather than fixed results. Row 1 holds the time, then
        /// come a Components block, a Streams block and a Nodes block, each with a colored banner
        /// row and a header row, and a blank row between blocks. Each stream value is the sum of
        /// its amounts times the component factors, and each node sum adds up the stream value
        /// cells, so the sheet recomputes when factors are changed in Excel.
        /// </summary>
        void ExportExcel(String fileName)
        {
            // The culture's list separator is placed between the arguments of the max() formulas
            // written below.
            string ListSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

            // Starts Excel through COM and works on the active sheet of a new workbook. The
            // workbook is closed without saving again and Excel is quit after SaveAs.
            Excel.Application app = new Excel.ApplicationClass();
            
            Excel._Workbook workbook = app.Workbooks.Add(Type.Missing);
            Excel._Worksheet sheet = (Excel._Worksheet)workbook.ActiveSheet;

            int row = 1;

            sheet.Cells[row,1] = "Time:";
            SetCellColor(sheet.Cells[row,1], (204<<16)+(255<<8)+255);
            // The time is written as text in the same custom format the date picker uses.
            sheet.Cells[row++,2] = data.CurrentTime.ToString("d MMM yyyy  H:mm:s");

            sheet.Cells[row,1] = "Components";
            // The banner fill and white text cover columns A to L, whatever the number of
            // components.
            SetCellColor(sheet.get_Range("A"+row, "L"+row), (153<<16)+(51<<8)+51);
            sheet.get_Range("A"+row, "L"+row).Font.Color = (255<<16)+(255<<8)+255;
            row++;

            sheet.Cells[row,1] = "Name";
            SetCellColor(sheet.Cells[row,1], (240<<16)+(240<<8)+51);
            sheet.Cells[row,2] = "Factor";
            SetCellColor(sheet.Cells[row,2], (240<<16)+(240<<8)+51);
            sheet.Cells[row,3] = "Dimension";
            SetCellColor(sheet.Cells[row,3], (240<<16)+(240<<8)+51);
            row++;

            // Component rows start at row 4, because rows 1 to 3 hold the time, the banner and the
            // header. Component i's factor cell is therefore B(4+i), which the stream formulas
            // refer to.
            int componentsFirstRow = row;
            foreach (DataRow theRow in componentsTable.Rows)
            {
                sheet.Cells[row,1] = (string)theRow[0];
                SetCellColor(sheet.Cells[row,1], (204<<16)+(255<<8)+255);
                sheet.Cells[row,2] = (float)theRow[1];
                sheet.Cells[row,3] = (string)theRow[2];

                row++;
            }
            row++;

            sheet.Cells[row,1] = "Streams";
            SetCellColor(sheet.get_Range("A"+row, "L"+row), (153<<16)+(51<<8)+51);
            sheet.get_Range("A"+row, "L"+row).Font.Color = (255<<16)+(255<<8)+255;
            row++;

            // The header has one cell per streamsTable column: Name, each component name, Value,
            // and the two node values. That is Count+4 cells, matching the cells written per
            // stream row.
            for (int i=0; i<streamsTable.Columns.Count; i++)
            {
                sheet.Cells[row, i+1] = streamsTable.Columns[i].Caption;
                SetCellColor(sheet.Cells[row,i+1], (240<<16)+(240<<8)+51);
            }

            row++;

            // Maps each node and each stream to its position in its model list, so formulas can
            // point at the sheet row where that item is written.
            SortedList nodeIndices = new SortedList(new ReferenceComparer());
            SortedList streamIndices = new SortedList(new ReferenceComparer());
            for (int i=0; i<data.Nodes.Count; i++)
                nodeIndices.Add(data.Nodes[i], i);

            for (int i=0; i<data.Streams.Count; i++)
                streamIndices.Add(data.Streams[i], i);

            // streamIndex walks data.Streams alongside streamsTable.Rows. This works because
            // FillGrid added the rows in model order.
            int streamIndex = 0;
            int streamFirstRow = row;
            // Node rows start three rows after the last stream: one blank row, the Nodes banner
            // and the header. For example, with 2 components and 3 streams, streams fill rows 9 to
            // 11 and nodes start at row 15.
            int nodeFirstRow = streamFirstRow + data.Streams.Count + 3;
            
            foreach (DataRow theRow in streamsTable.Rows)
            {
                sheet.Cells[row,1] = theRow[0];            // name
                SetCellColor(sheet.Cells[row,1], (204<<16)+(255<<8)+255);
                string formula="=0";
                for (int i=0; i<data.Components.Count; i++)
                {
                    sheet.Cells[row,i+2] = theRow[i+1];    // components
                    // Each component adds amount cell times factor cell. For a stream in row 9
                    // with 2 components the result is "=0+B9*B4+C9*B5", placed in column D.
                    formula += "+" + ((Excel.Range)sheet.Cells[row,i+2]).get_Address(0,0,Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing)
                        + "*" + ((Excel.Range)sheet.Cells[componentsFirstRow+i,2]).get_Address(0,0,Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                }

                sheet.Cells[row, data.Components.Count+2] = formula;

                int startNodeIndex = (int)nodeIndices[data.Streams[streamIndex].StartNode];
                int endNodeIndex = (int)nodeIndices[data.Streams[streamIndex].EndNode];

                // Both node columns show the larger of the node's input and output sums, taken
                // from the node's row in columns B and C. For a start node at index 1 with
                // nodeFirstRow 15 this gives max(B16, C16), joined by the list separator.
                sheet.Cells[row, data.Components.Count+3] = "=max(" + CellAddress(sheet, startNodeIndex+nodeFirstRow, 2) + ListSeparator + CellAddress(sheet, startNodeIndex+nodeFirstRow,3) + ")";
                sheet.Cells[row, data.Components.Count+4] = "=max(" + CellAddress(sheet, endNodeIndex+nodeFirstRow, 2) + ListSeparator + CellAddress(sheet, endNodeIndex+nodeFirstRow,3) + ")";


                row++;
                streamIndex++;
            }
            row++;

            sheet.Cells[row,1] = "Nodes";
            SetCellColor(sheet.get_Range("A"+row, "L"+row), (153<<16)+(51<<8)+51);
            sheet.get_Range("A"+row, "L"+row).Font.Color = (255<<16)+(255<<8)+255;
            row++;

            for (int i=0; i<nodesTable.Columns.Count; i++)
            {
                sheet.Cells[row, i+1] = nodesTable.Columns[i].Caption;
                SetCellColor(sheet.Cells[row,i+1], (240<<16)+(240<<8)+51);
            }
            row++;

            // This is the column where each stream's value formula was written, which is the
            // column the node formulas sum.
            int streamValueCol = data.Components.Count + 2;

            for (int i=0; i<data.Nodes.Count; i++)
            {
                sheet.Cells[row,1] = data.Nodes[i].Name;
                SetCellColor(sheet.Cells[row,1], (204<<16)+(255<<8)+255);

                string formula = "=0";
                // Builds the node sums from cell references. For example, input streams at indices
                // 0 and 2 with streamFirstRow 9 and 2 components give "=0+D9+D11".
                foreach (SStream stream in data.Nodes[i].InputStreams)
                {
                    formula += "+" + CellAddress(sheet, streamFirstRow + (int)streamIndices[stream], streamValueCol);
                }
                sheet.Cells[row,2] = formula;

                formula = "=0";
                foreach (SStream stream in data.Nodes[i].OutputStreams)
                {
                    formula += "+" + CellAddress(sheet, streamFirstRow + (int)streamIndices[stream], streamValueCol);
                }
                sheet.Cells[row,3] = formula;

                row++;
            }

            // The sheet is saved under the chosen path with Excel's default arguments for
            // everything else.
            sheet.SaveAs(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            workbook.Close(false, null, null);
            app.Quit();
        }

        /// <summary>
        /// Reads the layout written by ExportExcel. Component rows are matched by name until an
        /// empty name cell. The stream header names the component of each column, so stream columns
        /// are matched by name and not by position. Stream rows are read until an empty name cell.
        /// The node section and computed columns are ignored, and the tables are refreshed at the
        /// end.
        /// </summary>
        void ImportExcel(String fileName, ImportTimeType timeType)
        {
            try
            {
                Excel.Application app = new Excel.ApplicationClass();

                app.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                Excel._Worksheet sheet = (Excel._Worksheet)app.ActiveSheet;

                int row=1;
                // The time row is optional here. Without it, parsing starts at row 1 with the
                // Components banner.
                if (CellText(sheet, row, 1) == "Time:")
                {
                    double time = (double)((Excel.Range)sheet.Cells[row,2]).Value2;
                    // Value2 holds the time as an OLE Automation date: whole days plus a fraction
                    // of a day counted from the base date in this line. For example, 1.5 adds 36
                    // hours to that base.
                    DateTime importTime = new DateTime(1899, 12, 30) + new TimeSpan((long) (time * TimeSpan.TicksPerDay));

                    // SavedTime only moves the diagram to the imported time. NewTimePoint first
                    // adds that time as a point on every stream, then makes it current before any
                    // values are written. Any other timeType leaves the diagram time unchanged.
                    switch (timeType)
                    {
                        case ImportTimeType.SavedTime:
                            data.CurrentTime = importTime;
                            break;
                        case ImportTimeType.NewTimePoint:
                            foreach (SStream stream in data.Streams)
                                stream.AddTimePoint(importTime);
                            data.CurrentTime = importTime;
                            break;
                    }

                    row++;
                }

                if (CellText(sheet,row,1) != "Components")
                    throw (new Exception("Bad Format at row " + row));
                // Skips the banner and the Name/Factor/Dimension header row.
                row += 2;
                
                int nCompRead = 0;
                while (true)
                {
                    string compName = CellText(sheet, row, 1);
                    if (compName == "")
                        break;

                    // Lookup by name. A component name not found in the diagram aborts the import
                    // with an error, after earlier rows have already been applied.
                    SComponent comp = data.Components[compName];
                    if (comp == null)
                        throw (new Exception("Component name '" + compName + "' not found"));

                    comp.Factor = CellVal(sheet, row, 2);
                    comp.Dimension = CellText(sheet, row, 3);

                    row++;
                    nCompRead++;
                }
                // Steps over the blank row that ends the component block, so the Streams banner
                // must come right after it.
                row++;

                if (CellText(sheet, row, 1) != "Streams")
                    throw (new Exception("Bad Format at row " + row));
                row++;

                ArrayList componentList = new ArrayList();
                // Only as many header columns are read as component rows were found, starting at
                // column B after the Name column.
                for (int i=1; i<=nCompRead; i++)
                {
                    SComponent comp = data.Components[CellText(sheet, row, i+1)];
                    if (comp == null)
                        throw (new Exception("Component name " + CellText(sheet, row, i+1) + " not found"));

                    componentList.Add(comp);
                }
                row++;

                while (true)
                {
                    string streamName = CellText(sheet, row, 1);
                    if (streamName == "")
                        break;

                    SStream stream = data.Streams[streamName];
                    if (stream == null)
                        throw (new Exception("Stream name " + streamName + " not found"));

                    for (int i=0; i<componentList.Count; i++)
                    {
                        stream.Components[(SComponent)componentList[i]] = CellVal(sheet, row, i+2);
                    }

                    row++;
                }

                
                app.Quit();

                UpdateGrid();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the same three blocks as the Excel export, but as plain values in the current
        /// culture: the time, component rows, stream rows with their amounts and computed values,
        /// and node rows copied from nodesTable. Fields are joined with the culture's list
        /// separator, and numbers are also formatted by the current culture. The file therefore
        /// reads back correctly with the same culture settings. The writer is closed even when
        /// writing fails.
        /// </summary>
        void ExportCSV(String fileName)
        {
            StreamWriter writer = null;

            string ListSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

            try
            {
                writer = new StreamWriter(fileName);

                // write current diagram time
                writer.WriteLine("Time:" + ListSeparator + data.CurrentTime.ToString("d MMM yyyy  H:mm:s"));

                writer.WriteLine("Components");
                writer.WriteLine("Name" + ListSeparator + "Factor" + ListSeparator + "Dimension");

                foreach (SComponent comp in data.Components)
                {
                    writer.WriteLine("" + comp.Name + ListSeparator + comp.Factor + ListSeparator + comp.Dimension);
                }

                // The leading newline writes a blank line, which ImportCSV uses to detect the end
                // of the component rows.
                writer.WriteLine("\nStreams");

                writer.Write("Name" + ListSeparator);

                foreach (SComponent comp in data.Components)
                {
                    writer.Write("" + comp.Name + ListSeparator);
                }
                writer.Write("Value" + ListSeparator + "Input node val" + ListSeparator + "Output node val\n");

                foreach (SStream stream in data.Streams)
                {
                    writer.Write(stream.Name + ListSeparator);

                    foreach (SComponent comp in data.Components)
                    {
                        writer.Write("" + stream.Components[comp] + ListSeparator);
                    }
                    writer.Write("" + stream.Value + ListSeparator + stream.StartNode.Value 
                           + ListSeparator + stream.EndNode.Value + "\n");
                }
            
                writer.WriteLine("\nNodes");
                writer.WriteLine("Name" + ListSeparator + "Input value" + ListSeparator + "OutputValue");
                foreach (DataRow row in nodesTable.Rows)
                    writer.WriteLine("" + row[0] + ListSeparator + row[1] + ListSeparator + row[2]);

            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Reads the layout written by ExportCSV. A block ends at any line with fewer than three
        /// fields, such as the blank lines between blocks. The finally block closes the reader and
        /// refreshes the tables even after an error, so values applied before the error are shown.
        /// </summary>
        void ImportCSV(String fileName, ImportTimeType timeType)
        {
            StreamReader reader = null;
            // Fields are split on the first character of the culture's list separator, as the
            // export writes them.
            char   ListSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0];

            try
            {
                reader = new StreamReader(fileName);

                string line;
                string [] parts;

                // read current diagram time
                line = reader.ReadLine();

                // The first line is always consumed as the time line. Only a "Time:" line is
                // applied, so "Components" must be on the second line.
                parts = line.Split(ListSeparator);
                if (parts[0] == "Time:")
                {
                    // DateTime.Parse reads the time text in the current culture, which is where
                    // the export wrote it from.
                    DateTime importTime = DateTime.Parse(parts[1]);
                    switch (timeType)
                    {
                        case ImportTimeType.SavedTime:
                            data.CurrentTime = importTime;
                            break;
                        case ImportTimeType.NewTimePoint:
                            foreach (SStream stream in data.Streams)
                                stream.AddTimePoint(importTime);
                            data.CurrentTime = importTime;
                            break;
                    }
                }

                line = reader.ReadLine();
                if (line.Split(ListSeparator)[0] != "Components")
                {
                    throw (new Exception("Bad format"));
                }
                // The Name/Factor/Dimension header line is skipped without checking it.
                reader.ReadLine();       // read header line

                while (true)
                {
                    line = reader.ReadLine();
                    parts = line.Split(ListSeparator);
                    if (parts.Length < 3) break;

                    SComponent comp = data.Components[parts[0]];
                    if (comp == null)
                    {
                        throw (new Exception("Component name " + parts[0] + " not found"));
                    }
                    comp.Factor = Single.Parse(parts[1]);
                    comp.Dimension = parts[2];
                }
                line = reader.ReadLine();
                if (line.Split(ListSeparator)[0] != "Streams")
                {
                    throw (new Exception("Bad Format, Couldn't read Streams"));
                }

                line = reader.ReadLine();       // read header line

                parts = line.Split(ListSeparator);
                ArrayList componentList = new ArrayList();
                // The header holds Name, then the component names, then three trailing value
                // columns, so indexes 1 to Length-4 are the component names. For example,
                // "Name;A;B;Value;Input node val;Output node val" has 6 fields and yields A and B.
                for (int i=1; i<parts.Length-3; i++)
                {
                    SComponent comp = data.Components[parts[i]];
                    if (comp == null)
                    {
                        throw (new Exception("Component name " + parts[i] + " not found"));
                    }
                    componentList.Add(comp);
                }

                while (true)
                {
                    line = reader.ReadLine();
                    parts = line.Split(ListSeparator);
                    if (parts.Length < 3) break;

                    // Stream names are looked up in the model, and the amounts are taken from
                    // fields 1 to componentList.Count in header order. The trailing computed
                    // fields are ignored.
                    SStream stream = data.Streams[parts[0]];
                    if (stream == null)
                    {
                        throw (new Exception("Stream name " + parts[0] + " not found"));
                    }
                    for (int i=0; i<componentList.Count; i++)
                    {
                        stream.Components[(SComponent)componentList[i]] = Single.Parse(parts[i+1]);
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                UpdateGrid();
            }
        }
        #endregion

        /// <summary>
        /// The Focused check lets only the user's own changes update the model. When ShowTimeOffset
        /// or UpdateGrid sets the value from code, the control isn't focused, which avoids a
        /// refresh loop.
        /// </summary>
        private void timeOffsetVal_ValueChanged(object sender, System.EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                data.TimeOffset = (double)timeOffsetVal.Value;
                UpdateGrid();
            }
        }

        /// <summary>
        /// Same focus guard as the offset control. Each user change moves the diagram to the picked
        /// time and refreshes all tables.
        /// </summary>
        private void timePointDt_ValueChanged(object sender, System.EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                data.CurrentTime = timePointDt.Value;
                UpdateGrid();
            }
        }

        /// <summary>
        /// Commits the picker's value when focus leaves, even if no focused ValueChanged event
        /// committed it before.
        /// </summary>
        private void timePointDt_Leave(object sender, System.EventArgs e)
        {
            data.CurrentTime = timePointDt.Value;
            UpdateGrid();
        }

        /// <summary>
        /// Commits the offset when focus leaves, which also catches a typed value that raised no
        /// ValueChanged while the control had focus.
        /// </summary>
        private void timeOffsetVal_Leave(object sender, System.EventArgs e)
        {
            data.TimeOffset = (double)timeOffsetVal.Value;
            UpdateGrid();
        }


    }
}

/*
 * Hosts one diagram document and its commands. The constructor builds the controls, takes the
 * diagram's own data object, creates the undo buffer, subscribes to its BufferChanged event and
 * then sets up editing. Loading from an XML file or the database replaces that data and sets the
 * caption. Any change on the undo buffer refreshes the diagram, the main tool bar and the images
 * panel. The time members pass the data's timing values to the main window's track bar.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Sankey;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace SankeyEditor
{
	/// <summary>
	/// The MDI document window: one diagram with its own undo buffer. MenuBar is never shown; while
	/// the window is active MDIMain merges its commands into the main menu by Tag. The top-level
	/// File (2) and View (4) merge into the main menus of the same Tag, the rest carry odd Tags so
	/// that MDIMain.UnMergeMenu removes them again.
	/// </summary>
	public partial class ChildWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in InitializeComponent. The data field and the editing handlers both depend on
		/// it, so it must exist before the rest of the constructor runs.
		/// </summary>
		internal Sankey.TabbedSankeyDiagram diagram;
		/// <summary>
		/// The diagram's own data object, so a load or an edit through this field is what the
		/// diagram draws.
		/// </summary>
		internal DiagramData data;
		internal UndoBuffer undoBuffer;
		/// <summary>
		/// Read only by LoadFromDB, so DiagramName has to be set before that call.
		/// </summary>
		private string diagramName;

		private Crownwood.Magic.Menus.MenuControl menuBar;
		private Crownwood.Magic.Menus.MenuCommand menuFile;
		private Crownwood.Magic.Menus.MenuCommand menuSave;
		private Crownwood.Magic.Menus.MenuCommand menuFileSep1;
		private Crownwood.Magic.Menus.MenuCommand menuExportSvg;
		private Crownwood.Magic.Menus.MenuCommand menuExportFlash;
		private Crownwood.Magic.Menus.MenuCommand menuEdit;
		private Crownwood.Magic.Menus.MenuCommand menuUndo;
		private Crownwood.Magic.Menus.MenuCommand menuRedo;
		private Crownwood.Magic.Menus.MenuCommand menuEditSep1;
		private Crownwood.Magic.Menus.MenuCommand menuAddNode;
		private Crownwood.Magic.Menus.MenuCommand menuAddStream;
		private Crownwood.Magic.Menus.MenuCommand menuAddBkImage;
		private Crownwood.Magic.Menus.MenuCommand menuEditSep2;
		private Crownwood.Magic.Menus.MenuCommand menuComponents;
		private Crownwood.Magic.Menus.MenuCommand menuNodes;
		private Crownwood.Magic.Menus.MenuCommand menuStreams;
		private Crownwood.Magic.Menus.MenuCommand menuModifyVals;
		private Crownwood.Magic.Menus.MenuCommand menuEditSep3;
		private Crownwood.Magic.Menus.MenuCommand menuFilterComponents;
		private Crownwood.Magic.Menus.MenuCommand menuFilterUnits;
		private Crownwood.Magic.Menus.MenuCommand menuView;
		private Crownwood.Magic.Menus.MenuCommand menuViewSep1;
		private Crownwood.Magic.Menus.MenuCommand menuZoomIn;
		private Crownwood.Magic.Menus.MenuCommand menuZoomOut;

		public ChildWindow(string title)
		{
			InitializeComponent();
			Text = title;
			// Read only after InitializeComponent, because diagram is null before it.
			data = diagram.Data;
			// The diagram draws and exports nothing until its host unlocks it with these two
			// values, in this order.
			diagram.Unlock("sfRE$%t3eGER%");
			diagram.Unlock("csdegyt d3#6bdfg");
			undoBuffer = new UndoBuffer();
			// After this subscription, any change to the buffer goes through
			// undoBuffer_BufferChanged.
			undoBuffer.BufferChanged += new EventHandler(undoBuffer_BufferChanged);
			// The Save command stays disabled while DemoVersion is set.
			menuSave.Enabled = !Register.Register.DemoVersion;
			// Hooks the mouse and key events of the diagram created above, so it has to come after
			// InitializeComponent.
			InitEditing();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.diagram = new Sankey.TabbedSankeyDiagram();
			this.menuBar = new Crownwood.Magic.Menus.MenuControl();
			this.menuFile = new Crownwood.Magic.Menus.MenuCommand();
			this.menuSave = new Crownwood.Magic.Menus.MenuCommand();
			this.menuFileSep1 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuExportSvg = new Crownwood.Magic.Menus.MenuCommand();
			this.menuExportFlash = new Crownwood.Magic.Menus.MenuCommand();
			this.menuEdit = new Crownwood.Magic.Menus.MenuCommand();
			this.menuUndo = new Crownwood.Magic.Menus.MenuCommand();
			this.menuRedo = new Crownwood.Magic.Menus.MenuCommand();
			this.menuEditSep1 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuAddNode = new Crownwood.Magic.Menus.MenuCommand();
			this.menuAddStream = new Crownwood.Magic.Menus.MenuCommand();
			this.menuAddBkImage = new Crownwood.Magic.Menus.MenuCommand();
			this.menuEditSep2 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuComponents = new Crownwood.Magic.Menus.MenuCommand();
			this.menuNodes = new Crownwood.Magic.Menus.MenuCommand();
			this.menuStreams = new Crownwood.Magic.Menus.MenuCommand();
			this.menuModifyVals = new Crownwood.Magic.Menus.MenuCommand();
			this.menuEditSep3 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuFilterComponents = new Crownwood.Magic.Menus.MenuCommand();
			this.menuFilterUnits = new Crownwood.Magic.Menus.MenuCommand();
			this.menuView = new Crownwood.Magic.Menus.MenuCommand();
			this.menuViewSep1 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuZoomIn = new Crownwood.Magic.Menus.MenuCommand();
			this.menuZoomOut = new Crownwood.Magic.Menus.MenuCommand();
			this.SuspendLayout();
			// 
			// diagram
			// 
			this.diagram.AutoUpdateContentsRect = true;
			this.diagram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.diagram.Location = new System.Drawing.Point(0, 0);
			this.diagram.Name = "diagram";
			this.diagram.Size = new System.Drawing.Size(592, 413);
			this.diagram.TabIndex = 0;
			// 
			// menuBar
			// 
			this.menuBar.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							this.menuFile,
																							this.menuEdit,
																							this.menuView});
			// 
			// menuFile: Save lands after the main "Load From XML File..." (Tag 4), the exports
			// before the separator above Exit (Tag 8).
			// 
			this.menuFile.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.menuSave,
																							 this.menuFileSep1,
																							 this.menuExportSvg,
																							 this.menuExportFlash});
			this.menuFile.Tag = 2;
			this.menuFile.Text = "&File";
			this.menuSave.Tag = 5;
			this.menuSave.Text = "Save To XML File...";
			this.menuSave.Click += new System.EventHandler(this.menuSaveXml_Click);
			this.menuFileSep1.Tag = 7;
			this.menuFileSep1.Text = "-";
			this.menuExportSvg.Tag = 7;
			this.menuExportSvg.Text = "Export SVG...";
			this.menuExportSvg.Click += new System.EventHandler(this.menuExportSvg_Click);
			this.menuExportFlash.Tag = 7;
			this.menuExportFlash.Text = "Export Flash...";
			this.menuExportFlash.Click += new System.EventHandler(this.menuExportFlash_Click);
			// 
			// menuEdit: a menu of its own between File (2) and View (4)
			// 
			this.menuEdit.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.menuUndo,
																							 this.menuRedo,
																							 this.menuEditSep1,
																							 this.menuAddNode,
																							 this.menuAddStream,
																							 this.menuAddBkImage,
																							 this.menuEditSep2,
																							 this.menuComponents,
																							 this.menuNodes,
																							 this.menuStreams,
																							 this.menuModifyVals,
																							 this.menuEditSep3,
																							 this.menuFilterComponents,
																							 this.menuFilterUnits});
			this.menuEdit.Tag = 3;
			this.menuEdit.Text = "&Edit";
			this.menuUndo.Text = "Undo";
			this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
			this.menuRedo.Text = "Redo";
			this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
			this.menuEditSep1.Text = "-";
			this.menuAddNode.Text = "Add Node";
			this.menuAddNode.Click += new System.EventHandler(this.menuAddNode_Click);
			this.menuAddStream.Text = "Add Stream";
			this.menuAddStream.Click += new System.EventHandler(this.menuAddStream_Click);
			this.menuAddBkImage.Text = "Add Image...";
			this.menuAddBkImage.Click += new System.EventHandler(this.menuAddBkImage_Click);
			this.menuEditSep2.Text = "-";
			this.menuComponents.Text = "Components...";
			this.menuComponents.Click += new System.EventHandler(this.menuComponents_Click);
			this.menuNodes.Text = "Nodes...";
			this.menuNodes.Click += new System.EventHandler(this.menuNodes_Click);
			this.menuStreams.Text = "Streams...";
			this.menuStreams.Click += new System.EventHandler(this.menuStreams_Click);
			this.menuModifyVals.Text = "Modify Values...";
			this.menuModifyVals.Click += new System.EventHandler(this.menuModifyVals_Click);
			this.menuEditSep3.Text = "-";
			this.menuFilterComponents.Text = "Filter Components...";
			this.menuFilterComponents.Click += new System.EventHandler(this.menuFilterComponents_Click);
			this.menuFilterUnits.Text = "Filter Dimensions...";
			this.menuFilterUnits.Click += new System.EventHandler(this.menuFilterUnits_Click);
			// 
			// menuView: the zoom commands follow the main View commands (Tag 4)
			// 
			this.menuView.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.menuViewSep1,
																							 this.menuZoomIn,
																							 this.menuZoomOut});
			this.menuView.Tag = 4;
			this.menuView.Text = "&View";
			this.menuViewSep1.Tag = 5;
			this.menuViewSep1.Text = "-";
			this.menuZoomIn.Tag = 5;
			this.menuZoomIn.Text = "Zoom In";
			this.menuZoomIn.Click += new System.EventHandler(this.menuZoomIn_Click);
			this.menuZoomOut.Tag = 5;
			this.menuZoomOut.Text = "Zoom Out";
			this.menuZoomOut.Click += new System.EventHandler(this.menuZoomOut_Click);
			// 
			// ChildWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 413);
			this.Controls.Add(this.diagram);
			this.Name = "ChildWindow";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Exposed so the main window can merge these commands by their Tags.
		/// </summary>
		internal Crownwood.Magic.Menus.MenuControl MenuBar
		{
			get { return menuBar; }
		}

		internal void SetShowExcessiveWidthMark(bool show)
		{
			diagram.ShowExcessiveWidthMark = show;
		}

		internal void LoadFromXml(string fileName)
		{
			data.LoadFromXml(fileName);
			// The caption shows the file name without its folder: "C:\data\plant.xml" gives
			// "plant.xml".
			Text = Path.GetFileName(fileName);
			MDIMain.MDI.AdjustImagesPanel();
		}

		internal void menuSaveXml_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = "xml";
			saveFileDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			// Cancel leaves the data and the caption untouched.
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				SaveToXml(saveFileDialog.FileName);
		}

		internal void SaveToXml(string fileName)
		{
			data.SaveToXml(fileName);
			// Runs only if the save did not throw, so a failed save keeps the old caption.
			Text = Path.GetFileName(fileName);
		}

		/// <summary>
		/// The name of the diagram in the DIAGRAMS table that LoadFromDB reads.
		/// </summary>
		internal string DiagramName
		{
			set { diagramName = value; }
		}

		/// <summary>
		/// SQL errors are left to the caller, MDIMain.LoadFromDatabase, which reports them.
		/// </summary>
		internal void LoadFromDB()
		{
			// The finally block closes the connection even when the query or the XML parsing
			// throws. The caption and the images panel are updated only on success.
			SqlConnection con = new SqlConnection(MDIMain.GetDbConnectionString());
			try
			{
				con.Open();
				SqlCommand command = new SqlCommand("Select [Xml] from DIAGRAMS where [Name] = @name", con);
				command.Parameters.Add(new SqlParameter("@name", diagramName));
				// ExecuteScalar returns the first column of the first row. With no matching name
				// the result is null and the StringReader constructor throws.
				string xml = (string)command.ExecuteScalar();
				data.LoadFromXml(new StringReader(xml));
			}
			finally
			{
				con.Close();
			}
			Text = diagramName;
			MDIMain.MDI.AdjustImagesPanel();
		}

		/// <summary>
		/// Zooming in and then out returns to the same zoom, apart from float rounding: 1.0 becomes
		/// 1.25 and then 1.0 again. Two steps in give 1.5625.
		/// </summary>
		private const float zoomStep = 1.25f;

		internal void ZoomIn()
		{
			// Changes only the active tab's zoom.
			diagram.ActiveDiagram.Zoom *= zoomStep;
		}

		internal void ZoomOut()
		{
			diagram.ActiveDiagram.Zoom /= zoomStep;
		}

		private void menuZoomIn_Click(object sender, System.EventArgs e)
		{
			ZoomIn();
		}

		private void menuZoomOut_Click(object sender, System.EventArgs e)
		{
			ZoomOut();
		}

		internal void menuUndo_Click(object sender, System.EventArgs e)
		{
			undoBuffer.Undo();
		}

		internal void menuRedo_Click(object sender, System.EventArgs e)
		{
			undoBuffer.Redo();
		}

		/// <summary>
		/// Puts a step of one action on the undo buffer.
		/// </summary>
		private void AddUndo(string name, UndoAction action)
		{
			// The name given here appears later in the Undo and Redo tool tips.
			UndoState us = new UndoState(name);
			us.AddAction(action);
			undoBuffer.AddUndo(us);
		}

		/// <summary>
		/// Every undo step, and its undo and redo, come through here, so the images panel follows
		/// them too.
		/// </summary>
		private void undoBuffer_BufferChanged(object sender, EventArgs e)
		{
			// The diagram is repainted before the tool bar and the images panel are brought in
			// line with the buffer.
			diagram.Refresh();
			UpdateToolBar();
			MDIMain.MDI.AdjustImagesPanel();
		}

		/// <summary>
		/// The tool tips name the step that a click undoes or redoes, the last one pushed.
		/// </summary>
		internal void UpdateToolBar()
		{
			int undoCount = undoBuffer.GetUndoBufferSize();
			int redoCount = undoBuffer.GetRedoBufferSize();
			// The buttons are enabled only while their stack holds at least one step.
			MDIMain.MDI.butUndo.Enabled = undoCount > 0;
			MDIMain.MDI.butRedo.Enabled = redoCount > 0;
			MDIMain.MDI.butUndo.ToolTipText = "Undo";
			MDIMain.MDI.butRedo.ToolTipText = "Redo";
			if (undoCount > 0)
				MDIMain.MDI.butUndo.ToolTipText = "Undo " + undoBuffer.GetUndoStateName(undoCount - 1);
			if (redoCount > 0)
				MDIMain.MDI.butRedo.ToolTipText = "Redo " + undoBuffer.GetRedoStateName(redoCount - 1);
		}

		#region time members used by TimeTrackBar
		internal DateTime CurrentTime
		{
			get { return data.CurrentTime; }
			set
			{
				// The repaint shows the diagram at the new time at once. The other time members
				// only read from data.
				data.CurrentTime = value;
				diagram.Refresh();
			}
		}

		internal DateTime StartTime
		{
			get { return data.StartTime; }
		}

		internal DateTime EndTime
		{
			get { return data.EndTime; }
		}

		internal bool ShowOffset
		{
			get { return data.ShowTimeOffset; }
		}

		/// <summary>
		/// Diagram seconds per second of playback.
		/// </summary>
		internal float PlayRate
		{
			get { return data.PlayRate; }
		}

		internal Sankey.TimeUnit TimeUnit
		{
			get { return data.TimeUnit; }
		}
		#endregion
	}
}

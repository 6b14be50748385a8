/*
 * Runs the editor's main MDI window. At start-up it reads connection and display settings from the
 * per-user application registry key into static fields that other classes use, and it writes them
 * back when the window closes. Each diagram opens in a ChildWindow made by CreateChild, which can
 * be empty, loaded from an XML file, or loaded from a SQL Server database. Toolbar buttons and the
 * time trackbar act on the active child. On activation, MDIMain_MdiChildActivate re-enables
 * buttons, points the trackbar at the child and merges the child's menus into the menu bar by
 * integer Tag order. Maximizing is emulated by docking every child to fill the client area and
 * restoring their saved bounds later.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Threading;
using Sankey;
using Microsoft.Win32;
using Crownwood.Magic.Collections;
using Crownwood.Magic.Menus;
using rpaulo.toolbar;
using SankeyEditor.Register;

namespace SankeyEditor
{
	public class MDIMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// These statics share settings with the rest of the program. The values written here are
		/// the defaults used when the registry has no entry, and menuAppOptions_Click replaces them
		/// for the session.
		/// </summary>
		internal static string dbName = "Sankey";
		internal static string serverName = "(local)";
		internal static string dbUserName = "";
		internal static string dbPassword = "";
		internal static bool dbWindowsAuthentication = true;
		internal static bool modifyAskTransfer = true;
		internal static bool showExcessiveStreamWidthMark = true;
		internal static bool flashExportControlCenter = false;
		internal static string flashControlCenter = "";
		/// <summary>
		/// Set to the main window in the constructor so other classes can reach it.
		/// </summary>
		internal static MDIMain MDI = null;

		private System.Windows.Forms.ToolBar toolBar1;
		internal System.Windows.Forms.ToolBarButton butNew;
		internal System.Windows.Forms.ToolBarButton butOpen;
		internal System.Windows.Forms.ToolBarButton butSave;
		internal System.Windows.Forms.ToolBarButton toolBarButton1;
		internal System.Windows.Forms.ToolBarButton butZoomIn;
		internal System.Windows.Forms.ToolBarButton butZoomOut;
		internal System.Windows.Forms.ToolBarButton toolBarButton2;
		internal System.Windows.Forms.ToolBarButton butAddNode;
		internal System.Windows.Forms.ToolBarButton butAddStream;
		internal System.Windows.Forms.ToolBarButton toolBarButton3;
		internal System.Windows.Forms.ToolBarButton butComponents;
		internal System.Windows.Forms.ToolBarButton butNodes;
		internal System.Windows.Forms.ToolBarButton butStreams;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private SortedList filters = new SortedList();
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.ToolBarButton butUndo;
		internal System.Windows.Forms.ToolBarButton butRedo;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton butAddImage;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton butModifyVals;
		private System.Windows.Forms.ToolBarButton butFilterDimension;
		private System.Windows.Forms.ToolBarButton butFilterComp;
		private System.Windows.Forms.Panel imagesPanel;
		private System.Windows.Forms.ImageList images;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Button butDown;
		private System.Windows.Forms.Button butUp;
		private System.Windows.Forms.ToolBarButton butShowImages;

		private System.Windows.Forms.Splitter imagesSplitter;
		private System.Windows.Forms.ListView imagesLView;
		/// <summary>
		/// True while children are shown in the fill-docked maximized mode, so that new or
		/// re-activated children are docked the same way.
		/// </summary>
		private bool maximizeChildren = false;

		/// <summary>
		/// Time of the latest toolbar button click, compared against 500 ms to tell a single click
		/// from the clicks that make up a double-click.
		/// </summary>
		private System.DateTime toolbarButtonClickTime = System.DateTime.Now;

		private AppOptions appOptionsDlg = new AppOptions();
		private Crownwood.Magic.Menus.MenuControl menuBar;
		private Crownwood.Magic.Menus.MenuCommand menuFile;
		private Crownwood.Magic.Menus.MenuCommand menuPreferences;
		private Crownwood.Magic.Menus.MenuCommand menuWindow;
		private Crownwood.Magic.Menus.MenuCommand menuHelp;
		private Crownwood.Magic.Menus.MenuCommand menuNew;
		private Crownwood.Magic.Menus.MenuCommand menuLoadFromXml;
		private Crownwood.Magic.Menus.MenuCommand menuFileSep2;
		private Crownwood.Magic.Menus.MenuCommand menuFileSep1;
		private Crownwood.Magic.Menus.MenuCommand menuLoadFromDatabase;
		private Crownwood.Magic.Menus.MenuCommand menuExit;
		private Crownwood.Magic.Menus.MenuCommand menuFileSep3;
		private Crownwood.Magic.Menus.MenuCommand menuAppOptions;
		private Crownwood.Magic.Menus.MenuCommand menuContents;
		private Crownwood.Magic.Menus.MenuCommand menuHelpSep1;
		private Crownwood.Magic.Menus.MenuCommand menuAbout;
		private rpaulo.toolbar.ToolBarManager _toolBarManager;
		private System.Windows.Forms.ImageList trackBarImages;
		private TimeTrackBar timeTrackBar;

		internal System.Windows.Forms.ToolBarButton butDefinedFilters;
		private Crownwood.Magic.Menus.MenuCommand menuView;
		private Crownwood.Magic.Menus.MenuCommand menuViewToolbar;
		private Crownwood.Magic.Menus.MenuCommand menuViewTrackbar;
		private rpaulo.toolbar.ToolBarDockHolder toolbarHolder;
		private rpaulo.toolbar.ToolBarDockHolder trackbarHolder;

		/// <summary>
		/// Number used in the next "Untitled n" title; only menuNew_Click advances it.
		/// </summary>
		private int nameCounter = 1;

		/// <summary>
		/// Maps each Window menu command to the child form it activates; it is rebuilt together
		/// with the menu in UpdateWindowMenu.
		/// </summary>
		private SortedList menuForms = new SortedList(new ReferenceComparer());

		public MDIMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			MDI = this;
			_toolBarManager = new ToolBarManager(this, this);
			// The menu bar docks at the top, may only sit along the top or bottom edge and shows
			// no close button, so the menus stay reachable.
			ToolBarDockHolder menuHolder = _toolBarManager.AddControl(menuBar, DockStyle.Top);
			menuHolder.ShowCloseButton = false;
			menuHolder.PreferredDockedArea = _toolBarManager.Top;
			menuHolder.AllowedBorders = AllowedBorders.Top | AllowedBorders.Bottom;

			toolbarHolder = _toolBarManager.AddControl(toolBar1);

			toolbarHolder.PreferredDockedLocation = new Point(0, 20);
			toolbarHolder.ShowCloseButton = true;
			toolbarHolder.ToolbarTitle = "Toolbar";
			toolbarHolder.VisibleChanged += new EventHandler(toolbarHolder_VisibleChanged);
			// Both the docked holder and its floating form report visibility, so the View menu
			// check mark follows the toolbar whether it is closed while docked or while floating.
			toolbarHolder.FloatForm.VisibleChanged += new EventHandler(toolbarHolder_VisibleChanged);

			trackbarHolder = _toolBarManager.AddControl(timeTrackBar, DockStyle.Bottom);
			trackbarHolder.PreferredDockedArea = _toolBarManager.Bottom;
			trackbarHolder.ToolbarTitle = "Time Trackbar";
			trackbarHolder.AllowedBorders = AllowedBorders.Top | AllowedBorders.Bottom;
			trackbarHolder.VisibleChanged += new EventHandler(trackbarHolder_VisibleChanged);
			trackbarHolder.FloatForm.VisibleChanged += new EventHandler(trackbarHolder_VisibleChanged);

			// Must run before any child activates, because MergeMenu and UnMergeMenu order and
			// strip commands by these tags.
			SetMenuTags();

			try
			{
				// Each setting falls back to the current static value when its key is missing.
				// Booleans are stored as text and parsed with bool.Parse. The password is stored
				// as bytes and turned back into text by Util.DecryptPassword. If any read throws,
				// the catch keeps the values already read and the defaults for the rest.
				dbName = (string)Application.UserAppDataRegistry.GetValue("DatabaseName", dbName);
				serverName = (string)Application.UserAppDataRegistry.
					GetValue("DatabaseServerName", serverName);
				dbUserName = (string)Application.UserAppDataRegistry.GetValue("DatabaseUserName", dbUserName);
				byte[] encryptedPassword = (byte[])Application.UserAppDataRegistry.GetValue("DatabasePassword", null);
				if (encryptedPassword != null)
				{
					dbPassword = Util.DecryptPassword( encryptedPassword);
				}
				modifyAskTransfer = bool.Parse((string)Application.UserAppDataRegistry.
					GetValue("ModifyAskTransfer", modifyAskTransfer.ToString()));

				showExcessiveStreamWidthMark = bool.Parse((string)Application.UserAppDataRegistry.
					GetValue("showExcessiveStreamWidthMark", showExcessiveStreamWidthMark.ToString()));

				dbWindowsAuthentication = bool.Parse((string)Application.UserAppDataRegistry.
					GetValue("DatabaseWindowsAuthentication", dbWindowsAuthentication.ToString()));

				flashExportControlCenter = bool.Parse((string)Application.UserAppDataRegistry.
					GetValue("FlashExportControlCenter", flashExportControlCenter.ToString()));
				flashControlCenter = (string)Application.UserAppDataRegistry.
					GetValue("FlashControlCenter", flashControlCenter);
			}
			catch
			{}

			// An unregistered copy starts with the File, View, Preferences and Window menus and
			// the New, Open and image-list buttons disabled. Register_RegisteredChanged enables
			// them once the registration state changes.
			if (!Register.Register.Registered)
			{
				menuFile.Enabled = false;
				menuView.Enabled = false;
				menuPreferences.Enabled = false;
				menuWindow.Enabled = false;
				butNew.Enabled = false;
				butOpen.Enabled = false;
				butShowImages.Enabled = false;
				Register.Register.RegisteredChanged += 
					new EventHandler(Register_RegisteredChanged);
			}
				
			if (Register.Register.DemoVersion)
			{
				menuLoadFromDatabase.Enabled = false;
			}
			// The menu bar's MDI restore button leaves the emulated maximized mode.
			menuBar.MdiRestoreClick+=new EventHandler(menuBar_MdiRestoreClick);
		}
		/// <summary>
		/// Main menus get even tags 2, 4, 6, 8 and 100, which leaves odd tags for commands merged
		/// in from the active child; tag 100 keeps Exit and Help last. This replaces the Tag of 1
		/// that InitializeComponent gives menuFile. Example: a child's top-level command tagged 5
		/// lands between View (4) and Preferences (6).
		/// </summary>
		private void SetMenuTags()
		{
			menuFile.Tag = 2;
			menuNew.Tag = 2;
			menuFileSep1.Tag = 4;
			menuLoadFromXml.Tag = 4;
			menuFileSep2.Tag = 6;
			menuLoadFromDatabase.Tag = 6;
			menuFileSep3.Tag = 8;
			menuExit.Tag = 100;

			menuView.Tag = 4;
			menuViewToolbar.Tag = 4;
			menuViewTrackbar.Tag = 4;

			menuPreferences.Tag = 6;
			menuAppOptions.Tag = 2;
			menuWindow.Tag = 8;
			menuHelp.Tag = 100;
		}
		/// <summary>
		/// Builds the string from the current statics on every call, so changes made in the options
		/// dialog apply to the next connection.
		/// </summary>
		internal static string GetDbConnectionString()
		{
			return DBGrep.SqlLocator.CreateConnectionString(serverName, dbName, 
				dbUserName, dbPassword, dbWindowsAuthentication);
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
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MDIMain));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.butNew = new System.Windows.Forms.ToolBarButton();
			this.butOpen = new System.Windows.Forms.ToolBarButton();
			this.butSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.butUndo = new System.Windows.Forms.ToolBarButton();
			this.butRedo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.butZoomIn = new System.Windows.Forms.ToolBarButton();
			this.butZoomOut = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.butAddNode = new System.Windows.Forms.ToolBarButton();
			this.butAddStream = new System.Windows.Forms.ToolBarButton();
			this.butAddImage = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.butComponents = new System.Windows.Forms.ToolBarButton();
			this.butNodes = new System.Windows.Forms.ToolBarButton();
			this.butStreams = new System.Windows.Forms.ToolBarButton();
			this.butShowImages = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.butModifyVals = new System.Windows.Forms.ToolBarButton();
			this.butFilterComp = new System.Windows.Forms.ToolBarButton();
			this.butFilterDimension = new System.Windows.Forms.ToolBarButton();
			this.butDefinedFilters = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.imagesPanel = new System.Windows.Forms.Panel();
			this.imagesLView = new System.Windows.Forms.ListView();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.butUp = new System.Windows.Forms.Button();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.butDown = new System.Windows.Forms.Button();
			this.imagesSplitter = new System.Windows.Forms.Splitter();
			this.menuBar = new Crownwood.Magic.Menus.MenuControl();
			this.menuFile = new Crownwood.Magic.Menus.MenuCommand();
			this.menuNew = new Crownwood.Magic.Menus.MenuCommand();
			this.menuFileSep1 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuLoadFromXml = new Crownwood.Magic.Menus.MenuCommand();
			this.menuFileSep2 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuLoadFromDatabase = new Crownwood.Magic.Menus.MenuCommand();
			this.menuFileSep3 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuExit = new Crownwood.Magic.Menus.MenuCommand();
			this.menuView = new Crownwood.Magic.Menus.MenuCommand();
			this.menuViewToolbar = new Crownwood.Magic.Menus.MenuCommand();
			this.menuViewTrackbar = new Crownwood.Magic.Menus.MenuCommand();
			this.menuPreferences = new Crownwood.Magic.Menus.MenuCommand();
			this.menuAppOptions = new Crownwood.Magic.Menus.MenuCommand();
			this.menuWindow = new Crownwood.Magic.Menus.MenuCommand();
			this.menuHelp = new Crownwood.Magic.Menus.MenuCommand();
			this.menuContents = new Crownwood.Magic.Menus.MenuCommand();
			this.menuHelpSep1 = new Crownwood.Magic.Menus.MenuCommand();
			this.menuAbout = new Crownwood.Magic.Menus.MenuCommand();
			this.trackBarImages = new System.Windows.Forms.ImageList(this.components);
			this.timeTrackBar = new SankeyEditor.TimeTrackBar();
			this.imagesPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.butNew,
																						this.butOpen,
																						this.butSave,
																						this.toolBarButton4,
																						this.butUndo,
																						this.butRedo,
																						this.toolBarButton1,
																						this.butZoomIn,
																						this.butZoomOut,
																						this.toolBarButton2,
																						this.butAddNode,
																						this.butAddStream,
																						this.butAddImage,
																						this.toolBarButton3,
																						this.butComponents,
																						this.butNodes,
																						this.butStreams,
																						this.butShowImages,
																						this.toolBarButton5,
																						this.butModifyVals,
																						this.butFilterComp,
																						this.butFilterDimension,
																						this.butDefinedFilters});
			this.toolBar1.ButtonSize = new System.Drawing.Size(26, 26);
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(64, 40);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(416, 84);
			this.toolBar1.TabIndex = 1;
			this.toolBar1.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonDropDown);
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			this.toolBar1.DoubleClick += new System.EventHandler(this.toolBar1_DoubleClick);
			// 
			// butNew
			// 
			this.butNew.ImageIndex = 3;
			this.butNew.Tag = "1";
			this.butNew.ToolTipText = "New";
			// 
			// butOpen
			// 
			this.butOpen.ImageIndex = 4;
			this.butOpen.Tag = "2";
			this.butOpen.ToolTipText = "Open";
			// 
			// butSave
			// 
			this.butSave.Enabled = false;
			this.butSave.ImageIndex = 5;
			this.butSave.Tag = "3";
			this.butSave.ToolTipText = "Save";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// butUndo
			// 
			this.butUndo.Enabled = false;
			this.butUndo.ImageIndex = 10;
			this.butUndo.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.butUndo.Tag = "11";
			// 
			// butRedo
			// 
			this.butRedo.Enabled = false;
			this.butRedo.ImageIndex = 11;
			this.butRedo.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.butRedo.Tag = "12";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// butZoomIn
			// 
			this.butZoomIn.Enabled = false;
			this.butZoomIn.ImageIndex = 6;
			this.butZoomIn.Tag = "4";
			this.butZoomIn.ToolTipText = "Zoom In";
			// 
			// butZoomOut
			// 
			this.butZoomOut.Enabled = false;
			this.butZoomOut.ImageIndex = 7;
			this.butZoomOut.Tag = "5";
			this.butZoomOut.ToolTipText = "Zoom Out";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Enabled = false;
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// butAddNode
			// 
			this.butAddNode.Enabled = false;
			this.butAddNode.ImageIndex = 0;
			this.butAddNode.Tag = "6";
			this.butAddNode.ToolTipText = "Add node";
			// 
			// butAddStream
			// 
			this.butAddStream.Enabled = false;
			this.butAddStream.ImageIndex = 1;
			this.butAddStream.Tag = "7";
			this.butAddStream.ToolTipText = "Add stream";
			// 
			// butAddImage
			// 
			this.butAddImage.Enabled = false;
			this.butAddImage.ImageIndex = 12;
			this.butAddImage.Tag = "13";
			this.butAddImage.ToolTipText = "Add image";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Enabled = false;
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// butComponents
			// 
			this.butComponents.Enabled = false;
			this.butComponents.ImageIndex = 2;
			this.butComponents.Tag = "8";
			this.butComponents.ToolTipText = "Components";
			// 
			// butNodes
			// 
			this.butNodes.Enabled = false;
			this.butNodes.ImageIndex = 8;
			this.butNodes.Tag = "9";
			this.butNodes.ToolTipText = "Nodes";
			// 
			// butStreams
			// 
			this.butStreams.Enabled = false;
			this.butStreams.ImageIndex = 9;
			this.butStreams.Tag = "10";
			this.butStreams.ToolTipText = "Streams";
			// 
			// butShowImages
			// 
			this.butShowImages.ImageIndex = 16;
			this.butShowImages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.butShowImages.Tag = "17";
			this.butShowImages.ToolTipText = "Show images list";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// butModifyVals
			// 
			this.butModifyVals.Enabled = false;
			this.butModifyVals.ImageIndex = 15;
			this.butModifyVals.Tag = "14";
			this.butModifyVals.ToolTipText = "Modify values";
			// 
			// butFilterComp
			// 
			this.butFilterComp.Enabled = false;
			this.butFilterComp.ImageIndex = 13;
			this.butFilterComp.Tag = "15";
			this.butFilterComp.ToolTipText = "Filter components";
			// 
			// butFilterDimension
			// 
			this.butFilterDimension.Enabled = false;
			this.butFilterDimension.ImageIndex = 14;
			this.butFilterDimension.Tag = "16";
			this.butFilterDimension.ToolTipText = "Filter dimensions";
			// 
			// butDefinedFilters
			// 
			this.butDefinedFilters.Enabled = false;
			this.butDefinedFilters.ImageIndex = 17;
			this.butDefinedFilters.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.butDefinedFilters.Tag = "18";
			this.butDefinedFilters.ToolTipText = "Use Filter";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(20, 20);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "*.xml";
			this.openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			// 
			// imagesPanel
			// 
			this.imagesPanel.Controls.Add(this.imagesLView);
			this.imagesPanel.Controls.Add(this.panel1);
			this.imagesPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.imagesPanel.Location = new System.Drawing.Point(567, 25);
			this.imagesPanel.Name = "imagesPanel";
			this.imagesPanel.Size = new System.Drawing.Size(80, 298);
			this.imagesPanel.TabIndex = 3;
			this.imagesPanel.Visible = false;
			// 
			// imagesLView
			// 
			this.imagesLView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imagesLView.LargeImageList = this.images;
			this.imagesLView.Location = new System.Drawing.Point(0, 0);
			this.imagesLView.Name = "imagesLView";
			this.imagesLView.Size = new System.Drawing.Size(80, 266);
			this.imagesLView.TabIndex = 1;
			this.imagesLView.SelectedIndexChanged += new System.EventHandler(this.imagesLView_SelectedIndexChanged);
			this.imagesLView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.imagesLView_KeyDown);
			// 
			// images
			// 
			this.images.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.images.ImageSize = new System.Drawing.Size(48, 48);
			this.images.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.butUp);
			this.panel1.Controls.Add(this.butDown);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 266);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(80, 32);
			this.panel1.TabIndex = 0;
			// 
			// butUp
			// 
			this.butUp.ImageIndex = 0;
			this.butUp.ImageList = this.imageList2;
			this.butUp.Location = new System.Drawing.Point(0, 0);
			this.butUp.Name = "butUp";
			this.butUp.Size = new System.Drawing.Size(40, 32);
			this.butUp.TabIndex = 1;
			this.butUp.Click += new System.EventHandler(this.butUp_Click);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(36, 30);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.White;
			// 
			// butDown
			// 
			this.butDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butDown.ImageIndex = 1;
			this.butDown.ImageList = this.imageList2;
			this.butDown.Location = new System.Drawing.Point(40, 0);
			this.butDown.Name = "butDown";
			this.butDown.Size = new System.Drawing.Size(40, 32);
			this.butDown.TabIndex = 2;
			this.butDown.Click += new System.EventHandler(this.butDown_Click);
			// 
			// imagesSplitter
			// 
			this.imagesSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.imagesSplitter.Location = new System.Drawing.Point(562, 25);
			this.imagesSplitter.Name = "imagesSplitter";
			this.imagesSplitter.Size = new System.Drawing.Size(5, 298);
			this.imagesSplitter.TabIndex = 5;
			this.imagesSplitter.TabStop = false;
			this.imagesSplitter.Visible = false;
			// 
			// menuBar
			// 
			this.menuBar.AnimateStyle = Crownwood.Magic.Menus.Animation.System;
			this.menuBar.AnimateTime = 100;
			this.menuBar.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.menuBar.Direction = Crownwood.Magic.Common.Direction.Horizontal;
			this.menuBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.menuBar.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.menuBar.HighlightTextColor = System.Drawing.SystemColors.MenuText;
			this.menuBar.Location = new System.Drawing.Point(0, 0);
			this.menuBar.MdiContainer = this;
			this.menuBar.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							this.menuFile,
																							this.menuView,
																							this.menuPreferences,
																							this.menuWindow,
																							this.menuHelp});
			this.menuBar.Name = "menuBar";
			this.menuBar.ShowPendant = false;
			this.menuBar.Size = new System.Drawing.Size(647, 25);
			this.menuBar.Style = Crownwood.Magic.Common.VisualStyle.IDE;
			this.menuBar.TabIndex = 6;
			this.menuBar.TabStop = false;
			this.menuBar.Text = "Menu";
			// 
			// menuFile
			// 
			this.menuFile.Description = "MenuItem";
			this.menuFile.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.menuNew,
																							 this.menuFileSep1,
																							 this.menuLoadFromXml,
																							 this.menuFileSep2,
																							 this.menuLoadFromDatabase,
																							 this.menuFileSep3,
																							 this.menuExit});
			this.menuFile.Tag = 1;
			this.menuFile.Text = "&File";
			// 
			// menuNew
			// 
			this.menuNew.Description = "MenuItem";
			this.menuNew.ImageIndex = 3;
			this.menuNew.ImageList = this.imageList1;
			this.menuNew.Tag = 2;
			this.menuNew.Text = "New";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuFileSep1
			// 
			this.menuFileSep1.Description = "MenuItem";
			this.menuFileSep1.Text = "-";
			// 
			// menuLoadFromXml
			// 
			this.menuLoadFromXml.Description = "MenuItem";
			this.menuLoadFromXml.ImageIndex = 4;
			this.menuLoadFromXml.ImageList = this.imageList1;
			this.menuLoadFromXml.Text = "Load From XML File...";
			this.menuLoadFromXml.Click += new System.EventHandler(this.menuLoadFromXml_Click);
			// 
			// menuFileSep2
			// 
			this.menuFileSep2.Description = "MenuItem";
			this.menuFileSep2.Text = "-";
			// 
			// menuLoadFromDatabase
			// 
			this.menuLoadFromDatabase.Description = "MenuItem";
			this.menuLoadFromDatabase.Text = "Load From Database...";
			this.menuLoadFromDatabase.Click += new System.EventHandler(this.menuLoadFromDatabase_Click);
			// 
			// menuFileSep3
			// 
			this.menuFileSep3.Description = "MenuItem";
			this.menuFileSep3.Text = "-";
			// 
			// menuExit
			// 
			this.menuExit.Description = "MenuItem";
			this.menuExit.Text = "E&xit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuView
			// 
			this.menuView.Description = "MenuItem";
			this.menuView.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.menuViewToolbar,
																							 this.menuViewTrackbar});
			this.menuView.Text = "&View";
			// 
			// menuViewToolbar
			// 
			this.menuViewToolbar.Checked = true;
			this.menuViewToolbar.Description = "MenuItem";
			this.menuViewToolbar.Text = "Show Toolbar";
			this.menuViewToolbar.Click += new System.EventHandler(this.menuViewToolbar_Click);
			// 
			// menuViewTrackbar
			// 
			this.menuViewTrackbar.Checked = true;
			this.menuViewTrackbar.Description = "MenuItem";
			this.menuViewTrackbar.Text = "Show Trackbar";
			this.menuViewTrackbar.Click += new System.EventHandler(this.menuViewTrackbar_Click);
			// 
			// menuPreferences
			// 
			this.menuPreferences.Description = "MenuItem";
			this.menuPreferences.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																									this.menuAppOptions});
			this.menuPreferences.Text = "&Preferences";
			// 
			// menuAppOptions
			// 
			this.menuAppOptions.Description = "MenuItem";
			this.menuAppOptions.Text = "Application Options...";
			this.menuAppOptions.Click += new System.EventHandler(this.menuAppOptions_Click);
			// 
			// menuWindow
			// 
			this.menuWindow.Description = "MenuItem";
			this.menuWindow.Text = "&Window";
			this.menuWindow.PopupStart += new Crownwood.Magic.Menus.CommandHandler(this.menuWindow_PopupStart);
			this.menuWindow.Click += new System.EventHandler(this.menuWindow_Click);
			this.menuWindow.Update += new System.EventHandler(this.menuWindow_Update);
			// 
			// menuHelp
			// 
			this.menuHelp.Description = "MenuItem";
			this.menuHelp.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.menuContents,
																							 this.menuHelpSep1,
																							 this.menuAbout});
			this.menuHelp.Text = "&Help";
			// 
			// menuContents
			// 
			this.menuContents.Description = "MenuItem";
			this.menuContents.Text = "&Contents...";
			this.menuContents.Click += new System.EventHandler(this.menuContents_Click);
			// 
			// menuHelpSep1
			// 
			this.menuHelpSep1.Description = "MenuItem";
			this.menuHelpSep1.Text = "-";
			// 
			// menuAbout
			// 
			this.menuAbout.Description = "MenuItem";
			this.menuAbout.Text = "&About...";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// trackBarImages
			// 
			this.trackBarImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.trackBarImages.ImageSize = new System.Drawing.Size(24, 24);
			this.trackBarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("trackBarImages.ImageStream")));
			this.trackBarImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timeTrackBar
			// 
			this.timeTrackBar.Enabled = false;
			this.timeTrackBar.Location = new System.Drawing.Point(32, 224);
			this.timeTrackBar.Name = "timeTrackBar";
			this.timeTrackBar.Size = new System.Drawing.Size(672, 40);
			this.timeTrackBar.TabIndex = 8;
			// 
			// MDIMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(647, 323);
			this.Controls.Add(this.timeTrackBar);
			this.Controls.Add(this.imagesSplitter);
			this.Controls.Add(this.imagesPanel);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.menuBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Name = "MDIMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "Sankey Editor";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.MdiChildActivate += new System.EventHandler(this.MDIMain_MdiChildActivate);
			this.Load += new System.EventHandler(this.MDIMain_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MDIMain_Layout);
			this.Closed += new System.EventHandler(this.MDIMain_Closed);
			this.VisibleChanged += new System.EventHandler(this.MDIMain_VisibleChanged);
			this.Activated += new System.EventHandler(this.MDIMain_Activated);
			this.imagesPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The splash screen shows the demo, registered or unregistered state. MDIMain_Layout
			// closes the splash once the main window lays out.
			if (Register.Register.DemoVersion)
			{
				SplashScreen.SplashScreen.ApplicationState = "Demo Version";
			}
			else
				SplashScreen.SplashScreen.ApplicationState = 
					Register.Register.Registered?"Registered":"Not registered";
			SplashScreen.SplashScreen.ShowSplashScreen();
			// Lets the splash screen paint before the waits below.
			Application.DoEvents();

			SplashScreen.SplashScreen.SetStatus("Checking Registration");
			
			SplashScreen.SplashScreen.SetStatus("Initializing");
			Thread.Sleep(500);
			SplashScreen.SplashScreen.SetStatus("Initializing");
			Thread.Sleep(1000);

			Application.Run(new MDIMain());
		}

		private void MDIMain_Load(object sender, System.EventArgs e)
		{
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			// Closing the main window ends the program and, unlike Application.Exit under Mono,
			// raises Closed, where the settings are saved.
			Close();
		}
		
		/// <summary>
		/// A new child takes "Untitled " plus nameCounter as its title and inherits the current
		/// excessive-width mark setting. Its visibility, title and size changes are routed back
		/// here, so the Window menu, the caption and the maximize emulation stay current.
		/// </summary>
		private ChildWindow CreateChild()
		{
			ChildWindow child = new ChildWindow("Untitled " + nameCounter);
			child.MdiParent = this;
			child.Visible = true;
			child.SetShowExcessiveWidthMark(showExcessiveStreamWidthMark);
			child.VisibleChanged+=new EventHandler(ChildWindow_VisibleChanged);
			// A title change uses the visibility handler, since both need the Window menu and the
			// caption rebuilt.
			child.TextChanged+=new EventHandler(ChildWindow_VisibleChanged);
			child.SizeChanged+=new EventHandler(ChildWindow_SizeChanged);
			// Mono raises no MdiChildActivate when another child is clicked or the active one
			// closes; the child that becomes active raises Activated then.
			child.Activated+=new EventHandler(MDIMain_MdiChildActivate);
			// While in the emulated maximized mode, a new child is docked to fill like the others.
			if (maximizeChildren)
			{
				MaximizeWindow(child);
			}
			return child;
		}
		private void menuNew_Click(object sender, System.EventArgs e)
		{
			if (!Register.Register.Registered) return;
			CreateChild();
			// Advanced after the child is created, so the first new diagram is "Untitled 1".
			nameCounter++;
		}

		private void menuLoadFromXml_Click(object sender, System.EventArgs e)
		{
			if (!Register.Register.Registered) return;
			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				ChildWindow child = CreateChild();
				child.LoadFromXml(this.openFileDialog1.FileName);	
				// Loading can bring in time data, so the trackbar is pointed at the active child
				// again.
				UpdateTrackBar();
			}
		}

		private void menuLoadFromDatabase_Click(object sender, System.EventArgs e)
		{
			if (!Register.Register.Registered) return;
			LoadFromDatabase();
		}

		/// <summary>
		/// Lists the names in the DIAGRAMS table in a DbDiagramChoose dialog and opens one child
		/// per checked name, each loading itself from the database by DiagramName. The connection
		/// opened here serves only the name query. The finally block closes it on every path,
		/// including the early return when no rows come back.
		/// </summary>
		internal void LoadFromDatabase()
		{
			SqlConnection con = new SqlConnection();
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			con.ConnectionString = GetDbConnectionString();
			try
			{
				con.Open();
				dataAdapter.SelectCommand = new SqlCommand();
				dataAdapter.SelectCommand.Connection = con;
				DataSet dataSet = new DataSet();
				dataAdapter.SelectCommand.CommandText = "Select [Name] from DIAGRAMS";
				dataAdapter.Fill(dataSet);
				if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
				{
					MessageBox.Show(this,"There's no diagrams in the selected database", 
						"Load From Database", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				DbDiagramChoose diagramChoose = new DbDiagramChoose();
				foreach(DataRow row in dataSet.Tables[0].Rows)
				{
					diagramChoose.DiagramsLB.Items.Add((string)row[0]);
				}
				// The names now live in the list box, so the DataSet rows are no longer needed.
				dataSet.Clear();
				if(diagramChoose.ShowDialog()==DialogResult.OK)
				{
					foreach(string name in diagramChoose.DiagramsLB.CheckedItems)
					{
						ChildWindow child = CreateChild();
						child.DiagramName = name;
						child.LoadFromDB();
					}
					UpdateTrackBar();
				}
			}
			catch (SqlException sqlE)
			{
				string msg = "";
				// SQL Server errors 17 and 4060 get their own messages naming the configured
				// server or database. Any other SQL error shows its own message text.
				if ( sqlE.Errors[0].Number == 17)
				{
					msg = "The server \"" + MDIMain.serverName + 
						"\" doesn't exist or access is denied";
				}
				else 
					if (sqlE.Errors[0].Number == 4060)
				{
					msg = "Couldn't open database \"" + MDIMain.dbName + "\"";
				}
				else
				{
					msg = "Couldn't open the specified database, with the following error:\n" +
						sqlE.Message;
				}
				MessageBox.Show(this,msg, 
					"Application Options", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch
			{
				// Failures other than SqlException land here, including errors thrown while the
				// children load.
				MessageBox.Show("Could't load from database");
			}
			finally
			{
				con.Close();
			}
		
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs whenever the active child may have changed, including from each child's Activated
		/// event and from ChildWindow_VisibleChanged. Each diagram button follows whether a child
		/// is active, except Save, which stays disabled in the demo version. Undo and redo are left
		/// to the child's UpdateToolBar. The previous child's merged commands are stripped before
		/// the new child's are merged, so only one child's menus show at a time.
		/// </summary>
		private void MDIMain_MdiChildActivate(object sender, System.EventArgs e)
		{
			bool enabled = (this.ActiveMdiChild != null);
			if (!Register.Register.DemoVersion)
				this.butSave.Enabled = enabled;
			this.butZoomIn.Enabled = enabled;
			this.butZoomOut.Enabled = enabled;
			this.butAddNode.Enabled = enabled;
			this.butAddStream.Enabled = enabled;
			this.butComponents.Enabled = enabled;
			this.butNodes.Enabled = enabled;
			this.butStreams.Enabled = enabled;
			this.butAddImage.Enabled = enabled;
			this.butModifyVals.Enabled = enabled;
			this.butFilterComp.Enabled = enabled;
			this.butFilterDimension.Enabled = enabled;
			this.butDefinedFilters.Enabled = enabled;
			// The cast expects every MDI child to be a ChildWindow.
			if (enabled)
				((ChildWindow)this.ActiveMdiChild).UpdateToolBar();
			else
				this.butUndo.Enabled = this.butRedo.Enabled = false;
			AdjustImagesPanel();

			UnMergeMenu(this.menuBar.MenuCommands);
			if (this.ActiveMdiChild is ChildWindow)
			{
				ChildWindow activeChild = (ChildWindow)this.ActiveMdiChild;

				MergeMenu(this.menuBar.MenuCommands,activeChild.MenuBar.MenuCommands);
				this.timeTrackBar.SetControlledWindow(activeChild);
				this.Text = "SankeyEditor - " + activeChild.Text;
				// In the emulated maximized mode, a minimized child that becomes active is brought
				// back and docked to fill.
				if (maximizeChildren)
				{
					if (activeChild.WindowState == FormWindowState.Minimized)
					{
						activeChild.WindowState = FormWindowState.Normal;
						MaximizeWindow(activeChild);
					}

				}
				
			}
			else
			{
				this.timeTrackBar.SetControlledWindow(null);
				this.Text = "SankeyEditor";
			}
		}

		/// <summary>
		/// Saves the window's current bounds for UnMaximizeAll, then docks it to fill without a
		/// border. Any existing entry is removed first because SortedList.Add rejects a duplicate
		/// key.
		/// </summary>
		private void MaximizeWindow(Form window)
		{
			if (childBounds.Contains(window)) childBounds.Remove(window);
			childBounds.Add(window,new Rectangle(window.Location,window.Size));
			window.Dock = System.Windows.Forms.DockStyle.Fill;
			window.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		}

		/// <summary>
		/// Rebuilds the image panel from the active child's thumbnails and does nothing while the
		/// list is hidden. Item i uses image index i, so GetImages must return names and thumbnails
		/// in the same order. With no active child the panel is emptied.
		/// </summary>
		public void AdjustImagesPanel()
		{
			if (!imagesLView.Visible) return;
			if (this.ActiveMdiChild == null)
			{
				imagesLView.Items.Clear();
				images.Images.Clear();
				return;
			}
			ChildWindow child = (ChildWindow)this.ActiveMdiChild;
			Image[] thumbnails;
			string[] names;
			int count = child.GetImages(out thumbnails, out names);
			imagesLView.Items.Clear();
			images.Images.Clear();
			for(int i=0;i<count;i++)
			{
				images.Images.Add(thumbnails[i]);
				imagesLView.Items.Add(new ListViewItem(names[i],i));
			}
		}

		/// <summary>
		/// Dispatches on the button's Tag, a string holding the command number set in
		/// InitializeComponent. Cases that act on a child use it without a null check; those
		/// buttons are enabled only while a child is active.
		/// </summary>
		private void toolBar1_ButtonClick(object sender,
			System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ChildWindow child = null;
			if (this.ActiveMdiChild != null)
				child = (ChildWindow)this.ActiveMdiChild;

			// The gap since the previous click is taken before the timestamp is updated.
			TimeSpan span = DateTime.Now - toolbarButtonClickTime;
			toolbarButtonClickTime = DateTime.Now;
			switch(int.Parse((string)e.Button.Tag))
			{
				case 1:	// new
					this.menuNew_Click(this,e);
					break;
				case 2: // load xml
					this.menuLoadFromXml_Click(this,e);
					break;
				case 3: // save xml
					child.menuSaveXml_Click(this,e);
					break;
				case 4: //zoom in
					child.ZoomIn();
					break;
				case 5: //zoom out
					child.ZoomOut();
					break;
				case 6: //add node
					// Adding a node or stream is skipped when this click comes within 500 ms of
					// the one before, so the second click of a double-click adds nothing. Example:
					// clicks at 0 ms and 300 ms give one add, and then toolBar1_DoubleClick finds
					// the last click under 500 ms ago and calls ToolbarDblClick.
					if (span.TotalMilliseconds > 500)
						child.menuAddNode_Click(this,e);
					break;
				case 7: // add stream
					if (span.TotalMilliseconds > 500)
						child.menuAddStream_Click(this,e);
					break;
				case 8: // components
					child.menuComponents_Click(this,e);
					break;
				case 9: // nodes
					child.menuNodes_Click(this,e);
					break;
				case 10: // streams
					child.menuStreams_Click(this,e);
					break;
				case 11: //undo
					child.menuUndo_Click(this,e);
					break;
				case 12: //redo
					child.menuRedo_Click(this,e);
					break;
				case 13: //addImage
					child.menuAddBkImage_Click(this,e);
					break;
				case 14: //modify values
					child.menuModifyVals_Click(this,e);
					break;
				case 15: //filter components
					child.menuFilterComponents_Click(this,e);
					break;
				case 16: //filter units
					child.menuFilterUnits_Click(this,e);
					break;
				case 17: //show images list
					// The toggle's pushed state shows or hides the splitter and panel together.
					// The list is filled only after it becomes visible, because AdjustImagesPanel
					// skips a hidden list.
					imagesSplitter.Visible = e.Button.Pushed;
					imagesPanel.Visible = e.Button.Pushed;
					AdjustImagesPanel();
					break;
				case 18: //filters
					child.FiltersButtonClicked();
					break;
			}
		}

		/// <summary>
		/// The dialog is filled from the current statics, and values are copied back only on OK, so
		/// cancelling changes nothing. New settings reach the registry only when the main window
		/// closes.
		/// </summary>
		private void menuAppOptions_Click(object sender, System.EventArgs e)
		{
			this.appOptionsDlg.serversComboBox.Text = serverName;
			this.appOptionsDlg.databasesComboBox.Text = dbName;
			this.appOptionsDlg.dbUserNameTxt.Text = dbUserName;
			this.appOptionsDlg.dbPasswordTxt.Text = dbPassword;
			this.appOptionsDlg.windowsRB.Checked = dbWindowsAuthentication;
			this.appOptionsDlg.userRB.Checked = !dbWindowsAuthentication;
			this.appOptionsDlg.modifyAskRb.Checked = modifyAskTransfer;
			this.appOptionsDlg.showStreamMarkCB.Checked = showExcessiveStreamWidthMark;
			this.appOptionsDlg.modifyNotAskRb.Checked = !modifyAskTransfer;
			this.appOptionsDlg.exportControlCenterCB.Checked = flashExportControlCenter;
			this.appOptionsDlg.controlCenterTxt.Text = flashControlCenter;
			if (appOptionsDlg.ShowDialog() != DialogResult.OK)
				return;
			serverName = this.appOptionsDlg.serversComboBox.Text;
			dbName = this.appOptionsDlg.databasesComboBox.Text;
			dbWindowsAuthentication = this.appOptionsDlg.windowsRB.Checked;
			// User name and password are replaced only when SQL user authentication is chosen.
			// Choosing Windows authentication keeps the earlier ones, both in memory and in the
			// registry.
			if (this.appOptionsDlg.userRB.Checked)
			{
				dbUserName = this.appOptionsDlg.dbUserNameTxt.Text;
				dbPassword = this.appOptionsDlg.dbPasswordTxt.Text;
			}
			modifyAskTransfer = this.appOptionsDlg.modifyAskRb.Checked;
			showExcessiveStreamWidthMark = this.appOptionsDlg.showStreamMarkCB.Checked;
			// Pushes the new mark setting to each open child; the cast expects all MDI children to
			// be ChildWindow.
			foreach(Form f in this.MdiChildren)
			{
				ChildWindow child = (ChildWindow)f;
				child.SetShowExcessiveWidthMark(MDIMain.showExcessiveStreamWidthMark);
			}
			flashExportControlCenter = this.appOptionsDlg.exportControlCenterCB.Checked;
			flashControlCenter = this.appOptionsDlg.controlCenterTxt.Text;
		}

		private void toolBar1_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			AboutDlg aboutDlg = new AboutDlg();
			aboutDlg.ShowDialog(this);
		}

		private void menuContents_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,"Sankey.chm");
		}

		private void MDIMain_Activated(object sender, System.EventArgs e)
		{
		}

		private void MDIMain_VisibleChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Closes the splash once the main window lays out. The splash is first made owned by the
		/// main window and the main window is activated, so focus lands on the editor when the
		/// splash goes. Acts only while SplashForm is set.
		/// </summary>
		private void MDIMain_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (SplashScreen.SplashScreen.SplashForm != null)
			{
				SplashScreen.SplashScreen.SplashForm.Owner = this;
				this.Activate();
				SplashScreen.SplashScreen.CloseForm();
			}
		}

		/// <summary>
		/// Writes each setting back to the per-user key the constructor reads. Booleans passed as
		/// bool are stored as their text "True" or "False", which bool.Parse accepts. The password
		/// is stored as the bytes returned by Util.EncryptPassword.
		/// </summary>
		private void MDIMain_Closed(object sender, System.EventArgs e)
		{
			Application.UserAppDataRegistry.SetValue("DatabaseName", dbName);
			Application.UserAppDataRegistry.SetValue("DatabaseServerName", serverName);
			Application.UserAppDataRegistry.SetValue("ModifyAskTransfer", modifyAskTransfer);
			Application.UserAppDataRegistry.SetValue("showExcessiveStreamWidthMark", showExcessiveStreamWidthMark);
			Application.UserAppDataRegistry.SetValue("DatabaseWindowsAuthentication", dbWindowsAuthentication);
			Application.UserAppDataRegistry.SetValue("DatabaseUserName", dbUserName);
			Application.UserAppDataRegistry.SetValue("DatabasePassword", Util.EncryptPassword(dbPassword));
			Application.UserAppDataRegistry.SetValue("FlashExportControlCenter", flashExportControlCenter.ToString());
			Application.UserAppDataRegistry.SetValue("FlashControlCenter", flashControlCenter);
		}

		/// <summary>
		/// Keeps the child's selected image in step with the list. An empty selection deselects;
		/// otherwise the first selected index is passed, which relies on the list order matching
		/// the child's image order.
		/// </summary>
		private void imagesLView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.ActiveMdiChild == null)
				return;
			ChildWindow child = (ChildWindow)this.ActiveMdiChild;
			if (imagesLView.SelectedIndices.Count == 0)
			{
				child.DeselectImage();
				return;
			}
			child.SelectImage(imagesLView.SelectedIndices[0]);
		}

		private void imagesLView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.ActiveMdiChild == null || imagesLView.SelectedIndices.Count == 0)
				return;
			ChildWindow child = (ChildWindow)this.ActiveMdiChild;
			if (e.KeyCode == Keys.Delete)
				child.DeleteImage(imagesLView.SelectedIndices[0]);
		}

		/// <summary>
		/// ImageUp returns the image's new position. Rebuilding the list clears the selection, so
		/// the moved item is selected again at that index.
		/// </summary>
		private void butUp_Click(object sender, System.EventArgs e)
		{
			if (this.ActiveMdiChild == null || imagesLView.SelectedIndices.Count == 0)
				return;
			ChildWindow child = (ChildWindow)this.ActiveMdiChild;
			int index = child.ImageUp(imagesLView.SelectedIndices[0]);
			this.AdjustImagesPanel();
			imagesLView.Items[index].Selected = true;
		}

		/// <summary>
		/// Mirrors butUp_Click, using the index returned by ImageDown.
		/// </summary>
		private void butDown_Click(object sender, System.EventArgs e)
		{
			if (this.ActiveMdiChild == null || imagesLView.SelectedIndices.Count == 0)
				return;
			ChildWindow child = (ChildWindow)this.ActiveMdiChild;
			int index = child.ImageDown(imagesLView.SelectedIndices[0]);
			this.AdjustImagesPanel();
			imagesLView.Items[index].Selected = true;
		}

		/// <summary>
		/// Undoes the constructor's disabling: the same menus and buttons follow the current
		/// registration state.
		/// </summary>
		private void Register_RegisteredChanged(object sender, EventArgs e)
		{
			bool registered = Register.Register.Registered;
			this.menuFile.Enabled = registered;
			this.menuView.Enabled = registered;
			this.menuPreferences.Enabled = registered;
			this.menuWindow.Enabled = registered;
			this.butNew.Enabled = registered;
			this.butOpen.Enabled = registered;
			this.butShowImages.Enabled = registered;
		}

		/// <summary>
		/// Removes, at every level, each command whose integer Tag is odd, which are the commands
		/// merged in from a child. Commands with even or non-integer tags stay, and their submenus
		/// are searched. The index steps back after a removal so the command that moves into the
		/// slot is not skipped.
		/// </summary>
		private void UnMergeMenu(Crownwood.Magic.Collections.MenuCommandCollection menus)
		{
			for (int i = 0; i < menus.Count; i ++)
			{
				Crownwood.Magic.Menus.MenuCommand command = menus[i];
				if (command.Tag is Int32)
				{
					int tag = (int)command.Tag;
					if (tag % 2 == 1)
					{
						menus.Remove(command);
						i--;
					}
					else
					{
						UnMergeMenu(command.MenuCommands);
					}
				}
				else
				{
					UnMergeMenu(command.MenuCommands);
				}
			}
		}

		/// <summary>
		/// A command without an integer Tag counts as 0, so MergeMenu places it before every tagged
		/// main command.
		/// </summary>
		private int GetMenuTag(Crownwood.Magic.Menus.MenuCommand menu)
		{
			int tag = 0;
			if (menu.Tag is Int32)
				tag = (int)menu.Tag;
			return tag;
		}

		/// <summary>
		/// Merges a child's commands into the main collection by ascending tag; both lists must
		/// already be in tag order. A child command with a smaller tag is inserted before the
		/// current main command. One with an equal tag is merged into that main command's submenu.
		/// Leftover child commands go at the end. Example: main tags 2, 4, 6, 8, 100 and child tags
		/// 2, 5 give 2 (with the child's items merged into it), 4, 5, 6, 8, 100.
		/// </summary>
		private void MergeMenu(
			Crownwood.Magic.Collections.MenuCommandCollection menusMain,
			Crownwood.Magic.Collections.MenuCommandCollection menusChild)
		{
			int childIndex = 0;
			for(int i=0;i<menusMain.Count;i++)
			{
				int tag = GetMenuTag(menusMain[i]);
				while(childIndex < menusChild.Count && 
					GetMenuTag(menusChild[childIndex]) < tag)
				{
					menusMain.Insert(i,menusChild[childIndex]);
					// i steps past the inserted command so it still points at the main command
					// whose tag is being compared.
					i++;
					childIndex ++;
				}
				if (childIndex < menusChild.Count && 
					tag == GetMenuTag(menusChild[childIndex]))
				{
					MergeMenu(
						menusMain[i].MenuCommands,
						menusChild[childIndex].MenuCommands);
					childIndex++;
				}
			}
			while(childIndex<menusChild.Count)
			{
				menusMain.Add(menusChild[childIndex]);
				childIndex ++;
			}
		}
		
		/// <summary>
		/// Lists only visible children, by title. It runs each time the Window menu updates and
		/// whenever a child's visibility or title changes.
		/// </summary>
		private void UpdateWindowMenu()
		{
			menuWindow.MenuCommands.Clear();
			menuForms.Clear();
			Crownwood.Magic.Menus.MenuCommand command;
			foreach(Form f in MdiChildren)
			{
				if (f.Visible)
				{
					command = new Crownwood.Magic.Menus.MenuCommand(f.Text);
					command.Click+=new EventHandler(menuWindowItem_Click);
					menuWindow.MenuCommands.Add(command);
					menuForms.Add(command,f);
				}
			}
		}

		private void menuWindow_Update(object sender, EventArgs e)
		{
			UpdateWindowMenu();
		}

		private void menuWindowItem_Click(object sender, EventArgs e)
		{
			if (sender is Crownwood.Magic.Menus.MenuCommand)
			{
				Crownwood.Magic.Menus.MenuCommand sourceCmd = (Crownwood.Magic.Menus.MenuCommand)sender;
				Form source = (Form)menuForms[sourceCmd];
				this.ActivateMdiChild(source);
				source.Focus();
			}
		}

		private void menuWindow_PopupStart(Crownwood.Magic.Menus.MenuCommand item)
		{
		}

		private void menuWindow_Click(object sender, EventArgs e)
		{
		}

		private void ChildWindow_VisibleChanged(object sender, EventArgs e)
		{
			UpdateWindowMenu();
			if (this.ActiveMdiChild != null)
				this.Text = "SankeyEditor - " + this.ActiveMdiChild.Text;
			else
				// Mono raises no MdiChildActivate when the last child closes.
				MDIMain_MdiChildActivate(this, e);
		}
		public void UpdateTrackBar()
		{
			if (this.ActiveMdiChild is ChildWindow)
			{
				this.timeTrackBar.SetControlledWindow((ChildWindow)this.ActiveMdiChild);
			}
		}

		/// <summary>
		/// Emulates maximizing. A child the user maximizes is set back to Normal, and all children
		/// are docked to fill instead, with the menu bar's pendant shown so they can be restored.
		/// Minimizing any child leaves that mode for all of them.
		/// </summary>
		private void ChildWindow_SizeChanged(object sender, EventArgs e)
		{
			ChildWindow child = (ChildWindow)sender;
			if (child.WindowState == FormWindowState.Maximized)
			{
				menuBar.ShowPendant = true;
				child.WindowState = FormWindowState.Normal;
				MaximizeAll();
			}
			if(child.WindowState==FormWindowState.Minimized)
			{
				UnMaximizeAll();
				menuBar.ShowPendant = false;
			}
		}
		/// <summary>
		/// Saved location and size for each child form, keyed through ReferenceComparer;
		/// UnMaximizeAll uses them to put the children back.
		/// </summary>
		SortedList childBounds = new SortedList(new ReferenceComparer());
		/// <summary>
		/// Starts the mode afresh by dropping old bounds. Minimized children keep their state and
		/// get no saved bounds.
		/// </summary>
		private void MaximizeAll()
		{
			childBounds.Clear();
			maximizeChildren = true;
			foreach(Form f in this.MdiChildren)
			{
				if (f.WindowState != FormWindowState.Minimized)
				{
					childBounds.Add(f,new Rectangle(f.Location,f.Size));
					f.FormBorderStyle = FormBorderStyle.None;
					f.Dock = System.Windows.Forms.DockStyle.Fill;
				}
			}
		}
		/// <summary>
		/// Every child gets a sizable border and no docking; only children with saved bounds are
		/// moved back to them.
		/// </summary>
		private void UnMaximizeAll()
		{
			maximizeChildren = false;
			foreach(Form f in this.MdiChildren)
			{
				f.FormBorderStyle = FormBorderStyle.Sizable;
				f.Dock = System.Windows.Forms.DockStyle.None;
				if (childBounds.Contains(f))
				{
					Rectangle bounds = (Rectangle)childBounds[f];
					f.Location = bounds.Location;
					f.Size = bounds.Size;
				}
			}
		}

		private void menuBar_MdiRestoreClick(object sender, EventArgs e)
		{
			this.UnMaximizeAll();
			menuBar.ShowPendant = false;
		}

		/// <summary>
		/// The check mark is flipped first and then drives visibility. The holder's VisibleChanged
		/// handler then sets it again from the real state.
		/// </summary>
		private void menuViewToolbar_Click(object sender, EventArgs e)
		{
			menuViewToolbar.Checked = !menuViewToolbar.Checked; 
			_toolBarManager.ShowControl(toolBar1, menuViewToolbar.Checked);
		}

		private void menuViewTrackbar_Click(object sender, EventArgs e)
		{
			menuViewTrackbar.Checked = !menuViewTrackbar.Checked; 
			_toolBarManager.ShowControl(timeTrackBar, menuViewTrackbar.Checked);
		}

		private void toolbarHolder_VisibleChanged(object sender, EventArgs e)
		{
			menuViewToolbar.Checked = toolbarHolder.Visible;
		}

		private void trackbarHolder_VisibleChanged(object sender, EventArgs e)
		{
			menuViewTrackbar.Checked = trackbarHolder.Visible;
		}

		/// <summary>
		/// Acts only when the double-click follows a button click within 500 ms, so double-clicking
		/// an empty part of the toolbar does nothing.
		/// </summary>
		private void toolBar1_DoubleClick(object sender, EventArgs e)
		{
			if ((DateTime.Now - toolbarButtonClickTime).TotalMilliseconds <= 500)
			{
				if (this.ActiveMdiChild == null)
					return;
				ChildWindow child = (ChildWindow)this.ActiveMdiChild;
				child.ToolbarDblClick();
			}
		}
	}
}

// Stands in for the Crownwood.Magic menu library (MenuControl, MenuCommand, MenuCommandCollection
// and their enums). The bar hands on to a WinForms MenuStrip whose items are rebuilt from the
// commands: the top level whenever a shown collection or command changes, a submenu each time it
// opens.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Collections;

namespace Crownwood.Magic.Common
{
	public enum Direction
	{
		Horizontal
	}

	public enum VisualStyle
	{
		IDE
	}
}

namespace Crownwood.Magic.Collections
{
	public class MenuCommandCollection
	{
		private ArrayList list = new ArrayList();

		internal event EventHandler Changed;

		public int Count
		{
			get { return list.Count; }
		}

		public Crownwood.Magic.Menus.MenuCommand this[int index]
		{
			get { return (Crownwood.Magic.Menus.MenuCommand)list[index]; }
		}

		public void Add(Crownwood.Magic.Menus.MenuCommand command)
		{
			list.Add(command);
			OnChanged();
		}

		public void AddRange(Crownwood.Magic.Menus.MenuCommand[] commands)
		{
			list.AddRange(commands);
			OnChanged();
		}

		public void Insert(int index, Crownwood.Magic.Menus.MenuCommand command)
		{
			list.Insert(index, command);
			OnChanged();
		}

		public void Remove(Crownwood.Magic.Menus.MenuCommand command)
		{
			list.Remove(command);
			OnChanged();
		}

		public void Clear()
		{
			list.Clear();
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}

namespace Crownwood.Magic.Menus
{
	public delegate void CommandHandler(MenuCommand item);

	public enum Animation
	{
		System
	}

	public class MenuCommand
	{
		private string text = "";
		private bool enabled = true;
		private bool isChecked;
		private ImageList imageList;
		private int imageIndex = -1;
		private MenuCommandCollection menuCommands = new MenuCommandCollection();
		private object tag;
		private string description;

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public event EventHandler Click;
		/// <summary>Raised before the command is shown or its submenu opens.</summary>
		public event EventHandler Update;
		public event CommandHandler PopupStart;
		internal event EventHandler Changed;

		public MenuCommand()
		{
			menuCommands.Changed += new EventHandler(this.menuCommands_Changed);
		}

		public MenuCommand(string text) : this()
		{
			this.text = text;
		}

		public string Text
		{
			get { return text; }
			set { text = value; OnChanged(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnChanged(); }
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; OnChanged(); }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; OnChanged(); }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; OnChanged(); }
		}

		public MenuCommandCollection MenuCommands
		{
			get { return menuCommands; }
		}

		internal void OnClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		internal void OnUpdate()
		{
			if (Update != null)
				Update(this, EventArgs.Empty);
		}

		internal void OnPopupStart()
		{
			if (PopupStart != null)
				PopupStart(this);
		}

		private void menuCommands_Changed(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	public class MenuControl : Control
	{
		private MenuStrip strip = new MenuStrip();
		private MenuCommandCollection menuCommands = new MenuCommandCollection();
		private ArrayList shownCommands = new ArrayList();
		private bool showPendant;
		private bool rebuildPending;
		// Set while Update and PopupStart handlers run: what they change is shown by the
		// submenu being filled, so it must not rebuild the bar under the opening item.
		private bool raising;

		// Kept and not used: the MenuStrip draws and animates in its own way.
		private Animation animateStyle;
		private int animateTime;
		private Crownwood.Magic.Common.Direction direction;
		private Crownwood.Magic.Common.VisualStyle style;
		private Color highlightTextColor;
		private Form mdiContainer;

		/// <summary>Raised by the restore button of the pendant.</summary>
		public event EventHandler MdiRestoreClick;

		public MenuControl()
		{
			strip.Dock = DockStyle.Fill;
			this.Controls.Add(strip);
			this.Height = strip.Height;
			menuCommands.Changed += new EventHandler(this.commands_Changed);
		}

		public Animation AnimateStyle
		{
			get { return animateStyle; }
			set { animateStyle = value; }
		}

		public int AnimateTime
		{
			get { return animateTime; }
			set { animateTime = value; }
		}

		public Crownwood.Magic.Common.Direction Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public Crownwood.Magic.Common.VisualStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public Color HighlightTextColor
		{
			get { return highlightTextColor; }
			set { highlightTextColor = value; }
		}

		public Form MdiContainer
		{
			get { return mdiContainer; }
			set { mdiContainer = value; }
		}

		public MenuCommandCollection MenuCommands
		{
			get { return menuCommands; }
		}

		/// <summary>
		/// Shows the minimize, restore and close buttons of the active MDI child of MdiContainer at
		/// the right end of the bar.
		/// </summary>
		public bool ShowPendant
		{
			get { return showPendant; }
			set { showPendant = value; RequestRebuild(); }
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			strip.Font = this.Font;
		}

		private void commands_Changed(object sender, EventArgs e)
		{
			if (!raising)
				RequestRebuild();
		}

		/// <summary>
		/// The bar is rebuilt once for a run of changes: when its window is made, or once shown on
		/// the message loop, since the change may come from the click handler of an item that the
		/// rebuild removes. A bar that is never shown is never built.
		/// </summary>
		private void RequestRebuild()
		{
			if (rebuildPending)
				return;
			rebuildPending = true;
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(this.Rebuild));
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (rebuildPending)
				Rebuild();
		}

		private void Rebuild()
		{
			rebuildPending = false;
			// A rebuild left waiting when the window closed finds the bar disposed.
			if (this.IsDisposed)
				return;
			foreach (MenuCommand command in shownCommands)
				command.Changed -= new EventHandler(this.commands_Changed);
			shownCommands.Clear();
			strip.Items.Clear();
			for (int i = 0; i < menuCommands.Count; i++)
			{
				menuCommands[i].Changed += new EventHandler(this.commands_Changed);
				shownCommands.Add(menuCommands[i]);
				strip.Items.Add(CreateItem(menuCommands[i]));
			}
			if (showPendant && MdiContainer != null && MdiContainer.ActiveMdiChild != null)
			{
				strip.Items.Add(CreatePendantButton("\u00D7", new EventHandler(this.pendantClose_Click)));
				strip.Items.Add(CreatePendantButton("\u25A1", new EventHandler(this.pendantRestore_Click)));
				strip.Items.Add(CreatePendantButton("\u2013", new EventHandler(this.pendantMinimize_Click)));
			}
		}

		private ToolStripItem CreateItem(MenuCommand command)
		{
			if (command.Text == "-")
				return new ToolStripSeparator();
			ToolStripMenuItem item = new ToolStripMenuItem(command.Text);
			item.Tag = command;
			item.Enabled = command.Enabled;
			item.Checked = command.Checked;
			if (command.ImageList != null && command.ImageIndex >= 0 &&
				command.ImageIndex < command.ImageList.Images.Count)
				item.Image = command.ImageList.Images[command.ImageIndex];
			// The submenu's items are made when it opens; until then a separator stands for them.
			if (command.MenuCommands.Count > 0)
				item.DropDownItems.Add(new ToolStripSeparator());
			item.DropDownOpening += new EventHandler(this.item_DropDownOpening);
			item.Click += new EventHandler(this.item_Click);
			return item;
		}

		private void item_DropDownOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			MenuCommand command = (MenuCommand)item.Tag;
			raising = true;
			try
			{
				// A submenu's commands were updated when their parent opened.
				if (item.Owner == strip)
					command.OnUpdate();
				command.OnPopupStart();
				for (int i = 0; i < command.MenuCommands.Count; i++)
					command.MenuCommands[i].OnUpdate();
			}
			finally
			{
				raising = false;
			}
			item.DropDownItems.Clear();
			for (int i = 0; i < command.MenuCommands.Count; i++)
				item.DropDownItems.Add(CreateItem(command.MenuCommands[i]));
		}

		private void item_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			MenuCommand command = (MenuCommand)item.Tag;
			if (item.HasDropDownItems)
				return;
			// A bar command shown without a submenu may get one in its Update.
			if (item.Owner == strip)
			{
				raising = true;
				try
				{
					command.OnUpdate();
				}
				finally
				{
					raising = false;
				}
				if (command.MenuCommands.Count > 0)
				{
					item.DropDownItems.Add(new ToolStripSeparator());
					item.ShowDropDown();
					return;
				}
			}
			command.OnClick();
		}

		private ToolStripButton CreatePendantButton(string text, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(text);
			button.Alignment = ToolStripItemAlignment.Right;
			button.Click += click;
			return button;
		}

		private void pendantMinimize_Click(object sender, EventArgs e)
		{
			if (MdiContainer.ActiveMdiChild != null)
				MdiContainer.ActiveMdiChild.WindowState = FormWindowState.Minimized;
		}

		private void pendantRestore_Click(object sender, EventArgs e)
		{
			if (MdiRestoreClick != null)
				MdiRestoreClick(this, EventArgs.Empty);
		}

		private void pendantClose_Click(object sender, EventArgs e)
		{
			if (MdiContainer.ActiveMdiChild != null)
				MdiContainer.ActiveMdiChild.Close();
		}
	}
}

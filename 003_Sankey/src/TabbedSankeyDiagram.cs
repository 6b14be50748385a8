/*
 * Shows one SankeyDiagram per level on the tabs of a tab control, all drawing the same
 * DiagramData. Tab 0 is the "Global" level created by the constructor, and the remaining tabs
 * follow the sorted set of level names found on the data's nodes. Each DiagramChanged event of the
 * data runs AdjustSankeyTabs, which merges the current tabs with that set, creating, keeping or
 * dropping tabs. Mouse and paint events of every tab's diagram, and key events of the tab control,
 * are re-raised as this control's own. Settings such as ContentsRectangle are stored here, pushed
 * to every existing tab and copied into each tab created later.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sankey
{
	public class TabbedSankeyDiagram : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// While unlock1 is still empty, a call only stores its value. After that, each call
		/// replaces the second value and passes both, in order, to every existing tab's diagram.
		/// Tabs created later by AdjustSankeyTabs receive the stored pair.
		/// </summary>
		public void Unlock(string val)
		{
			if(unlock1 == "")
				unlock1 = val;
			else
			{
				unlock2 = val;
				foreach(SankeyTabPage tab in tabControl.TabPages)
				{
					tab.Diagram.Unlock(unlock1);
					tab.Diagram.Unlock(unlock2);
				}
			}
		}
		private System.Windows.Forms.TabControl tabControl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// A single instance shared by every tab; each SankeyTabPage binds its diagram to it.
		/// </summary>
		private DiagramData data;
		private RectangleF contentsRectangle;
		/// <summary>
		/// notifyTabChange is cleared while AdjustSankeyTabs replaces the pages, so
		/// SelectedTabChanged is not raised for that rebuild. The other two flags, like
		/// contentsRectangle, hold values applied to newly created tabs.
		/// </summary>
		private bool autoUpdateContentsRect, notifyTabChange, showExcessiveWidthMark;
		private string unlock1, unlock2;

		/// <summary>
		/// Creates its own diagram data and the first tab, the "Global" level. The tabs stay locked
		/// until Unlock has been called with both values.
		/// </summary>
		public TabbedSankeyDiagram()
		{
			unlock1 = "";
			unlock2 = "";
			notifyTabChange = true;
			showExcessiveWidthMark = true;
			InitializeComponent();
			data = new DiagramData();
			// Subscribed before the first tab exists, so from here on every data change re-checks
			// the tab list.
			data.DiagramChanged += new DiagramChangeEventHandler(data_DiagramChanged);
			SankeyTabPage globalTab = new SankeyTabPage("Global", data);
			AddTabEvents(globalTab);
			tabControl.TabPages.Add(globalTab);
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

		#region Components events
		/// <summary>
		/// AdjustSankeyTabs detaches the same five handlers when it drops a tab. Removing with new
		/// delegate instances works because delegates compare equal by target and method.
		/// </summary>
		private void AddTabEvents(SankeyTabPage page)
		{
			page.Diagram.DiagramMouseDown += new DiagramMouseEventHandler(TabMouseDown);
			page.Diagram.DiagramMouseUp += new DiagramMouseEventHandler(TabMouseUp);
			page.Diagram.DiagramMouseMove += new DiagramMouseEventHandler(TabMouseMove);
			page.Diagram.DiagramDoubleClick +=new DiagramMouseEventHandler(TabDoubleClick);
			page.Diagram.PaintDiagram += new PaintEventHandler(TabPaintDiagram);
		}

		/// <summary>
		/// Merges two sorted sequences: the tabs after index 0 against the sorted level names. A
		/// tab whose level sorts after the current name gets a new tab inserted before it, a tab
		/// with an equal level is kept, and a tab that sorts before the name, or outlasts the
		/// names, is dropped. Example: tabs Global, A, C with names A, B keep A, insert B before C,
		/// then drop C, giving Global, A, B. The merge relies on the existing tabs already being in
		/// sorted order, as this method leaves them.
		/// </summary>
		private void AdjustSankeyTabs()
		{
			// Distinct level names other than "Global", kept sorted by the SortedList; the values
			// are unused.
			SortedList levels = new SortedList();
			if (data != null)
				foreach (SNode node in data.Nodes)
					foreach (string level in node.Levels)
						if (level != "Global" && !levels.Contains(level))
							levels.Add(level, null);
			string[] keys = new string[levels.Count];
			levels.Keys.CopyTo(keys, 0);
			ArrayList pages = new ArrayList();
			bool needsUpdate = false;

			int j = 0;

			//Global level is always at the zeroth position
			//We do not search the TabPage fields, because
			//User can insert his own tab page in the middle
			pages.Add(tabControl.TabPages[0]);

			// i walks the existing tabs and j walks the sorted names; each pass advances i, j or
			// both.
			int i = 1;
			while(i < tabControl.TabPages.Count)
			{
				SankeyTabPage oldTab = (SankeyTabPage)tabControl.TabPages[i];
				if(j < keys.Length)
				{
					if(oldTab.Diagram.Level.CompareTo(keys[j]) > 0)
					{
						// A new tab gets the stored unlock pair and the current settings so it
						// matches the existing tabs.
						SankeyTabPage newTab = new SankeyTabPage(keys[j], data);
						newTab.Diagram.Unlock(unlock1);
						newTab.Diagram.Unlock(unlock2);
						newTab.Diagram.AutoUpdateContentsRect = autoUpdateContentsRect;
						newTab.Diagram.ShowExcessiveWidthMark = showExcessiveWidthMark;
						newTab.Diagram.ContentsRect = this.contentsRectangle;
						pages.Add(newTab);
						AddTabEvents(newTab);
						j++;
						needsUpdate = true;
						// Skips advancing i so the same old tab is compared with the next name.
						continue;
					}
					else if(oldTab.Diagram.Level.CompareTo(keys[j]) == 0)
					{
						pages.Add(oldTab);
						i++;
						j++;
						continue;
					}
				}

				// The old tab's level is no longer wanted; it is dropped, its handlers detached so
				// it no longer forwards events, and its diagram disposed so it no longer follows
				// the data.
				oldTab.Diagram.DiagramMouseDown -= new DiagramMouseEventHandler(TabMouseDown);
				oldTab.Diagram.DiagramMouseUp -= new DiagramMouseEventHandler(TabMouseUp);
				oldTab.Diagram.DiagramMouseMove -= new DiagramMouseEventHandler(TabMouseMove);
				oldTab.Diagram.DiagramDoubleClick -= new DiagramMouseEventHandler(TabDoubleClick);
				oldTab.Diagram.PaintDiagram -= new PaintEventHandler(TabPaintDiagram);
				oldTab.Diagram.Dispose();
				i++; 
				needsUpdate = true;
			}

			// Names beyond the last old tab are appended in order.
			if(j < keys.Length)
			{
				for(; j<keys.Length; j++)
				{
					SankeyTabPage newTab = new SankeyTabPage(keys[j], data);
					newTab.Diagram.Unlock(unlock1);
					newTab.Diagram.Unlock(unlock2);
					newTab.Diagram.AutoUpdateContentsRect = autoUpdateContentsRect;
					newTab.Diagram.ShowExcessiveWidthMark = showExcessiveWidthMark;
					newTab.Diagram.ContentsRect = this.contentsRectangle;
					pages.Add(newTab);
					AddTabEvents(newTab);
					needsUpdate = true;
				}
			}

			// When nothing was inserted or dropped, the tab control is left untouched.
			if(!needsUpdate)
				return;

			// Clear and AddRange can change the selected index; with the flag off,
			// SelectedTabChanged stays silent until the new pages are in place.
			notifyTabChange = false;		
			tabControl.TabPages.Clear();
			tabControl.TabPages.AddRange((TabPage[]) pages.ToArray(typeof(TabPage)));
			notifyTabChange = true;
		}
		public event DiagramMouseEventHandler DiagramMouseMove;
		public event DiagramMouseEventHandler DiagramMouseDown;
		public event DiagramMouseEventHandler DiagramMouseUp;
		public event DiagramMouseEventHandler DiagramDoubleClick;
		public event PaintEventHandler PaintDiagram;
		public event EventHandler SelectedTabChanged;

		/// <summary>
		/// Re-raised with this control as sender; e still carries the Part found by the tab's
		/// diagram.
		/// </summary>
		private void TabMouseMove(object sender, DiagramMouseEventArgs e)
		{
			if(DiagramMouseMove != null)
				DiagramMouseMove(this, e);
		}
		private void TabMouseDown(object sender, DiagramMouseEventArgs e)
		{
			if(DiagramMouseDown != null)
				DiagramMouseDown(this, e);
		}
		private void TabMouseUp(object sender, DiagramMouseEventArgs e)
		{
			if(DiagramMouseUp != null)
				DiagramMouseUp(this, e);
		}
		private void TabDoubleClick(object sender, DiagramMouseEventArgs e)
		{
			if(DiagramDoubleClick != null)
				DiagramDoubleClick(this, e);
		}

		/// <summary>
		/// Lets subscribers draw on any tab's diagram through this control.
		/// </summary>
		private void TabPaintDiagram(object sender, PaintEventArgs e)
		{
			if(PaintDiagram != null)
				PaintDiagram(this, e);
		}

		#endregion
		public DiagramData Data
		{
			get{return data;}
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(160, 160);
			this.tabControl.TabIndex = 0;
			this.tabControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tabControl_KeyPress);
			this.tabControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyUp);
			this.tabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// TabbedSankeyDiagram
			// 
			this.Controls.Add(this.tabControl);
			this.Name = "TabbedSankeyDiagram";
			this.Size = new System.Drawing.Size(160, 160);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Any data change, not only a change of levels, runs the merge; the merge returns early
		/// when the tabs already match.
		/// </summary>
		private void data_DiagramChanged(object sender, DiagramChangeEventArgs e)
		{
			AdjustSankeyTabs();
		}
		public SankeyDiagram ActiveDiagram
		{
			get
			{
				return ((SankeyTabPage)tabControl.SelectedTab).Diagram; 
			}
		}
		public SankeyDiagram GetDiagram(int index)
		{
			// Indexes follow the tab order: 0 is the Global tab, then the levels in sorted order.
			return ((SankeyTabPage)tabControl.TabPages[index]).Diagram;
		}

		/// <summary>
		/// Forwarded to this control's own key events so subscribers see keys pressed while the tab
		/// control has focus.
		/// </summary>
		private void tabControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		private void tabControl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void tabControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stays silent while AdjustSankeyTabs rebuilds the pages.
			if(SelectedTabChanged != null && notifyTabChange)
				SelectedTabChanged(this, new EventArgs());			
		}
		public bool AutoUpdateContentsRect
		{
			get{return autoUpdateContentsRect;}
			set
			{
				// Stored for tabs created later, then pushed to every current tab, Global
				// included.
				autoUpdateContentsRect = value;
				for(int i=0; i<TabsCount; i++)
					GetDiagram(i).AutoUpdateContentsRect = autoUpdateContentsRect;
			}
		}
		public bool ShowExcessiveWidthMark
		{
			get{return showExcessiveWidthMark;}
			set
			{
				showExcessiveWidthMark = value;
				for(int i=0; i<TabsCount; i++)
					GetDiagram(i).ShowExcessiveWidthMark = showExcessiveWidthMark;
			}
		}
		public int TabsCount
		{
			get{return tabControl.TabCount;}
		}

		public RectangleF ContentsRectangle
		{
			get{return contentsRectangle;}
			set
			{
				contentsRectangle = value;
				for(int i=0; i<TabsCount; i++)
					GetDiagram(i).ContentsRect = contentsRectangle;
			}
		}
		public void ShowLevel(string level)
		{
			// Selects the first tab whose level is equal by string comparison; an unknown level
			// leaves the selection unchanged.
			foreach(SankeyTabPage page in tabControl.TabPages)
			{
				if(page.Diagram.Level == level)
				{
					tabControl.SelectedTab = page;
					break;
				}
			}
		}
	}
}

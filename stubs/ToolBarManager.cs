// Stands in for the rpaulo.toolbar docking library (ToolBarManager, ToolBarDockHolder,
// ToolBarDockArea, AllowedBorders). Each control is held in a strip of a panel docked at the top or
// the bottom of the form. Controls are never floated or dragged, so the settings for that are kept
// and not used.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace rpaulo.toolbar
{
	[Flags]
	public enum AllowedBorders
	{
		Top = 1,
		Bottom = 4
	}

	public class ToolBarManager
	{
		private ToolBarDockArea top = new ToolBarDockArea(DockStyle.Top);
		private ToolBarDockArea bottom = new ToolBarDockArea(DockStyle.Bottom);

		public ToolBarManager(ScrollableControl dockStation, Form mainForm)
		{
			dockStation.Controls.Add(top);
			dockStation.Controls.Add(bottom);
		}

		public ToolBarDockArea Top
		{
			get { return top; }
		}

		public ToolBarDockArea Bottom
		{
			get { return bottom; }
		}

		public ToolBarDockHolder AddControl(Control control)
		{
			return AddControl(control, DockStyle.Top);
		}

		/// <summary>Docks the control in the bottom area for DockStyle.Bottom, else in the top one.</summary>
		public ToolBarDockHolder AddControl(Control control, DockStyle dockStyle)
		{
			ToolBarDockHolder holder = new ToolBarDockHolder(control);
			if (dockStyle == DockStyle.Bottom)
				bottom.AddHolder(holder);
			else
				top.AddHolder(holder);
			return holder;
		}

		public void ShowControl(Control control, bool show)
		{
			ToolBarDockHolder holder = (ToolBarDockHolder)control.Parent;
			holder.Shown = show;
			holder.Visible = show;
			((ToolBarDockArea)holder.Parent).FitHeight();
		}
	}

	/// <summary>
	/// A panel along one edge of the form; its holders lie one under the other in the order they
	/// were added, and its height is theirs.
	/// </summary>
	public class ToolBarDockArea : UserControl
	{
		public ToolBarDockArea(DockStyle dockStyle)
		{
			this.Dock = dockStyle;
			this.Height = 0;
		}

		internal void AddHolder(ToolBarDockHolder holder)
		{
			this.Controls.Add(holder);
			// Docking goes from the last control to the first, so the newest one comes first.
			holder.BringToFront();
			holder.SizeChanged += new EventHandler(this.holder_SizeChanged);
			FitHeight();
		}

		private void holder_SizeChanged(object sender, EventArgs e)
		{
			FitHeight();
		}

		internal void FitHeight()
		{
			int height = 0;
			foreach (ToolBarDockHolder holder in this.Controls)
			{
				if (holder.Shown)
					height += holder.Height;
			}
			this.Height = height;
		}
	}

	public class ToolBarDockHolder : UserControl
	{
		private Control control;
		private Form floatForm = new Form();
		// Visible reads false until the form is shown, so the area counts this instead.
		internal bool Shown = true;
		private bool showCloseButton;
		private ToolBarDockArea preferredDockedArea;
		private Point preferredDockedLocation;
		private AllowedBorders allowedBorders;

		internal ToolBarDockHolder(Control control)
		{
			this.control = control;
			control.Dock = DockStyle.Top;
			this.Dock = DockStyle.Top;
			this.Height = control.Height;
			this.Controls.Add(control);
			control.SizeChanged += new EventHandler(this.control_SizeChanged);
		}

		public bool ShowCloseButton
		{
			get { return showCloseButton; }
			set { showCloseButton = value; }
		}

		public ToolBarDockArea PreferredDockedArea
		{
			get { return preferredDockedArea; }
			set { preferredDockedArea = value; }
		}

		public Point PreferredDockedLocation
		{
			get { return preferredDockedLocation; }
			set { preferredDockedLocation = value; }
		}

		public AllowedBorders AllowedBorders
		{
			get { return allowedBorders; }
			set { allowedBorders = value; }
		}

		public string ToolbarTitle
		{
			get { return floatForm.Text; }
			set { floatForm.Text = value; }
		}

		/// <summary>The window the control would float in; it is never shown here.</summary>
		public Form FloatForm
		{
			get { return floatForm; }
		}

		private void control_SizeChanged(object sender, EventArgs e)
		{
			this.Height = control.Height;
		}
	}
}

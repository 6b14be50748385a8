using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	/// <summary>
	/// The dialogs for components, nodes, streams and values, and the filters. A filter is kept in
	/// the components themselves (SComponent.Enabled); a dimension counts as filtered out when all
	/// of its components are disabled.
	/// </summary>
	public partial class ChildWindow
	{
		internal void menuComponents_Click(object sender, System.EventArgs e)
		{
			ShowComponents dialog = new ShowComponents();
			dialog.EditComponents(this, undoBuffer, data);
			dialog.Dispose();
			diagram.Refresh();
		}

		internal void menuNodes_Click(object sender, System.EventArgs e)
		{
			ShowNodes dialog = new ShowNodes();
			dialog.EditNodes(this, undoBuffer, data);
			dialog.Dispose();
			diagram.Refresh();
		}

		internal void menuStreams_Click(object sender, System.EventArgs e)
		{
			ShowStreams dialog = new ShowStreams();
			dialog.EditStreams(this, undoBuffer, data);
			dialog.Dispose();
			diagram.Refresh();
		}

		/// <summary>
		/// The values dialog can move the diagram's time, so the track bar is brought in line
		/// afterwards.
		/// </summary>
		internal void menuModifyVals_Click(object sender, System.EventArgs e)
		{
			DataSheet dataSheet = new DataSheet();
			dataSheet.ShowGrid(this, undoBuffer, data);
			dataSheet.Dispose();
			diagram.Refresh();
			MDIMain.MDI.UpdateTrackBar();
		}

		internal void menuFilterComponents_Click(object sender, System.EventArgs e)
		{
			FilterChoose dialog = new FilterChoose();
			dialog.Text = "Filter Components";
			foreach (SComponent component in data.Components)
				dialog.itemsList.Items.Add(component.Name, component.Enabled);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				for (int i = 0; i < data.Components.Count; i++)
					data.Components[i].Enabled = dialog.itemsList.GetItemChecked(i);
				diagram.Refresh();
			}
			dialog.Dispose();
		}

		/// <summary>
		/// Only the dimensions whose check box changed are written, so components disabled one by
		/// one stay disabled while their dimension stays checked.
		/// </summary>
		internal void menuFilterUnits_Click(object sender, System.EventArgs e)
		{
			ArrayList dimensions = GetDimensions();
			FilterChoose dialog = new FilterChoose();
			dialog.Text = "Filter Dimensions";
			foreach (string dimension in dimensions)
				dialog.itemsList.Items.Add(dimension, !IsDimensionDisabled(dimension));
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				for (int i = 0; i < dimensions.Count; i++)
				{
					bool enabled = dialog.itemsList.GetItemChecked(i);
					if (enabled == IsDimensionDisabled((string)dimensions[i]))
					{
						foreach (SComponent component in data.Components)
							if (component.Dimension == (string)dimensions[i])
								component.Enabled = enabled;
					}
				}
				diagram.Refresh();
			}
			dialog.Dispose();
		}

		/// <summary>
		/// The "Use Filter" drop-down of the main tool bar: the named filters, then an entry that
		/// keeps the present filter under a new name.
		/// </summary>
		internal void FiltersButtonClicked()
		{
			ToolBarButton button = MDIMain.MDI.butDefinedFilters;
			CreateFiltersMenu().Show(button.Parent, new Point(button.Rectangle.Left, button.Rectangle.Bottom));
		}

		private ContextMenu CreateFiltersMenu()
		{
			ContextMenu menu = new ContextMenu();
			foreach (SFilter filter in data.Filters)
				menu.MenuItems.Add(filter.Name, new EventHandler(filterItem_Click));
			if (data.Filters.Count > 0)
				menu.MenuItems.Add("-");
			menu.MenuItems.Add("Save Current Filter...", new EventHandler(saveFilterItem_Click));
			return menu;
		}

		/// <summary>
		/// The filters come first in the menu, so an item's index is its filter's index.
		/// </summary>
		private void filterItem_Click(object sender, System.EventArgs e)
		{
			SFilter filter = data.Filters[((MenuItem)sender).Index];
			foreach (SComponent component in data.Components)
			{
				bool enabled = true;
				if (filter.DisabledComponents != null && Array.IndexOf(filter.DisabledComponents, component) != -1)
					enabled = false;
				if (filter.DisabledDimensions != null && Array.IndexOf(filter.DisabledDimensions, component.Dimension) != -1)
					enabled = false;
				component.Enabled = enabled;
			}
			diagram.Refresh();
		}

		/// <summary>
		/// A filter of the same name is replaced.
		/// </summary>
		private void saveFilterItem_Click(object sender, System.EventArgs e)
		{
			FilterName dialog = new FilterName();
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				ArrayList disabledDimensions = new ArrayList();
				foreach (string dimension in GetDimensions())
					if (IsDimensionDisabled(dimension))
						disabledDimensions.Add(dimension);
				ArrayList disabledComponents = new ArrayList();
				foreach (SComponent component in data.Components)
					if (!component.Enabled && !disabledDimensions.Contains(component.Dimension))
						disabledComponents.Add(component);

				SFilter filter = new SFilter((SComponent[])disabledComponents.ToArray(typeof(SComponent)),
					(string[])disabledDimensions.ToArray(typeof(string)));
				filter.Name = dialog.nameTx.Text;
				if (data.Filters[filter.Name] != null)
					data.Filters.Remove(data.Filters[filter.Name]);
				data.Filters.Add(filter);
			}
			dialog.Dispose();
		}

		/// <summary>
		/// The components' dimensions, each once, in the order of the components.
		/// </summary>
		private ArrayList GetDimensions()
		{
			ArrayList dimensions = new ArrayList();
			foreach (SComponent component in data.Components)
				if (!dimensions.Contains(component.Dimension))
					dimensions.Add(component.Dimension);
			return dimensions;
		}

		private bool IsDimensionDisabled(string dimension)
		{
			foreach (SComponent component in data.Components)
				if (component.Dimension == dimension && component.Enabled)
					return false;
			return true;
		}
	}
}

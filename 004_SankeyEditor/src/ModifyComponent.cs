using System;

namespace SankeyEditor
{
	/// <summary>
	/// Edits the name, dimension and factor of a component; the caller fills the boxes.
	/// </summary>
	public class ModifyComponent : AddComponent
	{
		public ModifyComponent()
		{
			this.Name = "ModifyComponent";
			this.Text = "Modify Component";
		}
	}
}

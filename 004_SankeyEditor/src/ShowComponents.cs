/*
 * A modal dialog lists the diagram's components in three side-by-side list boxes (name, dimension,
 * factor) and lets the user add, modify or delete them. Each change is applied directly to the
 * diagram data and recorded as one UndoState in the shared undo buffer. EditComponents has to open
 * the dialog, because it sets the data and undo buffer that every handler and the list rebuild
 * read. Row i in each list box stands for data.Components[i], so handlers look up the selected
 * component by the names list's index. Selecting a row in any of the list boxes selects the same
 * row in the other two and enables Modify and Delete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	public class ShowComponents : System.Windows.Forms.Form
    {
        /// <summary>
        /// Diagram whose Components and Streams are edited in place; null until EditComponents sets
        /// it.
        /// </summary>
        private DiagramData data;
        /// <summary>
        /// Undo buffer shared with the caller; add, modify and delete each push exactly one
        /// UndoState onto it.
        /// </summary>
        private UndoBuffer _undoBuffer;
     
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.Button modifyBtn;
        private System.Windows.Forms.ListBox namesList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.ListBox dimensionLB;
        private System.Windows.Forms.ListBox factorLB;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ShowComponents()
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
            this.label1 = new System.Windows.Forms.Label();
            this.closeBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.modifyBtn = new System.Windows.Forms.Button();
            this.namesList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dimensionLB = new System.Windows.Forms.ListBox();
            this.factorLB = new System.Windows.Forms.ListBox();
            this.addBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Components";
            // 
            // closeBtn
            // 
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(304, 240);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.TabIndex = 13;
            this.closeBtn.Text = "&Close";
            // 
            // deleteBtn
            // 
            this.deleteBtn.Enabled = false;
            this.deleteBtn.Location = new System.Drawing.Point(208, 240);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.TabIndex = 12;
            this.deleteBtn.Text = "&Delete";
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // modifyBtn
            // 
            this.modifyBtn.Enabled = false;
            this.modifyBtn.Location = new System.Drawing.Point(112, 240);
            this.modifyBtn.Name = "modifyBtn";
            this.modifyBtn.TabIndex = 11;
            this.modifyBtn.Text = "&Modify";
            this.modifyBtn.Click += new System.EventHandler(this.modifyBtn_Click);
            // 
            // namesList
            // 
            this.namesList.Location = new System.Drawing.Point(16, 40);
            this.namesList.Name = "namesList";
            this.namesList.Size = new System.Drawing.Size(160, 186);
            this.namesList.TabIndex = 10;
            this.namesList.DoubleClick += new System.EventHandler(this.namesList_DoubleClick);
            this.namesList.SelectedIndexChanged += new System.EventHandler(this.namesList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(176, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "Dimension";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(280, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 16;
            this.label3.Text = "Factor";
            // 
            // dimensionLB
            // 
            this.dimensionLB.Location = new System.Drawing.Point(176, 40);
            this.dimensionLB.Name = "dimensionLB";
            this.dimensionLB.Size = new System.Drawing.Size(104, 186);
            this.dimensionLB.TabIndex = 17;
            this.dimensionLB.DoubleClick += new System.EventHandler(this.namesList_DoubleClick);
            this.dimensionLB.SelectedIndexChanged += new System.EventHandler(this.namesList_SelectedIndexChanged);
            // 
            // factorLB
            // 
            this.factorLB.Location = new System.Drawing.Point(280, 40);
            this.factorLB.Name = "factorLB";
            this.factorLB.Size = new System.Drawing.Size(96, 186);
            this.factorLB.TabIndex = 18;
            this.factorLB.DoubleClick += new System.EventHandler(this.namesList_DoubleClick);
            this.factorLB.SelectedValueChanged += new System.EventHandler(this.namesList_SelectedIndexChanged);
            this.factorLB.SelectedIndexChanged += new System.EventHandler(this.namesList_SelectedIndexChanged);
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(16, 240);
            this.addBtn.Name = "addBtn";
            this.addBtn.TabIndex = 19;
            this.addBtn.Text = "&Add";
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // ShowComponents
            // 
            this.AcceptButton = this.closeBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.closeBtn;
            this.ClientSize = new System.Drawing.Size(394, 272);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.factorLB);
            this.Controls.Add(this.dimensionLB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.modifyBtn);
            this.Controls.Add(this.namesList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowComponents";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ShowComponents";
            this.Load += new System.EventHandler(this.ShowComponents_Load);
            this.VisibleChanged += new System.EventHandler(this.ShowComponents_VisibleChanged);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Relies on namesList having a selected row that is a valid index into data.Components;
        /// the button is enabled only while a row is selected.
        /// </summary>
        private void deleteBtn_Click(object sender, System.EventArgs e)
        {
            SComponent c = data.Components[namesList.SelectedIndex];
            // The confirmation prompt appears only when at least one stream holds a nonzero amount
            // of the component; otherwise deletion goes ahead without asking.
            bool streamUsesComponent = false;
            foreach (SStream s in data.Streams)
                if (UsesComponent(s, c))
                {
                    streamUsesComponent = true;
                    break;
                }
            if (streamUsesComponent)
            {
                if (MessageBox.Show(this, "Are you sure you want to delete the component \"" + c.Name + "\" ?\n" + 
                    "There are streams using this component.", "Delete Component", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            // All changes go into one UndoState, so a single undo restores both the component and
            // the stream amounts taken from it.
            UndoState us = new UndoState("Delete component");
            foreach (SStream s in data.Streams)
                if (UsesComponent(s, c))
                {
                    // Only streams that use the component get a StreamSetAction, created before
                    // their time points are changed; the component is then removed from every time
                    // point of such a stream.
                    us.AddAction(new StreamSetAction(s));
                    for (int i = 0; i < s.TimePointsCount; i++)
                        s.GetTimePoint(i).Components.Remove(c);
                }
            // Recording a ComponentAddAction lets undo put the deleted component back into the
            // list.
            us.AddAction(new ComponentAddAction(data, c));
            this._undoBuffer.AddUndo(us);
            data.Components.Remove(c);
            UpdateLists();
            // UpdateLists sets only namesList's selection, so the handler is called to bring the
            // dimension and factor lists and the button states into line with it.
            namesList_SelectedIndexChanged(namesList, e);
        }

        /// <summary>
        /// True when the stream holds some of the component at any of its time points.
        /// </summary>
        private bool UsesComponent(SStream s, SComponent c)
        {
            // Checks every time point; a component listed with an amount of 0 everywhere does not
            // count as used.
            for (int i = 0; i < s.TimePointsCount; i++)
                if (s.GetTimePoint(i).Components[c] != 0)
                    return true;
            return false;
        }

        /// <summary>
        /// The component's fields are only written when the dialog returns OK, with a factor that
        /// is a number and a name no other component has.
        /// </summary>
        private void modifyBtn_Click(object sender, System.EventArgs e)
        {
            // The validation order is factor first, then name; nothing is written to the component
            // or the undo buffer if either check fails.
            using (ModifyComponent mc = new ModifyComponent())
            {
                SComponent c = data.Components[namesList.SelectedIndex];
                mc.descriptionTx.Text = c.Name;
                mc.factorTx.Text = c.Factor.ToString();
                mc.dimensionTx.Text = c.Dimension;
                if (mc.ShowDialog() == DialogResult.OK)
                {
                    float factor;
                    if (!float.TryParse(mc.factorTx.Text, out factor))
                    {
                        MessageBox.Show(this, "Couldn't modify the component,\nThe factor is not a number.",
                            "Modify Component Error");
                        return;
                    }
                    // A name match that is the component itself is allowed, so the user can keep
                    // the current name and change only the other fields.
                    if (data.Components[mc.descriptionTx.Text] != null && data.Components[mc.descriptionTx.Text] != c)
                    {
                        MessageBox.Show(this, "Couldn't modify the component,\nA component with the same name already exists.",
                            "Modify Component Error");
                        return;
                    }
                    UndoState us = new UndoState("Modify component");
                    // The ComponentSetAction is created before name, dimension and factor are
                    // overwritten.
                    us.AddAction(new ComponentSetAction(c));
                    this._undoBuffer.AddUndo(us);
                    c.Name = mc.descriptionTx.Text;
                    c.Dimension = mc.dimensionTx.Text;
                    c.Factor = factor;
                    UpdateLists();
                }
            }
        }

        /// <summary>
        /// Rebuilds all three lists in the order of data.Components so their rows stay aligned,
        /// then restores the selection. The previous index is kept while it is still in range,
        /// otherwise the last row is chosen. For example, with 3 rows and row 2 selected, a delete
        /// leaves 2 rows; since 2 is not below 2, row 1 gets selected. With nothing selected (-1)
        /// the index stays -1, and an empty list also ends at -1.
        /// </summary>
        private void UpdateLists()
        {
            int selectedItem = this.namesList.SelectedIndex;
        
            namesList.Items.Clear();
            dimensionLB.Items.Clear();
            factorLB.Items.Clear();
            foreach (SComponent c in data.Components)
            {
                this.namesList.Items.Add(c.Name);
                this.dimensionLB.Items.Add(c.Dimension);
                this.factorLB.Items.Add(c.Factor);
            }

            if (selectedItem < namesList.Items.Count)
                namesList.SelectedIndex = selectedItem;
            else
                namesList.SelectedIndex = namesList.Items.Count - 1;
        }

        /// <summary>
        /// Wired to all three list boxes (to factorLB through two events), so it reads the index
        /// from whichever list raised it and copies that index to every list. Modify and Delete are
        /// enabled only while a row is selected.
        /// </summary>
        private void namesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int selectedIndex = ((ListBox)sender).SelectedIndex;
            namesList.SelectedIndex = selectedIndex;
            dimensionLB.SelectedIndex = selectedIndex;
            factorLB.SelectedIndex = selectedIndex;
            if (selectedIndex != -1)
            {
                modifyBtn.Enabled = true;
                deleteBtn.Enabled = true;
            }
            else
            {
                modifyBtn.Enabled = false;
                deleteBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Here the name check comes before the factor check, the reverse of modifyBtn_Click; on
        /// either failure nothing is added.
        /// </summary>
        private void addBtn_Click(object sender, System.EventArgs e)
        {
            using (AddComponent dialog = new AddComponent())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (data.Components[dialog.descriptionTx.Text] != null)
                    {
                        MessageBox.Show(this, "Could't add the component,\nA component with the same name already exists.",
                            "Add Component Error");
                        return;
                    }
                    float factor;
                    if (!float.TryParse(dialog.factorTx.Text, out factor))
                    {
                        MessageBox.Show(this, "Couldn't add the component,\nThe factor is not a number.",
                            "Add Component Error");
                        return;
                    }
                    SComponent c = new SComponent();
                    c.Name = dialog.descriptionTx.Text;
                    c.Dimension = dialog.dimensionTx.Text;
                    c.Factor = factor;
                    // The new component is appended first and its ComponentDeleteAction recorded
                    // after, so undo removes it again.
                    data.Components.Add(c);
                    UndoState us = new UndoState("Add component");
                    us.AddAction(new ComponentDeleteAction(data, c));
                    this._undoBuffer.AddUndo(us);
                    UpdateLists();
                }
            }
        }

        /// <summary>
        /// Must be used to show the dialog, because the data and undo buffer have to be set before
        /// the VisibleChanged rebuild runs; returns the ShowDialog result, which the Close button
        /// makes Cancel.
        /// </summary>
        public DialogResult EditComponents(IWin32Window owner, UndoBuffer undoBuffer, DiagramData diagramData)
        {
            data = diagramData;
            _undoBuffer = undoBuffer;
            return ShowDialog(owner);
        }

        /// <summary>
        /// Rebuilds on both showing and hiding, so the lists always reflect data as it stands.
        /// </summary>
        private void ShowComponents_VisibleChanged(object sender, System.EventArgs e)
        {
            UpdateLists();
        }

        /// <summary>
        /// Shared by all three list boxes; the guard skips double-clicks when no row is selected,
        /// since modifyBtn_Click indexes by the selection.
        /// </summary>
        private void namesList_DoubleClick(object sender, System.EventArgs e)
        {
            if (namesList.SelectedIndex == -1) return;
            modifyBtn_Click(sender, e);
        }

        /// <summary>
        /// Runs only when the OS version is at least 5.1 and a .manifest file sits next to the
        /// executable. It then gives System flat style to controls whose immediate base type is
        /// ButtonBase, such as Button, and passes every top-level control to
        /// Util.RecursivelyFormatForWinXP.
        /// </summary>
        private void ShowComponents_Load(object sender, System.EventArgs e)
        {
            //disable flat style if manifest file is present (staying with XP style)
            if (Environment.OSVersion.Version >= new Version(5, 1) & System.IO.File.Exists(System.Windows.Forms.Application.ExecutablePath + ".manifest"))
            {
                for (Int32 i = 0; i <= (this.Controls.Count - 1); i++)
                {
                    if (this.Controls[i].GetType().BaseType == typeof(ButtonBase))
                    {
                        ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
                    }
                    Util.RecursivelyFormatForWinXP(this.Controls[i]);
                }
            }
        }

	}
}

/*
 * A modal dialog lists the diagram's nodes by name and lets the user modify one through NodeEdit
 * or delete it. Deleting a node also deletes every stream attached to it, all recorded in one
 * undoable step. EditNodes sets the data and undo buffer and then shows the dialog. Each time the
 * dialog becomes visible the list is rebuilt in data.Nodes order, so a row index is also the
 * node's index there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	public class ShowNodes : System.Windows.Forms.Form
	{
        /// <summary>
        /// Diagram being edited; set by EditNodes before the dialog is shown.
        /// </summary>
        private DiagramData data;
        private UndoBuffer _undoBuffer;
        private System.Windows.Forms.Button modifyBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.ListBox namesList;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ShowNodes()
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
            this.namesList = new System.Windows.Forms.ListBox();
            this.modifyBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // namesList
            // 
            this.namesList.Location = new System.Drawing.Point(16, 40);
            this.namesList.Name = "namesList";
            this.namesList.Size = new System.Drawing.Size(168, 186);
            this.namesList.TabIndex = 0;
            this.namesList.SelectedIndexChanged += new System.EventHandler(this.namesList_SelectedIndexChanged);
            // 
            // modifyBtn
            // 
            this.modifyBtn.Enabled = false;
            this.modifyBtn.Location = new System.Drawing.Point(200, 40);
            this.modifyBtn.Name = "modifyBtn";
            this.modifyBtn.TabIndex = 1;
            this.modifyBtn.Text = "&Modify";
            this.modifyBtn.Click += new System.EventHandler(this.modifyBtn_Click);
            // 
            // deleteBtn
            // 
            this.deleteBtn.Enabled = false;
            this.deleteBtn.Location = new System.Drawing.Point(200, 80);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.TabIndex = 2;
            this.deleteBtn.Text = "&Delete";
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(200, 200);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.TabIndex = 3;
            this.closeBtn.Text = "&Close";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Nodes";
            // 
            // ShowNodes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.closeBtn;
            this.ClientSize = new System.Drawing.Size(280, 240);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.modifyBtn);
            this.Controls.Add(this.namesList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowNodes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nodes";
            this.Load += new System.EventHandler(this.ShowNodes_Load);
            this.VisibleChanged += new System.EventHandler(this.ShowNodes_VisibleChanged);
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// Editing and its undo recording happen inside NodeEdit. Afterwards only the selected
        /// row's text is refreshed from the node's possibly renamed Name.
        /// </summary>
        private void modifyBtn_Click(object sender, System.EventArgs e)
        {
            NodeEdit dialog = new NodeEdit();
            dialog.EditNode(this, _undoBuffer, data.Nodes[namesList.SelectedIndex], data);
            dialog.Dispose();
            namesList.Items[namesList.SelectedIndex] = data.Nodes[namesList.SelectedIndex].Name;
        }

        private void deleteBtn_Click(object sender, System.EventArgs e)
        {
            SNode node = data.Nodes[namesList.SelectedIndex];
            if (MessageBox.Show(this, "Are you sure you want to delete the node \"" + node.Name + "\" ?\nAll connected streams will be deleted",
                "Delete Node", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Input and output streams are gathered into a separate list first, so the removal
            // loop below walks this copy rather than the node's own stream collections.
            ArrayList toRemove = new ArrayList();

            UndoState us = new UndoState("Delete node");
            foreach (SStream s in node.InputStreams)
                toRemove.Add(s);
            foreach (SStream s in node.OutputStreams)
                toRemove.Add(s);

            // Each stream gets a StreamAddAction for undo, then is removed from the diagram and
            // detached from both of its nodes.
            foreach (SStream s in toRemove)
            {
                us.AddAction(new StreamAddAction(data, s));
                data.Streams.Remove(s);
                s.StartNode = null;
                s.EndNode = null;
            }
            // The node's own undo action is added last, and the single UndoState is pushed before
            // the node is removed.
            us.AddAction(new NodeAddAction(data, node));
            this._undoBuffer.AddUndo(us);

            data.Nodes.Remove(node);
            UpdateNodesList();
        }

        private void UpdateNodesList()
        {
            this.namesList.Items.Clear();
            foreach (SNode n in data.Nodes)
                namesList.Items.Add(n.Name);
        }

        public DialogResult EditNodes(IWin32Window owner, UndoBuffer undoBuffer, DiagramData diagramData)
        {
            _undoBuffer = undoBuffer;
            data = diagramData;
            return ShowDialog(owner);
        }

        /// <summary>
        /// Modify and Delete are enabled only while a row is selected, because both handlers index
        /// data.Nodes by the selection.
        /// </summary>
        private void namesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (namesList.SelectedIndex != -1)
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
        /// Runs only on showing: rebuilds the list, then resets the buttons to match whatever
        /// selection is left after the rebuild.
        /// </summary>
        private void ShowNodes_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                UpdateNodesList();
                namesList_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// When a manifest is present on OS version 5.1 or later, this sets System flat style on
        /// controls whose immediate base type is ButtonBase and formats each top-level control
        /// through Util.RecursivelyFormatForWinXP.
        /// </summary>
        private void ShowNodes_Load(object sender, System.EventArgs e)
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

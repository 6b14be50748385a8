/*
 * A modal dialog lists the diagram's streams by name and lets the user modify one through
 * StreamEdit or delete it with one undoable step. EditStreams sets the data and undo buffer and
 * then shows the dialog. Each time the dialog becomes visible the list is rebuilt in data.Streams
 * order, so a selected row index also indexes data.Streams. After each rebuild the buttons stay
 * disabled until a row is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	public class ShowStreams : System.Windows.Forms.Form
    {
        /// <summary>
        /// Diagram being edited; set by EditStreams before the dialog is shown.
        /// </summary>
        private DiagramData data;
        private UndoBuffer _undoBuffer;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.Button modifyBtn;
        private System.Windows.Forms.ListBox namesList;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ShowStreams()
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
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Streams";
            // 
            // closeBtn
            // 
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(200, 200);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.TabIndex = 8;
            this.closeBtn.Text = "&Close";
            // 
            // deleteBtn
            // 
            this.deleteBtn.Enabled = false;
            this.deleteBtn.Location = new System.Drawing.Point(200, 80);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.TabIndex = 7;
            this.deleteBtn.Text = "&Delete";
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // modifyBtn
            // 
            this.modifyBtn.Enabled = false;
            this.modifyBtn.Location = new System.Drawing.Point(200, 40);
            this.modifyBtn.Name = "modifyBtn";
            this.modifyBtn.TabIndex = 6;
            this.modifyBtn.Text = "&Modify";
            this.modifyBtn.Click += new System.EventHandler(this.modifyBtn_Click);
            // 
            // namesList
            // 
            this.namesList.Location = new System.Drawing.Point(16, 40);
            this.namesList.Name = "namesList";
            this.namesList.Size = new System.Drawing.Size(168, 186);
            this.namesList.TabIndex = 5;
            this.namesList.SelectedIndexChanged += new System.EventHandler(this.namesList_SelectedIndexChanged);
            // 
            // ShowStreams
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.closeBtn;
            this.ClientSize = new System.Drawing.Size(288, 238);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.modifyBtn);
            this.Controls.Add(this.namesList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowStreams";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Show";
            this.Load += new System.EventHandler(this.ShowStreams_Load);
            this.VisibleChanged += new System.EventHandler(this.ShowStreams_VisibleChanged);
            this.ResumeLayout(false);

        }
		#endregion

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
        /// After the rebuild no row is selected, so both buttons are turned off directly to match.
        /// </summary>
        private void UpdateStreamsList()
        {
            namesList.Items.Clear();
            foreach (SStream s in data.Streams)
                namesList.Items.Add(s.Name);
            modifyBtn.Enabled = false;
            deleteBtn.Enabled = false;
        }

        /// <summary>
        /// StreamEdit does the editing and its undo recording. Afterwards only the selected row's
        /// text is updated from the stream's current Name.
        /// </summary>
        private void modifyBtn_Click(object sender, System.EventArgs e)
        {
            StreamEdit dialog = new StreamEdit();
            dialog.EditStream(this, _undoBuffer, data.Streams[namesList.SelectedIndex], data);
            dialog.Dispose();
            namesList.Items[namesList.SelectedIndex] = data.Streams[namesList.SelectedIndex].Name;
        }

        private void deleteBtn_Click(object sender, System.EventArgs e)
        {
            SStream stream = data.Streams[namesList.SelectedIndex];
            if (MessageBox.Show(this, "Are you sure you want to delete the stream \"" + stream.Name + "\" ?",
                "Delete Stream", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The StreamAddAction is recorded and pushed before the stream is detached from its
            // nodes and removed, so one undo brings it back.
            UndoState us = new UndoState("Delete stream");
            us.AddAction(new StreamAddAction(data, stream));
            this._undoBuffer.AddUndo(us);
            stream.StartNode = null;
            stream.EndNode = null;
            data.Streams.Remove(stream);
            // The full rebuild clears the selection and disables Modify and Delete.
            UpdateStreamsList();
        }

        /// <summary>
        /// Must be used to open the dialog, because the VisibleChanged rebuild reads data.Streams.
        /// </summary>
        public DialogResult EditStreams(IWin32Window owner, UndoBuffer undoBuffer, DiagramData diagramData)
        {
            _undoBuffer = undoBuffer;
            data = diagramData;
            return ShowDialog(owner);
        }

        /// <summary>
        /// Rebuilds only when the dialog is shown, not when it is hidden.
        /// </summary>
        private void ShowStreams_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
                UpdateStreamsList();
        }

        /// <summary>
        /// On OS version 5.1 or later with a .manifest next to the executable, this sets System
        /// flat style on controls whose immediate base type is ButtonBase and formats each
        /// top-level control through Util.RecursivelyFormatForWinXP.
        /// </summary>
        private void ShowStreams_Load(object sender, System.EventArgs e)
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

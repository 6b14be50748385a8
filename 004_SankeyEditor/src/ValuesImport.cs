/*
 * Shows a fixed dialog whose three buttons each store an ImportTimeType choice and close it with
 * OK. The caller shows it modally, checks for OK, then reads the choice through TimeType.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SankeyEditor {
    public class ValuesImport : Form {
        private Button button1;
        private Button button2;
        private Button button3;
        private Container components = null;
        /// <summary>
        /// Starts as Current, so TimeType reports Current if the dialog closes without a button
        /// press.
        /// </summary>
        private ImportTimeType timeType = ImportTimeType.Current;

        public ValuesImport() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(16, 16);
            this.button1.Name = "button1";
            this.button1.Size = new Size(288, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Import values into current time";
            this.button1.Click += new EventHandler(button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(16, 48);
            this.button2.Name = "button2";
            this.button2.Size = new Size(288, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Import values into the saved time";
            this.button2.Click += new EventHandler(button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(16, 80);
            this.button3.Name = "button3";
            this.button3.Size = new Size(288, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Import values into a new time point with the saved time";
            this.button3.Click += new EventHandler(button3_Click);
            // 
            // ValuesImport
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(320, 118);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValuesImport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import Values";
            this.ResumeLayout(false);
        }

        private void button1_Click(object sender, EventArgs e) {
            timeType = ImportTimeType.Current;
            // Setting DialogResult closes a modal form, so timeType is already stored when the
            // caller resumes.
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e) {
            timeType = ImportTimeType.SavedTime;
            DialogResult = DialogResult.OK;
        }

        private void button3_Click(object sender, EventArgs e) {
            timeType = ImportTimeType.NewTimePoint;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Read-only view of the chosen import mode.
        /// </summary>
        public ImportTimeType TimeType {
            get {
                return timeType;
            }
        }
    }
}

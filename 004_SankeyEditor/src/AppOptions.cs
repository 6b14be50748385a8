/*
 * Provides the application options dialog, which holds the database connection settings and the
 * editor behaviour settings on two tabs. On load it fills the server and database boxes from
 * MDIMain's static values and the server list from DBGrep.SqlLocator. Editing any connection field
 * sets dbModified, and the OK handler then tests the connection before it closes the dialog. The
 * database list is filled again when the server box loses focus or when the database box is
 * entered with fewer than two items. The create button runs an embedded SQL script against master
 * and then refreshes that list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Reflection;
using System.IO;

namespace SankeyEditor
{
	/// <summary>
	/// Summary description for AppOptions.
	/// </summary>
	public class AppOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.RadioButton modifyAskRb;
		internal System.Windows.Forms.RadioButton modifyNotAskRb;
		public System.Windows.Forms.ComboBox serversComboBox;
		public System.Windows.Forms.ComboBox databasesComboBox;
		public System.Windows.Forms.TextBox dbUserNameTxt;
		public System.Windows.Forms.TextBox dbPasswordTxt;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.RadioButton windowsRB;
		public System.Windows.Forms.RadioButton userRB;
		private System.Windows.Forms.TabControl tabControl1;
		public System.Windows.Forms.CheckBox showStreamMarkCB;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.CheckBox exportControlCenterCB;
		public System.Windows.Forms.TextBox controlCenterTxt;
		private System.Windows.Forms.Button butControlCenterBrowse;
		private System.Windows.Forms.OpenFileDialog browseContCenterDlg;
		private System.Windows.Forms.Button btnCreateDb;
		/// <summary>
		/// Set by the TextChanged handlers of the server, database, user name and password fields,
		/// and cleared whenever the form's visibility changes, so only edits made while the dialog
		/// is shown trigger the connection test on OK.
		/// </summary>
		private bool dbModified=false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AppOptions()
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
				if(components != null)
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
            this.label2 = new System.Windows.Forms.Label();
            this.dbUserNameTxt = new System.Windows.Forms.TextBox();
            this.dbPasswordTxt = new System.Windows.Forms.TextBox();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.userRB = new System.Windows.Forms.RadioButton();
            this.windowsRB = new System.Windows.Forms.RadioButton();
            this.databasesComboBox = new System.Windows.Forms.ComboBox();
            this.serversComboBox = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.butControlCenterBrowse = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.controlCenterTxt = new System.Windows.Forms.TextBox();
            this.exportControlCenterCB = new System.Windows.Forms.CheckBox();
            this.showStreamMarkCB = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.modifyNotAskRb = new System.Windows.Forms.RadioButton();
            this.modifyAskRb = new System.Windows.Forms.RadioButton();
            this.browseContCenterDlg = new System.Windows.Forms.OpenFileDialog();
            this.btnCreateDb = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Database Server";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 160);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "Database Name";
            // 
            // dbUserNameTxt
            // 
            this.dbUserNameTxt.Enabled = false;
            this.dbUserNameTxt.Location = new System.Drawing.Point(120, 104);
            this.dbUserNameTxt.Name = "dbUserNameTxt";
            this.dbUserNameTxt.Size = new System.Drawing.Size(160, 20);
            this.dbUserNameTxt.TabIndex = 4;
            this.dbUserNameTxt.Text = "";
            this.dbUserNameTxt.TextChanged += new System.EventHandler(this.dbField_TextChanged);
            // 
            // dbPasswordTxt
            // 
            this.dbPasswordTxt.Enabled = false;
            this.dbPasswordTxt.Location = new System.Drawing.Point(120, 128);
            this.dbPasswordTxt.Name = "dbPasswordTxt";
            this.dbPasswordTxt.PasswordChar = '*';
            this.dbPasswordTxt.Size = new System.Drawing.Size(160, 20);
            this.dbPasswordTxt.TabIndex = 5;
            this.dbPasswordTxt.Text = "";
            this.dbPasswordTxt.TextChanged += new System.EventHandler(this.dbField_TextChanged);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(192, 272);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(104, 24);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "Cancel";
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.okBtn.Location = new System.Drawing.Point(48, 272);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(96, 24);
            this.okBtn.TabIndex = 7;
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(328, 256);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.Enter += new System.EventHandler(this.tabControl1_Enter);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnCreateDb);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.userRB);
            this.tabPage1.Controls.Add(this.windowsRB);
            this.tabPage1.Controls.Add(this.databasesComboBox);
            this.tabPage1.Controls.Add(this.serversComboBox);
            this.tabPage1.Controls.Add(this.dbUserNameTxt);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.dbPasswordTxt);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(320, 230);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Database";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(40, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Password";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(40, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "User Name";
            // 
            // userRB
            // 
            this.userRB.Location = new System.Drawing.Point(16, 72);
            this.userRB.Name = "userRB";
            this.userRB.Size = new System.Drawing.Size(232, 24);
            this.userRB.TabIndex = 3;
            this.userRB.Text = "Use a specific user name and password";
            this.userRB.CheckedChanged += new System.EventHandler(this.userRB_CheckedChanged);
            // 
            // windowsRB
            // 
            this.windowsRB.Checked = true;
            this.windowsRB.Location = new System.Drawing.Point(16, 48);
            this.windowsRB.Name = "windowsRB";
            this.windowsRB.Size = new System.Drawing.Size(184, 24);
            this.windowsRB.TabIndex = 2;
            this.windowsRB.TabStop = true;
            this.windowsRB.Text = "Use Windows user";
            // 
            // databasesComboBox
            // 
            this.databasesComboBox.Location = new System.Drawing.Point(136, 160);
            this.databasesComboBox.Name = "databasesComboBox";
            this.databasesComboBox.Size = new System.Drawing.Size(144, 21);
            this.databasesComboBox.TabIndex = 6;
            this.databasesComboBox.Text = "comboBox2";
            this.databasesComboBox.TextChanged += new System.EventHandler(this.dbField_TextChanged);
            this.databasesComboBox.Enter += new System.EventHandler(this.databasesComboBox_Enter);
            // 
            // serversComboBox
            // 
            this.serversComboBox.Location = new System.Drawing.Point(136, 16);
            this.serversComboBox.Name = "serversComboBox";
            this.serversComboBox.Size = new System.Drawing.Size(144, 21);
            this.serversComboBox.TabIndex = 1;
            this.serversComboBox.TextChanged += new System.EventHandler(this.dbField_TextChanged);
            this.serversComboBox.Leave += new System.EventHandler(this.serversComboBox_Leave);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.showStreamMarkCB);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(320, 214);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Behaviour";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.butControlCenterBrowse);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.controlCenterTxt);
            this.groupBox2.Controls.Add(this.exportControlCenterCB);
            this.groupBox2.Location = new System.Drawing.Point(8, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 72);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Flash Export";
            // 
            // butControlCenterBrowse
            // 
            this.butControlCenterBrowse.Enabled = false;
            this.butControlCenterBrowse.Location = new System.Drawing.Point(240, 45);
            this.butControlCenterBrowse.Name = "butControlCenterBrowse";
            this.butControlCenterBrowse.Size = new System.Drawing.Size(56, 21);
            this.butControlCenterBrowse.TabIndex = 3;
            this.butControlCenterBrowse.Text = "Browse";
            this.butControlCenterBrowse.Click += new System.EventHandler(this.butControlCenterBrowse_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 16);
            this.label5.TabIndex = 2;
            this.label5.Text = "Control center file:";
            // 
            // controlCenterTxt
            // 
            this.controlCenterTxt.Enabled = false;
            this.controlCenterTxt.Location = new System.Drawing.Point(104, 45);
            this.controlCenterTxt.Name = "controlCenterTxt";
            this.controlCenterTxt.Size = new System.Drawing.Size(136, 20);
            this.controlCenterTxt.TabIndex = 1;
            this.controlCenterTxt.Text = "textBox1";
            // 
            // exportControlCenterCB
            // 
            this.exportControlCenterCB.Location = new System.Drawing.Point(8, 16);
            this.exportControlCenterCB.Name = "exportControlCenterCB";
            this.exportControlCenterCB.Size = new System.Drawing.Size(176, 24);
            this.exportControlCenterCB.TabIndex = 0;
            this.exportControlCenterCB.Text = "Export with control center";
            this.exportControlCenterCB.CheckedChanged += new System.EventHandler(this.exportControlCenterCB_CheckedChanged);
            // 
            // showStreamMarkCB
            // 
            this.showStreamMarkCB.Location = new System.Drawing.Point(16, 176);
            this.showStreamMarkCB.Name = "showStreamMarkCB";
            this.showStreamMarkCB.Size = new System.Drawing.Size(296, 32);
            this.showStreamMarkCB.TabIndex = 2;
            this.showStreamMarkCB.Text = "Mark streams with width above maximum width with dashed borders";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.modifyNotAskRb);
            this.groupBox1.Controls.Add(this.modifyAskRb);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 96);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Modify nodes / streams";
            // 
            // modifyNotAskRb
            // 
            this.modifyNotAskRb.Location = new System.Drawing.Point(8, 64);
            this.modifyNotAskRb.Name = "modifyNotAskRb";
            this.modifyNotAskRb.Size = new System.Drawing.Size(240, 24);
            this.modifyNotAskRb.TabIndex = 1;
            this.modifyNotAskRb.Text = "Don\'t ask";
            // 
            // modifyAskRb
            // 
            this.modifyAskRb.Location = new System.Drawing.Point(8, 24);
            this.modifyAskRb.Name = "modifyAskRb";
            this.modifyAskRb.Size = new System.Drawing.Size(288, 40);
            this.modifyAskRb.TabIndex = 0;
            this.modifyAskRb.Text = "After modifying a node / stream, ask whether to transfer modified parameters to o" +
                "ther nodes / streams.";
            // 
            // browseContCenterDlg
            // 
            this.browseContCenterDlg.Filter = "Control Center file (*.xml)|*.xml";
            // 
            // btnCreateDb
            // 
            this.btnCreateDb.Location = new System.Drawing.Point(48, 192);
            this.btnCreateDb.Name = "btnCreateDb";
            this.btnCreateDb.Size = new System.Drawing.Size(224, 23);
            this.btnCreateDb.TabIndex = 10;
            this.btnCreateDb.Text = "Create a New Sankey Database...";
            this.btnCreateDb.Click += new System.EventHandler(this.btnCreateDb_Click);
            // 
            // AppOptions
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(346, 304);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Application Options";
            this.Load += new System.EventHandler(this.AppOptions_Load);
            this.VisibleChanged += new System.EventHandler(this.AppOptions_VisibleChanged);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}
			/// <summary>
			/// Returns true if the connection opens, or if it fails and the user answers No to
			/// changing the settings, which keeps them anyway. Returns false only when the user
			/// chooses to edit, so the dialog stays open.
			/// </summary>
			private bool TestDbConnection()
			{
				SqlConnection tmpConnection = new SqlConnection();
			// With windowsRB checked, the Windows-user flag is passed along with the typed user
			// name and password, and CreateConnectionString chooses between them.
			tmpConnection.ConnectionString=DBGrep.SqlLocator.CreateConnectionString(serversComboBox.Text,databasesComboBox.Text,dbUserNameTxt.Text,dbPasswordTxt.Text,windowsRB.Checked);
				try
				{
					tmpConnection.Open();
				}
				catch (SqlException e)
				{
					string msg;
					// Only the first error's number is checked: 17 and 4060 get the messages
					// written here, and any other number shows the exception text.
					if(e.Errors[0].Number==17)
						msg="The server \""+serversComboBox.Text+"\" doesn't exist or access is denied";
					else if(e.Errors[0].Number==4060)
						msg="Couldn't open database \""+databasesComboBox.Text+"\"";
					else
						msg="Couldn't open the specified database, with the following error:\n"+e.Message;
					tmpConnection.Close();
					if(MessageBox.Show(this,msg+"\nDo you want to change it?","Application Options",MessageBoxButtons.YesNo,MessageBoxIcon.Error)==DialogResult.No)
						return true;
					else
						return false;
				}
				tmpConnection.Close();
				return true;
			}

		/// <summary>
		/// Unlike cancelBtn, okBtn has no DialogResult set in the designer, so the dialog closes
		/// only when this handler sets it after a passed or skipped test.
		/// </summary>
		private void okBtn_Click(object sender, System.EventArgs e)
		{
			if(dbModified)
			{
				if(!TestDbConnection())
					return;
			}
			this.DialogResult=DialogResult.OK;
		}

		private void AppOptions_VisibleChanged(object sender, System.EventArgs e)
		{
			dbModified=false;
		}

		private void dbField_TextChanged(object sender, System.EventArgs e)
		{
			dbModified=true;
		}

		private void AppOptions_Load(object sender, System.EventArgs e)
		{
			int i;
			// The if covers only the for loop. Only top-level controls are checked against
			// ButtonBase; nested controls are styled by Util.RecursivelyFormatForWinXP.
			if (Environment.OSVersion.Version >= new Version(5, 1) && File.Exists(Application.ExecutablePath + ".manifest"))
			for (i=0; i<this.Controls.Count; i++)
			{
				if (Controls[i].GetType().BaseType==typeof(ButtonBase))
					((ButtonBase)this.Controls[i]).FlatStyle=FlatStyle.System;
				Util.RecursivelyFormatForWinXP(this.Controls[i]);
			}
			serversComboBox.Text=MDIMain.serverName;
			databasesComboBox.Text=MDIMain.dbName;
			string[] servers=DBGrep.SqlLocator.GetServers();
			// When GetServers returns null, the designer's item list is kept, and the server text
			// typed or loaded stays as it was.
			if (servers!=null)
			{
				serversComboBox.Items.Clear();
				serversComboBox.Items.AddRange(servers);
			}
		}

		private void userRB_CheckedChanged(object sender, System.EventArgs e)
		{
			dbUserNameTxt.Enabled=userRB.Checked;
			dbPasswordTxt.Enabled=userRB.Checked;
		}

		private void serversComboBox_Leave(object sender, System.EventArgs e)
		{
			FillDatabases();
		}

		/// <summary>
		/// The list is cleared first, so a null result from GetDataBases leaves the box empty. With
		/// Windows authentication, null credentials are passed instead of the text fields.
		/// </summary>
		private void FillDatabases()
		{
			databasesComboBox.Items.Clear();
			string[] tmpList;
			if(windowsRB.Checked)
				tmpList=DBGrep.SqlLocator.GetDataBases(serversComboBox.Text,null,null);
			else
				tmpList=DBGrep.SqlLocator.GetDataBases(serversComboBox.Text,dbUserNameTxt.Text,dbPasswordTxt.Text);
			if(tmpList==null)
				return;
			databasesComboBox.Items.AddRange(tmpList);
		}

		private void tabControl1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void databasesComboBox_Enter(object sender, System.EventArgs e)
		{
			// A list with zero or one item is fetched again each time the box gains focus, so a
			// server that earlier returned nothing is retried.
			if(databasesComboBox.Items.Count<2)
				FillDatabases();
		}

		private void exportControlCenterCB_CheckedChanged(object sender, System.EventArgs e)
		{
			bool isEnabled=exportControlCenterCB.Checked;
			controlCenterTxt.Enabled=isEnabled;
			butControlCenterBrowse.Enabled=isEnabled;
		}

		private void butControlCenterBrowse_Click(object sender, System.EventArgs e)
		{
			if(browseContCenterDlg.ShowDialog(this)!=DialogResult.OK)
				return;
			controlCenterTxt.Text=browseContCenterDlg.FileName;
		}

		/// <summary>
		/// Shows the name dialog again until the user cancels or gives a name that has none of ; '
		/// " [ ] or "--" and is not an exact match for an item already in the database list.
		/// </summary>
		private void btnCreateDb_Click(object sender, System.EventArgs e)
		{
			
			DlgEnterDbName dlgName=new DlgEnterDbName();
			dlgName.DestFolderTxt.Text=Directory.GetCurrentDirectory();
			
			string dbName="";
			while(true)
			{
				if(dlgName.ShowDialog(this)!=DialogResult.OK)
				{
					dlgName.Dispose();
					return;
				}
				dbName=dlgName.DbNameTxt.Text;
				if(dbName.IndexOfAny(new char[]{';','\'','"','[',']'})>=0 || dbName.IndexOf("--")>=0)
				{
					MessageBox.Show(this,"The database name '"+dbName+"' contains invalid characters");
					continue;
				}
				if(!databasesComboBox.Items.Contains(dbName))
					break;
				MessageBox.Show(this,"A database with the name '"+dbName+"' already exists");
			}

			string destFolder=dlgName.DestFolderTxt.Text;
			dlgName.Dispose();
			//create new database
			SqlConnection tmpConnection = new SqlConnection();
			// The database is created through master, using the same credentials and the same
			// authentication choice as the connection test.
			tmpConnection.ConnectionString=DBGrep.SqlLocator.CreateConnectionString(serversComboBox.Text,"master",dbUserNameTxt.Text,dbPasswordTxt.Text,windowsRB.Checked);
				try
				{
					tmpConnection.Open();
					string sql="";
					// The embedded create.sql script has its placeholders replaced. With folder
					// C:\Data and name Foo, #dbfname becomes C:\Data\Foo_Data.MDF, with any single
					// quotes in the path doubled.
					StreamReader strmRdr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("SankeyEditor.create.sql")); 
					sql=strmRdr.ReadToEnd();
					strmRdr.Close();
					sql=sql.Replace("#dbname",dbName);
					sql=sql.Replace("#dbfname",Path.Combine(destFolder,dbName+"_Data.MDF").Replace("'","''"));
					sql=sql.Replace("#dblogfname",Path.Combine(destFolder,dbName+"_log.LDF").Replace("'","''"));

					SqlCommand cmd= new SqlCommand();
					cmd.Connection=tmpConnection;
					// Each piece between semicolons is run as its own command.
					string[] statements=sql.Split(';');
					foreach (string statement in statements)
					{
						
						cmd.CommandText =statement;
						cmd.ExecuteNonQuery();
					}
					
				}
				catch (SqlException ex)
				{
					MessageBox.Show(this,"Couldn't create the database with the error message:\n"+ex.Message);
					tmpConnection.Close();
					
					return;
				}
				catch
				{
					// Non-SQL errors show this generic message, then fall through to close the
					// connection and refresh the list, while a SqlException returns before that.
					MessageBox.Show(this,"Error in creating the new database");
				}
			tmpConnection.Close();

			// Reloads the list so the new database can be picked and counts as a duplicate on a
			// later create.
			FillDatabases();

		}
	}
}

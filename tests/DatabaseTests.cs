using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DBGrep;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The SQL Server stand-in (stubs/sqlserver/tds_server.py) on a free port, with an empty data
	/// folder, for the whole test class.
	/// </summary>
	public class SqlServerFixture : IDisposable
	{
		public const string User = "sa";
		public const string Password = "Sankey-Test1";
		/// <summary>The server name as the options dialog takes it: "127.0.0.1,port".</summary>
		public readonly string Server;
		public readonly string DataFolder;
		private Process process;

		public SqlServerFixture()
		{
			string root = TestHelpers.RepoRoot();
			DataFolder = Path.Combine(Path.GetTempPath(), "DatabaseTests-" + Guid.NewGuid().ToString("N"));
			ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "sqlserver", "tds_server.py")
				+ "\" --port 0 --data \"" + DataFolder + "\" --user " + User + " --password " + Password);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			process = Process.Start(info);
			string line = process.StandardOutput.ReadLine();
			Server = "127.0.0.1," + line.Substring(line.LastIndexOf(':') + 1);
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
			Directory.Delete(DataFolder, true);
		}
	}

	/// <summary>
	/// The database jobs: the options dialog's database list, connection test and database
	/// creation, and loading diagrams from the database, against the SQL Server stand-in.
	/// </summary>
	public class DatabaseTests : IClassFixture<SqlServerFixture>
	{
		private SqlServerFixture server;

		public DatabaseTests(SqlServerFixture server)
		{
			this.server = server;
		}

		private string newDbName;
		private ArrayList listed = new ArrayList();

		/// <summary>The new database dialog gets newDbName in the server's data folder.</summary>
		private void EnterDbName(Form form)
		{
			((DlgEnterDbName)form).DbNameTxt.Text = newDbName;
			((DlgEnterDbName)form).DestFolderTxt.Text = server.DataFolder;
			form.DialogResult = DialogResult.OK;
		}

		/// <summary>The diagram chooser has every diagram checked; their names go to listed.</summary>
		private void ChooseAllDiagrams(Form form)
		{
			CheckedListBox list = ((DbDiagramChoose)form).DiagramsLB;
			for (int i = 0; i < list.Items.Count; i++)
			{
				listed.Add(list.Items[i]);
				list.SetItemChecked(i, true);
			}
			form.DialogResult = DialogResult.OK;
		}

		/// <summary>The editor's database settings, as the options dialog leaves them for SQL authentication.</summary>
		private void UseDatabase(string dbName)
		{
			MDIMain.serverName = server.Server;
			MDIMain.dbName = dbName;
			MDIMain.dbUserName = SqlServerFixture.User;
			MDIMain.dbPassword = SqlServerFixture.Password;
			MDIMain.dbWindowsAuthentication = false;
		}

		/// <summary>The options dialog filled from the settings as menuAppOptions_Click does, shown.</summary>
		private static AppOptions ShowOptions()
		{
			AppOptions options = new AppOptions();
			options.serversComboBox.Text = MDIMain.serverName;
			options.databasesComboBox.Text = MDIMain.dbName;
			options.dbUserNameTxt.Text = MDIMain.dbUserName;
			options.dbPasswordTxt.Text = MDIMain.dbPassword;
			options.windowsRB.Checked = MDIMain.dbWindowsAuthentication;
			options.userRB.Checked = !MDIMain.dbWindowsAuthentication;
			options.Show();
			return options;
		}

		/// <summary>Creates the database with "Create a New Sankey Database..." of the options dialog.</summary>
		private ArrayList CreateDatabase(AppOptions options, string dbName)
		{
			newDbName = dbName;
			using (DialogDriver answerer = DialogDriver.Answering("DlgEnterDbName", new FormAction(this.EnterDbName)))
			{
				TestHelpers.Click(options, "btnCreateDb_Click");
				answerer.Done();
				return answerer.Messages;
			}
		}

		/// <summary>Stores the test diagram in the database the settings name.</summary>
		private static void StoreDiagram(string name)
		{
			string fileName = EditorTests.WriteTestDiagram();
			using (SqlConnection con = new SqlConnection(MDIMain.GetDbConnectionString()))
			{
				con.Open();
				SqlCommand command = new SqlCommand("INSERT INTO DIAGRAMS ([Name], [Xml]) VALUES (@name, @xml)", con);
				command.Parameters.Add(new SqlParameter("@name", name));
				command.Parameters.Add(new SqlParameter("@xml", File.ReadAllText(fileName)));
				command.ExecuteNonQuery();
			}
			File.Delete(fileName);
		}

		[Fact]
		public void CreatedDatabaseIsListedByTheServer()
		{
			UseDatabase("master");
			using (AppOptions options = ShowOptions())
			{
				Assert.Empty(CreateDatabase(options, "Created"));
				Assert.True(options.databasesComboBox.Items.Contains("Created"));
			}
			Assert.Contains("Created", SqlLocator.GetDataBases(server.Server, SqlServerFixture.User, SqlServerFixture.Password));
		}

		[Fact]
		public void LoadFromDatabaseOpensAWindowPerCheckedDiagram()
		{
			UseDatabase("master");
			using (AppOptions options = ShowOptions())
				CreateDatabase(options, "Listed");
			// The test begins behind the licence check: the menu handler returns at once while
			// the program is unregistered, so it calls what the handler runs after the check.
			using (MDIMain main = EditorTests.ShowMain())
			using (DialogDriver answerer = DialogDriver.Answering("DbDiagramChoose", new FormAction(this.ChooseAllDiagrams)))
			{
				UseDatabase("Listed");
				main.LoadFromDatabase();
				Assert.Equal(new object[] { "There's no diagrams in the selected database" }, answerer.Messages.ToArray());

				StoreDiagram("Plant");
				StoreDiagram("Mill");
				main.LoadFromDatabase();
				Assert.Equal(new object[] { "Plant", "Mill" }, listed.ToArray());
				Assert.Equal(2, main.MdiChildren.Length);
				Assert.Equal(2, ((ChildWindow)main.MdiChildren[1]).data.Nodes.Count);
				answerer.Done();
			}
		}

		[Fact]
		public void OkReportsAnUnknownDatabaseAndAWrongPassword()
		{
			UseDatabase("master");
			using (AppOptions options = ShowOptions())
			using (DialogDriver answerer = DialogDriver.Answering(null, null))
			{
				options.databasesComboBox.Text = "Missing";
				TestHelpers.Click(options, "okBtn_Click");
				options.databasesComboBox.Text = "master";
				options.dbPasswordTxt.Text = "wrong";
				TestHelpers.Click(options, "okBtn_Click");

				Assert.Equal("Couldn't open database \"Missing\"\nDo you want to change it?", answerer.Messages[0]);
				// Mono's SqlException.Message repeats the server's text, so only its start is compared.
				Assert.StartsWith("Couldn't open the specified database, with the following error:\nLogin failed for user 'sa'.", (string)answerer.Messages[1]);
				Assert.Equal(DialogResult.None, options.DialogResult);
			}
		}
	}
}

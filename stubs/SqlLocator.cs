// Stands in for the DBGrep SQL server locator: builds SqlClient connection strings, lists the
// databases of a server and the SQL servers found on the network.
using System;
using System.Collections;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace DBGrep
{
	public class SqlLocator
	{
		public static string CreateConnectionString(string server, string database, string user,
			string password, bool windowsAuthentication)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = server;
			builder.InitialCatalog = database;
			if (windowsAuthentication)
				builder.IntegratedSecurity = true;
			else
			{
				builder.UserID = user;
				builder.Password = password;
			}
			return builder.ConnectionString;
		}

		/// <summary>
		/// Names of the server's databases, or null when it cannot connect. A null user logs in
		/// with Windows authentication.
		/// </summary>
		public static string[] GetDataBases(string server, string user, string password)
		{
			SqlConnection connection = new SqlConnection(
				CreateConnectionString(server, "master", user, password, user == null));
			try
			{
				connection.Open();
				SqlCommand command = new SqlCommand("SELECT name FROM master..sysdatabases ORDER BY name", connection);
				ArrayList names = new ArrayList();
				SqlDataReader reader = command.ExecuteReader();
				while (reader.Read())
					names.Add(reader.GetString(0));
				reader.Close();
				return (string[])names.ToArray(typeof(string));
			}
			catch
			{
				return null;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>The SQL servers that answer on the network, or null when none is found.</summary>
		public static string[] GetServers()
		{
			ArrayList names = new ArrayList();
			try
			{
				DataTable servers = SqlDataSourceEnumerator.Instance.GetDataSources();
				foreach (DataRow row in servers.Rows)
				{
					string name = row["ServerName"].ToString();
					if (row["InstanceName"].ToString() != "")
						name += "\\" + row["InstanceName"];
					names.Add(name);
				}
			}
			catch
			{
				// The enumerator is missing on some runtimes; then no server is found.
			}
			if (names.Count == 0)
				return null;
			return (string[])names.ToArray(typeof(string));
		}
	}
}

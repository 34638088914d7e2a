// Stand-in for the Jet OLE DB provider, which Mono does not have (its System.Data.OleDb throws
// NotImplementedException). Declares in System.Data.OleDb only the members that GateSetup calls,
// and does the work with SQLite through Mono.Data.Sqlite: the connection string's Data Source is
// the database file, made from Gates.sql beside it when it is missing.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection connection;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			string file = ((string)builder["Data Source"]).Replace('\\', '/');
			string script = Path.Combine(Path.GetDirectoryName(file), "Gates.sql");
			bool create = !File.Exists(file) && File.Exists(script);
			connection = new SqliteConnection("Data Source=" + file);
			if (create)
			{
				connection.Open();
				foreach (string sql in File.ReadAllText(script).Split(';'))
				{
					if (sql.Trim().Length > 0)
					{
						using (SqliteCommand cmd = new SqliteCommand(sql, connection))
						{
							cmd.ExecuteNonQuery();
						}
					}
				}
				connection.Close();
			}
		}

		public ConnectionState State
		{
			get { return connection.State; }
		}

		public void Open()
		{
			connection.Open();
		}

		public void Close()
		{
			connection.Close();
		}

		// As Jet answers: a maximum length for text columns only, DBNull for the others.
		public DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			DataTable tab = connection.GetSchema(collectionName, restrictionValues);
			if (tab.Columns.Contains("CHARACTER_MAXIMUM_LENGTH"))
			{
				tab.Columns["CHARACTER_MAXIMUM_LENGTH"].ReadOnly = false;
				foreach (DataRow row in tab.Rows)
				{
					string type = row["DATA_TYPE"].ToString().ToLower();
					if (!type.Contains("char") && !type.Contains("text"))
						row["CHARACTER_MAXIMUM_LENGTH"] = DBNull.Value;
				}
			}
			return tab;
		}
	}

	public class OleDbCommand : IDisposable
	{
		internal SqliteCommand command;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			command = new SqliteCommand(cmdText, connection.connection);
		}

		public string CommandText
		{
			get { return command.CommandText; }
			set { command.CommandText = value; }
		}

		public SqliteParameterCollection Parameters
		{
			get { return command.Parameters; }
		}

		public void Dispose()
		{
			command.Dispose();
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		SqliteDataAdapter adapter;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			adapter = new SqliteDataAdapter(selectCommand.command);
		}

		public int Fill(DataTable dataTable)
		{
			return adapter.Fill(dataTable);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return adapter.Fill(dataSet, srcTable);
		}

		public void Dispose()
		{
			adapter.Dispose();
		}
	}
}

// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement: only
// the members that DB and PB call, doing the work on SQLite files through Mono.Data.Sqlite.
// Compiled into DB and PB, so these types win over System.Data's.
using System.Collections;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { Char, VarChar, Integer }

	public class OleDbException : Exception
	{
		public OleDbException(string message, Exception inner) : base(message, inner) {}

		internal delegate T Work<T>();

		// Runs one database call, reporting SQLite's errors as the provider's.
		internal static T Run<T>(Work<T> work)
		{
			try { return work(); }
			catch (DbException e) { throw new OleDbException(e.Message, e); }
		}
	}

	public class OleDbConnection : IDisposable
	{
		private string connectionString;
		private SqliteConnection sqlite;

		public OleDbConnection() {}
		public OleDbConnection(string connectionString) { this.connectionString = connectionString; }

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; sqlite = null; }
		}

		// The file that "data source=" names, with backslashes as separators. As with Jet, a
		// missing file fails to open instead of being created.
		internal SqliteConnection Sqlite
		{
			get
			{
				if (sqlite != null) return sqlite;
				Match source = Regex.Match(connectionString ?? "", "data source=([^;]*)", RegexOptions.IgnoreCase);
				string file = source.Groups[1].Value.Trim().Replace('\\', '/');
				if (!File.Exists(file)) throw new OleDbException("Could not find file '" + file + "'.", null);
				sqlite = new SqliteConnection("Data Source=" + file);
				return sqlite;
			}
		}

		public void Open()
		{
			SqliteConnection connection = Sqlite;
			if (connection.State != ConnectionState.Open)
				OleDbException.Run(delegate { connection.Open(); return 0; });
		}

		public void Close()
		{
			if (sqlite != null) sqlite.Close();
		}

		public void Dispose()
		{
			if (sqlite != null) sqlite.Dispose();
			sqlite = null;
		}
	}

	public class OleDbParameter
	{
		internal string SourceColumn;
		internal object Value;
		private DataRowVersion sourceVersion = DataRowVersion.Current;

		public DataRowVersion SourceVersion
		{
			get { return sourceVersion; }
			set { sourceVersion = value; }
		}
	}

	public class OleDbParameterCollection
	{
		internal ArrayList List = new ArrayList();

		public OleDbParameter Add(string name, OleDbType type, int size, string sourceColumn)
		{
			OleDbParameter parameter = new OleDbParameter();
			parameter.SourceColumn = sourceColumn;
			List.Add(parameter);
			return parameter;
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter parameter = new OleDbParameter();
			parameter.Value = value;
			List.Add(parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		private string commandText;
		private OleDbConnection connection;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			this.commandText = cmdText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		// Jet binds parameters by position whether the text says ? or @name; SQLite binds
		// parameters without a name only to ?.
		internal SqliteCommand ToSqlite()
		{
			SqliteCommand command = new SqliteCommand(Regex.Replace(commandText, @"@\w+", "?"), connection.Sqlite);
			foreach (OleDbParameter parameter in parameters.List)
			{
				SqliteParameter sqliteParameter = new SqliteParameter();
				sqliteParameter.Value = parameter.Value;
				sqliteParameter.SourceColumn = parameter.SourceColumn;
				sqliteParameter.SourceVersion = parameter.SourceVersion;
				command.Parameters.Add(sqliteParameter);
			}
			return command;
		}

		public OleDbDataReader ExecuteReader()
		{
			return OleDbException.Run(delegate { return new OleDbDataReader(ToSqlite().ExecuteReader()); });
		}

		public int ExecuteNonQuery()
		{
			return OleDbException.Run(delegate { return ToSqlite().ExecuteNonQuery(); });
		}
	}

	public class OleDbDataReader
	{
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

		public bool Read() { return reader.Read(); }
		public int GetOrdinal(string name) { return reader.GetOrdinal(name); }
		public object GetValue(int ordinal) { return reader.GetValue(ordinal); }
		public string GetString(int ordinal) { return reader.GetString(ordinal); }
		// The date is kept as the text that the program wrote.
		public DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(reader.GetValue(ordinal)); }
		public void Close() { reader.Close(); }
	}

	public class OleDbDataAdapter
	{
		private OleDbCommand selectCommand;
		public OleDbCommand InsertCommand;
		public OleDbCommand UpdateCommand;
		public OleDbCommand DeleteCommand;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			selectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return OleDbException.Run(delegate { return new SqliteDataAdapter(selectCommand.ToSqlite()).Fill(dataSet, srcTable); });
		}

		// Sends the added, changed and deleted rows, each through its own command.
		public int Update(DataSet dataSet, string srcTable)
		{
			SqliteDataAdapter adapter = new SqliteDataAdapter();
			if (InsertCommand != null) adapter.InsertCommand = InsertCommand.ToSqlite();
			if (UpdateCommand != null) adapter.UpdateCommand = UpdateCommand.ToSqlite();
			if (DeleteCommand != null) adapter.DeleteCommand = DeleteCommand.ToSqlite();
			return OleDbException.Run(delegate { return adapter.Update(dataSet, srcTable); });
		}
	}
}

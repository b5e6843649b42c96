// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist here:
// Mono's own System.Data.OleDb only throws NotImplementedException. These classes are compiled
// into the Com assembly, so they win over Mono's (warning CS0436). They hold only the members
// the site calls and hand the work on to SQLite through Mono.Data.Sqlite, opening the file named
// by "Data Source=" in the connection string. Jet's ways kept: SELECT TOP n, whole numbers as
// Int32 (Jet's Long Integer), paged Fill, empty command text fails, dates sort as dates. The
// site's SQL uses none of the parameters it adds, so they are kept but not bound.
using System.Collections;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal SqliteConnection Sqlite;

		public OleDbConnection(string connectionString)
		{
			Match source = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
			Sqlite = new SqliteConnection("Data Source=" + source.Groups[1].Value + ";Default Timeout=30");
		}

		public void Open()
		{
			Sqlite.Open();
		}

		public void Close()
		{
			Sqlite.Close();
		}

		public void Dispose()
		{
			Sqlite.Dispose();
		}
	}

	public class OleDbParameter
	{
		public string ParameterName;
		public object Value;

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}
	}

	public class OleDbParameterCollection
	{
		private ArrayList list = new ArrayList();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			list.Add(parameter);
			return parameter;
		}

		public OleDbParameter this[string name]
		{
			get
			{
				foreach (OleDbParameter p in list)
					if (p.ParameterName == name) return p;
				throw new IndexOutOfRangeException(name);
			}
		}
	}

	public class OleDbCommand : IDisposable
	{
		private string commandText;
		private OleDbConnection connection;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.commandText = commandText;
			this.connection = connection;
		}

		public OleDbConnection Connection
		{
			get { return connection; }
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		private SqliteCommand Create()
		{
			if (commandText == null || commandText.Trim() == "")
				throw new InvalidOperationException("The command text was not set for the command object.");
			// Jet's "SELECT TOP n ..." is SQLite's "SELECT ... LIMIT n".
			Match top = Regex.Match(commandText, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			string sql = top.Success ? "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value : commandText;
			// Jet keeps a date; the site writes it as culture text (MM/dd/yyyy HH:mm:ss), kept here
			// as yyyy-MM-dd HH:mm:ss so that it sorts as a date and still reads back as one.
			sql = Regex.Replace(sql, @"'(\d\d)/(\d\d)/(\d{4}) (\d\d:\d\d:\d\d)'", "'$3-$1-$2 $4'");
			return new SqliteCommand(sql, connection.Sqlite);
		}

		internal static object JetValue(object value)
		{
			return value is long ? (object)Convert.ToInt32(value) : value;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Create())
				return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (SqliteCommand cmd = Create())
				return JetValue(cmd.ExecuteScalar());
		}

		public OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			return new OleDbDataReader(Create().ExecuteReader(behavior));
		}

		public void Dispose()
		{
		}
	}

	public class OleDbDataReader : IDisposable
	{
		internal SqliteDataReader Sqlite;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			Sqlite = reader;
		}

		public bool Read()
		{
			return Sqlite.Read();
		}

		public object this[string name]
		{
			get { return OleDbCommand.JetValue(Sqlite[name]); }
		}

		public void Close()
		{
			Sqlite.Close();
		}

		public void Dispose()
		{
			Sqlite.Dispose();
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		private OleDbCommand command;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			command = new OleDbCommand(selectCommandText, connection);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return Fill(dataSet, 0, int.MaxValue, srcTable);
		}

		/// <summary>
		/// Skips startRecord rows, then adds at most maxRecords rows to the table srcTable.
		/// </summary>
		public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
		{
			SqliteConnection conn = command.Connection.Sqlite;
			bool opened = conn.State != ConnectionState.Open;
			if (opened) conn.Open();
			int added = 0;
			try
			{
				DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
				using (OleDbDataReader reader = command.ExecuteReader())
				{
					SqliteDataReader r = reader.Sqlite;
					if (table.Columns.Count == 0)
						for (int i = 0; i < r.FieldCount; i++)
							table.Columns.Add(r.GetName(i), r.GetFieldType(i) == typeof(long) ? typeof(int) : r.GetFieldType(i));
					for (int row = 0; added < maxRecords && r.Read(); row++)
					{
						if (row < startRecord) continue;
						object[] values = new object[r.FieldCount];
						for (int i = 0; i < values.Length; i++)
							values[i] = OleDbCommand.JetValue(r.GetValue(i));
						table.Rows.Add(values);
						added++;
					}
				}
			}
			finally
			{
				if (opened) conn.Close();
			}
			return added;
		}

		public void Dispose()
		{
		}
	}
}

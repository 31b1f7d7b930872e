// Stand-in for System.Data.OleDb and the Microsoft Jet engine, which Mono cannot provide
// (its OleDb types throw NotImplementedException). It is compiled into each program from
// source and hands the work to SQLite through Mono.Data.Sqlite: the .mdb files are SQLite
// database files, the file comes from "Data Source=" in the Jet connection string, and the
// SQL passes through as written, with Jet's positional "?" parameters.
using System.Data.Common;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Only these four values exist here, unlike the real OleDbType, which has many more.
	/// </summary>
	public enum OleDbType
	{
		Boolean,
		Date,
		Integer,
		VarWChar
	}

	public class OleDbConnection : DbConnection
	{
		private string connectionString = "";
		private SqliteConnection sqliteConnection;

		public override string ConnectionString
		{
			get { return this.connectionString; }
			set { this.connectionString = value; }
		}

		public override string DataSource
		{
			get { return Regex.Match(this.connectionString, "Data Source=([^;]*)").Groups[1].Value; }
		}

		public override string Database { get { return this.DataSource; } }

		/// <summary>
		/// Fixed text here, while the real OleDbConnection returns the provider's version string.
		/// </summary>
		public override string ServerVersion { get { return "SQLite"; } }

		public override ConnectionState State
		{
			get { return this.sqliteConnection == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		internal SqliteConnection SqliteConnection { get { return this.sqliteConnection; } }

		public override void Open()
		{
			// Like Jet, a missing database file is an error rather than a new empty database.
			if (!File.Exists(this.DataSource))
			{
				throw new InvalidOperationException("Could not find file '" + this.DataSource + "'.");
			}
			// As in OleDb, opening an open connection is an error.
			if (this.sqliteConnection != null)
			{
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
			}
			this.sqliteConnection = new SqliteConnection("Data Source=" + this.DataSource);
			this.sqliteConnection.Open();
		}

		public override void Close()
		{
			if (this.sqliteConnection != null)
			{
				this.sqliteConnection.Dispose();
				this.sqliteConnection = null;
			}
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Transactions throw NotSupportedException in this stub, while the real OleDbConnection
		/// starts one through the provider.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand(null, this);
		}
	}

	public class OleDbParameter : DbParameter
	{
		public OleDbParameter()
		{
		}

		/// <summary>
		/// The data type is ignored here, unlike the real class, which sets OleDbType from it.
		/// </summary>
		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
		{
			this.ParameterName = name;
			this.Size = size;
			this.SourceColumn = srcColumn;
		}

		/// <summary>
		/// Precision and scale are dropped here, while the real class keeps them.
		/// </summary>
		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
			: this(parameterName, dbType, size, srcColumn)
		{
			this.Direction = direction;
			this.IsNullable = isNullable;
			this.SourceVersion = srcVersion;
			this.Value = value;
		}

		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }

		public override void ResetDbType()
		{
		}
	}

	public class OleDbParameterCollection : DbParameterCollection
	{
		private ArrayList parameters = new ArrayList();

		/// <summary>
		/// Anything is accepted here, while the real collection throws on null or on an object that
		/// is not an OleDbParameter.
		/// </summary>
		public override int Add(object value) { return this.parameters.Add(value); }
		public override void AddRange(Array values) { this.parameters.AddRange(values); }
		public override void Clear() { this.parameters.Clear(); }
		public override bool Contains(object value) { return this.parameters.Contains(value); }
		public override bool Contains(string value) { return this.IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { this.parameters.CopyTo(array, index); }
		public override int Count { get { return this.parameters.Count; } }
		public override IEnumerator GetEnumerator() { return this.parameters.GetEnumerator(); }
		public override int IndexOf(object value) { return this.parameters.IndexOf(value); }
		public override void Insert(int index, object value) { this.parameters.Insert(index, value); }
		public override bool IsFixedSize { get { return false; } }
		public override bool IsReadOnly { get { return false; } }
		public override bool IsSynchronized { get { return false; } }
		public override void Remove(object value) { this.parameters.Remove(value); }
		public override void RemoveAt(int index) { this.parameters.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { this.parameters.RemoveAt(this.IndexOf(parameterName)); }
		public override object SyncRoot { get { return this.parameters.SyncRoot; } }
		protected override DbParameter GetParameter(int index) { return (DbParameter)this.parameters[index]; }
		protected override DbParameter GetParameter(string parameterName) { return this.GetParameter(this.IndexOf(parameterName)); }
		protected override void SetParameter(int index, DbParameter value) { this.parameters[index] = value; }
		protected override void SetParameter(string parameterName, DbParameter value) { this.parameters[this.IndexOf(parameterName)] = value; }

		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < this.parameters.Count; i++)
			{
				if (((DbParameter)this.parameters[i]).ParameterName == parameterName)
				{
					return i;
				}
			}
			return -1;
		}
	}

	public class OleDbCommand : DbCommand
	{
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			this.CommandText = cmdText;
			this.Connection = connection;
		}

		public override string CommandText { get; set; }
		/// <summary>
		/// Defaults to 0 here, while the real OleDbCommand defaults to 30 seconds.
		/// </summary>
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public new OleDbConnection Connection { get; set; }

		protected override DbConnection DbConnection
		{
			get { return this.Connection; }
			set { this.Connection = (OleDbConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection { get { return this.parameters; } }

		protected override DbTransaction DbTransaction { get; set; }

		// Jet binds parameters by position, so each one goes to SQLite unnamed, in order.
		private SqliteCommand CreateSqliteCommand()
		{
			if (this.Connection == null || this.Connection.SqliteConnection == null)
			{
				throw new InvalidOperationException("The connection is not open.");
			}
			SqliteCommand command = new SqliteCommand(this.CommandText, this.Connection.SqliteConnection);
			foreach (OleDbParameter parameter in this.parameters)
			{
				SqliteParameter sqliteParameter = new SqliteParameter();
				// Only Value reaches SQLite: type, size and direction are ignored, so output
				// parameters never receive a value, unlike the real OleDb.
				sqliteParameter.Value = parameter.Value;
				command.Parameters.Add(sqliteParameter);
			}
			return command;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return this.CreateSqliteCommand().ExecuteReader(behavior);
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand command = this.CreateSqliteCommand())
			{
				return command.ExecuteNonQuery();
			}
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand command = this.CreateSqliteCommand())
			{
				return command.ExecuteScalar();
			}
		}

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}
	}

	public class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			this.SelectCommand = selectCommand;
		}
	}
}

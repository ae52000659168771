/*
 * Wraps a MySQL, Firebird or SQL Server connection behind one API. Subclasses supply the
 * connection string and the provider objects, and this base builds commands, parameters, adapters
 * and readers on top of them. It keeps up to three connections, each opened on first use: a main
 * one for reads, a saving one that carries the single transaction, and a progress one. A flag can
 * route reads onto the saving connection so they run inside that transaction. Queries load into
 * SP_DataTable through FillTable, while non-query commands pass through PrepareCommand, which
 * moves writes onto the saving connection and stamps modification columns. Each running fill or
 * non-query is recorded against its thread so that another thread can cancel it.
 */
using Debugger = System.Diagnostics.Debugger;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.SqlServer.Server;
using MySql.Data.MySqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NormeLin
{
	/// <summary>
	/// Abstract base that each database flavour derives from. The subclass supplies the connection
	/// string and the provider's command, builder, connection and adapter objects through the
	/// abstract factory methods. Command routing, transaction handling and table loading all live
	/// here.
	/// </summary>
	[DebuggerDisplay("{this.DebuggerDisplay}")]
	public abstract class ConnectionFlavorBase : IConnection
	{
		/// <summary>
		/// The kind of database this connection speaks to, from its flavour class.
		/// </summary>
		public FlavorType FlavorMode => this is MySQL.ConnectionMySQL ? FlavorType.MySQL : this is ConnectionFirebird ? FlavorType.FireBird : FlavorType.MsSQLServer;

		/// <summary>
		/// Schema of the project's own objects (API_* procedures, TableType_* types): dbo.
		/// </summary>
		public string SchemaName => "dbo";

		// Another version's connection id that Jalvavel.Processes.Plm's ConfigurationParamsReader logs.
		public int CnxId => throw new NotSupportedException("ConnectionFlavorBase.CnxId: its body did not come with the commit");

		/// <summary>
		/// Main connection, created and opened on demand by GetOpenConnection. GetCommand binds to
		/// it unless reads are routed to the saving connection.
		/// </summary>
		protected DbConnection connexion;

		/// <summary>
		/// Connection used for writes. The transaction is only ever begun on it, so any command
		/// that must join that transaction has to be bound here.
		/// </summary>
		protected DbConnection connexion_for_saving;

		/// <summary>
		/// Separate connection used by GetCommandOnProgressConnection, so those commands need not
		/// share the main connection.
		/// </summary>
		protected DbConnection connexion_progress;

		/// <summary>
		/// Transaction opened by DebuteTransaction; null when none is active. Commit and rollback
		/// clear it whether or not they succeed.
		/// </summary>
		protected DbTransaction transaction;

		/// <summary>
		/// Maps each thread to the command it is currently running, so that CancelThreadCommand can
		/// reach it from another thread. Every access locks the dictionary itself. A thread holds
		/// at most one entry at a time, because Dictionary.Add throws on a key that is already
		/// present.
		/// </summary>
		private Dictionary<Thread, TreadCommand> threadCommands;

		/// <summary>
		/// Select command of the last adapter passed to FillTable. It is set before the fill runs,
		/// so it is recorded even when the fill then fails.
		/// </summary>
		private DbCommand lastSelectCommand;

		/// <summary>
		/// When true, GetCommand and GetCommandOnProgressConnection bind new commands to the saving
		/// connection and the current transaction instead. StartSelectOnSavingConnexion and
		/// StopSelectOnSavingConnexion toggle it.
		/// </summary>
		private bool selectOnSavingConnection;

		protected string userName;

		protected string password;

		/// <summary>
		/// Reset to false at the start of SaveTable. If a row handler sets it during Update,
		/// SaveTable throws OperationCanceledException once Update returns.
		/// </summary>
		public bool cancelCurrentSaveAction;

		/// <summary>
		/// Backing delegate of ConnectionOpened. GetOpenConnection raises it only when it actually
		/// opens the main connection.
		/// </summary>
		private EventHandler connectionOpened;

		/// <summary>
		/// When set, GetAdapter also logs the command text and each parameter value.
		/// </summary>
		private bool logCommand;

		private string debugQuery;

		/// <summary>
		/// Last string built by ConstruitChaineConnexion inside one of the Get*Connection methods.
		/// DebuggerDisplay shows it, and connection error logs show it with the password cut off.
		/// </summary>
		private string connectionString = "";

		protected string serverName = "";

		protected string dbName = "";

		/// <summary>
		/// Value that PrepareCommand writes into every DateTime parameter bound to the DATEMODIF
		/// column.
		/// </summary>
		public DateTime dtDateModif = DateTime.MinValue;

		/// <summary>
		/// Builds the provider connection string; every Get*Connection call and
		/// GetAlternativeConnection call it again.
		/// </summary>
		protected abstract string ConstruitChaineConnexion();

		protected abstract DbCommand NewInstanceOfFlavorCommand(string commandText);

		protected abstract DbCommandBuilder NewInstanceOfFlavorCommandBuilder();

		protected abstract DbConnection NewInstanceOfFlavorConnection(string cnxString);

		protected abstract DbDataAdapter NewInstanceOfFlavorDataAdapter();

		public abstract int StartInitBase(string companyName, string userName, string baseFolder);

		public abstract void SetContextInfo(int iVal);

		/// <summary>
		/// Type name and connection string placed between literal {0} and {1} markers, for the
		/// DebuggerDisplay attribute.
		/// </summary>
		private string DebuggerDisplay => "{0}" + GetType().Name + "{1}" + connectionString;

		internal DbConnection DbConnection => connexion;

		internal string Username => userName;

		internal string Password => password;

		public DbCommand LastSelectCommand => lastSelectCommand;

		/// <summary>
		/// Provider connection type, read from the first of the main, saving and progress
		/// connections that exists. Throws ArgumentOutOfRangeException before any of them has been
		/// created.
		/// </summary>
		public Type ConnectionType
		{
			get
			{
				if (connexion != null)
				{
					return connexion.GetType();
				}
				if (connexion_for_saving != null)
				{
					return connexion_for_saving.GetType();
				}
				if (connexion_progress != null)
				{
					return connexion_progress.GetType();
				}
				throw new ArgumentOutOfRangeException("NormeLin : Type de connexion non pris en charge.");
			}
		}

		/// <summary>
		/// Cached from the main connection's DataSource the first time it is read while blank.
		/// Reading it at that point requires the main connection to exist.
		/// </summary>
		public string ServerName
		{
			get
			{
				if (string.IsNullOrWhiteSpace(serverName))
				{
					serverName = connexion.DataSource;
				}
				return serverName;
			}
		}

		/// <summary>
		/// Cached the same way as ServerName, but from the main connection's Database.
		/// </summary>
		public string DbName
		{
			get
			{
				if (string.IsNullOrWhiteSpace(dbName))
				{
					dbName = connexion.Database;
				}
				return dbName;
			}
		}

		/// <summary>
		/// Subscriptions are added or removed without a lock. The handler list is read, a new list
		/// is built, and CompareExchange stores it only if no other thread replaced the list in
		/// between.
		/// </summary>
		public event EventHandler ConnectionOpened
		{
			add
			{
				EventHandler eventHandler = connectionOpened;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					// CompareExchange returns the value it found. If that differs from
					// eventHandler2, another thread changed the list first and the loop retries
					// with the fresh value.
					eventHandler = Interlocked.CompareExchange(ref connectionOpened, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = connectionOpened;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref connectionOpened, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public bool LogCommand
		{
			get
			{
				return logCommand;
			}
			set
			{
				logCommand = value;
			}
		}

		/// <summary>
		/// Returns null unless the main connection is open. A connection string containing
		/// "pooling" gets a fixed version without asking the server; the match is case-sensitive,
		/// so "Pooling" does not count. Otherwise ServerVersion is parsed, and null is returned if
		/// it is not a valid Version.
		/// </summary>
		protected Version ConnectionVersionInternal
		{
			get
			{
				if (connexion.State == ConnectionState.Open)
				{
					if (connexion.ConnectionString.Contains("pooling"))
					{
						return new Version(14, 0, 1000, 169);
					}
					if (Version.TryParse(connexion.ServerVersion, out var result))
					{
						return result;
					}
					return null;
				}
				return null;
			}
		}

		/// <summary>
		/// Holds the diagnostic text that ExecDbCommandNonQuery builds on this instance, and that
		/// GetReader builds on ConnexionManager.PlmMain, while a debugger is attached.
		/// </summary>
		public string DebugQuery
		{
			get
			{
				return debugQuery;
			}
			internal set
			{
				debugQuery = value;
			}
		}

		protected ConnectionFlavorBase()
		{
			// Must exist before any fill or non-query runs, since those lock on it.
			threadCommands = new Dictionary<Thread, TreadCommand>();
			dtDateModif = DateTime.MinValue;
		}

		/// <summary>
		/// Builds a provider command and binds it. Normally it goes to the main connection, which
		/// is opened if needed. When reads are routed to the saving connection, it goes there with
		/// the current transaction, so the query sees that transaction's uncommitted changes.
		/// Provider errors are logged with the command text and wrapped in SP_SQLDatabaseException.
		/// </summary>
		public DbCommand GetCommand(string commandText)
		{
			try
			{
				DbCommand dbCommand = NewInstanceOfFlavorCommand(commandText);
				if (!selectOnSavingConnection)
				{
					dbCommand.Connection = GetOpenConnection();
				}
				else
				{
					dbCommand.Connection = GetSavingConnection();
					// The transaction must be set on a command that uses the saving connection
					// while a transaction is open, because SqlClient refuses to run the command
					// otherwise.
					dbCommand.Transaction = transaction;
				}
				return dbCommand;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, commandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Same routing as GetCommand, except that the default target is the progress connection.
		/// </summary>
		public DbCommand GetCommandOnProgressConnection(string commandText)
		{
			try
			{
				DbCommand dbCommand = NewInstanceOfFlavorCommand(commandText);
				if (!selectOnSavingConnection)
				{
					dbCommand.Connection = GetProgressConnection();
				}
				else
				{
					dbCommand.Connection = GetSavingConnection();
					dbCommand.Transaction = transaction;
				}
				return dbCommand;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, commandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Always binds to the saving connection and the transaction, whatever the routing flag
		/// says. The inner GetCommand call may still open the main connection first, since it binds
		/// there before being overridden.
		/// </summary>
		public DbCommand GetCommandOnSavingConnection(string commandText)
		{
			try
			{
				DbCommand command = GetCommand(commandText);
				command.Connection = GetSavingConnection();
				command.Transaction = transaction;
				return command;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, commandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Treats the text as a stored procedure name; the command is bound as in GetCommand.
		/// </summary>
		public DbCommand GetStoredProcedureCommand(string StoredProcedureName)
		{
			DbCommand command = GetCommand(StoredProcedureName);
			command.CommandType = CommandType.StoredProcedure;
			return command;
		}

		/// <summary>
		/// Returns an adapter with only its SelectCommand set. Insert, update and delete commands
		/// must come from GetCommandBuilder or from the caller.
		/// </summary>
		public DbDataAdapter GetAdapter(string CommandText)
		{
			try
			{
				DbCommand command = GetCommand(CommandText);
				return GetAdapter(command);
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		public DbDataAdapter GetAdapter(DbCommand dc)
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "GetAdapter");
			Log.WriteDbCommand(dc);
			try
			{
				if (LogCommand)
				{
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Requête : " + dc.CommandText);
					foreach (DbParameter dbParameter in dc.Parameters)
					{
						Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Paramètre  " + dbParameter.ParameterName.PadRight(11) + " = " + dbParameter.Value?.ToString() + " ;");
					}
				}
				DbDataAdapter dbDataAdapter = NewInstanceOfFlavorDataAdapter();
				dbDataAdapter.SelectCommand = dc;
				return dbDataAdapter;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, dc.CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Creates the adapter for the text, fills dt through LoadTable (creating dt when null) and
		/// returns the adapter so the caller can later save changes with it. With a debugger
		/// attached and Variables.ProtectUserNameIsSelbeRel() true, it also stores the stack trace,
		/// the PlmMain database name and the command text in dt.DebugQuery. Any error in that
		/// capture is swallowed, so diagnostics never change the outcome.
		/// </summary>
		public DbDataAdapter GetSPTableEtDataAdapter(string CommandText, ref SP_DataTable dt, bool bSchema, bool bAffecteColonne)
		{
			try
			{
				DbDataAdapter dbDataAdapter = GetAdapter(CommandText);
				LoadTable(dbDataAdapter, ref dt, bSchema, bAffecteColonne);
				if (Debugger.IsAttached && Variables.ProtectUserNameIsSelbeRel())
				{
					try
					{
						StackTrace trace = new StackTrace(fNeedFileInfo: true);
						dt.DebugQuery = "------------DATABASE----------------" + Environment.NewLine + trace.ToString() + Environment.NewLine + "------------------------------" + Environment.NewLine;
						SP_DataTable sP_DataTable = dt;
						sP_DataTable.DebugQuery = sP_DataTable.DebugQuery + "------------INFOS CONNECTION----------------" + Environment.NewLine + "SERVEUR : " + ConnexionManager.PlmMain.connexion.Database + Environment.NewLine + CommandText;
					}
					catch
					{
					}
				}
				return dbDataAdapter;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Fills a new table with schema and column properties, then discards the adapter.
		/// </summary>
		public SP_DataTable GetSPTable(DbCommand dc)
		{
			SP_DataTable dt = null;
			GetSPTableEtDataAdapter(dc, ref dt);
			return dt;
		}

		/// <summary>
		/// Same as the text overload, but starts from a prepared command, and the debug text is the
		/// command as rendered by GetCommandToSQLString. Non-provider exceptions get the same debug
		/// capture before being rethrown.
		/// </summary>
		public DbDataAdapter GetSPTableEtDataAdapter(DbCommand dc, ref SP_DataTable dt, bool bSchema, bool bAffecteColonne)
		{
			try
			{
				DbDataAdapter dbDataAdapter = GetAdapter(dc);
				LoadTable(dbDataAdapter, ref dt, bSchema, bAffecteColonne);
				if (Debugger.IsAttached && Variables.ProtectUserNameIsSelbeRel())
				{
					try
					{
						StackTrace trace = new StackTrace(fNeedFileInfo: true);
						dt.DebugQuery = "------------DATABASE----------------" + Environment.NewLine + trace.ToString() + Environment.NewLine + "------------------------------" + Environment.NewLine;
						dt.DebugQuery += ConnexionManager.PlmMain.GetCommandToSQLString(dc);
					}
					catch
					{
					}
				}
				return dbDataAdapter;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, dc.CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
			catch (Exception ex2)
			{
				if (Debugger.IsAttached && Variables.ProtectUserNameIsSelbeRel())
				{
					try
					{
						StackTrace trace = new StackTrace(fNeedFileInfo: true);
						dt.DebugQuery = "------------DATABASE----------------" + Environment.NewLine + trace.ToString() + Environment.NewLine + "------------------------------" + Environment.NewLine;
						dt.DebugQuery += ConnexionManager.PlmMain.GetCommandToSQLString(dc);
					}
					catch
					{
					}
				}
				throw ex2;
			}
		}

		/// <summary>
		/// Variant that always passes bAffecteColonne as true.
		/// </summary>
		public DbDataAdapter GetSPTableEtDataAdapter(DbCommand dc, ref SP_DataTable dt, bool bSchema)
		{
			try
			{
				DbDataAdapter dbDataAdapter = GetAdapter(dc);
				LoadTable(dbDataAdapter, ref dt, bSchema, bAffecteColonne: true);
				if (Debugger.IsAttached && Variables.ProtectUserNameIsSelbeRel())
				{
					try
					{
						StackTrace trace = new StackTrace(fNeedFileInfo: true);
						dt.DebugQuery = "------------DATABASE----------------" + Environment.NewLine + trace.ToString() + Environment.NewLine + "------------------------------" + Environment.NewLine;
						dt.DebugQuery += ConnexionManager.PlmMain.GetCommandToSQLString(dc);
					}
					catch
					{
					}
				}
				return dbDataAdapter;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, dc.CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Defaults both schema loading and column assignment to true.
		/// </summary>
		public DbDataAdapter GetSPTableEtDataAdapter(DbCommand dc, ref SP_DataTable dt)
		{
			try
			{
				return GetSPTableEtDataAdapter(dc, ref dt, bSchema: true, bAffecteColonne: true);
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Text form of the two-argument overload, with the same defaults.
		/// </summary>
		public DbDataAdapter GetSPTableEtDataAdapter(string CommandText, ref SP_DataTable dt)
		{
			try
			{
				return GetSPTableEtDataAdapter(CommandText, ref dt, bSchema: true, bAffecteColonne: true);
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Opens the command's connection if needed and executes it. The returned reader is left
		/// open, so the caller must dispose of it. The command is not registered in threadCommands,
		/// so CancelThreadCommand cannot reach it.
		/// </summary>
		public DbDataReader GetReader(DbCommand dc)
		{
			DbDataReader dbDataReader = null;
			try
			{
				if (dc.Connection.State != ConnectionState.Open)
				{
					dc.Connection.Open();
				}
				dbDataReader = dc.ExecuteReader();
				if (Debugger.IsAttached && Variables.ProtectUserNameIsSelbeRel())
				{
					try
					{
						StackTrace trace = new StackTrace(fNeedFileInfo: true);
						// The debug text goes to ConnexionManager.PlmMain, not to this instance.
						ConnexionManager.PlmMain.DebugQuery = "------------DATABASE----------------" + Environment.NewLine + trace.ToString() + Environment.NewLine + "------------------------------" + Environment.NewLine;
						ConnexionManager.PlmMain.DebugQuery += ConnexionManager.PlmMain.GetCommandToSQLString(dc);
					}
					catch
					{
					}
				}
				return dbDataReader;
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, dc.CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		public DbDataReader GetReader(string CommandText)
		{
			try
			{
				DbCommand command = GetCommand(CommandText);
				return GetReader(command);
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// commandTimeOut is in seconds, as for DbCommand.CommandTimeout, and applies only to this
		/// command.
		/// </summary>
		public DbDataReader GetReader(string CommandText, int commandTimeOut)
		{
			try
			{
				DbCommand command = GetCommand(CommandText);
				command.CommandTimeout = commandTimeOut;
				return GetReader(command);
			}
			catch (DbException ex)
			{
				Log.WriteLog(ex, CommandText);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Attaching the adapter lets the builder derive insert, update and delete commands from
		/// its SelectCommand. The method is virtual so a flavour can configure the builder.
		/// </summary>
		public virtual DbCommandBuilder GetCommandBuilder(DbDataAdapter dda)
		{
			try
			{
				DbCommandBuilder obj = NewInstanceOfFlavorCommandBuilder();
				obj.DataAdapter = dda;
				return obj;
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		public void AddReturnParameter(DbCommand dc, DbType type)
		{
			if (dc.Parameters.Contains("@RETURN_VALUE"))
			{
				throw new Exception("le parametre ReturnValue a déjà été ajouté à cette commande.");
			}
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.ParameterName = "@RETURN_VALUE";
			dc.Parameters.Add(dbParameter);
			dbParameter.DbType = type;
			dbParameter.Direction = ParameterDirection.ReturnValue;
			dbParameter.Value = DBNull.Value;
		}

		/// <summary>
		/// Meaningful only after execution. Throws if AddReturnParameter was not called on this
		/// command.
		/// </summary>
		public object GetReturnValue(DbCommand dc)
		{
			if (!dc.Parameters.Contains("@RETURN_VALUE"))
			{
				throw new Exception("Le parametre ReturnValue n'a pas été ajouté à cette commande.");
			}
			return dc.Parameters["@RETURN_VALUE"].Value;
		}

		/// <summary>
		/// No DbType is set, so the provider infers it from the value.
		/// </summary>
		public void AddParameter(DbCommand dc, string ParameterName, object value)
		{
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.ParameterName = ParameterName;
			dbParameter.Value = value;
			dc.Parameters.Add(dbParameter);
		}

		public void AddParameter(DbCommand dc, string ParameterName, DbType type, object value)
		{
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.ParameterName = ParameterName;
			dbParameter.DbType = type;
			dbParameter.Value = value;
			dc.Parameters.Add(dbParameter);
		}

		/// <summary>
		/// The string, bool and int overloads forward to the typed helpers, so a null string
		/// becomes DBNull and a bool becomes an integer.
		/// </summary>
		public void AddParameter(DbCommand dc, string parameterName, string parameterValue)
		{
			AddStringParameter(dc, parameterName, parameterValue);
		}

		public void AddParameter(DbCommand dc, string parameterName, bool parameterValue)
		{
			AddBooleanParameter(dc, parameterName, parameterValue);
		}

		public void AddParameter(DbCommand dc, string parameterName, int parameterValue)
		{
			AddIntParameter(dc, parameterName, parameterValue);
		}

		/// <summary>
		/// Booleans go to the database as Int32 1 or 0, not as DbType.Boolean.
		/// </summary>
		public void AddBooleanParameter(DbCommand dc, string parameterName, bool parameterValue)
		{
			if (parameterValue)
			{
				AddParameter(dc, parameterName, DbType.Int32, 1);
			}
			else
			{
				AddParameter(dc, parameterName, DbType.Int32, 0);
			}
		}

		/// <summary>
		/// A null string is sent as DBNull.Value, because providers treat a null Value as no value
		/// rather than as SQL NULL.
		/// </summary>
		public void AddStringParameter(DbCommand dc, string parameterName, string parameterValue)
		{
			AddParameter(dc, parameterName, DbType.String, (parameterValue != null) ? ((object)parameterValue) : DBNull.Value);
		}

		/// <summary>
		/// A null int? is sent as DBNull.Value.
		/// </summary>
		public void AddIntParameter(DbCommand dc, string parameterName, int? parameterValue)
		{
			AddParameter(dc, parameterName, DbType.Int32, parameterValue.HasValue ? ((object)parameterValue.Value) : DBNull.Value);
		}

		/// <summary>
		/// A null Guid? is sent as DBNull.Value.
		/// </summary>
		public void AddGuidParameter(DbCommand dc, string parameterName, Guid? parameterValue)
		{
			AddParameter(dc, parameterName, DbType.Guid, parameterValue.HasValue ? ((object)parameterValue.Value) : DBNull.Value);
		}

		public void AddDoubleParameter(DbCommand dc, string parameterName, double parameterValue)
		{
			AddParameter(dc, parameterName, DbType.Double, parameterValue);
		}

		/// <summary>
		/// A null double? becomes DBNull. A non-null one boxes as a plain double.
		/// </summary>
		public void AddDoubleParameter(DbCommand dc, string parameterName, double? parameterValue)
		{
			AddParameter(dc, parameterName, DbType.Double, parameterValue.HasValue ? ((object)parameterValue) : DBNull.Value);
		}

		public void AddIntParameter(DbCommand dc, string parameterName, int parameterValue)
		{
			AddParameter(dc, parameterName, DbType.Int32, parameterValue);
		}

		/// <summary>
		/// Virtual so a flavour can map dates differently.
		/// </summary>
		public virtual void AddDateTimeParameter(DbCommand dc, string parameterName, DateTime parameterValue)
		{
			AddParameter(dc, parameterName, DbType.DateTime, parameterValue);
		}

		/// <summary>
		/// Sends the value with DbType.Date. Virtual, like the DateTime variants.
		/// </summary>
		public virtual void AddDateParameter(DbCommand dc, string parameterName, DateTime parameterValue)
		{
			AddParameter(dc, parameterName, DbType.Date, parameterValue);
		}

		/// <summary>
		/// Nullable form of AddDateTimeParameter, also virtual.
		/// </summary>
		public virtual void AddDateTimeParameter(DbCommand dc, string parameterName, DateTime? parameterValue)
		{
			// A null value becomes DBNull.
			AddParameter(dc, parameterName, DbType.DateTime, parameterValue.HasValue ? ((object)parameterValue.Value) : DBNull.Value);
		}

		/// <summary>The form other versions call: the parameter reads the column's current version, as a DbParameter does by default.</summary>
		public void AddInputParameter(DbCommand dc, string ParameterName, string sColumnName, object value)
		{
			AddInputParameter(dc, ParameterName, sColumnName, value, DataRowVersion.Current);
		}

		/// <summary>
		/// Binds the parameter to sColumnName, so an adapter update fills it from each row at
		/// SourceVersion. For example, Original suits a key in a WHERE clause and Current suits new
		/// values; value is used when the command is executed directly.
		/// </summary>
		public void AddInputParameter(DbCommand dc, string ParameterName, string sColumnName, object value, DataRowVersion SourceVersion)
		{
			dc.Parameters.Add(CreateInputParameter(dc, ParameterName, sColumnName, value, SourceVersion));
		}

		public void AddInputParameter(DbCommand dc, string ParameterName, string sColumnName, object value, DataRowVersion SourceVersion, DbType type)
		{
			DbParameter dbParameter = CreateInputParameter(dc, ParameterName, sColumnName, value, SourceVersion);
			dbParameter.DbType = type;
			dc.Parameters.Add(dbParameter);
		}

		/// <summary>
		/// Shared by the AddInputParameter variants. DbType is left to inference unless the caller
		/// sets it afterwards.
		/// </summary>
		private DbParameter CreateInputParameter(DbCommand dc, string ParameterName, string sColumnName, object value, DataRowVersion SourceVersion)
		{
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.Direction = ParameterDirection.Input;
			dbParameter.ParameterName = ParameterName;
			dbParameter.SourceColumn = sColumnName;
			dbParameter.SourceVersion = SourceVersion;
			dbParameter.Value = value;
			return dbParameter;
		}

		/// <summary>
		/// Sets no value. The parameter is meant for adapter commands, which take it from the row's
		/// SourceColumn at SourceVersion.
		/// </summary>
		public void AddParameter(DbCommand dc, string ParameterName, DbType type, string sColumnName, DataRowVersion SourceVersion)
		{
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.DbType = type;
			dbParameter.ParameterName = ParameterName;
			dbParameter.SourceVersion = SourceVersion;
			dbParameter.SourceColumn = sColumnName;
			dc.Parameters.Add(dbParameter);
		}

		/// <summary>
		/// Returned so the caller can read Value after execution.
		/// </summary>
		public DbParameter AddOutputParameter(DbCommand dc, string ParameterName, DbType type)
		{
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.DbType = type;
			dbParameter.Direction = ParameterDirection.Output;
			dbParameter.ParameterName = ParameterName;
			dc.Parameters.Add(dbParameter);
			return dbParameter;
		}

		/// <summary>
		/// With sourceColumn set, an adapter update can write the output back into that column of
		/// the updated row, depending on the command's UpdatedRowSource.
		/// </summary>
		public DbParameter AddOutputParameter(DbCommand dc, string ParameterName, DbType type, string sourceColumn)
		{
			DbParameter dbParameter = dc.CreateParameter();
			dbParameter.ParameterName = ParameterName;
			dbParameter.SourceColumn = sourceColumn;
			dbParameter.Direction = ParameterDirection.Output;
			dbParameter.DbType = type;
			dc.Parameters.Add(dbParameter);
			return dbParameter;
		}

		/// <summary>
		/// Does nothing when the name is absent, unlike RemoveAt alone, which would throw.
		/// </summary>
		public void DelParameter(DbCommand dc, string ParameterName)
		{
			if (dc.Parameters.IndexOf(ParameterName) >= 0)
			{
				dc.Parameters.RemoveAt(ParameterName);
			}
		}

		/// <summary>
		/// Returns the first parameter whose SourceColumn equals sourceColumn exactly
		/// (case-sensitive), or null if none does.
		/// </summary>
		public DbParameter GetParameterBySourceColumn(DbCommand dc, string sourceColumn)
		{
			int num = 0;
			DbParameter result = null;
			while (num < dc.Parameters.Count)
			{
				if (dc.Parameters[num].SourceColumn == sourceColumn)
				{
					return dc.Parameters[num];
				}
				num++;
			}
			return result;
		}

		/// <summary>
		/// Until StopSelectOnSavingConnexion is called, GetCommand places reads on the saving
		/// connection and its transaction. Nothing resets the flag automatically, so calls must be
		/// paired.
		/// </summary>
		public void StartSelectOnSavingConnexion()
		{
			selectOnSavingConnection = true;
		}

		public void StopSelectOnSavingConnexion()
		{
			selectOnSavingConnection = false;
		}

		/// <summary>
		/// Starts a ReadUncommitted transaction on the saving connection only when there is none,
		/// or when the previous one has lost its connection after commit or rollback. A second call
		/// during an active transaction reuses it, so transactions never nest.
		/// </summary>
		public void DebuteTransaction()
		{
			try
			{
				if (transaction == null || transaction.Connection == null)
				{
					transaction = GetSavingConnection().BeginTransaction(IsolationLevel.ReadUncommitted);
				}
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// The field is cleared even when Commit throws, so the next DebuteTransaction always
		/// starts a fresh transaction.
		/// </summary>
		public void CommitTransaction()
		{
			try
			{
				if (transaction != null)
				{
					transaction.Commit();
				}
				transaction = null;
			}
			catch (Exception ex)
			{
				transaction = null;
				throw ex;
			}
		}

		/// <summary>
		/// As with commit, the field is cleared even when Rollback throws.
		/// </summary>
		public void RollBackTransaction()
		{
			try
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				transaction = null;
			}
			catch (Exception ex)
			{
				transaction = null;
				throw ex;
			}
		}

		/// <summary>
		/// True only between DebuteTransaction and the following commit or rollback.
		/// </summary>
		internal bool InTransaction()
		{
			return transaction != null;
		}

		internal DbTransaction GetDbTransaction()
		{
			return transaction;
		}

		/// <summary>
		/// Sends a table's pending changes through the adapter. The table's row handlers are
		/// attached by reflection, because each provider's adapter declares these events with its
		/// own delegate type. They are detached in finally, so a reused adapter never calls them
		/// twice. Provider errors are wrapped together with the full table.
		/// </summary>
		public void SaveTable(DbDataAdapter da, SOLVEVAN_Table tbl)
		{
			DataTable dataTable = null;
			try
			{
				cancelCurrentSaveAction = false;
				SetRowUpdatingHandler(da, tbl.TableRowUpdating, bAdd: true);
				SetRowUpdatedHandler(da, tbl.TableRowUpdated, bAdd: true);
				// Each row of dataTable has its changes accepted right after it is sent
				// successfully, so rows already saved stay accepted if a later row fails.
				da.AcceptChangesDuringUpdate = true;
				dataTable = tbl.GetTableChanges();
				da.Update(dataTable);
				// Checked after Update returns; a handler that set cancelCurrentSaveAction turns
				// the save into OperationCanceledException.
				if (cancelCurrentSaveAction)
				{
					throw new OperationCanceledException();
				}
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex, tbl.GetTable());
			}
			finally
			{
				SetRowUpdatingHandler(da, tbl.TableRowUpdating, bAdd: false);
				SetRowUpdatedHandler(da, tbl.TableRowUpdated, bAdd: false);
			}
		}

		public SP_DataTable GetSPById(string sNomTable, string sChampId, int iId, ref DbDataAdapter da, string orderBy = "")
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, $"ExecDbCommand pour la table {sNomTable}, le champ  {sChampId} et l'id {iId}");
			try
			{
				// A blank orderBy adds nothing to the query.
				if (!string.IsNullOrWhiteSpace(orderBy))
				{
					orderBy = " ORDER BY " + orderBy;
				}
				SP_DataTable dt = null;
				DbCommand dbCommand = GetCommand("SELECT * FROM " + sNomTable + " WHERE " + sChampId + "=@" + sChampId + orderBy);
				AddParameter(dbCommand, "@" + sChampId, DbType.Int32, iId);
				da = GetSPTableEtDataAdapter(dbCommand, ref dt);
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "terminé");
				return dt;
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Same as GetSPById, but the key is bound as a Guid parameter.
		/// </summary>
		public SP_DataTable GetSPByGuid(string tableName, string guidFieldName, Guid guid, ref DbDataAdapter da, string orderBy = "")
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, $"ExecDbCommand pour la table {tableName}, le champ  {guidFieldName} et le guid {guid}");
			try
			{
				if (!string.IsNullOrWhiteSpace(orderBy))
				{
					orderBy = " ORDER BY " + orderBy;
				}
				SP_DataTable dt = null;
				DbCommand dbCommand = GetCommand("SELECT * FROM " + tableName + " WHERE " + guidFieldName + "=@" + guidFieldName + orderBy);
				AddGuidParameter(dbCommand, "@" + guidFieldName, guid);
				da = GetSPTableEtDataAdapter(dbCommand, ref dt);
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "terminé");
				return dt;
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Loads with the schema.
		/// </summary>
		public SP_DataTable GetSP(ref DbDataAdapter dbDa, string query, params object[] tableParam)
		{
			return GetSPSchemaParam(ref dbDa, query, bSchema: true, tableParam);
		}

		public SP_DataTable GetSPSchemaParam(ref DbDataAdapter dbDa, string query, bool bSchema, params object[] tableParam)
		{
			string paramName = "@";
			string text = string.Empty;
			SP_DataTable dt = null;
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(query);
			try
			{
				bool flag = true;
				object[] array = tableParam;
				foreach (object obj in array)
				{
					if (flag)
					{
						text = obj as string;
						if (string.IsNullOrEmpty(text))
						{
							throw new Exception("Le formattage est incorrect le premier parametre doit etre un string nom du champs");
						}
						if (text.Substring(0, 1) != paramName)
						{
							text = paramName + text;
						}
					}
					else if (obj.GetType() == typeof(int))
					{
						ConnexionManager.PlmMain.AddParameter(dbCommand, text, DbType.Int32, (int)obj);
					}
					else if (obj.GetType() == typeof(string))
					{
						ConnexionManager.PlmMain.AddParameter(dbCommand, text, DbType.String, (object)(string)obj);
					}
					else if (obj.GetType() == typeof(DateTime))
					{
						ConnexionManager.PlmMain.AddParameter(dbCommand, text, DbType.DateTime, (DateTime)obj);
					}
					else if (obj.GetType() == typeof(double))
					{
						ConnexionManager.PlmMain.AddParameter(dbCommand, text, DbType.Double, (double)obj);
					}
					else if (obj.GetType() == typeof(IEnumerable<int>) || obj.GetType() == typeof(List<int>) || obj.GetType() == typeof(int[]))
					{
						ConnexionManager.PlmMain.AddIntListParameter(dbCommand, text, (IEnumerable<int>)obj);
					}
					else if (obj.GetType() == typeof(IEnumerable<string>) || obj.GetType() == typeof(List<string>) || obj.GetType() == typeof(string[]))
					{
						ConnexionManager.PlmMain.AddStringListParameter(dbCommand, text, (IEnumerable<string>)obj);
					}
					else
					{
						throw new Exception("La valeur du paramètre n'est pas reconnu par la fonction : " + obj.GetType().ToString());
					}
					// Flips between the name position and the value position.
					flag = !flag;
				}
			}
			catch (Exception innerException)
			{
				throw new Exception("Mauvais formatage du tableau de paramètre", innerException);
			}
			// Sits outside the try, so load errors are not wrapped in the formatting message.
			dbDa = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt, bSchema);
			return dt;
		}

		public SP_DataTable GetSPAll(string sNomTable, ref DbDataAdapter da)
		{
			SP_DataTable dt = null;
			da = GetSPTableEtDataAdapter("SELECT * FROM " + sNomTable, ref dt);
			return dt;
		}

		/// <summary>
		/// orderBy is appended as given after ORDER BY.
		/// </summary>
		public SP_DataTable GetSPAll(string sNomTable, ref DbDataAdapter da, string orderBy)
		{
			SP_DataTable dt = null;
			da = GetSPTableEtDataAdapter("SELECT * FROM " + sNomTable + " ORDER BY " + orderBy, ref dt);
			return dt;
		}

		/// <summary>
		/// WHERE 0 = 1 returns no rows, which gives a table carrying the schema and an adapter
		/// ready for inserting new rows.
		/// </summary>
		public SP_DataTable GetEmptyDataTable(string sNomTable, ref DbDataAdapter da)
		{
			SP_DataTable dt = null;
			da = GetSPTableEtDataAdapter("SELECT * FROM " + sNomTable + " WHERE 0 = 1", ref dt);
			return dt;
		}

		/// <summary>
		/// The text starts with DELETE FROM, so PrepareCommand runs it on the saving connection
		/// inside any open transaction.
		/// </summary>
		public void DeleteAll(string sNomTable)
		{
			DbCommand dbCommand = GetCommand("DELETE FROM " + sNomTable);
			ExecDbCommandNonQuery(dbCommand);
		}

		public int DeleteById(string sNomTable, string sChampId, int iId)
		{
			DbCommand dbCommand = GetCommand("DELETE FROM " + sNomTable + " WHERE " + sChampId + "= @" + sChampId);
			AddParameter(dbCommand, "@" + sChampId, DbType.Int32, iId);
			return ExecDbCommandNonQuery(dbCommand);
		}

		/// <summary>
		/// Runs directly on the connection GetCommand chose, without PrepareCommand or cancellation
		/// tracking. Any failure, including a null scalar, returns 0, so 0 does not tell an empty
		/// table from an error.
		/// </summary>
		public int GetRowCount(string sNomTable)
		{
			DbCommand dbCommand = GetCommand("SELECT COUNT(*) FROM " + sNomTable);
			try
			{
				return int.Parse(dbCommand.ExecuteScalar().ToString());
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// A null command returns -1. Otherwise PrepareCommand routes and stamps the command, which
		/// is then registered for the current thread so CancelThreadCommand can stop it from
		/// elsewhere. It runs, and is unregistered in finally even on failure. The result is the
		/// provider's affected-row count.
		/// </summary>
		public int ExecDbCommandNonQuery(DbCommand dbCommand, bool saveConnection = false)
		{
			if (dbCommand != null)
			{
				TreadCommand treadCommand = new TreadCommand(dbCommand);
				PrepareCommand(dbCommand, saveConnection);
				try
				{
					lock (threadCommands)
					{
						// A thread that already has a registered command makes this Add throw.
						threadCommands.Add(Thread.CurrentThread, treadCommand);
					}
					return dbCommand.ExecuteNonQuery();
				}
				catch (DbException ex)
				{
					throw new SP_SQLDatabaseException(ex);
				}
				finally
				{
					lock (threadCommands)
					{
						threadCommands.Remove(Thread.CurrentThread);
					}
					// Runs after success or failure alike; errors in the debug capture are
					// swallowed.
					if (Debugger.IsAttached && Variables.ProtectUserNameIsSelbeRel())
					{
						try
						{
							StackTrace trace = new StackTrace(fNeedFileInfo: true);
							DebugQuery = "------------DATABASE----------------" + Environment.NewLine + trace.ToString() + Environment.NewLine + "------------------------------" + Environment.NewLine;
							DebugQuery += ConnexionManager.PlmMain.GetCommandToSQLString(dbCommand);
						}
						catch
						{
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Null or empty text returns -1 without touching the database.
		/// </summary>
		public int ExecDbCommandNonQuery(string CommandText, bool saveConnection = false)
		{
			if (!string.IsNullOrEmpty(CommandText))
			{
				return ExecDbCommandNonQuery(GetCommand(CommandText), saveConnection);
			}
			return -1;
		}

		/// <summary>
		/// A null command returns DBNull.Value. The command is prepared as for a non-query but is
		/// not registered for cancellation.
		/// </summary>
		public object ExecDbCommandScalar(DbCommand dbCommand, bool saveConnection = false)
		{
			object result;
			if (dbCommand != null)
			{
				PrepareCommand(dbCommand, saveConnection);
				try
				{
					result = dbCommand.ExecuteScalar();
				}
				catch (DbException ex)
				{
					throw new SP_SQLDatabaseException(ex);
				}
			}
			else
			{
				result = DBNull.Value;
			}
			return result;
		}

		/// <summary>
		/// Only cancels a command running on another thread. The current thread cannot cancel
		/// itself this way because it is blocked in the command. The Canceling check avoids sending
		/// a second cancel for the same command. The dictionary is read here under the lock used
		/// by the writers.
		/// </summary>
		public void CancelThreadCommand(Thread thread)
		{
			TreadCommand treadCommand = null;
			lock (threadCommands)
			{
				if (thread != Thread.CurrentThread)
				{
					threadCommands.TryGetValue(thread, out treadCommand);
				}
			}
			// Cancel runs outside the lock, so other threads can register or remove commands
			// meanwhile.
			if (treadCommand != null && !treadCommand.Canceling)
			{
				treadCommand.CancelCommand();
			}
		}

		/// <summary>
		/// Renders a command as SQL text for diagnostics, with the database name between literal
		/// {0} and {1} markers at the start. A stored procedure becomes "EXEC name" with input
		/// values inline and output parameters by name; the output names are also listed in a
		/// header. Any other command gets its parameter values substituted into its upper-cased
		/// text.
		/// </summary>
		public string GetCommandToSQLString(DbCommand dc)
		{
			string text = "";
			if (dc.CommandType == CommandType.StoredProcedure)
			{
				string text2 = "";
				text = "EXEC " + dc.CommandText + " ";
				int num2 = 0;
				foreach (DbParameter current in dc.Parameters)
				{
					switch (current.Direction)
					{
					// Strings, dates, non-integer numbers, GUIDs and XML are quoted, and DateTime
					// values are written as yyyy-MM-dd HH:mm:ss.fff. Other types, such as Int32,
					// go in bare between spaces. ReturnValue and InputOutput parameters add
					// nothing.
					case ParameterDirection.Input:
					{
						string text3 = current.Value.ToString();
						if (current.DbType == DbType.Currency || current.DbType == DbType.Date || current.DbType == DbType.DateTime || current.DbType == DbType.DateTime2 || current.DbType == DbType.DateTimeOffset || current.DbType == DbType.Decimal || current.DbType == DbType.Double || current.DbType == DbType.Guid || current.DbType == DbType.Single || current.DbType == DbType.Time || current.DbType == DbType.Xml || current.DbType == DbType.String || current.DbType == DbType.AnsiString || current.DbType == DbType.AnsiStringFixedLength || current.DbType == DbType.StringFixedLength)
						{
							if (current.DbType == DbType.DateTime || current.DbType == DbType.DateTime2)
							{
								DateTime dateTime = ObjectExtensions.ToDateTime(current.Value, true);
								text3 = dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
							}
							text = text + "'" + text3 + "'";
						}
						else
						{
							text = text + " " + text3 + " ";
						}
						break;
					}
					case ParameterDirection.Output:
						text2 = text2 + current.ParameterName + Environment.NewLine;
						text = text + " " + current.ParameterName + " ";
						break;
					}
					// A comma is added only when a following parameter exists and is not the
					// return value. For P with @A input 5, @B output and @RETURN_VALUE, the result
					// is "EXEC P  5  , @B " with no comma after @B.
					num2++;
					if (num2 < dc.Parameters.Count && dc.Parameters[num2].Direction != ParameterDirection.ReturnValue)
					{
						text += " ,";
					}
				}
				return "{0}" + dc.Connection.Database + "{1}" + Environment.NewLine + text2 + Environment.NewLine + text + Environment.NewLine + Environment.NewLine;
			}
			// Upper-casing the text lets the upper-cased parameter names match whatever case the
			// SQL used. Values are substituted afterwards, so quoted values keep their case.
			text = dc.CommandText.ToUpper();
			List<DbParameter> list = new List<DbParameter>();
			foreach (DbParameter current2 in dc.Parameters)
			{
				list.Add(current2);
			}
			// Longer names are replaced first, so @IDX is substituted before @ID and @ID cannot
			// corrupt part of it.
			foreach (DbParameter item in from p in list
				orderby p.ParameterName.Trim().Length descending
				select p)
			{
				// Null-valued parameters are not substituted. A table-typed SqlParameter whose
				// type name starts with [dbo].[TableType_ only gets a DECLARE line prepended.
				if (item.Value == null)
				{
					if (item.DbType == DbType.Object && ((SqlParameter)item).TypeName.StartsWith("[dbo].[TableType_"))
					{
						text = "DECLARE " + item.ParameterName + " " + ((SqlParameter)item).TypeName + " " + Environment.NewLine + Environment.NewLine + text;
					}
					continue;
				}
				bool flag = true;
				string text4 = item.Value.ToString();
				if (item.DbType == DbType.Currency || item.DbType == DbType.Date || item.DbType == DbType.DateTime || item.DbType == DbType.DateTime2 || item.DbType == DbType.DateTimeOffset || item.DbType == DbType.Decimal || item.DbType == DbType.Double || item.DbType == DbType.Guid || item.DbType == DbType.Single || item.DbType == DbType.Time || item.DbType == DbType.Xml || item.DbType == DbType.String || item.DbType == DbType.AnsiString || item.DbType == DbType.AnsiStringFixedLength || item.DbType == DbType.StringFixedLength)
				{
					if (item.DbType == DbType.DateTime || item.DbType == DbType.DateTime2)
					{
						DateTime dateTime = ObjectExtensions.ToDateTime(item.Value, true);
						text4 = dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
					}
					text4 = "'" + text4 + "'";
				}
				else if (item.DbType == DbType.Object && item.Value is List<SqlDataRecord>)
				{
					if (((SqlParameter)item).TypeName == "[dbo].[TableType_string_string]" || ((SqlParameter)item).TypeName == "[dbo].[TableType_string_int]")
					{
						string text7 = "DECLARE " + item.ParameterName + " " + ((SqlParameter)item).TypeName + ";" + Environment.NewLine + "INSERT " + item.ParameterName + Environment.NewLine;
						int num3 = 0;
						foreach (SqlDataRecord item2 in item.Value as List<SqlDataRecord>)
						{
							// Only the first column of each record is rendered, quoted.
							text7 = text7 + "SELECT '" + item2.GetValue(0) + "' ";
							if (num3 + 1 < (item.Value as List<SqlDataRecord>).Count)
							{
								text7 += "UNION ALL ";
							}
							num3++;
						}
						text = text7 + Environment.NewLine + Environment.NewLine + text;
					}
					else if (((SqlParameter)item).TypeName == "[dbo].[TableType_int_double_double_double]")
					{
						string text5 = "DECLARE " + item.ParameterName + " " + ((SqlParameter)item).TypeName + ";" + Environment.NewLine + "INSERT " + item.ParameterName + Environment.NewLine;
						int num4 = 0;
						foreach (SqlDataRecord item3 in item.Value as List<SqlDataRecord>)
						{
							// The int goes in bare and the second column quoted. The third and
							// fourth columns become NULL when they are null or DBNull.
							text5 += string.Format("SELECT {0}, '{1}', {2}, {3}", item3.GetValue(0), item3.GetValue(1), (!ObjectExtensions.IsNullOrDbNull(item3.GetValue(2))) ? item3.GetValue(2) : "NULL", (!ObjectExtensions.IsNullOrDbNull(item3.GetValue(3))) ? item3.GetValue(3) : "NULL");
							if (num4 + 1 < (item.Value as List<SqlDataRecord>).Count)
							{
								text5 += " UNION ALL ";
							}
							num4++;
						}
						text = text5 + Environment.NewLine + Environment.NewLine + text;
					}
					else if (((SqlParameter)item).TypeName == "[dbo].[TableType_guid]")
					{
						string text6 = "DECLARE " + item.ParameterName + " " + ((SqlParameter)item).TypeName + ";" + Environment.NewLine + "INSERT " + item.ParameterName + Environment.NewLine;
						int num5 = 0;
						foreach (SqlDataRecord item4 in item.Value as List<SqlDataRecord>)
						{
							// Each GUID is cast back to UNIQUEIDENTIFIER.
							text6 = text6 + "SELECT CAST('" + item4.GetValue(0) + "' AS UNIQUEIDENTIFIER) ";
							if (num5 + 1 < (item.Value as List<SqlDataRecord>).Count)
							{
								text6 += "UNION ALL ";
							}
							num5++;
						}
						text = text6 + Environment.NewLine + Environment.NewLine + text;
					}
					else
					{
						// Other table types get only a DECLARE of the type name, without the
						// parameter name.
						text = "DECLARE " + ((SqlParameter)item).TypeName + " " + Environment.NewLine + Environment.NewLine + text;
					}
					flag = false;
				}
				else
				{
					// Bare types such as Int32 are padded with spaces.
					text4 = " " + text4 + " ";
				}
				if (flag)
				{
					text = text.Replace(item.ParameterName.ToUpper(), text4);
				}
			}
			return "{0}" + dc.Connection.Database + "{1}" + Environment.NewLine + text + Environment.NewLine + Environment.NewLine;
		}

		/// <summary>
		/// Routes and stamps a command just before execution. The decision uses the upper-cased
		/// text's 14-character prefix taken by SP_Substring. If it contains SAVE, INSERT INTO,
		/// UPDATE or DELETE FROM, or saveConnection is true, the command moves to the saving
		/// connection and joins the current transaction. So "UPDATE T SET X = 1" moves, while
		/// "SELECT * FROM UPDATES" stays, because its prefix is "SELECT * FROM ". Otherwise the
		/// connection set by GetCommand is kept.
		/// </summary>
		private void PrepareCommand(DbCommand dbCommand, bool saveConnection = false)
		{
			if (dbCommand == null)
			{
				return;
			}
			Log.WriteDbCommand(dbCommand);
			string text = StringFunctions.SP_Substring(dbCommand.CommandText.ToUpperInvariant(), 0, 14);
			if (saveConnection || text.IndexOf("SAVE") >= 0 || text.IndexOf("INSERT INTO") >= 0 || text.IndexOf("UPDATE") >= 0 || text.IndexOf("DELETE FROM") >= 0)
			{
				dbCommand.Connection = GetSavingConnection();
				dbCommand.Transaction = transaction;
			}
			// Parameters bound to DATEMODIF as DateTime get dtDateModif, and those bound to
			// USERMODIF as Int32 get CurrentUser.ID, overwriting any caller value. Both the column
			// name and the DbType must match.
			for (int i = 0; i < dbCommand.Parameters.Count; i++)
			{
				string text2 = dbCommand.Parameters[i].SourceColumn.Trim();
				if (text2 == "DATEMODIF" && dbCommand.Parameters[i].DbType == DbType.DateTime)
				{
					dbCommand.Parameters[i].Value = dtDateModif;
				}
				else if (text2 == "USERMODIF" && dbCommand.Parameters[i].DbType == DbType.Int32)
				{
					dbCommand.Parameters[i].Value = CurrentUser.ID;
				}
			}
		}

		/// <summary>
		/// Cuts the string at the first "Password" (any case) found after position 0 and appends
		/// "...". So "Server=s;User=u;Password=p" logs as "Server=s;User=u;...", and every setting
		/// after the keyword is dropped too. A null input becomes empty.
		/// </summary>
		private static string HidePassword(string cnxString)
		{
			string text = cnxString ?? "";
			int index = text.IndexOf("Password", StringComparison.OrdinalIgnoreCase);
			if (index > 0)
			{
				text = text.Substring(0, index) + "...";
			}
			return text;
		}

		/// <summary>
		/// Opens the main connection if needed; provider errors come back as
		/// SP_SQLDatabaseException.
		/// </summary>
		public void Connect()
		{
			GetOpenConnection();
		}

		/// <summary>
		/// False when the main connection was never created or is not open.
		/// </summary>
		public bool IsConnected()
		{
			if (connexion != null)
			{
				return connexion.State == ConnectionState.Open;
			}
			return false;
		}

		/// <summary>
		/// Creates the main connection on first use and reopens it when its state is Closed. The
		/// connection string is rebuilt on every call but used only when a new connection is
		/// created. On an actual open, it logs the attempt with the password cut off, then raises
		/// ConnectionOpened with the connection as sender. A provider error drops the connection,
		/// so the next call starts a new one.
		/// </summary>
		internal DbConnection GetOpenConnection()
		{
			try
			{
				connectionString = "";
				try
				{
					connectionString = ConstruitChaineConnexion();
				}
				catch
				{
					throw;
				}
				if (connexion == null)
				{
					connexion = NewInstanceOfFlavorConnection(connectionString);
				}
				if (connexion.State == ConnectionState.Closed)
				{
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Traces_Serveur, "Tentative de connexion à " + HidePassword(connexion.ConnectionString));
					connexion.Open();
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Traces_Serveur, "Connexion à " + connexion.ServerVersion + " réussie.");
					if (connectionOpened != null)
					{
						connectionOpened(connexion, new EventArgs());
					}
				}
				// For the SQL Server flavour, the server version is published to
				// Variables.SQLVersion on every call, not only on open.
				if (this is ConnectionMsSql)
				{
					Variables.SQLVersion = connexion.ServerVersion;
				}
			}
			catch (DbException ex)
			{
				connexion = null;
				string text = HidePassword(connectionString);
				Log.WriteLog(ex, "Flavour base");
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ne_Pas_Afficher, "Impossible de se connecter :", Variables.PackageName, text);
				throw new SP_SQLDatabaseException(ex);
			}
			return connexion;
		}

		/// <summary>
		/// Compares by reference against the three tracked connections.
		/// </summary>
		internal bool IsConnection(DbConnection srcCnx)
		{
			if (srcCnx == null)
			{
				return false;
			}
			if (connexion == srcCnx || connexion_for_saving == srcCnx || connexion_progress == srcCnx)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same create-and-reopen pattern as GetOpenConnection, without the log lines or the
		/// ConnectionOpened event. Virtual so a flavour can supply the saving connection
		/// differently. A provider error drops the connection so the next call creates a new one.
		/// </summary>
		protected internal virtual DbConnection GetSavingConnection()
		{
			try
			{
				connectionString = "";
				try
				{
					connectionString = ConstruitChaineConnexion();
				}
				catch
				{
					throw;
				}
				if (connexion_for_saving == null)
				{
					connexion_for_saving = NewInstanceOfFlavorConnection(connectionString);
				}
				if (connexion_for_saving.State == ConnectionState.Closed)
				{
					connexion_for_saving.Open();
				}
				return connexion_for_saving;
			}
			catch (DbException ex)
			{
				connexion_for_saving = null;
				string text = HidePassword(connectionString);
				Log.WriteLog(ex, "Flavour base - GetSavingConnection");
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ne_Pas_Afficher, "Impossible de se connecter :", Variables.PackageName, text);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Same pattern for the progress connection.
		/// </summary>
		internal DbConnection GetProgressConnection()
		{
			try
			{
				connectionString = "";
				try
				{
					connectionString = ConstruitChaineConnexion();
				}
				catch
				{
					throw;
				}
				if (connexion_progress == null)
				{
					connexion_progress = NewInstanceOfFlavorConnection(connectionString);
				}
				if (connexion_progress.State == ConnectionState.Closed)
				{
					connexion_progress.Open();
				}
				return connexion_progress;
			}
			catch (DbException ex)
			{
				connexion_progress = null;
				string text = HidePassword(connectionString);
				Log.WriteLog(ex, "Flavour base - GetProgressConnection");
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ne_Pas_Afficher, "Impossible de se connecter :", Variables.PackageName, text);
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Opens a new connection on each call and keeps it in no field, so the caller owns it and
		/// must close it; CloseConnexion does not touch it. Any failure, not just a provider error,
		/// yields null.
		/// </summary>
		public DbConnection GetAlternativeConnection()
		{
			try
			{
				DbConnection dbConnection = NewInstanceOfFlavorConnection(ConstruitChaineConnexion());
				if (dbConnection != null)
				{
					dbConnection.Open();
					return dbConnection;
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Closes and forgets each of the three connections, so the next Get*Connection call builds
		/// new ones. AdditionalConnectionCleanup runs once per connection that was actually open,
		/// so up to three times.
		/// </summary>
		public void CloseConnexion()
		{
			if (connexion != null)
			{
				if (connexion.State == ConnectionState.Open)
				{
					connexion.Close();
					AdditionalConnectionCleanup();
				}
				connexion = null;
			}
			if (connexion_for_saving != null)
			{
				if (connexion_for_saving.State == ConnectionState.Open)
				{
					connexion_for_saving.Close();
					AdditionalConnectionCleanup();
				}
				connexion_for_saving = null;
			}
			if (connexion_progress != null)
			{
				if (connexion_progress.State == ConnectionState.Open)
				{
					connexion_progress.Close();
					AdditionalConnectionCleanup();
				}
				connexion_progress = null;
			}
		}

		/// <summary>
		/// Empty hook that a flavour can override to run after each connection closes.
		/// </summary>
		public virtual void AdditionalConnectionCleanup()
		{
		}

		/// <summary>
		/// Same as CloseConnexion.
		/// </summary>
		public void CloseConnection()
		{
			CloseConnexion();
		}

		/// <summary>
		/// Looks up the provider adapter's own RowUpdated event by name and converts the handler to
		/// that event's delegate type, keeping the same target and method. Delegates with the same
		/// target and method compare equal, so the delegate built for removal matches the one added
		/// earlier. Throws InvalidOperationException when the adapter type declares no such event.
		/// </summary>
		private void SetRowUpdatedHandler(DbDataAdapter da, DbRowUpdatedEventHandler targetDelegate, bool bAdd)
		{
			EventInfo @event = da.GetType().GetEvent("RowUpdated");
			if (@event == null)
			{
				throw new InvalidOperationException(da.GetType().Name + " doesn't have a `RowUpdated` event.");
			}
			Delegate @delegate = Delegate.CreateDelegate(@event.EventHandlerType, targetDelegate.Target, targetDelegate.Method, throwOnBindFailure: true);
			if (bAdd)
			{
				@event.AddEventHandler(da, @delegate);
			}
			else
			{
				@event.RemoveEventHandler(da, @delegate);
			}
		}

		/// <summary>
		/// Same as SetRowUpdatedHandler, for the RowUpdating event.
		/// </summary>
		private void SetRowUpdatingHandler(DbDataAdapter da, DbRowUpdatingEventHandler targetDelegate, bool bAdd)
		{
			EventInfo @event = da.GetType().GetEvent("RowUpdating");
			if (@event == null)
			{
				throw new InvalidOperationException(da.GetType().Name + " doesn't have a `RowUpdating` event.");
			}
			Delegate @delegate = Delegate.CreateDelegate(@event.EventHandlerType, targetDelegate.Target, targetDelegate.Method, throwOnBindFailure: true);
			if (bAdd)
			{
				@event.AddEventHandler(da, @delegate);
			}
			else
			{
				@event.RemoveEventHandler(da, @delegate);
			}
		}

		/// <summary>
		/// Creates a null table here, so callers may pass ref null and get the filled table back.
		/// </summary>
		private void LoadTable(DbDataAdapter da, ref SP_DataTable dt, bool bSchema, bool bAffecteColonne)
		{
			if (dt == null)
			{
				dt = new SP_DataTable();
			}
			LoadTableCore(da, ref dt, bSchema, bAffecteColonne);
		}

		/// <summary>
		/// Sets the Schema flag and fills the table, then ties it to this connection and its
		/// adapter so it can later be saved through that adapter. Column properties are assigned
		/// from the select text only when the table has no name yet and bAffecteColonne is true.
		/// </summary>
		private void LoadTableCore(DbDataAdapter da, ref SP_DataTable dt, bool bSchema, bool bAffecteColonne)
		{
			try
			{
				if (dt == null)
				{
					dt = new SP_DataTable();
				}
				dt.Schema = bSchema;
				FillTable(da, dt, bSchema);
				dt.ConnectionObject = this;
				dt.DbDataAdapter = da;
				if (string.IsNullOrEmpty(dt.TableName) && bAffecteColonne)
				{
					SP_Fonctions_Data.AffectePropertyColumn(dt, da.SelectCommand.CommandText);
				}
			}
			catch (DbException ex)
			{
				throw new SP_SQLDatabaseException(ex);
			}
		}

		/// <summary>
		/// Loads rows into dt, after loading its schema when bSchema is true. A FillSchema error is
		/// kept rather than thrown; the data fill then runs with MissingSchemaAction.AddWithKey, so
		/// Fill builds the columns and keys itself. The fill is registered for the current thread
		/// so CancelThreadCommand can stop it.
		/// </summary>
		private void FillTable(DbDataAdapter da, DataTable dt, bool bSchema)
		{
			lastSelectCommand = da.SelectCommand;
			try
			{
				Exception ex = null;
				if (bSchema)
				{
					if (da.SelectCommand.Connection.State != ConnectionState.Open)
					{
						da.SelectCommand.Connection.Open();
					}
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Début chargement table (schéma)");
					try
					{
						da.FillSchema(dt, SchemaType.Source);
					}
					catch (Exception ex2)
					{
						ex = ex2;
					}
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Fin chargement table (schéma)");
				}
				TreadCommand value = new TreadCommand(da.SelectCommand);
				try
				{
					lock (threadCommands)
					{
						threadCommands.Add(Thread.CurrentThread, value);
					}
					if (da.SelectCommand.Connection.State != ConnectionState.Open)
					{
						da.SelectCommand.Connection.Open();
					}
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Début chargement table (données)");
					if (ex != null)
					{
						da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
					}
					da.Fill(dt);
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Fin chargement table (données)");
				}
				catch (Exception ex3)
				{
					// On a fill error the command is cancelled, and an earlier schema error, if
					// any, is rethrown in preference to the fill error.
					da.SelectCommand.Cancel();
					if (ex != null)
					{
						throw ex;
					}
					throw ex3;
				}
				finally
				{
					lock (threadCommands)
					{
						threadCommands.Remove(Thread.CurrentThread);
					}
				}
			}
			catch (DbException ex4)
			{
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Erreur chargement table : ");
				Log.WriteLog(ex4);
				// A SQL Server "server too busy" error, recognised by Number 0, State 0, Class 11
				// and its French or English message, is thrown at once. Any other provider error
				// during a schema load retries once without the schema; that retry cannot recurse
				// because bSchema is then false. Without the schema, the error is wrapped and
				// thrown.
				if (ex4 is SqlException && ((SqlException)ex4).Number == 0 && ((SqlException)ex4).State == 0 && ((SqlException)ex4).Class == 11 && (ex4.Message.Contains("Serveur trop occupé") || ex4.Message.Contains("Server is too busy")))
				{
					da.SelectCommand.Cancel();
					throw new SP_SQLDatabaseException(ex4);
				}
				if (bSchema)
				{
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Ordre_Sql, "Erreur requête SQL : ");
					FillTable(da, dt, bSchema: false);
				}
				else
				{
					throw new SP_SQLDatabaseException(ex4);
				}
			}
		}

		/// <summary>
		/// Delegate shape matching the providers' RowUpdated events, so that SetRowUpdatedHandler
		/// can rebind a table's handler to the provider's type.
		/// </summary>
		public delegate void DbRowUpdatedEventHandler(object sender, RowUpdatedEventArgs e);

		/// <summary>
		/// Same for RowUpdating events, used by SetRowUpdatingHandler.
		/// </summary>
		public delegate void DbRowUpdatingEventHandler(object sender, RowUpdatingEventArgs e);
	}
}

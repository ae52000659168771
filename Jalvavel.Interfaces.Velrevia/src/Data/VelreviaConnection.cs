/*
 * An ODBC connection flavor that plugs into ConnectionFlavorBase by supplying ODBC command,
 * command builder, connection and adapter instances. It builds its connection string from the DSN,
 * user and password given to the constructor, and caches it the first time it is requested. Before
 * a reader or adapter is returned, the command text and each parameter are written to the
 * DbCommand log. DateTime parameters are sent as strings produced by ToJDEWardsDate, and the base
 * initialization and context hooks are no-ops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Diagnostics;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Enums;
using Jalvavel.Interfaces.Velrevia.Base;

namespace Jalvavel.Interfaces.Velrevia.Data
{
	[DebuggerDisplay("{this.Dsn}, User={this.User}")]
	internal class VelreviaConnection : ConnectionFlavorBase
	{
		public string Dsn
		{
			get => dsn;
			private set => dsn = value;
		}

		public string User
		{
			get => user;
			private set => user = value;
		}
		public string Password
		{
			get => password;
			private set => password = value;
		}
	
		/// <summary>
		/// Cached connection string, built by the first ConstruitChaineConnexion call and returned
		/// unchanged after that.
		/// </summary>
		private string cntString;
		private string dsn;
		private string user;
		private string password;

		#region Constructors'n'Destructors

		/// <summary>
		/// Only stores the credentials; the connection string is not built until the base class
		/// first asks for it.
		/// </summary>
		public VelreviaConnection(string dsn, string user, string password)
		{
			Dsn = dsn;
			User = user;
			LogCommand = true;
			Password = password;

		}

		/// <summary>
		/// The command text and each parameter (name padded to 11 characters) are logged first, and
		/// then the work goes to GetSPTableEtDataAdapter; dt is passed by ref, so that call may
		/// replace the caller's table.
		/// </summary>
		public DbDataAdapter GetAdapter(DbCommand dc, ref SP_DataTable dt)
		{
			Log.WriteLog(LogEventType.DbCommand, $"{Traduction.bg(18536)}{dc.CommandText}");
			foreach (DbParameter p in dc.Parameters)
				Log.WriteLog(LogEventType.DbCommand, $"{Traduction.bg(17890)}{p.ParameterName.PadRight(11)}{Traduction.bg(17919)}{p.Value}{Traduction.bg(17688)}");

			return GetSPTableEtDataAdapter(dc, ref dt, true, false);
		}

		#endregion
		#region Methods
		#region Redefinition des methodes abstraites de base
		protected override string ConstruitChaineConnexion()
		{
			if (cntString == null)
			{
				OdbcConnectionStringBuilder cnb = new OdbcConnectionStringBuilder();
				cnb.Dsn = Dsn;
				cnb.Add(Traduction.bg(17615), User);
				cnb.Add(Traduction.bg(17631), Password);
				// The string is captured while the password entry is still present; the entry is
				// removed afterwards, so the logged builder text has no password while the cached
				// string keeps it.
				cntString = cnb.ToString();
				cnb.Remove(Traduction.bg(17631));

				Log.WriteLog(LogEventType.DbCommand, $"{Traduction.bg(17627)}{cnb}");
			}

			return cntString;
		}
		protected override DbCommand NewInstanceOfFlavorCommand(string commandText)
		{
			return new OdbcCommand(commandText);
		}
		protected override DbCommandBuilder NewInstanceOfFlavorCommandBuilder()
		{
			return new OdbcCommandBuilder();
		}
		protected override DbConnection NewInstanceOfFlavorConnection(string cnxString)
		{
			return new OdbcConnection(cnxString);
		}
		protected override DbDataAdapter NewInstanceOfFlavorDataAdapter()
		{
			return new OdbcDataAdapter();
		}
		public override int StartInitBase(string companyName, string userName, string baseFolder)
		{
			return -1; //signifie que la base n'est pas utilisée
		}
		public override void SetContextInfo(int iVal)
		{
			//Non utilisé
		}

		/// <summary>
		/// Dates are bound as DbType.String holding the ToJDEWardsDate text rather than as a
		/// DbType.DateTime value.
		/// </summary>
		public override void AddDateTimeParameter(DbCommand dc, string parameterName, DateTime value)
		{
			AddParameter(dc, parameterName, DbType.String, value.ToJDEWardsDate());
		}
		#endregion
		/// <summary>
		/// SwapParams runs before logging, so the log shows the parameters in their swapped order;
		/// the cast throws InvalidCastException for any command that is not an OdbcCommand.
		/// </summary>
		public DbDataReader GetReader(DbCommand dc)
		{
			((OdbcCommand)dc).SwapParams();

			Log.WriteLog(LogEventType.DbCommand, Traduction.bg(17563) + dc.CommandText);
			foreach (DbParameter p in dc.Parameters)
				Log.WriteLog(LogEventType.DbCommand, Traduction.bg(17510) + p.ParameterName.PadRight(11) + Traduction.bg(17507) + p.Value + Traduction.bg(17535));

			return base.GetReader(dc);
		}

		#endregion
	}

}

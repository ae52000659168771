/*
 * Checks the database settings and the connection, and reports each finding as a Diagnostic entry
 * in a returned list. When a setting is blank, it lists the configured values. Otherwise it
 * connects, runs several server queries in order and records their results; an exception adds one
 * error entry after those already added. It also writes one general parameter for company 0 once
 * the value passes the "error" check.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Diag;
using Jalvavel.Logic.Objects.Providers.Diag;
using System;
using System.Collections.Generic;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Diag
{
	internal class DiagnosticProvider : ProviderBase, IDiagnosticProvider
	{
		public DiagnosticProvider(IDbParams dbParams) : base(dbParams) { }

		public IEnumerable<IDiagnostic> TestConnectionAndGetInfo()
		{
			string info = null;
			string serverVersion = null;
			string sqlVersion = null;
			List<IDiagnostic> diagnostics = new List<IDiagnostic>();

			// All four settings are required, but the entries echo only the server, database and
			// user, so the password never appears in the messages.
			if (string.IsNullOrWhiteSpace(dbParams.DbServer) || string.IsNullOrWhiteSpace(dbParams.DbDatabase) || string.IsNullOrWhiteSpace(dbParams.DbUser) || string.IsNullOrWhiteSpace(dbParams.DbPassword))
			{
				diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = Resources.ArkDataResources.JSON_DIAG_MISSING_PARAM });
				diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = "Server: " + dbParams.DbServer });
				diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = "Database: " + dbParams.DbDatabase });
				diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = "User: " + dbParams.DbUser });
			}
			else
			{
				try
				{
					Connection.Connect();

					if (Connection.IsConnected())
					{
						// These entries set no Status, so they keep the Diagnostic default rather
						// than Error.
						diagnostics.Add(new Diagnostic { Message = Resources.ArkDataResources.JSON_DIAG_CONNECTION });

						diagnostics.Add(new Diagnostic { Message = "Version du serveur " + Connection.ServerName });
						diagnostics.Add(new Diagnostic { Message = "Database serveur: " + Connection.DbName });

						// The database name is trimmed and bound as a parameter instead of being
						// concatenated into the SQL. If no row matches, ExecuteScalar returns
						// null, the ToString call throws, and the catch below records the error.
						var infoCommand = Connection.GetCommand("SELECT shared_scheduler FROM sys.databases WHERE name=@name;");
						var nameParameter = infoCommand.CreateParameter();
						nameParameter.ParameterName = "@name";
						nameParameter.Value = Connection.DbName.Trim();
						infoCommand.Parameters.Add(nameParameter);
						info = infoCommand.ExecuteScalar().ToString();
						diagnostics.Add(new Diagnostic { Message = "Database info: " + info });

						serverVersion = Connection.GetCommand("SELECT @@VERSION as Version;").ExecuteScalar().ToString();
						diagnostics.Add(new Diagnostic { Message = "Server version: " + serverVersion });

						sqlVersion = Connection.GetCommand("SELECT SERVERPROPERTY('ProductVersion');").ExecuteScalar().ToString();

						// The sp_who scalar decides the final entry. When it is null or DBNull,
						// only the product version is reported; otherwise the installation query
						// also runs and its result is appended to that version.
						if (Connection.GetCommand("sp_who;").ExecuteScalar().IsNullOrDbNull())
							diagnostics.Add(new Diagnostic { Message = sqlVersion ?? "" });
						else
						{
							// The script returns a fixed message instead of failing when
							// sp_Version is absent. That fallback column is unnamed, so the
							// first column is read by position.
							using (var reader = Connection.GetCommand("SET NOCOUNT ON	if (object_id ('sp_Version') is null) select 'No record of installation available' else select top 1 ver_sys_version from ver_version order by ver_id DESC").ExecuteReader())
							{
								// Only the first row is read; when there is no row, no version
								// entry is added.
								if (reader.Read())
									diagnostics.Add(new Diagnostic { Message = sqlVersion + Resources.ArkDataResources.JSON_DIAG_DB_ARK_VERSION + reader[0].ToString() });
							}
						}
					}
					else
					{
						diagnostics.Add(new Diagnostic { Message = Resources.ArkDataResources.JSON_DIAG_NO_CONNECTION, Status = Model.Enums.Diag.DiagnosticStatus.Error });
						diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = "Server: " + dbParams.DbServer });
						diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = "Database: " + dbParams.DbDatabase });
						diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = "User: " + dbParams.DbUser });
					}
				}
				catch (Exception ex)
				{
					// Only the exception message is kept, and entries added before the failure
					// stay in the list.
					diagnostics.Add(new Diagnostic { Status = Model.Enums.Diag.DiagnosticStatus.Error, Message = ex.Message });
				}
			}

			return diagnostics;
		}

		/// <summary>
		/// Writes a "General" parameter for company 0. The value is checked for the "error"
		/// prefix before it is written, so a rejected value is never stored.
		/// </summary>
		public bool UpdateGeneralStringParamValue(string paramName, string paramValue)
		{
			if (paramName == null)
				throw new ArgumentNullException("paramName");

			if (paramValue == null)
				throw new ArgumentNullException("paramValue");

			// Example: "ERROR 12" lowercases to "error 12" and is rejected. An empty or blank
			// value skips this check and is written.
			if (!string.IsNullOrWhiteSpace(paramValue) && paramValue.ToLower().StartsWith("error"))
				throw new ArgumentOutOfRangeException("paramValue");

			return Param_Factory.EcritParam(0, paramName, "General", paramValue, Connection);
		}
	}
}

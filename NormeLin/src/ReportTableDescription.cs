using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Data;
using System.Data.Common;

namespace NormeLin
{
	/// <summary>
	/// Describes one temporary report table: its name, its session column and an optional context
	/// condition.
	/// </summary>
	public partial class ReportTableDescription
	{
		/// <summary>
		/// Nom de la table.
		/// </summary>
		private readonly string _tableName;

		/// <summary>
		/// Nom de la table.
		/// </summary>
		public string TableName
		{
			get { return _tableName; }
		}

		private readonly string _guidColumnName;

		/// <summary>
		/// Nom de la colonne d'identifiant de session.
		/// </summary>
		public string GuidColumnName
		{
			get { return _guidColumnName; }
		}

		/// <summary>
		/// Condition d'apparition dans le cas d'un protocole.
		/// </summary>
		private readonly string _callingContextParamChecking;

		/// <summary>
		/// Condition d'apparition dans le cas d'un protocole.
		/// </summary>
		public string CallingContextParamChecking
		{
			get { return _callingContextParamChecking; }
		}

		private string _tableSQL;

		/// <summary>
		/// Requete de création d'une table temporaire (Cumul de requêtes). 
		/// Note : Le nom de la table doit être spécifiée par l'utilisateur.
		/// </summary>
		public string TableSQL
		{
			get { return _tableSQL; }
			set { _tableSQL = value; }
		}

		/// <summary>
		/// Nouvelle instance de <see cref="ReportTableDescription"/>.
		/// </summary>
		/// <param name="tableName">Nom de la table temporaire.</param>
		/// <param name="guidColumnName">Nom de la colonne d'identifiant de session.</param>
		/// <param name="callingContextParamChecking">Condition d'apparition dans le cas d'un protocole.</param>
		public ReportTableDescription(string tableName, string guidColumnName, string callingContextParamChecking = null)
		{
			_tableName = tableName;
			_guidColumnName = guidColumnName;
			_callingContextParamChecking = callingContextParamChecking;
			// TableSQL starts out equal to the table name and stays that way unless a caller
			// replaces it.
			_tableSQL = tableName;
		}

		/// <summary>
		/// Fonction permettant des supprimer des lignes d'une table temporaire de rapport.
		/// </summary>
		/// <param name="guid">Identifiant de session de l'utilisateur.</param>
		/// <returns>True si la suppression à bien fonctionné, False dans le cas inverse.</returns>
		public bool DeleteRows(System.Guid guid)
		{
			DbCommand query;
			// The table SQL fills placeholder {0} and the session column fills {1} of the shared
			// template, and that template must use the @guid parameter.
			string sql = string.Format(REPORT_TABLES.REPORT_TABLE_DELETE_AND_INSERT, this._tableSQL, this._guidColumnName);

			Log.WriteLog(LogEventType.TRACE, sql);

			using (query = ConnexionManager.PlmMain.GetCommand(sql))
			{
				ConnexionManager.PlmMain.AddParameter(query, "@guid", DbType.String, guid.ToString());

				// Returns true only if at least one row was affected, so an empty session returns
				// false even when the statement succeeded.
				return (0 < query.ExecuteNonQuery());
			}
		}
	}
}

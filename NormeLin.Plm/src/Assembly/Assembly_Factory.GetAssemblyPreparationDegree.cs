/*
 * Builds and runs SQL commands about assemblies on two connections, ConnexionManager.PlmMain and
 * ConnexionManager.Default. Each query text is made by appending lm.iwe pieces with newlines, and
 * its values are bound as parameters. The read helpers return a fixed answer when anything fails:
 * a default preparation degree, or true. GetAssemblyMajoration and ValidateAssembly let exceptions
 * reach the caller instead. sRequeteAssemblyForAssCat and BuildConditionClause only return SQL
 * text, and dcReinitAssCatId and AssemblyCopyCommandRow return commands that the caller must run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;

namespace NormeLin.Plm.Assembly
{
	/// <summary>
	/// Fabrique de table des pièces
	/// </summary>
	public static partial class Assembly_Factory
	{
		private static int _lastIndex = -1;

		/// <summary>
		/// Renvoie le degré de préparation de l'assemblage
		/// </summary>
		public static int GetAssemblyPreparationDegree(int assId)
		{
			DbCommand COMMANDE_SQL = null;
			// Set on both paths: the try assigns the converted scalar and the catch assigns the
			// default, so the return always has a value.
			int _prepDegree;
			try {
				{
                    ConnectionFlavorBase withBlock = ConnexionManager.PlmMain;
                    string _mySqlQuery = "";
                    // Thirteen pieces are appended, each followed by Environment.NewLine, so the
                    // text ends with a newline; the order of these lines is the order of the SQL.
                    _mySqlQuery += lm.iwe(911919) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912339) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912281) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(911397) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912816) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(911881) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912051) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(911413) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912078) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912342) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912027) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912104) + Environment.NewLine;
                    _mySqlQuery += lm.iwe(912122) + Environment.NewLine;
                    COMMANDE_SQL = withBlock.GetCommand(_mySqlQuery);
                    // The only parameter is assId as Int32; its name must match the one used
                    // inside the query text.
                    withBlock.AddParameter(COMMANDE_SQL, lm.iwe(912003), DbType.Int32, assId);
                    // ExecuteScalar's result is converted by ToInt32, with
                    // Param.DefaultPreparationDegree passed as its fallback.
                    _prepDegree = COMMANDE_SQL.ExecuteScalar().ToInt32((int)Param.DefaultPreparationDegree);
                }
			} catch {
				// Any exception, from the connection, the command or the conversion, yields
				// Param.DefaultPreparationDegree instead of reaching the caller.
				_prepDegree = (int)Param.DefaultPreparationDegree;
			}
			return _prepDegree;
		}

		/// <summary>
		/// Vrai s'il y a des assemblages liés à la catégorie
		/// </summary>
		public static bool HasAssemblyForThisCategory(int iAssCatId)
		{
			DbDataReader foundRows = null;
			string sqlQuery = "";
			DbCommand COMMANDE_SQL = null;
			// Starts at true; only a completed read replaces it with HasRows.
			bool _hasAssInCat = true;
			try {
				{
                    var withBlock = ConnexionManager.Default;
                    sqlQuery = lm.iwe(912820) + Environment.NewLine;
                    sqlQuery += lm.iwe(912790) + Environment.NewLine;
                    sqlQuery += lm.iwe(912741) + Environment.NewLine;
                    COMMANDE_SQL = withBlock.GetCommand(sqlQuery);
                    withBlock.AddParameter(COMMANDE_SQL, lm.iwe(912734), DbType.Int32, iAssCatId);
                    // The inner try/finally closes and disposes the reader before leaving; any
                    // exception here, including one raised in the finally block, ends in the outer
                    // catch.
                    try {
                        foundRows = withBlock.GetReader(COMMANDE_SQL);
                        // Only the presence of rows is tested and no row is read, so one matching
                        // row gives the same answer as many.
                        _hasAssInCat = foundRows.HasRows;
                    } finally {
                        foundRows.Close();
                        foundRows.Dispose();
                    }
                }
			} catch {
				// A failure reports true, so an error reads the same as finding assemblies in the
				// category.
				_hasAssInCat = true;
			}
			return _hasAssInCat;
		}

		/// <summary>
		/// Vrai s'il y a une commande d'ouverte pour cette pièce
		/// </summary>
		public static bool IsAssemblyInProduction(int assId)
		{
            DbDataReader foundRows = null;
            var sqlQuery = "";
            DbCommand COMMANDE_SQL = null;
            // Same pattern as HasAssemblyForThisCategory: the result is true unless the reader
            // completes and finds no rows.
            bool isAssInProduction = true;
			try {
				{
                    var withBlock = ConnexionManager.Default;
                    sqlQuery = lm.iwe(912682) + Environment.NewLine;
                    sqlQuery += lm.iwe(912655) + Environment.NewLine;
                    sqlQuery += lm.iwe(912668) + Environment.NewLine;
                    COMMANDE_SQL = withBlock.GetCommand(sqlQuery);
                    withBlock.AddParameter(COMMANDE_SQL, lm.iwe(912635), DbType.Int32, assId);
                    try {
                        foundRows = withBlock.GetReader(COMMANDE_SQL);
                        isAssInProduction = foundRows.HasRows;
                    } finally {
                        foundRows.Close();
                        foundRows.Dispose();
                    }
                }
			} catch {
				// Any error is reported as in production.
				isAssInProduction = true;
			}
			return isAssInProduction;
		}

		/// <summary>
		/// (Sql) requete des pièces où cette catégorie est employée
		/// </summary>
        public static string sRequeteAssemblyForAssCat(int iAssCatId)
        {
            var portionBase = lm.iwe(912627);
            portionBase += Environment.NewLine;
            // The id is appended as decimal text rather than bound as a parameter; for example, 42
            // gives the first piece, a newline, then the second piece followed by "42".
            portionBase += lm.iwe(912601) + iAssCatId.ToString();
            return portionBase;
        }

		/// <summary>
		/// Réinitialiser le type de pièce des pièces ayant cette catégorie
		/// </summary>
		public static DbCommand dcReinitAssCatId(int iAssCatId)
		{
			// The command is only built here, with iAssCatId bound; running it is left to the
			// caller.
			var htmcom = ConnexionManager.Default.GetCommand(lm.iwe(912930));
			ConnexionManager.Default.AddParameter(htmcom, lm.iwe(913906), DbType.Int32, iAssCatId);
			return htmcom;
		}

		/// <summary>
		/// Récupère toutes les majorations liées à l'assemblage
		/// </summary>
		public static object GetAssemblyMajoration(int assId, ConnectionFlavorBase cnxObject = null)
		{
			// Without an explicit connection PlmMain is used, so callers can run the same query on
			// another connection.
			if (cnxObject == null) {
				cnxObject = ConnexionManager.PlmMain;
			}
            var COMMAND_SQL = cnxObject.GetCommand(lm.iwe(913870));
            cnxObject.AddIntParameter(COMMAND_SQL, lm.iwe(913790), assId);
            // The raw scalar is returned as object, with no conversion and no catch; a null or
            // DBNull result and any exception reach the caller unchanged.
            return COMMAND_SQL.ExecuteScalar();
		}

        /// <summary>
        /// Runs a six-piece query with assId on the Default connection and maps the scalar to
        /// PartCheckState, with PartCheckState.NotChecked given to ToEnumType as the fallback;
        /// exceptions are not caught.
        /// </summary>
        public static PartCheckState ValidateAssembly(int assId)
        {
            DbCommand COMMAND_SQL = null;
            var _mySqlQuery = "";
            _mySqlQuery += lm.iwe(913596) + Environment.NewLine;
            _mySqlQuery += lm.iwe(913547) + Environment.NewLine;
            _mySqlQuery += lm.iwe(913589) + Environment.NewLine;
            _mySqlQuery += lm.iwe(913620) + Environment.NewLine;
            _mySqlQuery += lm.iwe(913604) + Environment.NewLine;
            _mySqlQuery += lm.iwe(913691) + Environment.NewLine;
            var withBlock = ConnexionManager.Default;
            COMMAND_SQL = withBlock.GetCommand(_mySqlQuery);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(913628), DbType.Int32, assId);
            // CommandTimeout is in seconds, so this query may run up to 200 seconds before the
            // provider gives up.
            COMMAND_SQL.CommandTimeout = 200;
            return withBlock.ExecDbCommandScalar(COMMAND_SQL, false).ToEnumType(PartCheckState.NotChecked);
        }

		/// <summary>
		/// Copie de l'assemblage de src dans assRow
		/// </summary>
		public static DbRowCommand AssemblyCopyCommandRow(int assIdSrc, Assembly_Row assemblyRow)
		{
			// Builds a stored-procedure call that copies assIdSrc; nothing is executed here.
			ConnectionFlavorBase withBlock = ConnexionManager.PlmMain;
			DbCommand COMMAND_SQL = withBlock.GetCommand(lm.iwe(913427));
            COMMAND_SQL.CommandType = CommandType.StoredProcedure;
            // This overload takes a name and DataRowVersion.Current instead of a fixed value, as
            // do the string one and the two revision ones further down; the other parameters get
            // values read when this method runs.
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914878), DbType.Int32, lm.iwe(914870), DataRowVersion.Current);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914851), DbType.Int32, Level.IMMEDIAT);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914829), DbType.Int32, assIdSrc);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914729), DbType.Int32, Level.IMMEDIAT);
            withBlock.AddBooleanParameter(COMMAND_SQL, lm.iwe(914431), Param.Contract);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914823), DbType.Int32, CurrentUser.ID);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914373), DbType.Int32, 0);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914403), DbType.Int32, CurrentCompany.ID);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(914394), DbType.String, lm.iwe(914859), DataRowVersion.Current);
            // With revision management off, the two revision parameters get the fixed values 0 and
            // -1 instead of the row-version ones; both branches add the same two parameter names.
            if (Param.GestionRevision)
            {
                withBlock.AddParameter(COMMAND_SQL, lm.iwe(914726), DbType.Int32, lm.iwe(914599), DataRowVersion.Current);
                withBlock.AddParameter(COMMAND_SQL, lm.iwe(914548), DbType.Int32, lm.iwe(914496), DataRowVersion.Current);
            }
            else
            {
                withBlock.AddParameter(COMMAND_SQL, lm.iwe(914726), DbType.Int32, 0);
                withBlock.AddParameter(COMMAND_SQL, lm.iwe(914548), DbType.Int32, -1);
            }
            withBlock.AddBooleanParameter(COMMAND_SQL, lm.iwe(915406), Param.GestionGuid);
            withBlock.AddBooleanParameter(COMMAND_SQL, lm.iwe(915411), false);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(915380), DbType.String, Env.MachineID);
            withBlock.AddParameter(COMMAND_SQL, lm.iwe(915364), DbType.Int32, false);
			// The command is handed back wrapped with assemblyRow in a DbRowCommand.
			return new DbRowCommand(COMMAND_SQL, assemblyRow);
		}

		/// <summary>
		/// Construit la clause des conditions actives
		/// </summary>
		internal static string BuildConditionClause(params (string Field, int Value, bool Apply)[] conditions)
		{
			// Null or empty input gives an empty string.
			if (conditions == null || conditions.Length == 0) {
				return "";
			}
			var clauses = new List<string>();
			// Example: (A,1,true), (B,2,false), (C,3,true) formats only A with 1 and C with 3
			// through the format piece; B is skipped.
			foreach (var (field, value, apply) in conditions) {
				if (apply) {
					clauses.Add(string.Format(lm.iwe(914974), field, value));
				}
			}
			// If every condition has Apply false, the result is empty rather than a bare prefix.
			if (clauses.Count == 0) {
				return "";
			}
			// The prefix piece comes once before the clauses, which are joined by the separator
			// piece; a single applied condition gets no separator.
			return lm.iwe(915936) + string.Join(lm.iwe(915903), clauses);
		}

	}
}

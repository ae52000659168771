/*
 * Loads and saves the rows of the CR_REP_LIC table through ConnexionManager.PlmMain. Each read
 * method stores the data adapter it obtains in the one static dbAdapter field. Save then writes a
 * table back through whichever adapter was stored last, so a read must come before Save. GetById
 * also attaches the delete, insert and update commands that this adapter runs when saving.
 */
using System;
using System.Data.Common;
using NormeLin;
using NormeLin.Base.Edition.DataSets;

namespace Jalvavel.Edition.Data
{
    public static class ReportLic_Factory
    {
        /// <summary>
        /// Shared by every caller. It is replaced by each GetAll and by each GetById that reaches
        /// the adapter step, even when that GetById later fails and returns null.
        /// </summary>
        private static DbDataAdapter dbAdapter;

        public static ReportLic_Table GetAll()
        {
            // The ref argument hands back the adapter that Save will use for this table.
            return new ReportLic_Table(ConnexionManager.PlmMain.GetSPAll(CR_REP_LIC.Nm, ref dbAdapter));
        }
        public static ReportLic_Table GetById(int repId)
        {
            DbCommand dbCmd;
            SP_DataTable dTable = null;

            try
            {
                // Builds the select text from CR_REP_LIC fragments, one per line, in this fixed
                // order; the parameter added below supplies the id value.
                string line = "";
                line += CR_REP_LIC.SPused + System.Environment.NewLine;
                line += CR_REP_LIC.ParametersForSP + System.Environment.NewLine;
                line += CR_REP_LIC.ParametersFormatForSP + System.Environment.NewLine;
                line += CR_REP_LIC.SelectClause + System.Environment.NewLine;
                line += CR_REP_LIC.SPSelect + System.Environment.NewLine;
                line += CR_REP_LIC.WhereClauseId + System.Environment.NewLine;

                dbCmd = ConnexionManager.PlmMain.GetCommand(line);

                ConnexionManager.PlmMain.AddParameter(dbCmd, CR_REP_LIC.FieldNames.RepId, System.Data.DbType.Int32, repId);

                // Fills dTable through the ref argument and returns the adapter, which goes into
                // the shared field before its commands are attached.
                dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dTable);

                // All three commands get the same three parameters from GetCmdSQL, so a save can
                // send added, changed or deleted rows.
                dbAdapter.DeleteCommand = GetCmdSQL(ReqSQLDelete());
                dbAdapter.InsertCommand = GetCmdSQL(ReqSQLInsert());
                dbAdapter.UpdateCommand = GetCmdSQL(ReqSQLUpdate());

                // Makes RFU_LIC editable, because setting a value in a read-only DataColumn
                // throws. A missing column gives null here, and the exception that follows ends in
                // the catch.
                System.Data.DataColumn column = dTable.Columns[CR_REP_LIC.FieldNames.RfuLic];
                column.ReadOnly = false;

                return new ReportLic_Table(dTable);
            }
            catch
            {
                // Any failure, whether in the query or in the column lookup, gives null instead of
                // an exception, so callers must test the result.
                return null;
            }
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(CR_REP_LIC.Nm);
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(CR_REP_LIC.Name);
        }

        /// <summary>
        /// Sauvegarde de la table des droits en base
        /// </summary>
        /// <param name="tblReportLic">Une ReportLic_Table</param>
        public static void Save(ReportLic_Table tblReportLic)
        {
            // Uses the adapter from the latest read, not one tied to tblReportLic; before any read
            // the field is null.
            ConnexionManager.PlmMain.SaveTable(dbAdapter, tblReportLic);
        }

        #region SQL REQUETES

        /// <summary>
        /// Définition d'une requête SQL avec ses paramètres
        /// </summary>
        /// <param name="strSql">Texte de la requête</param>
        /// <returns>la requête SQL</returns>
        private static DbCommand GetCmdSQL(string strSql)
        {
            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(strSql);

            // When the adapter runs the command, each parameter takes its value from the named
            // source column of the row being saved.
            ConnexionManager.PlmMain.AddParameter(dbCmd, CR_REP_LIC.FieldNames.RepId, System.Data.DbType.Int32, CR_REP_LIC.RepId, System.Data.DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(dbCmd, CR_REP_LIC.FieldNames.RfuLic, System.Data.DbType.Int32, CR_REP_LIC.RfuLic, System.Data.DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(dbCmd, CR_REP_LIC.FieldNames.RfuIdx, System.Data.DbType.Int32, CR_REP_LIC.RfuIdx, System.Data.DataRowVersion.Default);

            return dbCmd;
        }

        /// <summary>
        /// Requête SQL Update
        /// </summary>
        /// <returns>la requête SQL Update</returns>
        private static string ReqSQLUpdate()
        {
            string update = "";
            // Update text is built in this order: the id clause, an existence check, the set
            // clause, the where clause and a closing existence condition.
            update += CR_REP_LIC.WhereClauseId + System.Environment.NewLine;
            update += CR_REP_LIC.Exists + System.Environment.NewLine;
            update += CR_REP_LIC.SetClause + System.Environment.NewLine;
            update += CR_REP_LIC.Where_Clause + System.Environment.NewLine;
            update += CR_REP_LIC.Where_Exists_Id + System.Environment.NewLine;
            return update;
        }

        /// <summary>
        /// Requête SQL Insert
        /// </summary>
        /// <returns>la requête SQL Insert</returns>
        private static string ReqSQLInsert()
        {
            string insert = "";
            // Insert text wraps the column list and values in the same id clause and closing
            // existence condition as the update.
            insert += CR_REP_LIC.WhereClauseId + System.Environment.NewLine;
            insert += CR_REP_LIC.Insert_Into + System.Environment.NewLine;
            insert += CR_REP_LIC.Insert_Values + System.Environment.NewLine;
            insert += CR_REP_LIC.Where_Exists_Id + System.Environment.NewLine;
            return insert;
        }

        /// <summary>
        /// Requête SQL Delete lignes inutiles de la table des objets et des droits
        /// </summary>
        /// <returns>la requête SQL </returns>
        private static string ReqSQLDelete()
        {
            string delete = "";
            // The delete command is the id clause followed by the delete statement and its where
            // clause, and it still receives all three parameters from GetCmdSQL.
            delete += CR_REP_LIC.WhereClauseId + System.Environment.NewLine;
            delete += "DELETE FROM " + CR_REP_LIC.Nm + System.Environment.NewLine;
            delete += CR_REP_LIC.Where_Clause + System.Environment.NewLine;
            return delete;
        }
        #endregion
    }
}

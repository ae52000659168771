using Object = System.Object;

#region Using Directives

using System;
using System.Data.Common;

using ValvoNia.Base;

#endregion

namespace NormeLin.Plm.WorkResource.ScheduleDet
{
    /// <summary>
    ///     Classe statique encapsulant les fonctions SQL de scheduledet*.
    /// </summary>
    public static class ScheduleDet_Factory
    {
        #region Fields

        /// <summary>
        /// Every read below overwrites this one shared adapter, and Save writes through it. Save a
        /// table only before another read runs, or the changes go through the adapter of that later
        /// query.
        /// </summary>
        static DbDataAdapter _adapter;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Lit toutes les lignes de la table scheduledet*.
        /// </summary>
        /// <returns>Un scheduledet_Table rempli.</returns>
        public static ScheduleDet_Table GetAll()
        {
            // The adapter for the full table is kept here, so a table from this call can be passed
            // to Save.
            ScheduleDet_Table tbl = new ScheduleDet_Table(ConnexionManager.PlmMain.GetSPAll(
                "SPDET_WK_SCHEDULE_GETALL",
                out _adapter));
            return tbl;
        }

        /// <summary>
        ///     Lit toutes les lignes de la table scheduledet* en se basant sur l'@IdCalendarDet.
        /// </summary>
        /// <param name="iIdCalendarDet"> Le @IdCalendarDet de la ligne recherchée. </param>
        /// <returns> Un scheduledet_Table rempli. </returns>
        public static ScheduleDet_Table GetById(int iIdCalendarDet)
        {
            // Reads by SCDD_ID, the detail key, not by the parent schedule; GetBySCD_ID does that.
            ScheduleDet_Table tbl = new ScheduleDet_Table(ConnexionManager.PlmMain.GetSPById(
                "SPDET_WK_SCHEDULE",
                "SCDD_ID",
                iIdCalendarDet,
                out _adapter));
            return tbl;
        }

        /// <summary>
        /// get schedule detail by its schedule id
        /// </summary>
        /// <param name="SCD_ID">schedule id</param>
        /// <returns>information about schedule detail</returns>
        public static ScheduleDet_Table GetBySCD_ID(int SCD_ID)
        {
            // This is the only read here that returns null on failure rather than throwing, so
            // callers must check for null.
            try
            {
                // The trailing newline keeps the command text laid out the same as the multi-line
                // filter queries below.
                DbCommand command = ConnexionManager.PlmMain.GetCommand("SPSELECT_WK_SCHEDULE_BY_SCDID" + Environment.NewLine);
                ConnexionManager.PlmMain.AddParameter(command, "SCDD_SCD_ID", System.Data.DbType.Int32, SCD_ID);
                SP_DataTable fringeDefAdd = null;
                // The adapter is replaced before the table is wrapped, so a later Save of this
                // table uses this query's adapter.
                _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out fringeDefAdd);
                return new ScheduleDet_Table(fringeDefAdd);
            }
            catch
            {
                return null;
            }      
        }

        /// <summary>
        /// get schedules by copany id and resource type
        /// </summary>
        /// <param name="cpyId">The id of to company</param>
        /// <param name="type">The type of resource</param>
        public static ScheduleDet_Table GetByCpyIdAndRscTyp(int cpyId, ValvoNia.Base.Enums.ResourceType type)
        {
            // The command text is the procedure name followed by one filter clause per line, plus
            // an ordering line. The values go in as parameters, not into the text.
            string queryAdd = string.Empty; ;
            queryAdd = queryAdd + "SPSELECT_WK_SCHEDULE_BY_CPYID_AND_TYPE" + Environment.NewLine;
            queryAdd = queryAdd + "SCD_RSC_TYP" + " = " + "@SCD_RSC_TYP" + Environment.NewLine;
            queryAdd = queryAdd + " and " + "SCD_RSC_IDX" + " = " + "@SCD_RSC_IDX" + Environment.NewLine;
            // Descending SCD_ID puts the highest schedule id first.
            queryAdd = queryAdd + "order by SCD_ID desc" + Environment.NewLine;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(queryAdd);
            // The enum is sent as its integer value, so the stored SCD_RSC_TYP codes must match
            // the enum numbering.
            ConnexionManager.PlmMain.AddParameter(command, "SCD_RSC_TYP", System.Data.DbType.Int32, (int)type);
            // The company id goes into SCD_RSC_IDX, the same column GetByCpyId filters on.
            ConnexionManager.PlmMain.AddParameter(command, "SCD_RSC_IDX", System.Data.DbType.Int32, cpyId);
            SP_DataTable fringeDefAdd = null;
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out fringeDefAdd);
            return new ScheduleDet_Table(fringeDefAdd);
        }

        /// <summary>
        ///     get schedule details by id of to caopany
        /// </summary>
        public static ScheduleDet_Table GetByCpyId(int cpyId)
        {
            string queryAdd = string.Empty; 
            queryAdd = queryAdd + "SPSELECT_WK_SCHEDULE_BY_CPYID" + Environment.NewLine;
            // Only the company filter applies here, so rows of every resource type come back.
            queryAdd = queryAdd + "SCD_RSC_IDX" + " = " + "@SCD_RSC_IDX" + Environment.NewLine;
            queryAdd = queryAdd + "order by SCD_ID desc" + Environment.NewLine;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(queryAdd);
            ConnexionManager.PlmMain.AddParameter(command, "SCD_RSC_IDX", System.Data.DbType.Int32, cpyId);
            SP_DataTable fringeDefAdd = null;
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out fringeDefAdd);
            return new ScheduleDet_Table(fringeDefAdd);
        }

        /// <summary>
        /// get schedules by id of to company and id to resource
        /// </summary>
        /// <param name="cpyId">The id to company</param>
        /// <param name="rscId">The id to difrent resources type</param>
        public static ScheduleDet_Table GetByCpyIdAndRscId(int cpyId ,int rscId)
        {
            string queryAdd = string.Empty; ;
            queryAdd = queryAdd + "SPSELECT_WK_SCHEDULE_BY_CPYID_AND_RSCID" + Environment.NewLine;
            // The resource type is fixed at 0 in the text rather than bound, so this lookup only
            // matches type 0 resources.
            queryAdd = queryAdd + "SCD_RSC_TYP" + " = 0 " + Environment.NewLine;
            queryAdd = queryAdd + " and " + "SCD_RSC_ID" + " = " + "@SCD_RSC_ID" + Environment.NewLine;
            queryAdd = queryAdd + " and " + "SCD_RSC_IDX" + " = " + "@SCD_RSC_IDX" + Environment.NewLine;
            queryAdd = queryAdd + "order by SCD_ID desc" + Environment.NewLine;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(queryAdd);
            // Parameters are added in the order the clauses appear: resource id, then company id.
            ConnexionManager.PlmMain.AddParameter(command, "SCD_RSC_ID", System.Data.DbType.Int32, rscId);
            ConnexionManager.PlmMain.AddParameter(command, "SCD_RSC_IDX", System.Data.DbType.Int32, cpyId);
            SP_DataTable fringeDefAdd = null;
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out fringeDefAdd);
            return new ScheduleDet_Table(fringeDefAdd);
        }

        /// <summary>
        /// Fills the given table with all the schedule details.
        /// </summary>
        /// <param name="tbl">The table to fill.</param>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // This fills the caller's table instead of making a new one, and it still replaces the
            // shared adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SPDET_WK_SCHEDULE_GETALL", out _adapter));
        }

        /// <summary>
        ///     Efface toutes les lignes de la table scheduledet*.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every detail row, whatever schedule it belongs to.
            ConnexionManager.PlmMain.DeleteAll("SPDEL_WK_SCHEDULE_DET");
        }

        /// <summary>
        ///     Renvoie le nombre de lignes de la table scheduledet* .
        /// </summary>
        /// <returns> Le nombre de ligne dans la table scheduledet*. </returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("SPSELECT_NBE_WK_SCHEDULE_DET");
        }

        /// <summary>
        ///     Méthode statique de sauvegarde dans la table scheduledet* de l'ensemble des lignes ajoutées,
        ///     modifiées ou effacées de ScheduleDet_Table.
        ///     Les lignes ajoutées, modifiées ou effacées dont également modifiées dans la table scheduledet* et
        ///     acceptées par cet appel.
        /// </summary>
        /// <param name="tblCalendarDet">
        ///     La ScheduleDet_Table representant le jeu de données à modifier dans la table scheduledet .
        /// </param>
        public static void Save(ScheduleDet_Table tblCalendarDet)
        {
            // Pending additions, edits and deletions are written through the adapter from the
            // latest read, then accepted on the table.
            ConnexionManager.PlmMain.SaveTable(_adapter, tblCalendarDet);
        }

        #endregion
    }
}

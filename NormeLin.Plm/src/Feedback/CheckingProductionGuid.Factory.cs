/*
 * Reads and writes rows of the PLM_FEEDBACK_CHECKINGPRODUCTIONGUID table, which tie a job id
 * (CHJ_ID) to KEYRI/KEYDI ids and to piece, assembly and sub-assembly ids. Each loader runs inline
 * SQL or a stored procedure through a connection object, falling back to a ConnexionManager
 * connection when none is given, and wraps the result in a CheckingProductionGuid_Table. Every
 * loader also stores its data adapter in the one shared static field, and Save writes through that
 * field, so the order of calls matters: a table should be saved before any other loader runs.
 * SetAssemblyGuids fills a table in memory from a feedback view row, and the two
 * SetTrackingJobSelectedGuids methods set SelectedGuid on view entries whose key pair is already
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using NormeLin;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Sql;

using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback
{
    public static class CheckingProductionGuid_Factory
    {
        #region Constructors
        /// <summary>
        /// Shared by every method in the class: each loader replaces it and Save reads it, so it
        /// always holds the adapter of the most recent load. Before any load it is still null.
        /// </summary>
        private static DbDataAdapter dbDataAdapter;
        #region CheckingProductionGuid_Table GetAll

        /// <summary>Get the full list of items, using the dedicated SP</summary>
        /// <returns>DataTable contenant la liste des regroupements</returns>
        public static CheckingProductionGuid_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // The fallback here is ConnexionManager.Default, while GetEmptyTable and the id-based
            // loaders fall back to ConnexionManager.PlmMain.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // The adapter is passed by ref so the call can assign the shared field that Save later
            // writes through.
            return new CheckingProductionGuid_Table(cnxObject.GetSPAll("Plm_Feedback_CheckingProductionGuid_Sp_GetAll", ref dbDataAdapter));
        }

        #endregion

        #region CheckingProductionGuid_Table GetEmptyTable

        /// <summary>Get an empty table with the structure of the items</summary>
        /// <returns>DataTable vide</returns>
        public static CheckingProductionGuid_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Returns the table's structure with no rows. SetAssemblyGuids uses it as the target
            // when the caller passes no table.
            return new CheckingProductionGuid_Table(cnxObject.GetEmptyDataTable("Plm_Feedback_CheckingProductionGuid", ref dbDataAdapter));
        }

        #endregion


        #region CheckingProductionGuid_Table GetActivesByEmpId

        /// <summary>Récupère les enregistrements des travaux actifs de l'employé</summary>
        /// <returns>La table des enregistrements</returns>
        public static CheckingProductionGuid_Table GetActivesByEmpId(int empId, ConnectionFlavorBase cnxObject = null
            )
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // The IN subquery selects the job ids of the employee's active QST_GENERIC rows, so a
            // job listed twice there still yields its checking rows only once.
            var query = @"SELECT * FROM PLM_Feedback_CheckingProductionGuid WHERE CHJ_ID IN (SELECT CHJ_ID FROM QST_GENERIC WHERE EMP_ID = @EMP_ID AND ACTIVE = 1);";

            DbCommand sqlSelect = null;
            SP_DataTable spTable = null;

            sqlSelect = cnxObject.GetCommand(query);
            cnxObject.AddParameter(sqlSelect, "@EMP_ID", DbType.Int32, empId);
            // The returned adapter replaces the shared one, which ties a following Save to this
            // employee query.
            dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(sqlSelect, ref spTable, true, false);

            return new CheckingProductionGuid_Table(spTable);
        }

        #endregion

        #region CheckingProductionGuid_Table GetByJobId
        public static CheckingProductionGuid_Table GetByJobId(int idJob, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            var query = @"Plm_Feedback_CheckingProductionGuid_Sp_GetByJobId";
            // Parameters go to GetSP as a flat name/value array, here the single pair "@chj" and
            // idJob.
            return new CheckingProductionGuid_Table(cnxObject.GetSP(ref dbDataAdapter, query, new object[] { "@chj", idJob }));
        }

        #endregion

        #region CheckingProductionGuid_Table GetByPcsIds
        /// <summary>
        /// Unlike the other loaders, the connection is typed ConnectionMsSql, the type on which
        /// AddIntListParameter is called below.
        /// </summary>
        public static CheckingProductionGuid_Table GetByPcsIds(IEnumerable<int> pcsIds
            ,ConnectionMsSql cnxObject = null
            )
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            var query = @"Plm_Feedback_CheckingProductionGuid_Sp_GetByPcsIds";

            DbCommand sqlSelect = null;
            SP_DataTable spTable = null;

            sqlSelect = cnxObject.GetCommand(query);

            // The whole id list is sent as the single parameter @PCS_IDS rather than one parameter
            // per id.
            cnxObject.AddIntListParameter(sqlSelect, "@PCS_IDS", pcsIds);

            dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(sqlSelect, ref spTable, true, false);

            return new CheckingProductionGuid_Table(spTable);
        }

        #endregion


        #region GetByPcsId
        
        /// <summary>
        /// Has no connection argument and always uses ConnexionManager.PlmMain.
        /// </summary>
        public static CheckingProductionGuid_Table GetByPcsId(int pcsId)
        {
            var query = @"Plm_Feedback_CheckingProductionGuid_Sp_GetByPcsId";
            return new CheckingProductionGuid_Table(ConnexionManager.PlmMain.GetSP(ref dbDataAdapter, query, new object[] { "@pcsId", pcsId }));
        }

        #endregion

        #region GetByMefId

        public static CheckingProductionGuid_Table GetByMefId(int mefId)
        {
            // The inner joins return a checking row only when its tracking job, assembly
            // production row, fabrication entry and that entry's KEYDI and KEYRI rows all exist.
            // The row is repeated once per PLM_PREIDENT_SUB row of the assembly, and each copy
            // takes its _sub columns from that sub row. dFab and rFab add no columns and only
            // filter.
            var query = @"
SELECT
        checking.chj_id
       ,checking.keyri_id
       ,checking.keydi_id
       ,s.ENT_ID AS keyri_id_sub
       ,s.KEYDI_ID AS keydi_id_sub
       ,checking.tessellex_id
       ,checking.GUID
       ,checking.guid_group2
       ,checking.weight_net
       ,checking.length
       ,checking.width
       ,checking.height
       ,checking.count_surface_by_item
       ,checking.pcs_id
       ,s.PREASSI_ID AS preassi_id_sub
       ,checking.prei_id
FROM   plm_feedback_checkingproductionguid AS checking
       INNER JOIN plm_feedback_trackingjob  AS job
        ON  job.chj_id = checking.chj_id
       INNER JOIN iin_assembly_prog_prod    AS iin
        ON  iin.chj_id = job.CHJ_ID
       INNER JOIN PLM_MANAG_ENTRY_FAB       AS f
        ON  f.MEF_ID = iin.MEF_ID
       INNER JOIN PLM_KEYDI                 AS dFab
        ON  dFab.KEYDI = f.KEYDI_ID
       INNER JOIN PLM_KEYRI                 AS rFab
        ON  rFab.KEYRI = f.KEYRI_ID
       INNER JOIN PLM_PREIDENT_SUB AS s
        ON  s.PREASSI_ID_MAIN = iin.ASS_ID
WHERE  iin.MEF_ID = @mefId";

            DbCommand sqlSelect = null;
            SP_DataTable spTable = null;
            
            sqlSelect = ConnexionManager.Default.GetCommand(query);
            ConnexionManager.Default.AddParameter(sqlSelect, "@mefId", DbType.Int32, mefId);
            
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(sqlSelect, ref spTable);
            // Sets the name explicitly to the table name that GetEmptyTable reads.
            spTable.TableName = "Plm_Feedback_CheckingProductionGuid";
            
            return new CheckingProductionGuid_Table(spTable);
        }

        #endregion

        #region SetAssemblyGuids

        /// <summary>
        /// Appends one row per GuidInfo whose GuidInt is non-empty to the given table, or to a new
        /// empty one, and returns that same table. Nothing is written to the database here.
        /// </summary>
        public static CheckingProductionGuid_Table SetAssemblyGuids(int jobId, View_Feedback_Man.View_Feedback_Man_Row feedbackManRow
            , CheckingProductionGuid_Table checkingProductionGuidTable = null, ConnectionFlavorBase cnxObject = null)
        {
            #region gestion des paramètres
            
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            if (checkingProductionGuidTable == null)
                checkingProductionGuidTable = GetEmptyTable(cnxObject);

            #endregion


            
            // The branch is chosen from the first GuidInfo alone, so the list must have at least
            // one entry. For example, if entry 0 has SubAssId 0 and entry 1 has SubAssId 5, every
            // entry is handled as a piece or assembly.
            if (feedbackManRow.GuidList[0].SubAssId == null || !(feedbackManRow.GuidList[0].SubAssId > 0))
            {
                #region si c'est une pièce ou un ensemble
                foreach (NormeLin.Plm.Feedback.View_Feedback_Man.GuidInfo guidInfo in feedbackManRow.GuidList)
                {
                    // The row is built before the check and is passed to NewRow only when GuidInt
                    // is non-empty.
                    var checkingRow = new CheckingProductionGuid_Row(checkingProductionGuidTable.GetTable());
                    if (!String.IsNullOrEmpty(guidInfo.GuidInt))
                    {
                        checkingRow.CHJ_ID = jobId;
                        // In this branch the key pair comes from the GuidInfo itself and ASS_ID
                        // comes from PART_ASS_ID.
                        checkingRow.KEYDI_ID = guidInfo.KeyDiId;
                        checkingRow.KEYRI_ID = guidInfo.KeyRiId;
                        checkingRow.PCS_ID = feedbackManRow.PCS_ID.ToInt32();
                        checkingRow.ASS_ID = feedbackManRow.PART_ASS_ID.ToInt32();
                        checkingProductionGuidTable.NewRow(checkingRow);
                    }
                    
                }
                #endregion
            }
            else
            {
                #region si c'est une sous-ensemble

                foreach (NormeLin.Plm.Feedback.View_Feedback_Man.GuidInfo guidInfo in feedbackManRow.GuidList)
                {
                    var checkingRow = new CheckingProductionGuid_Row(checkingProductionGuidTable.GetTable());
                    if (!String.IsNullOrEmpty(guidInfo.GuidInt))
                    {
                        checkingRow.CHJ_ID = jobId;
                        // For a sub-assembly, the main key pair comes from the part, the
                        // GuidInfo's keys go into the _SUB columns, and ASS_ID comes from
                        // PART_PCE_ID instead of PART_ASS_ID.
                        checkingRow.KEYDI_ID = feedbackManRow.PART_KEYDI_ID.ToInt32();
                        checkingRow.KEYDI_ID_SUB = guidInfo.KeyDiId;
                        checkingRow.KEYRI_ID_SUB = guidInfo.KeyRiId;
                        checkingRow.PCS_ID = feedbackManRow.PCS_ID.ToInt32();
                        checkingRow.KEYRI_ID = feedbackManRow.PART_KEYRI_ID.ToInt32();
                        checkingRow.PREASSI_ID_SUB = guidInfo.SubAssId.ToInt32();
                        checkingRow.ASS_ID = feedbackManRow.PART_PCE_ID.ToInt32();
                        checkingProductionGuidTable.NewRow(checkingRow);
                    }
                }
                #endregion
            }
            


            return checkingProductionGuidTable;
        }
        #endregion
        #region SetTrackingJobSelectedGuidsForAssembly

        /// <summary>
        /// Loads checking rows with a zero or null PCS_ID whose tracking job has PCE_ID equal to
        /// jobId. For each part, every guid value that matches a loaded row on KEYRI_ID and
        /// KEYDI_ID is assigned to all of the part's entries, so the last match wins. For example,
        /// if A and B both match, every entry ends with B.
        /// </summary>
        public static void SetTrackingJobSelectedGuidsForAssembly(int jobId, View_Feedback_Man.GuidAssembly guidAssembly)
        {

            var query = @"
SELECT c.*,tj.PCE_ID,tj.PART_PCE_ID
FROM PLM_FEEDBACK_CHECKINGPRODUCTIONGUID AS c INNER JOIN PLM_FEEDBACK_TRACKINGJOB AS tj ON c.CHJ_ID = tj.CHJ_ID 
WHERE (c.PCS_ID = 0 OR c.PCS_ID IS NULL)
 AND c.CHJ_ID IN (SELECT CHJ_ID FROM PLM_FEEDBACK_TRACKINGJOB WHERE PCE_ID = @jobId)";
            
            DbCommand sqlSelect = null;
            SP_DataTable spTable = null;

            sqlSelect = ConnexionManager.Default.GetCommand(query);
            ConnexionManager.Default.AddParameter(sqlSelect, "@jobId", DbType.Int32, jobId);


            // This also replaces the shared adapter used by Save.
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(sqlSelect, ref spTable);

            foreach (NormeLin.Plm.Feedback.View_Feedback_Man.GuidPart guidPart in guidAssembly)
            {
                foreach (var guidValue in guidPart.GuidList)
                {
                    //look into db for existent guid
                    if (spTable.AsEnumerable().Where(r => r["KEYRI_ID"].ToInt32() == guidValue.KeyRiId && r["KEYDI_ID"].ToInt32() == guidValue.KeyDiId).FirstOrDefault() != null)
                    {
                        //this is an existent guid
                        foreach (var iGpv in guidPart)
                        {
                            // Overwrites any value set by an earlier match for the same part.
                            iGpv.SelectedGuid = guidValue;
                        }

                    }
                }
            }
        }
        #endregion

        #region SetTrackingJobSelectedGuidsForSubAssembly

        public static void SetTrackingJobSelectedGuidsForSubAssembly(int jobId, View_Feedback_Man.GuidAssembly guidAssembly)
        {

            var query = @"
SELECT *
FROM plm_feedback_checkingproductionguid
WHERE (pcs_id = 0 OR pcs_id IS NULL)
AND chj_id IN (SELECT chj_id
                   FROM plm_feedback_trackingjob
              WHERE        pce_id IN(SELECT preassi_id
                           FROM plm_preident_sub
                           WHERE        preassi_id_main IN
                                   (SELECT pce_id
                                    FROM plm_feedback_trackingjob
                                    WHERE chj_id = @jobId)))";

            DbCommand sqlSelect = null;
            SP_DataTable spTable = null;

            sqlSelect = ConnexionManager.Default.GetCommand(query);
            ConnexionManager.Default.AddParameter(sqlSelect, "@jobId", DbType.Int32, jobId);


            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(sqlSelect, ref spTable);

            foreach (var guidPart in guidAssembly)
            {
                // Reset for each part. It advances only on a match when the part has more than one
                // entry, so the k-th matching value goes to the k-th entry. For example, with
                // three entries and values A (match), B (no match) and C (match), entry 0 gets A,
                // entry 1 gets C and entry 2 is unchanged.
                int indexPart = 0;

                foreach (var guidValue in guidPart.GuidList)
                {
                    //look into db for existent guid
                    if (spTable.AsEnumerable().Where(r => r["PREASSI_ID_SUB"].ToInt32() == guidValue.SubAssId && r["KEYDI_ID"].ToInt32() == guidValue.KeyDiId && r["KEYRI_ID"].ToInt32() == guidValue.KeyRiId).FirstOrDefault() != null)
                    {
                        //this is an existent guid
                        if (guidPart.Count > 1)
                        {
                            var iGpv = guidPart[indexPart];
                            if (iGpv != null)
                            {
                                iGpv.SelectedGuid = guidValue;
                            }
                            // Advances even when the entry at this index is null, so that match's
                            // value is skipped rather than given to the next entry.
                            indexPart++;
                        }
                        else
                        {
                            // With one entry, that entry takes each matching value in turn and
                            // keeps the last one.
                            foreach (var iGpv in guidPart)
                            {
                                iGpv.SelectedGuid = guidValue;
                            }
                        }

                    }

                }
            }
        }
        #endregion
        #region DeleteAll

        /// <summary>Supprime toutes les données de la table</summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            // Removes every row regardless of job. DeleteByJobId limits the delete to one CHJ_ID.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Works on PLM_FEEDBACK_CHECKINGPRODUCTIONGUID, the table the loaders read.
            cnxObject.DeleteAll("PLM_FEEDBACK_CHECKINGPRODUCTIONGUID");
        }

        #endregion

        #region NbEnregistrement

        /// <summary>Retourne le nombre d'enregistrement dans la table</summary>
        /// <returns>Le nombre d'enregistrement dans la table</returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Counts all rows in the table, with no filter.
            return cnxObject.GetRowCount("PLM_FEEDBACK_CHECKINGPRODUCTIONGUID");
        }

        #endregion
        #region Save

        public static void Save(CheckingProductionGuid_Table tbl, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Writes through the shared adapter from the most recent load, not through one tied to
            // tbl, so tbl should come from that load or from GetEmptyTable.
            cnxObject.SaveTable(dbDataAdapter, tbl);
        }

        #endregion
        #region int DeleteByJobId

        public static int DeleteByJobId(int jobId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            int totalRowAffected = 0;
            // Returns the count reported by DeleteById for the rows with CHJ_ID equal to jobId.
            totalRowAffected += cnxObject.DeleteById("PLM_FEEDBACK_CHECKINGPRODUCTIONGUID", "CHJ_ID", jobId);
            return totalRowAffected;
        }
        #endregion
        #endregion
    }
}

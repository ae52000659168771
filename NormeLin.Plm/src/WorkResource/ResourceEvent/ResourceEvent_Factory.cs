/*
 * Loads and saves ResourceEvent rows through ConnexionManager.PlmMain. GetAll, SetAll and the two
 * filtered queries each build a table and store the data adapter they receive in one static field,
 * and Save gives that same adapter back to SaveTable. Every load replaces the shared adapter, so a
 * save goes through whichever query ran last. The company query returns a plain DataTable that
 * carries an extra CPY_ID column, instead of a typed table.
 */
using DevComponents.Schedule.Model;

using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.WorkResource.ResourceEvent
{
    public static class ResourceEvent_Factory
    {
        /// <summary>
        /// Null until a load runs; every load method overwrites it.
        /// </summary>
        static DbDataAdapter adapter;

        public static ResourceEvent_Table GetAll()
        {
            return new ResourceEvent_Table(ConnexionManager.PlmMain.GetSPAll(nameof(ResourceEvent_Table), ref adapter));
        }
        /// <summary>
        /// Fais une requetes d'evenemennts en fonction de la resource et de l'intervalle, uniquements des évenements cyclique car ils ont leur proper appointement.
        /// Dans le cas ou il y a des ecnement cyclique et un plage de date donc l'on peut etre suseptible d'inclure des apointmente existants , il sont exclus.
        /// </summary>
        public static ResourceEvent_Table GetByRSC_ID(int RSC_ID, DateTime? startDateTime=null,DateTime? endDateTime=null)
        {
            SP_DataTable dataTable = null;
            try
            {
                // A row of the resource is kept when REV_REC is 0, or when REV_REC is not 4 or 5
                // and REV_FRQ is null. The date clause below adds recurring rows only when both
                // bounds are given.
                var queryDisplayAppointements = @"SELECT rev.[REV_ID],rev.[REV_NAM],rev.[REV_DTE_DEB],rev.[REV_DTE_FIN],rev.[REV_BOO_CPLT],rev.[REV_REC],rev.[REV_FRQ],rev.[RSC_ID],rev.[RSC_UTL_ID],rev.[LOB_ID],rev.[LOT_ID],rev.[PRS_ID]
                                                                  ,rev.[RSC_SRC],rev.[RSC_SRC_ID]";

                queryDisplayAppointements += Environment.NewLine + @"FROM [ResourceEvent] rev" + Environment.NewLine;
                queryDisplayAppointements += $"WHERE rev.[RSC_ID] = @RSC_ID" + Environment.NewLine;
                queryDisplayAppointements += $@"AND (rev.[REV_REC] = 0 ";
                queryDisplayAppointements += $@"";
                queryDisplayAppointements += $@"OR(rev.[REV_REC] not in (4,5) AND rev.[REV_FRQ] IS NULL)"; // pb de config dans base
                // A single bound still gets its parameter added, but the SQL never uses it. The
                // three tests match an event lying inside the window, running past its end, or
                // starting before its start and running past it. For a window of 1–7 March, events
                // on 2–3 March, 5–10 March and 28 February–2 March all match, but one ending
                // exactly at 1 March 00:00 does not.
                if (startDateTime is DateTime && endDateTime is DateTime)
                {
                    queryDisplayAppointements += Environment.NewLine + $@"OR (((@QuickViewDebut <= rev.[REV_DTE_DEB] AND rev.[REV_DTE_FIN] <= @QuickViewFin) OR " +
                        $@"(rev.[REV_DTE_DEB] <= @QuickViewFin AND rev.[REV_DTE_FIN] > @QuickViewFin) OR (rev.[REV_DTE_DEB] <= @QuickViewDebut AND rev.[REV_DTE_FIN] > @QuickViewDebut)) AND rev.[REV_REC] != 0) ";
                }
                // Closes the parenthesis opened after AND, so every alternative stays bound to the
                // RSC_ID filter.
                queryDisplayAppointements += $@")" + Environment.NewLine;
                queryDisplayAppointements += $@"";

                var command = ConnexionManager.PlmMain.GetCommand(queryDisplayAppointements);
                ConnexionManager.PlmMain.AddParameter(command, "@RSC_ID", DbType.Int32, RSC_ID);
                if (startDateTime != null)
                    ConnexionManager.PlmMain.AddParameter(command, "@QuickViewDebut", DbType.DateTime, startDateTime);
                if (endDateTime != null)
                    ConnexionManager.PlmMain.AddParameter(command, "@QuickViewFin", DbType.DateTime, endDateTime);

                // The adapter for this filtered command replaces the shared one, so a later Save
                // goes through it.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
                return new ResourceEvent_Table(dataTable);
            }
            catch
            {
                throw;
            }
           
        }
        /// <summary>
        /// Retourne une table non typé table
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetDataTableByCpyId(int cpyId)
        {
            DbCommand command = default;
            SP_DataTable dataTable = null;
            try
            {
                string queryDisplayAppointements = @"SELECT a.[REV_ID], a.[REV_NAM], a.[REV_DTE_DEB], a.[REV_DTE_FIN], a.[REV_BOO_CPLT], a.[REV_REC], a.[REV_FRQ], a.[RSC_ID], a.[RSC_UTL_ID], a.[LOB_ID], a.[LOT_ID], a.[PRS_ID], a.[RSC_SRC], a.[RSC_SRC_ID],c.[CPY_ID]";

                queryDisplayAppointements += Environment.NewLine + "FROM [ResourceEvent] a" + Environment.NewLine;
                queryDisplayAppointements += @" JOIN[COL_RSC_MAIN] b ON a.RSC_ID = b.RSC_ID/*test de cloture du planning..=1*/" + Environment.NewLine;
                // Links each event to a company through its resource. The subquery takes a parent
                // of b's resource whose type id is the TBL_TYP row for cpy_RSC_ID, and the company
                // whose LNK_RSC_ID equals that parent is joined. TOP 1 keeps one parent when
                // several match, and no ORDER BY decides which one.
                queryDisplayAppointements += @" JOIN[company] c ON  c.LNK_RSC_ID = (SELECT TOP 1 RSC_MAIN_CPY.RSC_ID
                                        FROM  RSC_MAIN INNER JOIN
                                            COL_RSC_MAIN ON RSC_MAIN.RSC_ID = COL_RSC_MAIN.RSC_ID INNER JOIN
                                            RSC_MAIN AS RSC_MAIN_CPY ON COL_RSC_MAIN.COL_RSC_PRN_ID = RSC_MAIN_CPY.RSC_ID
                                        WHERE(RSC_MAIN_CPY.RSC_TYP_ID = (SELECT TBL_TYP_ID 
                                                                        FROM  TBL_TYP 
                                                                        WHERE (TBL_NAM_FLD = N'cpy_RSC_ID')))
                                        AND COL_RSC_MAIN.RSC_ID = b.RSC_ID)";
                // The inner joins drop events whose resource has no company-typed parent.
                queryDisplayAppointements += @" WHERE (c.CPY_ID = @CpyId )" + Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(queryDisplayAppointements);
                ConnexionManager.PlmMain.AddParameter(command, "@CpyId", DbType.Int32, cpyId);

                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
            }
            catch
            {
                throw;
            }
           // Returned untyped, with CPY_ID; the shared adapter now belongs to this join query.
           return dataTable;
        }


        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a table the caller supplies rather than creating one, and replaces the shared
            // adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(nameof(ResourceEvent_Table), ref adapter));
        }
        public static void DeleteAll()
        {
            // This method and NbEnregistrement name the table by the string "ResourceEvent_Table"
            // that nameof yields.
            ConnexionManager.PlmMain.DeleteAll(nameof(ResourceEvent_Table));
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(nameof(ResourceEvent_Table));
        }
        public static void Save(ResourceEvent_Table tblResourceEventView)
        {
            // Relies on the adapter from the latest load in this class, so load the table here
            // before saving it; before any load the field is null.
            ConnexionManager.PlmMain.SaveTable(adapter, tblResourceEventView);
        }

    }
} //End of namespace NormeLin.Plm.WorkResource.ResourceEvent

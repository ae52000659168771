/*
 * Loads Processing_Cnc job rows from the main PLM connection into Processing_Cnc_Table objects,
 * selected by series, by a list of series, by workstation or by MEF id, and writes them back. Each
 * loader builds its SQL text, binds integer parameters and keeps the adapter it gets in the shared
 * static dataAdapter. Save then writes through that adapter, so a Save must follow the load whose
 * table it writes. Two more methods run a barcode report procedure and insert a row directly,
 * without going through that adapter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad;
using ZalneBex.Enums;

namespace NormeLin.Plm.Production
{
    public static class Processing_Cnc_Factory
    {
        /// <summary>
        /// Every load method and Save use this field, and each load overwrites it, so it always
        /// holds the adapter of the latest query, whatever shape that query had.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns the jobs of series pcsId, with the series supplier as PCN_SUPPLIER. When wsData
        /// is true, a LEFT JOIN adds the workstation name, so a job with no matching workstation
        /// still appears, with a null name.
        /// </summary>
        public static Processing_Cnc_Table GetByPcsId(int pcsId, bool wsData = false, int barPcsId = 0)
        {
            string sqlRequest = string.Empty;
            SP_DataTable dt = null;
            sqlRequest += @"SELECT
                            Processing_Cnc.*,
                            PCS_SUPPLIER as PCN_SUPPLIER";
            if (wsData)
            {
                sqlRequest += @",WORK_STATION.WS_NAM";
            }
            sqlRequest += @" FROM
                            Processing_Cnc";
            if (wsData)
            {
                sqlRequest += @" LEFT JOIN
                            WORK_STATION ON Processing_Cnc.WS_ID = WORK_STATION.WS_ID";
            }
            sqlRequest += @" WHERE PCS_ID = @PCSID ";
            // Only a positive barPcsId narrows the result to jobs that Operation_Processing_Cnc
            // links to that bar series. A value of 0 or below keeps every job of pcsId.
            if (barPcsId > 0)
            {
                sqlRequest += @"and PCN_ID in (select PCN_ID from Operation_Processing_Cnc where PCS_ID = @BARPCSID)";
            }
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
            // @BARPCSID is bound on every call, even when the filter above was not added and the
            // SQL never refers to it.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@BARPCSID", barPcsId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PCSID", pcsId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            return new Processing_Cnc_Table(dt);
        }

        /// <summary>
        /// Loads the jobs of several series at once, joining PROCESSING_SERIE for the supplier. An
        /// empty array returns null without running a query, and a null array throws at
        /// idList.Length.
        /// </summary>
        public static Processing_Cnc_Table GetByPcsIdList(int[] idList)
        {
            string sqlRequest = string.Empty;
            SP_DataTable sdt = null;
            if (idList.Length > 0)
            {
                sqlRequest += @"SELECT
                                Processing_Cnc.*
                                 ,PCS.PCS_SUPPLIER AS PCN_SUPPLIER
                                FROM
                                Processing_Cnc";
                sqlRequest += @" LEFT JOIN
                            PROCESSING_SERIE AS PCS ON Processing_Cnc.PCS_ID = PCS.PCS_ID";
                sqlRequest += @" WHERE Processing_Cnc.PCS_ID in (@bradavanPcsIds)";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);

                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@bradavanPcsIds", idList);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out sdt);
                // The column is made writable after the load so that callers can assign PRF_ID on
                // the returned rows before saving them through the adapter stored above.
                sdt.Columns["PRF_ID"].ReadOnly = false;
                return new Processing_Cnc_Table(sdt);
            }

            return null;
        }

        /// <summary>
        /// Returns at most nbLine jobs of type-1 series at workstation wsId, namely those with the
        /// highest PCN_IDs, with the series type and the workstation pattern id and file name. The
        /// LEFT OUTER JOIN keeps jobs whose series has no pattern, with those columns null.
        /// </summary>
        public static Processing_Cnc_Table GetLastExportedBarProcessing(int wsId, int nbLine = 5)
        {
            string sqlRequest = string.Empty;
            sqlRequest += @"SELECT
						Processing_Cnc.*, 
						PROCESSING_SERIE.PCS_TYP, 
						CAO_PATTERN.CPN_ID, 
						CAO_PATTERN.CPN_NOM_FICHIER  as PCS_NOM_FICHIER
						FROM
						Processing_Cnc";
            sqlRequest += @" INNER JOIN
						PROCESSING_SERIE ON PROCESSING_SERIE.PCS_ID = Processing_Cnc.PCS_ID LEFT OUTER JOIN
				CAO_PATTERN ON PROCESSING_SERIE.CPN_ID_WS = CAO_PATTERN.CPN_ID";
            sqlRequest += @" WHERE (Processing_Cnc.WS_ID = @WSID) ";
            // Keeps the last nbLine rows for the workstation in PCN_ID order, for example nbLine 5
            // with 12 rows gives offset 7, and 3 rows give offset 0. The row count comes from a
            // subquery, and nbLine is put into the SQL text directly.
            sqlRequest += @" AND PROCESSING_SERIE.PCS_TYP = 1 ORDER BY Processing_Cnc.WS_ID, Processing_Cnc.PCN_ID "
                          + "OFFSET((SELECT CASE WHEN COUNT(*) > " + nbLine.ToString() + " THEN COUNT(*) - " + nbLine.ToString() + " ELSE 0 END FROM Processing_Cnc AS PCNC INNER JOIN PROCESSING_SERIE AS PS ON PS.PCS_ID = PCNC.PCS_ID WHERE PCNC.WS_ID = @WSID AND PS.PCS_TYP = 1)) ROWS FETCH NEXT " + nbLine.ToString() + " ROWS ONLY";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@WSID", wsId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out SP_DataTable dt);

            return new Processing_Cnc_Table(dt);
        }

        /// <summary>
        /// Collects the jobs of every series tied to mefId, either through a machining detail of
        /// that MEF or directly in Operation_Processing_Cnc, ordered by PCN_ID.
        /// </summary>
        public static Processing_Cnc_Table GetByMefId(int mefId)
        {
            string sqlRequest = string.Empty;
            // NBR counts the operation links of the row's machining detail. For a job whose series
            // has no detail, MDE_ID is null, no link matches and NBR is 0.
            sqlRequest += @"                SELECT
						Processing_Cnc.*,
						Machining_Detail.MDE_NON_NEST,
						Machining_Detail.MDE_ID_GP,
						Machining_Detail.MDE_END_LVL,
						PCS.PCF_ID_BEG,Machining_Detail.MDE_DESIMBRIQUE,
						(Select count(*) from Operation_Processing_Machining where Operation_Processing_Machining.MDE_ID = Machining_Detail.MDE_ID) as NBR
						from
						Processing_Cnc ";
            sqlRequest += @"        left join PROCESSING_SERIE as PCS on Processing_Cnc.PCS_ID=PCS.PCS_ID";
            // These joins bring in the machining details of each series. A job row repeats once
            // for each machining detail of its series.
            sqlRequest += @"        left join Operation_Processing_Machining as OPM on OPM.PCS_ID = Processing_Cnc.PCS_ID left join Machining_Detail on Machining_Detail.MDE_ID = OPM.MDE_ID ";
            sqlRequest +=            " WHERE ";
            sqlRequest +=            " Processing_Cnc.PCS_ID in ";
            sqlRequest += @"        (SELECT
						Operation_Processing_Machining.PCS_ID
						FROM
						Operation_Processing_Machining";
            sqlRequest += @"        INNER JOIN
						Machining_Detail ON Operation_Processing_Machining.MDE_ID = Machining_Detail.MDE_ID";
            sqlRequest += @"        WHERE MEF_ID = @MEF_ID)";
            // The OR also takes series that only Operation_Processing_Cnc links. Such a series
            // with no machining detail still gives one row per job, with the Machining_Detail
            // columns null.
            sqlRequest += @" or Processing_Cnc.PCS_ID in ";
            sqlRequest += @"        (SELECT     Operation_Processing_Cnc.PCS_ID
                                        FROM Operation_Processing_Cnc
                                        WHERE (Operation_Processing_Cnc.MEF_ID = @MEF_ID))";
            sqlRequest += @" order by PCN_ID";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEF_ID", mefId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out SP_DataTable dt);

            return new Processing_Cnc_Table(dt);
        }

        /// <summary>
        /// Runs the barcode report procedure for job pcnId and returns the table as a plain
        /// DataTable, without a Processing_Cnc_Table wrapper.
        /// </summary>
        public static DataTable GetPceIdsForReportBarcode(int pcnId)
        {
            string sqlRequest = string.Empty;
            SP_DataTable dt = null;

            // Runs the stored procedure and then selects its return code as a separate result. The
            // adapter is built with the two false flags, and the same dataAdapter field is replaced here
            // too.
            sqlRequest += @"DECLARE	@return_value int
                            EXEC	@return_value = [dbo].[USP_PROCESSING_CNC_REPORT_BARCODE]
                                @PCN_ID = @PCNID

                            SELECT	'Return Value' = @return_value";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PCNID", pcnId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false, false);

            return dt;
        }

        /// <summary>
        /// Writes through whichever adapter the last load left in dataAdapter. A Save before any load, or
        /// after a load of a different shape, uses that adapter as it stands.
        /// </summary>
        public static void Save(Processing_Cnc_Table tblProcessingCnc)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProcessingCnc);
        }

        /// <summary>
        /// Inserts one job for series pcsId at workstation wsId with the given CNC data. It runs
        /// straight through ExecDbCommandNonQuery, so the shared dataAdapter is not touched.
        /// </summary>
        public static void InsertProcessingCncFromHandling(int wsId, int pcsId, int barPcsId, string cncData)
        {
            string sqlRequest = @"insert into Processing_Cnc
                (PCS_ID, WS_ID, PCN_STR, PCN_CNC_DATA)
                values (@PCS_ID, @WS_ID, @PCN_STR, @PCN_CNC_DATA); SELECT SCOPE_IDENTITY() as PCN_ID";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PCS_ID", pcsId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@WS_ID", wsId);
            // Any nonzero barPcsId is stored as its decimal text in PCN_STR, for example 42 as
            // "42" and -3 as "-3". Only 0 stores NULL.
            if (barPcsId != 0)
            {
                ConnexionManager.PlmMain.AddStringParameter(cmd, "@PCN_STR", barPcsId.ToString());
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@PCN_STR", DBNull.Value);
            }
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@PCN_CNC_DATA", cncData);

            // The method returns void, so the PCN_ID that SCOPE_IDENTITY selects never reaches the
            // caller.
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, true);
        }

    }
}

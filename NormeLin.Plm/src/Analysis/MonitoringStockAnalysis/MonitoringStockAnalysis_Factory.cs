/*
 * Loads cutting feedback statistics for a date range from the PLM database into typed tables, one
 * grouped by workstation and one grouped by ZF record. Each factory method builds a nested SQL
 * query that unions output stock movements from two sources, derives a per-piece initial length
 * from TZP.LEN, and then sums quantity, initial length, width and a quantity-weighted efficiency.
 * The query runs through ConnexionManager.PlmMain with date and id parameters. Chosen columns of
 * the resulting SP_DataTable are made writable, and the table is wrapped in a Table subclass whose
 * rows read the columns by name. Errors are logged and rethrown.
 */
using DevComponents.Schedule.Model;
using Jalvavel.Solrozo.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Cad;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Fnc;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Data;
using System.Data.Common;
using WinForms = System.Windows.Forms;

namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    public static class WorkstationMonitoringStock_Factory
    {
        /// <summary>
        /// Static and shared by all calls: each call overwrites it with the adapter from its own
        /// query.
        /// </summary>
        static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns one row per workstation of type 'cut'. When id &gt; 0 only that workstation is
        /// read; otherwise every workstation of company cpyId except ID 1 is read. contract picks
        /// movements with CONTRACT = 1, or else all the others. The method either returns a table
        /// or throws.
        /// </summary>
        public static WorkstationMonitoringStock_Table GetCuttingWorkstationFeedBackStats(int cpyId, DateTime dtStart, DateTime dtEnd, int id, bool contract)
        {
            DbCommand cmd = default(DbCommand);
            WorkstationMonitoringStock_Table ds = default(WorkstationMonitoringStock_Table);
            SP_DataTable dt = null;
            try
            {
                string sqlQuery = string.Empty;
                sqlQuery += "SELECT ateMvt_ss_ncl.WS_ID,WS.NOM WS_NAM,SUM(ateMvt_ss_ncl.NB_MVT_AFF) NB_MVT_AFF,SUM(ateMvt_ss_ncl.LEN_MVT_AFF_INI) LEN_MVT_AFF," + Environment.NewLine;
                // Efficiency per row is final length over initial length as a percentage, weighted
                // by quantity. Example: LEN 90, NB 2, INI 50 gives (180/100)*100 = 90, times 2 =
                // 180. A second row with LEN 40, NB 1, INI 50 adds 80, so EFF_SUM = 260. A row
                // with zero initial length adds 0.
                sqlQuery += "SUM(IIF(ateMvt_ss_ncl.LEN_MVT_AFF_INI=0,0,(ateMvt_ss_ncl.LEN_MVT_AFF*ateMvt_ss_ncl.NB_MVT_AFF)/(ateMvt_ss_ncl.LEN_MVT_AFF_INI*ateMvt_ss_ncl.NB_MVT_AFF)*100)*ateMvt_ss_ncl.NB_MVT_AFF) EFF_SUM," + Environment.NewLine;
                // EFF divides EFF_SUM by the summed quantity, giving the quantity-weighted mean.
                // With the rows above it is 260 / 3, about 86.7.
                sqlQuery += "SUM(ateMvt_ss_ncl.WDT_MVT_AFF) WDT_MVT_AFF,SUM(IIF(ateMvt_ss_ncl.LEN_MVT_AFF_INI=0,0,((ateMvt_ss_ncl.LEN_MVT_AFF*ateMvt_ss_ncl.NB_MVT_AFF)/(ateMvt_ss_ncl.LEN_MVT_AFF_INI*ateMvt_ss_ncl.NB_MVT_AFF)*100)*ateMvt_ss_ncl.NB_MVT_AFF)/SUM(ateMvt_ss_ncl.NB_MVT_AFF) EFF" + Environment.NewLine;

                sqlQuery += "FROM (" + Environment.NewLine;
                // Initial length per piece is TZP.LEN shared over the quantity: LEN 100 with NB 2
                // gives 50. NB 0 gives 0, which also zeroes that row's efficiency term.
                sqlQuery += "SELECT ateMvt.ID_REF ID, ateMvt.WS_ID, ateMvt.NB_MVT_AFF, ateMvt.LEN_MVT_AFF, ateMvt.WDT_MVT_AFF, IIF(ateMvt.NB_MVT_AFF=0,0,tzp.LEN/ateMvt.NB_MVT_AFF) LEN_MVT_AFF_INI" + Environment.NewLine;

                sqlQuery += "FROM (" + Environment.NewLine;
                // First source: output movements linked to workstation entries through
                // TZP_MVT_TO_WS. Grouping by movement, workstation and width merges entries with
                // the same width into one summed row.
                sqlQuery += "SELECT TZP_MVT.ID ID_REF, WS.ID WS_ID, SUM(TZP_MVT_WS.NB_MVT_AFF) NB_MVT_AFF, SUM(TZP_MVT_WS.LEN) LEN_MVT_AFF, TZP_MVT_WS.WDT WDT_MVT_AFF" + Environment.NewLine;
                sqlQuery += "FROM  TZP_MVT  INNER JOIN TEC_CYC_CUT ON TZP_MVT.TEC_CYC_CUT_ID=TEC_CYC_CUT.ID INNER JOIN TZP_MVT_TO_WS ON TZP_MVT.ID=TZP_MVT_TO_WS.TZP_MVT_ID INNER JOIN TZP_MVT_WS ON TZP_MVT_TO_WS.TZP_MVT_WS_ID=TZP_MVT_WS.ID INNER JOIN POS ON  TZP_MVT_WS.POS_ID=POS.ID INNER JOIN WS ON POS.WS_ID=WS.ID INNER JOIN WS_TYPE ON WS.WS_TYPE_ID=WS_TYPE.ID" + Environment.NewLine;
                sqlQuery += "WHERE WS_TYPE.SLT ='cut' And TZP_MVT.TZP_TYP_MVT_ID=" + (int)ZalneBex.Enums.Stock.StockMovementType.Output + Environment.NewLine;
                // This filter is repeated in both branches. It must stay in step with the @ID
                // parameter, which is added only when id > 0.
                sqlQuery += "AND WS.ID " + (id > 0 ? "=@ID " : "<>1 AND WS.CPY_ID=@CPY_ID ") + Environment.NewLine;
                // The range is half-open up to the day after dtEnd, so dtEnd's own day is included.
                // Both bounds are passed as yyyy-MM-dd strings, so any time of day is dropped.
                sqlQuery += "AND TZP_MVT.STAMP_COM >= @DAT1" + Environment.NewLine;
                sqlQuery += "AND TZP_MVT.STAMP_COM < @DAT2" + Environment.NewLine;
                sqlQuery += "AND CODE_CHANTIER IS NULL" + Environment.NewLine;
                sqlQuery += (contract ? " AND TZP_MVT.CONTRACT = 1" : " AND TZP_MVT.CONTRACT <> 1") + Environment.NewLine;
                sqlQuery += "AND TEC_CYC_CUT.CODE_CUT IS NULL" + Environment.NewLine;
                sqlQuery += "GROUP BY TZP_MVT.ID,WS.ID,TZP_MVT_WS.WDT" + Environment.NewLine;

                // UNION ALL keeps every row from both branches and removes no duplicates.
                sqlQuery += "UNION ALL" + Environment.NewLine;

                // Second source: TZP_IN rows taken one by one without grouping. They are not
                // joined to TEC_CYC_CUT and are limited to rows whose TZP_GAM_ID is null.
                sqlQuery += "SELECT TZP_IN.ID ID_REF, WS.ID WS_ID, NB_MVT_AFF NB_MVT_AFF, LEN LEN_MVT_AFF, WDT WDT_MVT_AFF" + Environment.NewLine;
                sqlQuery += "FROM  TZP_MVT  INNER JOIN TZP_IN ON TZP_MVT.ID=TZP_IN.TZP_MVT_ID INNER JOIN POS ON  TZP_IN.POS_ID=POS.ID INNER JOIN WS ON POS.WS_ID=WS.ID INNER JOIN WS_TYPE ON WS.WS_TYPE_ID=WS_TYPE.ID" + Environment.NewLine;
                sqlQuery += "WHERE WS_TYPE.SLT ='cut' And TZP_MVT.TZP_TYP_MVT_ID=" + (int)ZalneBex.Enums.Stock.StockMovementType.Output + Environment.NewLine;
                sqlQuery += "AND WS.ID " + (id > 0 ? "=@ID " : "<>1 AND WS.CPY_ID=@CPY_ID ") + Environment.NewLine;
                sqlQuery += "AND TZP_MVT.STAMP_COM >= @DAT1" + Environment.NewLine;
                sqlQuery += "AND TZP_MVT.STAMP_COM < @DAT2" + Environment.NewLine;
                sqlQuery += "AND CODE_CHANTIER IS NULL" + Environment.NewLine;
                sqlQuery += (contract ? " AND TZP_MVT.CONTRACT = 1" : " AND TZP_MVT.CONTRACT <> 1") + Environment.NewLine;
                sqlQuery += " AND TZP_MVT.TZP_GAM_ID IS NULL " + Environment.NewLine;
                // The inner join drops any row whose ID_REF has no TZP record, because TZP.LEN is
                // needed for the initial length.
                sqlQuery += ") ateMvt INNER JOIN TZP ON ateMvt.ID_REF=TZP.ID" + Environment.NewLine;
                sqlQuery += ") ateMvt_ss_ncl INNER JOIN WS ON ateMvt_ss_ncl.WS_ID=WS.ID" + Environment.NewLine;
                // The outer grouping folds all movements of a workstation into one row, and the
                // rows are sorted by workstation name.
                sqlQuery += "GROUP BY ateMvt_ss_ncl.WS_ID,WS.NOM" + Environment.NewLine;
                sqlQuery += "ORDER BY WS.NOM";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                // @CPY_ID is added in both modes, but the SQL refers to it only when id is 0 or
                // less.
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@DAT1", DbType.String, dtStart.ToString("yyyy-MM-dd"));
                ConnexionManager.PlmMain.AddParameter(cmd, "@DAT2", DbType.String, dtEnd.AddDays(1).ToString("yyyy-MM-dd"));
                if (id > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@ID", DbType.Int32, id);
                }
                // Fills dt through the ref argument. The returned adapter is kept in the static
                // field.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

                // Clears ReadOnly on all seven selected columns so the loaded values can be
                // changed in memory.
                dt.Columns["WS_ID"].ReadOnly = false; dt.Columns["WS_NAM"].ReadOnly = false; dt.Columns["NB_MVT_AFF"].ReadOnly = false; dt.Columns["LEN_MVT_AFF"].ReadOnly = false; dt.Columns["EFF_SUM"].ReadOnly = false; dt.Columns["WDT_MVT_AFF"].ReadOnly = false; dt.Columns["EFF"].ReadOnly = false;
                ds = new WorkstationMonitoringStock_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // A bare throw rethrows the exception with its stack trace kept after logging.
                throw;
            }

            return ds;
        }
    }

    /// <summary>
    /// Read-only view of one workstation row, exposing the key and name columns through the base
    /// indexer.
    /// </summary>
    public class WorkstationMonitoringStock_Row : MonitorStock_Row, IReadOnlyPropertyObject
    {
        public object WS_ID { get { return this["WS_ID"]; } }
        public object WS_NAM { get { return this["WS_NAM"]; } }

        public WorkstationMonitoringStock_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public WorkstationMonitoringStock_Row(System.Data.DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// Returns true for every property name.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }

        /// <summary>
        /// Rows of this report can never be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }

    /// <summary>
    /// Typed table of project rows; its description names TZP_MVT as the table.
    /// </summary>
    public class ProjectMonitoringStock_Table : Table<ProjectMonitoringStock_Row>
    {
        public ProjectMonitoringStock_Table(SP_DataTable dt) : base(dt) { }
        public ProjectMonitoringStock_Table() { }
        protected override void SetDescription()
        {
            nomTable = "TZP_MVT";
        }
    }

    public static class ProjectMonitoringStock_Factory
    {
        /// <summary>
        /// Static and overwritten by each call, like the workstation factory's field.
        /// </summary>
        static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns one row per project with summed quantity, initial length, width and weighted
        /// efficiency from dtStart through dtEnd's day. The efficiency formulas match the workstation
        /// report.
        /// </summary>
        public static ProjectMonitoringStock_Table GetProjectFeedBackStats(int cpyId, DateTime dtStart, DateTime dtEnd, bool contract)
        {
            ProjectMonitoringStock_Table ds = default(ProjectMonitoringStock_Table);
            SP_DataTable dt = null;
            try
            {

                string sqlQuery = string.Empty;
                
                sqlQuery += "SELECT ateMvt_ss_ncl.ID,ateMvt_ss_ncl.NAM,SUM(ateMvt_ss_ncl.NB_MVT_AFF) NB_MVT_AFF,SUM(ateMvt_ss_ncl.LEN_MVT_AFF_INI) LEN_MVT_AFF," + Environment.NewLine;
                sqlQuery += "SUM(IIF(ateMvt_ss_ncl.LEN_MVT_AFF_INI=0,0,(ateMvt_ss_ncl.LEN_MVT_AFF*ateMvt_ss_ncl.NB_MVT_AFF)/(ateMvt_ss_ncl.LEN_MVT_AFF_INI*ateMvt_ss_ncl.NB_MVT_AFF)*100)*ateMvt_ss_ncl.NB_MVT_AFF) EFF_SUM," + Environment.NewLine;
                sqlQuery += "SUM(ateMvt_ss_ncl.WDT_MVT_AFF) WDT_MVT_AFF,SUM(IIF(ateMvt_ss_ncl.LEN_MVT_AFF_INI=0,0,((ateMvt_ss_ncl.LEN_MVT_AFF*ateMvt_ss_ncl.NB_MVT_AFF)/(ateMvt_ss_ncl.LEN_MVT_AFF_INI*ateMvt_ss_ncl.NB_MVT_AFF)*100)*ateMvt_ss_ncl.NB_MVT_AFF)/SUM(ateMvt_ss_ncl.NB_MVT_AFF) EFF" + Environment.NewLine;

                sqlQuery += "FROM (" + Environment.NewLine;
                // Turns the ZF key into the row's ID and attaches ZF.NOM as NAM for the final
                // grouping.
                sqlQuery += "SELECT ateMvt_ss.ZF_REF ID,ZF.NOM NAM, ateMvt_ss.WS_ID WS_ID, ateMvt_ss.NB_MVT_AFF NB_MVT_AFF, ateMvt_ss.LEN_MVT_AFF LEN_MVT_AFF, ateMvt_ss.LEN_MVT_AFF_INI,ateMvt_ss.WDT_MVT_AFF WDT_MVT_AFF FROM (" + Environment.NewLine;
                // The initial length comes from the TZP record matched on ZF_ID, through a left
                // join. Where no record matches, TZP.LEN is null, so the initial length and
                // efficiency term are null, and SUM skips them.
                sqlQuery += "SELECT ateMvt.ID ID_REF, ateMvt.ZF_ID ZF_REF, ateMvt.WS_ID WS_ID, ateMvt.NB_MVT_AFF NB_MVT_AFF, ateMvt.LEN_MVT_AFF LEN_MVT_AFF, ateMvt.WDT_MVT_AFF WDT_MVT_AFF, IIF(ateMvt.NB_MVT_AFF=0,0,tzp.LEN/ateMvt.NB_MVT_AFF) LEN_MVT_AFF_INI" + Environment.NewLine;

                sqlQuery += "FROM (" + Environment.NewLine;
                // First source: output movements read directly from TZP_MVT, one row per movement.
                // Unlike the workstation report, no workstation or company filter is applied.
                sqlQuery += "SELECT TZP_MVT.ID ID, TZP_MVT.ZF_ID ZF_ID, TZP_MVT.WS_ID WS_ID, TZP_MVT.NB_MVT_AFF NB_MVT_AFF, TZP_MVT.LEN LEN_MVT_AFF, TZP_MVT.WDT WDT_MVT_AFF" + Environment.NewLine;
                sqlQuery += "FROM  TZP_MVT  INNER JOIN TEC_CYC_CUT ON TZP_MVT.TEC_CYC_CUT_ID=TEC_CYC_CUT.ID" + Environment.NewLine;
                sqlQuery += "WHERE TZP_MVT.TZP_TYP_MVT_ID=" + (int)ZalneBex.Enums.Stock.StockMovementType.Output + Environment.NewLine;
                sqlQuery += (contract ? "AND TZP_MVT.CONTRACT = 1" : "AND TZP_MVT.CONTRACT <> 1") + Environment.NewLine;
                sqlQuery += "AND TZP_MVT.STAMP_COM >= @DAT1" + Environment.NewLine;
                sqlQuery += "AND TZP_MVT.STAMP_COM < @DAT2" + Environment.NewLine;
                sqlQuery += "AND CODE_CHANTIER IS NULL" + Environment.NewLine;
                sqlQuery += "AND TEC_CYC_CUT.CODE_CUT IS NULL" + Environment.NewLine;

                sqlQuery += "UNION ALL" + Environment.NewLine;

                // Second source: TZP_IN rows keyed by their ZF id for both reference columns, with
                // the workstation fixed to 1.
                sqlQuery += "SELECT ZF.ID ID_REF, ZF.ID ZF_REF, 1 WS_ID, NB_MVT_AFF NB_MVT_AFF, LEN LEN_MVT_AFF, WDT WDT_MVT_AFF" + Environment.NewLine;
                sqlQuery += "FROM  TZP_MVT  INNER JOIN TZP_IN ON TZP_MVT.ID=TZP_IN.TZP_MVT_ID INNER JOIN ZF ON TZP_IN.ZF_ID=ZF.ID" + Environment.NewLine;
                // These conditions follow ON ... ZF.ID with no WHERE, so they become part of that
                // join's condition. This branch has no movement type or contract filter.
                sqlQuery += "AND TZP_MVT.STAMP_COM >= @DAT1" + Environment.NewLine;
                sqlQuery += "AND TZP_MVT.STAMP_COM < @DAT2" + Environment.NewLine;
                sqlQuery += "AND CODE_CHANTIER IS NULL" + Environment.NewLine;

                // The union takes its column names from the first branch, so ZF_ID here also holds
                // the ZF id of TZP_IN rows.
                sqlQuery += ") ateMvt LEFT OUTER JOIN TZP ON ateMvt.ZF_ID=TZP.ID" + Environment.NewLine;
                sqlQuery += ") ateMvt_ss INNER JOIN ZF ON ateMvt_ss.ZF_REF=ZF.ID" + Environment.NewLine;
                // The inner join to WS drops rows whose WS_ID has no workstation. This includes
                // every TZP_IN row if no workstation with ID 1 exists.
                sqlQuery += ") ateMvt_ss_ncl INNER JOIN WS ON ateMvt_ss_ncl.WS_ID=WS.ID" + Environment.NewLine;
                // With no ORDER BY, the order of the project rows is not fixed.
                sqlQuery += "GROUP BY ateMvt_ss_ncl.ID,ateMvt_ss_ncl.NAM";

                DbCommand cmdTs = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddParameter(cmdTs, "@CPY_ID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmdTs, "@DAT1", DbType.String, dtStart.ToString("yyyy-MM-dd"));
                ConnexionManager.PlmMain.AddParameter(cmdTs, "@DAT2", DbType.String, dtEnd.AddDays(1).ToString("yyyy-MM-dd"));
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdTs, ref dt, false, false);

                // Only these three columns are made writable, matching the three properties with
                // setters on ProjectMonitoringStock_Row.
                dt.Columns["NB_MVT_AFF"].ReadOnly = false; dt.Columns["LEN_MVT_AFF"].ReadOnly = false; dt.Columns["WDT_MVT_AFF"].ReadOnly = false;
                ds = new ProjectMonitoringStock_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }

            return ds;
        }
    }

    /// <summary>
    /// Project row: ID and NAM are read-only, while quantity, length and width can be written back
    /// into the loaded table.
    /// </summary>
    public class ProjectMonitoringStock_Row : MonitorStock_Row, IReadOnlyPropertyObject
    {
        public object ID { get { return this["ID"]; } }
        public object NAM { get { return this["NAM"]; } }


        /// <summary>
        /// The setter writes through the base indexer into the NB_MVT_AFF column, which the factory
        /// left writable.
        /// </summary>
        public object NB_MVT_AFF
        {
            get
            {
                { return this["NB_MVT_AFF"]; }
            }

            set
            {
                this["NB_MVT_AFF"] = value;
            }

        }

        /// <summary>
        /// Holds the summed initial length, because the query puts SUM(LEN_MVT_AFF_INI) under this
        /// alias.
        /// </summary>
        public object LEN_MVT_AFF
        {
            get
            {
                { return this["LEN_MVT_AFF"]; }
            }

            set
            {
                this["LEN_MVT_AFF"] = value;
            }

        }

        public object WDT_MVT_AFF
        {
            get
            {
                { return this["WDT_MVT_AFF"]; }
            }

            set
            {
                this["WDT_MVT_AFF"] = value;
            }

        }

        public ProjectMonitoringStock_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public ProjectMonitoringStock_Row(System.Data.DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// Returns true for every name, including the three properties that have setters.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }

        /// <summary>
        /// Project rows can never be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }

    /// <summary>
    /// Typed profile table whose description names ZF as the table.
    /// </summary>
    public class ProfileMonitoringStock_Table : Table<ProfileMonitoringStock_Row>
    {
        public ProfileMonitoringStock_Table(SP_DataTable dt) : base(dt) { }
        public ProfileMonitoringStock_Table() { }
        protected override void SetDescription()
        {
            this.nomTable = "ZF";
        }
    }


}

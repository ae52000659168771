/*
 * Loads STOCK_MVT_PROJECT data into StockMovementProject_Table through three queries, saves it
 * back and deletes rows by STM_ID. Every method falls back to ConnexionManager.Default when no
 * connection is given. The static _dta adapter is shared by all of them. Each load, including
 * GetEmptyTable, replaces it, and Save writes through whichever adapter was stored last. The
 * nesting query and the deletion need a ConnectionMsSqlBase connection and throw
 * ArgumentOutOfRangeException on any other kind.
 */
namespace NormeLin.Base.StockMovementProject
{
    using NormeLin;
    using Jalvavel.Logic.Objects;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;

    public static class StockMovementProject_Factory
    {
        /// <summary>
        /// This is a single adapter for the whole process, not one per table. Two loads in a row
        /// leave only the second load's adapter for Save.
        /// </summary>
        private static DbDataAdapter _dta;

        public static StockMovementProject_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // _dta is passed by ref, so the connection can store the adapter built for the empty
            // table.
            return new StockMovementProject_Table(cnxObject.GetEmptyDataTable("STOCK_MVT_PROJECT", ref _dta));
        }

        /// <summary>
        /// The ids are matched against ID_DECP in the final WHERE. A null or empty list returns
        /// null without querying and leaves _dta untouched.
        /// </summary>
        public static StockMovementProject_Table GetProjectsFromNesting(List<int> outputStockMovementIds, bool paramPreAssembly = false, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable dt = null;
            if (outputStockMovementIds != null && outputStockMovementIds.Any<int>())
            {
                // The outer select renames ID_DECP to DEC_ID and reads QT1 and WT1 from the CROSS
                // APPLY added below.
                string tsqlCmd = "SELECT DP.[ID_DECP] DEC_ID\r\n\t\t\t\t\t\t\t , PRJ_ID\r\n                             , PRJ_NAM\r\n\t\t\t\t\t\t\t , STM_ID\r\n                             , SCP_ORD\r\n                             , COM_ID\r\n                             , SCP_TYP\r\n\t\t\t\t\t\t\t , SCP_PDS\r\n                             , QTY1 QT1\r\n                             , WGT1 WT1";
                // PK joins ID_DECP and SCP_ORD as text, for example 12 and 3 give "123". COM_ID
                // prefers a value already stored in STOCK_MVT_PROJECT for the same STM_ID and
                // SCP_ORD, and otherwise falls back to the DECOUP_PROJECT one.
                tsqlCmd = tsqlCmd + "\r\n   FROM (\r\nSELECT DISTINCT CAST(d.ID_DECP AS nvarchar(30)) + CAST(sp.SCP_ORD AS nvarchar(15)) PK, \r\n                        d.ID_DECP\r\n                      , ent.ENT_ID PRJ_ID\r\n                      , prj.NAME PRJ_NAM\r\n                      , sp.STM_ID\r\n\t\t\t\t\t  , sp.SCP_ORD\r\n                      , ISNULL(mvtprj.COM_ID, sp.COM_ID) COM_ID\r\n                      , SCP_TYP\r\n\t\t\t\t\t  , SCP_PDS\r\n                      , D.NUMBER QTY1, D.WEIGHT WGT1\r\nFROM DECOUP_PROJECT sp\r\n  INNER JOIN WCF_PROJECT prj ON prj.ID = sp.PRJ_ID\r\n  INNER JOIN INT_ENTITY ent ON ent.DAT_IMP = prj.ID\r\n  INNER JOIN DECOUP d ON d.ID_PRJ = sp.PRJ_ID AND d.ID_WRK = sp.ID_WRK\r\nLEFT JOIN (SELECT COM_ID, STM_ID, SCP_ORD FROM STOCK_MVT_PROJECT) mvtprj ON mvtprj.STM_ID = sp.STM_ID AND mvtprj.SCP_ORD = sp.SCP_ORD";
                if (paramPreAssembly)
                {
                    // UNION pairs columns by position, so this select must keep the same column
                    // order as the first one. It also removes duplicate rows across both halves.
                    tsqlCmd = tsqlCmd + "\r\n UNION\r\n\r\n\r\n SELECT DISTINCT CAST(dp.ID_DECP AS nvarchar(30)) + CAST(dp.SCP_ORD AS nvarchar(15)) PK, \r\n                       dp.ID_DECP\r\n                       , dp.ID_PRJ\r\n                       , prj.NAME PRJ_NAM\r\n                       , stm.STM_ID\r\n                       , dp.SCP_ORD\r\n                       , ISNULL(mvtprj.COM_ID, dp.COM_ID) COM_ID\r\n                       , dp.SCP_TYP\r\n\t\t\t\t\t   , dp.SCP_PDS\r\n                       , d.QT1, d.WT1\r\n FROM DECOUP_PROJECT dp\r\n INNER JOIN WCF_PROJECT prj ON prj.ID = dp.PRJ_ID";
                    tsqlCmd = tsqlCmd + "\r\n LEFT JOIN (SELECT COM_ID, STM_ID, SCP_ORD FROM STOCK_MVT_PROJECT) mvtprj ON mvtprj.STM_ID = dp.STM_ID AND mvtprj.SCP_ORD = dp.SCP_ORD";
                }
                // For each ID_DECP, the CROSS APPLY counts its DECOUP rows and sums their WEIGHT.
                // For example, three rows weighing 2, 3 and 5 give QT1 = 3 and WT1 = 10. @IDS is
                // read as a table of ints.
                tsqlCmd = tsqlCmd + " ) DP \r\n\r\nCROSS APPLY (SELECT COUNT(ID_DEC) QT1, SUM(WEIGHT) WT1 FROM DECOUP WHERE ID_DECP = DP.ID_DECP) D\r\n\r\nWHERE ID_DECP IN (SELECT * FROM @IDS)";
                DbCommand dbCommand = cnxObject.GetCommand(tsqlCmd);
                // A list parameter exists only on the MS SQL connection type, so any other type
                // stops here before the query runs.
                if (cnxObject is ConnectionMsSqlBase)
                {
                    (cnxObject as ConnectionMsSqlBase).AddIntListParameter(dbCommand, "IDS", outputStockMovementIds);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Creation type is not provided or not supported");
                }
                // This replaces the shared adapter, so a later Save targets this query's result.
                _dta = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dt, false, false);
                return new StockMovementProject_Table(dt);
            }
            return null;
        }

        /// <summary>
        /// Returns every project line of one stock movement, with one row per SCP_ORD.
        /// </summary>
        public static StockMovementProject_Table GetStockMovementProjects(int idStockMovement, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable dt = null;
            string tsqlCmd = "\r\n               SELECT A.STM_ID\r\n\t\t\t\t, A.SCP_ORD\r\n\t\t\t\t, A.COM_ID\r\n\t\t\t\t, A.SCP_TYP\r\n\t\t\t\t, A.SCP_PDS\r\n           FROM STOCK_MVT_PROJECT A\r\n\t\tWHERE A.STM_ID = @ID";
            DbCommand selectCommand = cnxObject.GetCommand(tsqlCmd);
            cnxObject.AddIntParameter(selectCommand, "ID", idStockMovement);
            _dta = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref dt, false, false);
            return new StockMovementProject_Table(dt);
        }

        /// <summary>
        /// Filters on PRJ_ID. The left join leaves COM_NAM null when PT_COM has no match. COM_ID is
        /// selected a second time as OLD_COM_ID, so the loaded value stays readable after COM_ID is
        /// edited.
        /// </summary>
        public static StockMovementProject_Table GetStockMovementProjectsFromProjectId(int idPrj, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable dt = null;
            string tsqlCmd = "\r\n               SELECT A.STM_ID\r\n\t\t\t\t, A.SCP_ORD\r\n\t\t\t\t, A.COM_ID\r\n\t\t\t\t, A.SCP_TYP\r\n\t\t\t\t, A.SCP_PDS\r\n                , A.[SCRAP_WGT] SCRAP_WEIGHT \r\n                , B.COM_NAM\r\n                , A.COM_ID OLD_COM_ID \r\n           FROM STOCK_MVT_PROJECT A\r\n\t\tLEFT OUTER JOIN PT_COM B ON A.COM_ID = B.COM_ID \r\n\t\tWHERE A.PRJ_ID = @PRJ_ID";
            DbCommand selectCommand = cnxObject.GetCommand(tsqlCmd);
            cnxObject.AddIntParameter(selectCommand, "PRJ_ID", idPrj);
            _dta = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref dt, false, false);
            return new StockMovementProject_Table(dt);
        }

        /// <summary>
        /// The table argument is saved through the adapter left by the most recent load, which need
        /// not be the load that produced this table.
        /// </summary>
        public static void Save(StockMovementProject_Table tblStockMovementProject, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(_dta, tblStockMovementProject);
        }

        /// <summary>
        /// The connection type is checked before stmIds is read. A null set then fails in ToArray
        /// with ArgumentNullException. The return value is whatever the connection's DeleteByIds
        /// returns.
        /// </summary>
        public static int DeleteByIds(HashSet<int> stmIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            ConnectionMsSqlBase msSqlCnx = cnxObject as ConnectionMsSqlBase;
            if (msSqlCnx == null)
            {
                throw new ArgumentOutOfRangeException("No support for other");
            }
            return msSqlCnx.DeleteByIds("STOCK_MVT_PROJECT", "STM_ID", stmIds.ToArray<int>());
        }
    }
}

/*
 * Builds and runs SQL that loads shipping and packaging counts and weights for the assemblies or
 * parts of one component, a set of components or one mef id, and wraps the filled table in a typed
 * view table. Each method collects CTE fragments from Cte in a list, joins them with Cte.Concat
 * and appends a pattern query from QueriesFactory. The pattern's {0} slot receives an inline count
 * subquery and its {1} slot a bracketed weight column name. Some methods put a temp-table
 * statement in front or rewrite the text with Cte.CteSetRightPartFieldToUse for the weight type.
 * Each method then binds parameters and fills an SP_DataTable, and every fill replaces the shared
 * static dataAdapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NormeLin.Plm.Ship.Commons;

namespace NormeLin.Plm.Ship.PackageComponentView
{
    /// <summary>
    /// Holds no state apart from the two static fields below, so every method builds its SQL from
    /// scratch on each call.
    /// </summary>
    public static class PackageComponentView_Factory
    {
        /// <summary>
        /// Holds the adapter from the most recent fill of any method here. Each call overwrites it,
        /// so it always belongs to the table loaded last, and concurrent calls write to the same
        /// slot.
        /// </summary>
        static DbDataAdapter dataAdapter;
        /// <summary>
        /// Weight type for the methods that take no weight-type argument; they bind it as the
        /// ShpTypWgt parameter or pass it to CteSetRightPartFieldToUse. Because it is public and
        /// static, a change made anywhere applies to every later call.
        /// </summary>
        static public ValvoNia.Base.Enums.WeightType shpTypWgt = ValvoNia.Base.Enums.WeightType.Nest;

        /// <summary>
        /// Loads the assembly rows for comId, falling back to the main connection when cnxObject is
        /// null. A currentPkgQty above zero injects a fixed package-quantity condition into the
        /// pattern query. Any exception inside the try, whether from building, binding, filling or
        /// a missing column, yields null, so callers must test the result.
        /// </summary>
        static public PackageAssemblyView_Table GetAssembliesByComId(int comId, int? wsId, ConnectionMsSql cnxObject = null, int currentPkgQty = 0)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Stays null until GetSPTableEtDataAdapter fills it through its ref argument; the
            // column updates below rely on that fill.
            SP_DataTable table = null;
            try
            {
                string sqlCommand = "";
                List<string> cteList = new List<string>();
            #region Cte
                // Receives the count subquery after the CTE region; it is set to empty first and
                // then built up in the Select region.
                string cteJoinCount;
                // Cte.Concat emits the fragments in list order, so the assembly root comes first
                // and the quantity CTEs follow. The wsId and boolean arguments go straight to each
                // builder.
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteAssRoot(lm.Message(8546)));// Ass Root
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteAssPdsSur(true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty(wsId, true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty(wsId, true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpPceQtyByAss(wsId, true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQtyByAss(wsId, true));

                // The CTE chain is joined into one string here, before any select text is added.
                sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);
                // string.Concat puts the temp-table statement in front of the CTE chain. This
                // keeps the WITH chain directly followed by the select appended later, which T-SQL
                // requires for a WITH clause.
                sqlCommand = string.Concat(NormeLin.Plm.Ship.Commons.Cte.GetTempTablePceLastMachine(NormeLin.Plm.Ship.Commons.Cte.LastMachineMode.Assembly, true, -1), sqlCommand);

                // The pattern is a composite format string. Its {0} slot takes the count subquery
                // and its {1} slot takes the weight column; string.Format fills both below.
                string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternAssemblyQuery(wsId, false, false, true);
                cteJoinCount = "";
                // With currentPkgQty = 5 the alias text becomes (CURRENT_PACKAGE.PkgQty = 5). With
                // zero or a negative value the pattern keeps the alias. The value is a positive
                // int here, so only digits enter the SQL text.
                if (currentPkgQty > 0)
                {
                    string weightCurrentPkgValue = $"(CURRENT_PACKAGE.PkgQty = {currentPkgQty})";
                    sqlCmd = sqlCmd.Replace(DataBaseNames.Property.SIZE_LIKE_COUNT_ALIAS, weightCurrentPkgValue);
                }

            #endregion 
            
            #region Select...

                 // The subquery gives, per package component row, a whole piece count, two zeroed
                 // count columns, the declared weight as decimal(19,4) and the component id. The
                 // workstation and export filters below restrict those rows.
                 cteJoinCount += "    (\n";
                            cteJoinCount += "       -- select Pieces assigned in any packages (with declared weight)\n";
                            cteJoinCount += "       Select     \n";
                            // If ShpQty equals its decimal(19,4) cast, for example 3.0000, the
                            // count is 3. Otherwise the rounded weight estimate ShpTotal/ComWgtDec
                            // is used when it is larger: 30 over 10 gives 3, which beats a ShpQty
                            // of 2.12345. In any other case ShpQty is kept.
                            cteJoinCount += "           CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] = CAST([" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] as decimal(19,4))  -- Is Nstbar\n";
                            cteJoinCount += "               THEN CAST ([" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] as int)\n";
                            cteJoinCount += "               ELSE \n";
                            cteJoinCount += "                   CASE \n";
                            cteJoinCount += "                     When CAST( ROUND([" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]/[" + DataBaseNames.Property.COLUMN_NAME_ComWgtDec + "],0) AS Int) > [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] -- Weight estimation physically bigger that real Qty\n";
                            cteJoinCount += "                     Then CAST( ROUND([" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]/[" + DataBaseNames.Property.COLUMN_NAME_ComWgtDec + "],0) AS Int)\n";
                            cteJoinCount += "                     Else [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] -- minPkgEstim and shpQty\n";
                            cteJoinCount += "                   End    \n";
                            cteJoinCount += "             END AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "]\n";
                            cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "]\n";
                            cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]     \n";
                            cteJoinCount += "       , CAST([" + DataBaseNames.Property.COLUMN_NAME_ComWgtString + "] AS decimal(19,4)) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
                            cteJoinCount += "       , [" + DataBaseNames.Property.COLUMN_NAME_ComId + "] \n";
                            cteJoinCount += "          FROM [" + DataBaseNames.View.DA_V_PACKING_PACKAGE_COMPONENTS + "] \n";            
                            // A null @WsId turns off the workstation filter; any other value keeps
                            // only rows of that workstation.
                            cteJoinCount += "        Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
                            // Rows of the workstation named by the specific-stock filter parameter
                            // pass only when their specific-stock workstation equals @WsId. Rows
                            // of any other workstation pass.
                            cteJoinCount += "           And ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " != @"+DataBaseNames.Property.COLUMN_NAME_FilterWstoIdentifySpecificStocks+") OR ( " + DataBaseNames.Property.COLUMN_NAME_DACWSSPECIFICSTOCK_WSID + " = @"+DataBaseNames.Property.COLUMN_NAME_WsId+" ) )\n";
                            // With @forceExport = 1 this condition holds for every row. Otherwise
                            // a row needs a positive ShpQty and a hoppers-export-only flag that is
                            // null or 0.
                            cteJoinCount += "           AND ((Isnull (@forceExport, 0) = 1) OR ( ( " + DataBaseNames.Property.COLUMN_NAME_ShpQty + " > 0) AND (Isnull(" + DataBaseNames.Property.COLUMN_NAME_HoppersExportOnly + ", 0) = 0) )  ) \n";
                            // Rows whose project type equals the literal 'P.ATH' are kept only
                            // when their package quantity is 0.
                            cteJoinCount += "           AND ((" + DataBaseNames.Property.COLUMN_NAME_PrjType + " != 'P.ATH') OR (" + DataBaseNames.Property.COLUMN_NAME_ShpPkgQty + " = 0))\n";
                            // Rows pass only when @SpatialMode is null or 0, so any nonzero value
                            // empties the subquery.
                            cteJoinCount += "           AND (Isnull (@" + DataBaseNames.Property.COLUMN_NAME_SpatialMode + ", 0) = 0)\n";
                            cteJoinCount += "      )\n";

                // Format fills {0} with the subquery and {1} with the bracketed kilogram weight
                // column. The resulting select is appended after the CTE chain so the chain
                // introduces it.
                string queryForWeight = string.Format(sqlCmd
                     , cteJoinCount
                     , "[" + DataBaseNames.Property.COLUMN_NAME_ComWgtKgString + "]"
                );

                sqlCommand += queryForWeight;
            #endregion  
                
                // The command is created on the chosen connection from the complete batch: temp
                // table, CTE chain and select.
                var com = cnxObject.GetCommand(sqlCommand);

                // ComId is bound as Int32 under its parameter name, and the weight type enum is
                // bound as its integer value.
                cnxObject.AddParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_ComId, DbType.Int32, comId);

                cnxObject.AddIntParameter(com, DataBaseNames.Property.COLUMN_NAME_ShpTypWgt, (int)shpTypWgt);

                // The fill fills table through ref and replaces the shared static adapter with the
                // one built for this command.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(com, ref table);
                // Clearing ReadOnly lets callers write changed totals and weights into these two
                // columns. If either name is absent from the result, the column indexer returns
                // null, and the exception that follows is caught, so the method returns null.
                table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
                table.Columns[DataBaseNames.Property.COLUMN_NAME_ComWgtString].ReadOnly = false;

                // The filled table is handed to the typed assembly view table.
                return new PackageAssemblyView_Table(table);
            }
            catch
            {
                // Any failure ends here. No exception detail reaches the caller, only the null
                // result.
                return null;
            }
        }

        /// <summary>
        /// Assembly loader with a joinPkg switch and an explicit weight type. It has no try block,
        /// so any error while building, binding or filling, including a missing column, propagates
        /// to the caller instead of yielding null.
        /// </summary>
        static public PackageAssemblyView_Table GetAllAssembliesByComId(int comId, int? wsId, bool joinPkg, ConnectionMsSql cnxObject = null, ValvoNia.Base.Enums.WeightType wgtTyp = ValvoNia.Base.Enums.WeightType.Nest)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable table = null;

            string sqlCommand = "";
            List<string> cteList = new List<string>();
            string cteJoinCount;


            #region Cte

            // The root CTE gets joinPkg, so the choice of source below and the root stay
            // consistent.
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetAllCteAssRoot(false, joinPkg, lm.Message(9255)));// Ass Root
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteAssPdsSur(true));
            // Without joinPkg, the per-package-id assembly and piece quantity CTEs go ahead of the
            // shared quantity CTEs.
            if (joinPkg == false)
            {
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQtyByPkgId(wsId, true));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQtyByAssByPkgId(wsId, true));
            }
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty(wsId, true));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty(wsId, true));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpPceQtyByAss(wsId, true));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQtyByAss(wsId, true));

            sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);

            // joinPkg is passed to the pattern builder as well, so the pattern follows the same
            // switch as the subquery.
            string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternAssemblyQuery(wsId, false, joinPkg, false);

            cteJoinCount = "";
            cteJoinCount += "    (\n";
            // With joinPkg, the count comes from ShpQty and the weight on the package component
            // view. Without it, the shipped and all-stocks counts come straight from the placement
            // packaging assembly view. The same filters are appended after either branch.
            if (joinPkg)
            {
                cteJoinCount += "       -- select Pieces assigned in any packages (with declared weight)\n";
                cteJoinCount += "       Select     \n";
                // Same estimate as in GetAssembliesByComId: a whole ShpQty is used as is;
                // otherwise the larger of ShpQty and the rounded ShpTotal/ComWgtDec is used.
                cteJoinCount += "           CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] = CAST([" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] as decimal(19,4))  -- Is Nstbar\n";
                cteJoinCount += "               THEN CAST ([" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] as int)\n";
                cteJoinCount += "               ELSE \n";
                cteJoinCount += "                   CASE \n";
                cteJoinCount += "                     When CAST( ROUND([" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]/[" + DataBaseNames.Property.COLUMN_NAME_ComWgtDec + "],0) AS Int) > [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] -- Weight estimation physically bigger that real Qty\n";
                cteJoinCount += "                     Then CAST( ROUND([" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]/[" + DataBaseNames.Property.COLUMN_NAME_ComWgtDec + "],0) AS Int)\n";
                cteJoinCount += "                     Else [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] -- minPkgEstim and shpQty\n";
                cteJoinCount += "                   End    \n";
                cteJoinCount += "             END AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "]\n";
                cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "]\n";
                cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]     \n";
                cteJoinCount += "       , CAST([" + DataBaseNames.Property.COLUMN_NAME_ComWgtString + "] AS decimal(19,4)) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
                cteJoinCount += "       , [" + DataBaseNames.Property.COLUMN_NAME_ComId + "] \n";
                cteJoinCount += "          FROM [" + DataBaseNames.View.DA_V_PACKING_PACKAGE_COMPONENTS + "] \n";
            }
            else
            {
                cteJoinCount += "       -- select Pieces assigned in any packages \n";
                cteJoinCount += "       Select     \n";
                // CurrShipped becomes ShpTotalCount and the all-stocks count becomes
                // ShpTotalCountAll. The int casts drop any fraction, so 3.7 becomes 3.
                cteJoinCount += "           CAST([" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] AS int) [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "]     \n";
                cteJoinCount += "           , CAST([" + DataBaseNames.Property.COLUMN_NAME_ShipTotalCountAllStks + "] as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "] \n";
                cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]          \n";
                cteJoinCount += "       , CAST([" + DataBaseNames.Property.COLUMN_NAME_ComWgtString + "] AS decimal(19,4)) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]   \n";
                cteJoinCount += "       , " + DataBaseNames.Property.COLUMN_NAME_ComId + " \n";
                cteJoinCount += "          FROM [" + DataBaseNames.Base.ShippingData.ShippingDataView.DA_V_SP_PLACEMENT_PACKAGING_ASS + "] \n";
            }
            // These filters follow the same rules as in GetAssembliesByComId. Both source views
            // must expose every filtered column for the batch to compile.
            cteJoinCount += "     Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
            cteJoinCount += "           And ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " != @" + DataBaseNames.Property.COLUMN_NAME_FilterWstoIdentifySpecificStocks + ") OR ( " + DataBaseNames.Property.COLUMN_NAME_DACWSSPECIFICSTOCK_WSID + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + " ) )\n";
            cteJoinCount += "           AND ((Isnull (@forceExport, 0) = 1) OR ( ( " + DataBaseNames.Property.COLUMN_NAME_ShpQty + " > 0) AND (Isnull(" + DataBaseNames.Property.COLUMN_NAME_HoppersExportOnly + ", 0) = 0) )  ) \n";
            cteJoinCount += "            AND ((" + DataBaseNames.Property.COLUMN_NAME_PrjType + " != 'P.ATH') OR (" + DataBaseNames.Property.COLUMN_NAME_ShpPkgQty + " = 0))\n";
            cteJoinCount += "           AND (Isnull (@" + DataBaseNames.Property.COLUMN_NAME_SpatialMode + ", 0) = 0)\n";

            cteJoinCount += "      )\n";
            
            // {1} receives the kilogram weight column in both branches.
            string queryForWeight = string.Format(sqlCmd
                 , cteJoinCount
                 , "[" + DataBaseNames.Property.COLUMN_NAME_ComWgtKgString + "]"
            );

            sqlCommand += queryForWeight;

            #endregion


            // The command is built on cnxObject, which is either the caller's connection or the
            // main one.
            var com = cnxObject.GetCommand(sqlCommand);
            // Add Parameter
            cnxObject.AddParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_ComId, DbType.Int32, comId);
            // Here the bound weight type is wgtTyp, which defaults to Nest, not the static
            // shpTypWgt.
            cnxObject.AddIntParameter(com, DataBaseNames.Property.COLUMN_NAME_ShpTypWgt, (int)wgtTyp);
            // The fill again replaces the shared adapter; a failure here propagates because the
            // method has no try block.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(com, ref table);
            table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
            table.Columns[DataBaseNames.Property.COLUMN_NAME_ComWgtString].ReadOnly = false;
            return new PackageAssemblyView_Table(table);
        }

        /// <summary>
        /// Loads assemblies for several component ids on the main connection and binds comIds as
        /// one integer list parameter. It uses the static shpTypWgt and a null workstation for the
        /// pattern, and it has no try block, so failures propagate.
        /// </summary>
        static public PackageAssemblyView_Table GetAssembliesByComIds(IEnumerable<int> comIds, int? wsId)
        {
            SP_DataTable table = null;

            string sqlCommand = "";
            List<string> cteList = new List<string>();
            string cteJoinCount;


            #region Cte
            // Every CTE builder here gets false, unlike the single-component loaders, and the
            // project-list CTE takes the place of the assembly root.
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteAssPdsSur(false));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteAssProjectsList());
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty(wsId, false));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty(wsId, false));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpPceQtyByAss(wsId, false));
            cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQtyByAss(wsId, false));
            sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);

            // A null workstation goes to the pattern builder whatever wsId holds; wsId reaches
            // only the quantity CTEs.
            string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternAssemblyQuery(null, false, false, true);

            cteJoinCount = "";
            cteJoinCount += "    (\n";

            cteJoinCount += "       Select     \n";
            cteJoinCount += "           CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] = [" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "]  -- Is Nstbar\n";
            cteJoinCount += "               THEN CAST ([" + DataBaseNames.Property.COLUMN_NAME_ShpQty + "] as int)\n";
            cteJoinCount += "               ELSE CAST( ROUND([" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]/[" + DataBaseNames.Property.COLUMN_NAME_ComWgtDec + "],0) AS Int)\n";
            cteJoinCount += "             END AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "]\n";
            cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "]\n";
            cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]     \n";
            cteJoinCount += "       , CAST([" + DataBaseNames.Property.COLUMN_NAME_ComWgtString + "] AS decimal(19,4)) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
            cteJoinCount += "       , [" + DataBaseNames.Property.COLUMN_NAME_ComId + "] \n";
            cteJoinCount += "          FROM [" + DataBaseNames.View.DA_V_PACKING_PACKAGE_COMPONENTS + "] \n";
            cteJoinCount += "        Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
            cteJoinCount += "           And ([" + DataBaseNames.Property.COLUMN_NAME_ComId + "] = @" + DataBaseNames.Property.COLUMN_NAME_ComId + ") \n";
            cteJoinCount += "      )\n";

            // Unlike the single-component loaders, {1} receives the ComWgtString column rather
            // than the kilogram column.
            string queryForWeight = string.Format(sqlCmd
                 , cteJoinCount
                 , "[" + DataBaseNames.Property.COLUMN_NAME_ComWgtString + "]"
            );

            sqlCommand += queryForWeight;
            #endregion
            // The rewrite runs after the select is appended, so it reaches both the CTE chain and
            // the pattern query.
            sqlCommand = NormeLin.Plm.Ship.Commons.Cte.CteSetRightPartFieldToUse(sqlCommand, shpTypWgt);
            // The main connection is used directly; this method has no connection parameter.
            var com = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_ComId, comIds);
            // Add Parameter
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(com, DataBaseNames.Property.COLUMN_NAME_ShpTypWgt, (int)shpTypWgt);


            // The fill replaces the shared adapter, and the two columns are then unlocked for
            // editing.
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(com, ref table);
            table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
            table.Columns[DataBaseNames.Property.COLUMN_NAME_ComWgtString].ReadOnly = false;

            return new PackageAssemblyView_Table(table);
        }

        /// <summary>
        /// Loads part rows for comId, following the same steps as GetAssembliesByComId but with
        /// piece CTEs, a piece root and a part pattern. Any exception inside the try returns null.
        /// </summary>
        static public PackagePartView_Table GetPartsByComId(int comId, int? wsId, ConnectionMsSql cnxObject = null, int currentPkgQty = 0)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable table = null;
            try
            {
                string sqlCommand = "";
                List<string> cteList = new List<string>();
                // Piece quantity CTEs come before the assembly ones, and the piece root is added
                // last.
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpPceQty(wsId));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQty(wsId, false));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty(wsId, true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty(wsId, true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePceRoot());

                sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);
                // The part-mode temp-table statement goes in front of the CTE chain for the same
                // reason as in the assembly loader.
                sqlCommand = string.Concat(NormeLin.Plm.Ship.Commons.Cte.GetTempTablePceLastMachine(NormeLin.Plm.Ship.Commons.Cte.LastMachineMode.Part, true, -1), sqlCommand);
                // The rewrite runs before the pattern query is appended, so it affects only the
                // temp-table statement and the CTE chain.
                sqlCommand = NormeLin.Plm.Ship.Commons.Cte.CteSetRightPartFieldToUse(sqlCommand, shpTypWgt);

                string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternPartQuery(true, wsId, false, false);
                string cteJoinCount;

                // Same substitution as for assemblies: with currentPkgQty = 2 the alias becomes
                // (CURRENT_PACKAGE.PkgQty = 2).
                if (currentPkgQty > 0)
                {
                    string weightCurrentPkgValue = $"(CURRENT_PACKAGE.PkgQty = {currentPkgQty})";
                    sqlCmd = sqlCmd.Replace(DataBaseNames.Property.SIZE_LIKE_COUNT_ALIAS, weightCurrentPkgValue);
                }

                cteJoinCount = "";
                cteJoinCount += "    (\n";
                cteJoinCount += "       Select \n";
                // A CurrShipped of 0 is counted as 1; other values pass unchanged, so 4 stays 4.
                cteJoinCount += "           CAST(CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] = 0 Then 1 ELSE [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] END AS int) AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "] \n";
                cteJoinCount += "           , CAST( 0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "] \n";
                // The weight scale comes from Cte.DecimalApprox rather than the fixed scale 4 of
                // the assembly loaders.
                cteJoinCount += "           , CAST([" + DataBaseNames.Property.COLUMN_NAME_PceWgtDec + "] AS decimal(19," + Cte.DecimalApprox + ")) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
                cteJoinCount += "           , CAST( 0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]  \n";
                cteJoinCount += "       , " + DataBaseNames.Property.COLUMN_NAME_PceId + " \n";
                cteJoinCount += "          FROM [" + DataBaseNames.View.DA_V_PACKING_PACKAGE_COMPONENTS + "] \n";
                cteJoinCount += "      Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
                cteJoinCount += "           And ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " != @" + DataBaseNames.Property.COLUMN_NAME_FilterWstoIdentifySpecificStocks + ") OR ( " + DataBaseNames.Property.COLUMN_NAME_DACWSSPECIFICSTOCK_WSID + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + " ) )\n";
                // This subquery filters on @ComId itself and applies neither the project-type nor
                // the spatial-mode condition.
                cteJoinCount += "            And ( " + DataBaseNames.Property.COLUMN_NAME_ComId + " = @" + DataBaseNames.Property.COLUMN_NAME_ComId + " )\n";
                cteJoinCount += "            AND ((Isnull (@forceExport, 0) = 1) OR ( ( " + DataBaseNames.Property.COLUMN_NAME_ShpQty + " > 0) AND (Isnull(" + DataBaseNames.Property.COLUMN_NAME_HoppersExportOnly + ", 0) = 0) )  ) \n";
                cteJoinCount += "      )\n";


                // {1} receives the piece kilogram weight column.
                string queryForWeight = string.Format(sqlCmd
                     , cteJoinCount
                     , "[" + DataBaseNames.Property.COLUMN_NAME_PceWgtKgString + "]"
                );

                sqlCommand += queryForWeight;
                // The command is created on the chosen connection, and ComId is bound through the
                // ConnectionFlavorBase cast.
                var com = cnxObject.GetCommand(sqlCommand);

                ((ConnectionFlavorBase)cnxObject).AddParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_ComId, DbType.Int32, comId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(com, ref table);
                table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
                // PceWgtString is unlocked instead of ComWgtString, to match the part table. A
                // missing column raises inside the try, so the method returns null.
                table.Columns[DataBaseNames.Property.COLUMN_NAME_PceWgtString].ReadOnly = false;

                return new PackagePartView_Table(table);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Part loader with a joinPkg switch and an explicit weight type, which goes to
        /// CteSetRightPartFieldToUse. Every failure inside the try returns null.
        /// </summary>
        static public PackagePartView_Table GetAllPartsByComId(int comId, int? wsId, bool joinPkg, ConnectionMsSql cnxObject = null, ValvoNia.Base.Enums.WeightType wgtTyp = ValvoNia.Base.Enums.WeightType.Nest)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable table = null;
            try
            {
                string sqlCommand = "";
                List<string> cteList = new List<string>();

                // Without joinPkg, the per-package-id assembly and piece CTEs start the chain.
                if (joinPkg == false)
                {
                    cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQtyByPkgId(wsId, false));
                    cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQtyByPkgId(wsId));
                }

                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty(wsId, false));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty(wsId, false));

                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQty(wsId, false));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpPceQty(wsId));

                // The piece root comes last, after every quantity CTE, and receives joinPkg.
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetAllCtePceRoot(lm.Message(8536), false, joinPkg));

                sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);
                // wgtTyp, not the static field, drives this rewrite, and only the CTE chain exists
                // at this point.
                sqlCommand = NormeLin.Plm.Ship.Commons.Cte.CteSetRightPartFieldToUse(sqlCommand, wgtTyp);

                // joinPkg goes to the part pattern builder as well, so the pattern follows the
                // same switch as the subquery.
                string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternPartQuery(false, wsId, false, joinPkg);
               
                string cteJoinCount;
            #region Select
                cteJoinCount = "";
                cteJoinCount += "    (\n";
                // With joinPkg, the count is CurrShipped with 0 raised to 1, read from the package
                // component view. Without it, the shipped and all-stocks counts are read raw from
                // the placement packaging piece view, so a zero stays zero there.
                if (joinPkg)
                {
                    cteJoinCount += "       Select \n";
                    cteJoinCount += "           CAST(CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] = 0 Then 1 ELSE [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] END AS int) AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "] \n";
                    cteJoinCount += "           , CAST( 0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "] \n";
                    cteJoinCount += "           , CAST([" + DataBaseNames.Property.COLUMN_NAME_PceWgtDec + "] AS decimal(19,4)) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
                    cteJoinCount += "           , CAST( 0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]  \n";
                    cteJoinCount += "       , " + DataBaseNames.Property.COLUMN_NAME_PceId + " \n";
                    cteJoinCount += "          FROM [" + DataBaseNames.View.DA_V_PACKING_PACKAGE_COMPONENTS + "] \n";
                }
                else
                {
                    cteJoinCount += "       Select \n";
                    cteJoinCount += "           CAST([" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] AS int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "]  \n";
                    cteJoinCount += "         , CAST( [" + DataBaseNames.Property.COLUMN_NAME_ShipTotalCountAllStks + "] AS int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "] \n";
                    cteJoinCount += "           , CAST([" + DataBaseNames.Property.COLUMN_NAME_PceWgtDec + "] AS decimal(19,4)) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "]  \n";
                    cteJoinCount += "           ,  0 as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "]  \n";
                    cteJoinCount += "       , [" + DataBaseNames.Property.COLUMN_NAME_PceId + "] \n";
                    cteJoinCount += "          FROM [" + DataBaseNames.Base.ShippingData.ShippingDataView.DA_V_SP_PLACEMENT_PACKAGING_PCE + "] \n";
                }
                // These filters add @ComId and spatial-mode conditions to the usual workstation
                // and export rules. Both source views must expose these columns.
                cteJoinCount += "      Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
                cteJoinCount += "           And ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " != @" + DataBaseNames.Property.COLUMN_NAME_FilterWstoIdentifySpecificStocks + ") OR ( " + DataBaseNames.Property.COLUMN_NAME_DACWSSPECIFICSTOCK_WSID + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + " ) )\n";
                cteJoinCount += "            And ( " + DataBaseNames.Property.COLUMN_NAME_ComId + " = @" + DataBaseNames.Property.COLUMN_NAME_ComId + " )\n";
                cteJoinCount += "            AND ((Isnull (@forceExport, 0) = 1) OR ( ( " + DataBaseNames.Property.COLUMN_NAME_ShpQty + " > 0) AND (Isnull(" + DataBaseNames.Property.COLUMN_NAME_HoppersExportOnly + ", 0) = 0) )  ) \n";
                cteJoinCount += "           AND (Isnull (@" + DataBaseNames.Property.COLUMN_NAME_SpatialMode + ", 0) = 0)\n";
                cteJoinCount += "      )\n";
            #endregion
            
                string queryForWeight = string.Format(sqlCmd
                     , cteJoinCount
                     , "[" + DataBaseNames.Property.COLUMN_NAME_PceWgtKgString + "]"
                );

                sqlCommand += queryForWeight;


                // The command and the adapter are taken from the given connection.
                var com = cnxObject.GetCommand(sqlCommand);

                ((ConnectionFlavorBase)cnxObject).AddParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_ComId, DbType.Int32, comId);
                // This call passes two extra false arguments to the fill and again replaces the
                // shared adapter.
                dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(com, ref table, false, false);
                table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
                table.Columns[DataBaseNames.Property.COLUMN_NAME_PceWgtString].ReadOnly = false;

                // The filled table is wrapped as a part view table.
                return new PackagePartView_Table(table);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads parts for a mef id on the main connection with no workstation, using the static
        /// shpTypWgt for the rewrite. Any exception returns null.
        /// </summary>
        static public PackageComponentView_Table GetPartsByMefId(int mefId, int currentPkgQty = 0)
        {

            SP_DataTable table = null;
            try
            {
                string filterDA = "";
                // The drawing-status filter is built only when the DrawingStatus setting is true.
                // Statuses with integer values 2 and 5 become "2" and "5", joined by one
                // lm.Message text and prefixed by another.
                if (ValvoNia.Base.Param.DrawingStatus == true)
                {
                    filterDA = lm.Message(8537) + string.Join(lm.Message(8538), NormeLin.Plm.Ship.Commons.ShipExtensions.DrawingStatus.Select(sta => $"{(int)sta}"));
                }

                string sqlCommand = "";
                List<string> cteList = new List<string>();
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpPceQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgPceQty(default(int?), false, true));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePcePcsRootByMef(filterDA));
                // The mef root and the mef CTE receive the same filter text, and the mef CTE also
                // receives mefId.
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePceMef(mefId, filterDA));
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePceFlagSetByPkg(true, false, true));
                sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);
                // The weight-type rewrite covers only the CTE chain, because the select is
                // appended later.
                sqlCommand = NormeLin.Plm.Ship.Commons.Cte.CteSetRightPartFieldToUse(sqlCommand, shpTypWgt);

                // The extra boolean arguments select a mef variant of the part pattern, with no
                // workstation passed.
                string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternPartQuery(true
                                        , default(int?), false, false, false, false, true);

                if (currentPkgQty > 0)
                {
                    string weightCurrentPkgValue = $"(CURRENT_PACKAGE.PkgQty = {currentPkgQty})";
                    sqlCmd = sqlCmd.Replace(DataBaseNames.Property.SIZE_LIKE_COUNT_ALIAS, weightCurrentPkgValue);
                }
                
                string cteJoinCount;
                cteJoinCount = "";
                cteJoinCount += "    (\n";
                // ComId, ShpTotalCountAll and ShpTotalCount come from the address-check view, and
                // both counts use the same expression: CurrShipped with 0 raised to 1. The weight
                // is read from the mef weight column at Cte.DecimalApprox scale.
                cteJoinCount += "       Select " + DataBaseNames.Property.COLUMN_NAME_ComId + " \n";
                cteJoinCount += "           , CAST(CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] = 0 Then 1 ELSE [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] END AS int) AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "] \n";
                cteJoinCount += "           , CAST(CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] = 0 Then 1 ELSE [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] END AS int) AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "] \n";
                cteJoinCount += "           , CAST([" + DataBaseNames.Property.COLUMN_NAME_MefWgtString + "] AS decimal(19," + Cte.DecimalApprox + ")) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
                cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "] \n";
                cteJoinCount += "          FROM [" + DataBaseNames.Base.ShippingData.ShippingDataView.DA_V_GET_SHP_ADR_CHECK_VIEW + "] \n";
                cteJoinCount += "      Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
                cteJoinCount += "           And ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " != @" + DataBaseNames.Property.COLUMN_NAME_FilterWstoIdentifySpecificStocks + ") OR ( " + DataBaseNames.Property.COLUMN_NAME_DACWSSPECIFICSTOCK_WSID + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + " ) )\n";
                // Unless @forceExport is 1, a row also needs a positive OptMefCount, on top of the
                // positive ShpQty and the hoppers rule.
                cteJoinCount += "            AND ((Isnull (@forceExport, 0) = 1) OR ( ( " + DataBaseNames.Property.COLUMN_NAME_ShpQty + " > 0) AND (Isnull(" + DataBaseNames.Property.COLUMN_NAME_HoppersExportOnly + ", 0) = 0 ) AND ( " + DataBaseNames.Property.COLUMN_NAME_OptMefCount + " > 0) )  ) \n";
                cteJoinCount += "           AND (Isnull (@" + DataBaseNames.Property.COLUMN_NAME_SpatialMode + ", 0) = 0)\n";
                cteJoinCount += "      )\n";

                // {1} receives the mef kilogram weight column.
                string queryForWeight = string.Format(sqlCmd
                     , cteJoinCount
                     , "[" + DataBaseNames.Property.COLUMN_NAME_MefWgtKgString + "]"
                );

                sqlCommand += queryForWeight;


                var com = ConnexionManager.PlmMain.GetCommand(sqlCommand);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_MefId, DbType.Int32, mefId);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(com, ref table);
                table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
                table.Columns[DataBaseNames.Property.COLUMN_NAME_MefWgtString].ReadOnly = false;
                // The result is wrapped as a general component view table rather than a part
                // table.
                return new PackageComponentView_Table(table);
            }
            catch
            {
                // Any failure in building, binding or filling ends here with null.
                return null;
            }
        }


        /// <summary>
        /// Loads parts for a mef id at the site workstation type, built from mef-site CTEs and the
        /// pcs level CTE on the main connection. Any exception returns null.
        /// </summary>
        static public PackageComponentView_Table GetPartsByMefIdWithSite(int mefId, int currentPkgQty = 0)
        {

            SP_DataTable table = null;
            try
            {
                string sqlCommand = "";
                List<string> cteList = new List<string>();
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteMefSitePce());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpMefPceQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCteShpAssQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgMefPceQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePkgAssQty());
                cteList.Add(NormeLin.Plm.Ship.Commons.Cte.GetCtePcsLevel());

                sqlCommand += NormeLin.Plm.Ship.Commons.Cte.Concat(cteList);
                // The static shpTypWgt drives this rewrite, which runs before the select is
                // appended.
                sqlCommand = NormeLin.Plm.Ship.Commons.Cte.CteSetRightPartFieldToUse(sqlCommand, shpTypWgt);

                // The pattern is called with a different set of boolean flags than in
                // GetPartsByMefId, with no workstation passed.
                string sqlCmd = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPatternPartQuery(true, default(int?), false, false, false, true );

                if (currentPkgQty > 0)
                {
                    string weightCurrentPkgValue = $"(CURRENT_PACKAGE.PkgQty = {currentPkgQty})";
                    sqlCmd = sqlCmd.Replace(DataBaseNames.Property.SIZE_LIKE_COUNT_ALIAS, weightCurrentPkgValue);
                }
                
                string cteJoinCount;
                cteJoinCount = "";
                cteJoinCount += "    (\n";
                cteJoinCount += "       Select " + DataBaseNames.Property.COLUMN_NAME_ComId + " \n";
                cteJoinCount += "           , CAST(CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] = 0 Then 1 ELSE [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] END AS int) AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountAll + "] \n";
                cteJoinCount += "           , CAST(CASE WHEN [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] = 0 Then 1 ELSE [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] END AS int) AS [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCount + "] \n";
                cteJoinCount += "           , CAST([" + DataBaseNames.Property.COLUMN_NAME_MefWgtString + "] AS decimal(19," + Cte.DecimalApprox + ")) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotal + "] \n";
                cteJoinCount += "           , CAST(0 as int) as [" + DataBaseNames.Property.COLUMN_NAME_ShpTotalCountReal + "] \n";
                cteJoinCount += "          FROM [" + DataBaseNames.Base.ShippingData.ShippingDataView.DA_V_GET_SHP_ADR_CHECK_VIEW + "] \n";
                cteJoinCount += "      Where ((" + DataBaseNames.Property.COLUMN_NAME_WsId + " = @" + DataBaseNames.Property.COLUMN_NAME_WsId + ") OR (@" + DataBaseNames.Property.COLUMN_NAME_WsId + " is Null)) \n";
                // A row passes when it is forced to stock and has no optimizer id, or when
                // CurrShipped is positive.
                cteJoinCount += "           And (( " + DataBaseNames.Property.COLUMN_NAME_ForceStock + " = 1 AND "+ DataBaseNames.Property.COLUMN_NAME_EqpOptimizerId +" is Null ) OR [" + DataBaseNames.Property.COLUMN_NAME_CurrShipped + "] > 0) \n";
                cteJoinCount += "            AND ((Isnull (@forceExport, 0) = 1) OR ( ( " + DataBaseNames.Property.COLUMN_NAME_ShpQty + " > 0) AND (Isnull(" + DataBaseNames.Property.COLUMN_NAME_HoppersExportOnly + ", 0) = 0) )  ) \n";
                // When EqpOptimizerId has a value, ISNULL returns it unchanged, the equality holds
                // and the CASE gives 0, so the row is dropped. When it is null, NULL = NULL is not
                // true, so the ELSE branch runs and the row passes only if OptMefCount is
                // positive.
                cteJoinCount += "           AND ( Case When Isnull ( " +DataBaseNames.Property.COLUMN_NAME_EqpOptimizerId + ",0)=" +DataBaseNames.Property.COLUMN_NAME_EqpOptimizerId + " Then 0 Else ( CASE WHEN " + DataBaseNames.Property.COLUMN_NAME_OptMefCount + " > 0 Then 1 Else 0 End) END ) = 1 )\n";
                // MefCount must also be positive for the row to be kept.
                cteJoinCount += "           AND ([" + DataBaseNames.Property.COLUMN_NAME_MefCount + "] > 0) \n";
                cteJoinCount += "      )\n";


                // {1} receives the mef kilogram weight column, as in GetPartsByMefId.
                string queryForWeight = string.Format(sqlCmd
                     , cteJoinCount
                     , "[" + DataBaseNames.Property.COLUMN_NAME_MefWgtKgString + "]"
                );

                sqlCommand += queryForWeight;
                var com = ConnexionManager.PlmMain.GetCommand(sqlCommand);

                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(com, DataBaseNames.Property.PARAM_COLUMN_NAME_MefId, DbType.Int32, mefId);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(com, DataBaseNames.Property.COLUMN_NAME_WsId, DbType.Int32, ValvoNia.Base.WorkstationType.WsType.Site);

                // The fill replaces the shared adapter, and the two columns are then unlocked for
                // editing.
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(com, ref table);
                table.Columns[DataBaseNames.Property.COLUMN_NAME_ShpTotal].ReadOnly = false;
                table.Columns[DataBaseNames.Property.COLUMN_NAME_MefWgtString].ReadOnly = false;
                return new PackageComponentView_Table(table);
            }
            catch
            {
                // Any failure in building, binding or filling returns null instead of a table.
                return null;
            }
        }
    }
}

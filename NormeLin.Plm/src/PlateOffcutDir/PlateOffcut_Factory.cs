/*
 * Builds, fills and saves plate offcut tables through the PLM database connection. GetEmpty loads
 * the PlateOffcuts column layout and keeps its data adapter in a static field that Save reuses
 * later. GetEmpty must therefore run before Save, and the most recent call sets the adapter for
 * every caller. GetFromDprOffcutInfoList turns each offcut info item into a row through AddOffcut.
 * It then enriches that row from a stock offcut DataTable, such as the one GetStockOffcutInfos
 * returns, and falls back to nest bar data and default materials when the stock data has no match.
 * DeleteAll and NbEnregistrement act on the whole offcut table by name.
 */
using System;
using System.IO;
using System.Resources;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Solrozo.Base.Model;

using NormeLin.Plm;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Base.PlateScrap;
using NormeLin.Base.Material_Cod_Thk;

using NormeLin.Plm.Properties;

namespace NormeLin.Plm.PlateOffcutDir
{
    public static class PlateOffcut_Factory
    {
        #region Members
        /// <summary>
        /// Adapter from the most recent GetEmpty call, which Save writes through; it stays null
        /// until GetEmpty has reached the load step, and it is shared by every caller of this
        /// static class.
        /// </summary>
        static DbDataAdapter m_da;
        #endregion

        /// <summary>
        /// Returns a table bound to the PlateOffcuts columns, or null if building the command or
        /// loading the table throws; the exception is swallowed, so callers must check for null.
        /// </summary>
        public static PlateOffcut_Table GetEmpty ( )
        {
            DbCommand mCmd = null;
            SP_DataTable _dt = null;

            try
            {
                String mSql = "";
                mSql += "SELECT " + Environment.NewLine;
                mSql += "       PlateOffcuts.GUID " + Environment.NewLine;
                mSql += "     , PlateOffcuts.BAR_ID " + Environment.NewLine;
                mSql += "     , PlateOffcuts.NST_ID " + Environment.NewLine;
                mSql += "     , PlateOffcuts.NST_CST " + Environment.NewLine;
                mSql += "     , PlateOffcuts.NST_LOC " +Environment.NewLine;
                mSql += "     , PlateOffcuts.NST_STR " + Environment.NewLine;
                mSql += "     , PlateOffcuts.NES_BON " + Environment.NewLine;
                mSql += "     , PlateOffcuts.PROD_QTY " + Environment.NewLine;
                mSql += "     , PlateOffcuts.USED_QTY " + Environment.NewLine;
                mSql += "     , PlateOffcuts.NST_GUID " + Environment.NewLine;
                mSql += "     , PlateOffcuts.MAT_ID " +Environment.NewLine;
                mSql += "     , PlateOffcuts.MAT_NAM " + Environment.NewLine;
                mSql += "     , PlateOffcuts.PRF_ID " + Environment.NewLine;
                mSql += "     , PlateOffcuts.PIE_ID " + Environment.NewLine;
                mSql += "     , PlateOffcuts.THICKNESS " + Environment.NewLine;
                mSql += "     , PlateOffcuts.LENGTH " + Environment.NewLine;
                mSql += "     , PlateOffcuts.WIDTH " + Environment.NewLine;
                mSql += "     , PlateOffcuts.REUSABLE " + Environment.NewLine;
                mSql += "     , PlateOffcuts.WEIGHT " + Environment.NewLine;
                mSql += "     , PlateOffcuts.DEFAULT_MAT " + Environment.NewLine;
                mSql += "     , PlateOffcuts.QTY " + Environment.NewLine;
                mSql += "     , PlateOffcuts.FILENAME " + Environment.NewLine;
                mSql += "     , PlateOffcuts.FILEPATH " + Environment.NewLine;
                mSql += "     , PlateOffcuts.FILE_DAT " + Environment.NewLine;
                mSql += "     , PlateOffcuts.MAT_COD_NAM " + Environment.NewLine;
                mSql += "     , PlateOffcuts.BAR_IDTS " + Environment.NewLine;
                mSql += "FROM " + PlateOffcut_Table.PlateOffcutTableName + " AS PlateOffcuts" + Environment.NewLine;
                // Filtering on a null GUID returns only rows that have no GUID, so the result
                // mainly carries the column schema for new rows.
                mSql += "WHERE PlateOffcuts.GUID IS NULL";

                mCmd = ConnexionManager.PlmMain.GetCommand ( mSql );

                // Replaces the shared adapter before the columns are adjusted, so a later failure
                // still leaves this adapter in place.
                m_da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter ( mCmd, ref _dt );

                // Columns are made writable so the factory can assign every field, including any
                // the adapter loaded as read-only.
                foreach ( DataColumn col in _dt.Columns )
                {
                    col.ReadOnly = false;
                }

                return new PlateOffcut_Table ( _dt );
            }
            catch
            {
                return null;
            }

        } // GetEmpty

        /// <summary>
        /// Creates a row on the table's underlying DataTable from one offcut info item and attaches
        /// it only when addNew is true, so callers can enrich the row before adding it. Throws
        /// ArgumentNullException for a null item or table; a null plateScrapTable is passed on to
        /// IsReusableScrap unchanged.
        /// </summary>
        public static PlateOffcut_Row AddOffcut ( PlateOffcut_Table table, DprOffcutInfo item, PlateScrap_Table plateScrapTable = null, bool addNew = false )
        {
            if ( item == null )
            {
                throw new ArgumentNullException ( "item" );
            }

            if ( table == null )
            {
                throw new ArgumentNullException ( "table" );
            }

            PlateOffcut_Row newOffcutRow = new PlateOffcut_Row ( table.GetTable ( ) );

            newOffcutRow.FILEPATH   = item.FilePath;
            newOffcutRow.QTY        = item.Quantity;
            newOffcutRow.NST_GUID   = item.Id;
            newOffcutRow.FILE_DAT   = item.FileDate;

            // Weight starts from the fixed factor 7.85 with the item's thickness and surface;
            // GetFromDprOffcutInfoList may recompute it using the profile thickness from the stock
            // data.
            newOffcutRow.WEIGHT     = PlateNestingHelper.GetPlateWeight ( 7.85, item.MmThickness, item.Surface );
            newOffcutRow.WIDTH      = item.MmWidth;

            // REUSABLE comes from the scrap table using length, width and thickness in
            // millimetres; later steps may raise a value of 1 to 2.
            newOffcutRow.REUSABLE   = PlateScrap_Factory.IsReusableScrap ( plateScrapTable, item.MmLength, item.MmWidth, item.MmThickness );
            newOffcutRow.THICKNESS  = item.MmThickness;
            newOffcutRow.MAT_COD_NAM= item.MaterialCode;
            // Only the last segment of the path is kept as the file name.
            newOffcutRow.FILENAME   = Path.GetFileName ( item.FilePath );
            newOffcutRow.LENGTH     = item.MmLength;

            if ( addNew )
            {
                table.NewRow ( newOffcutRow );
            }
            
            return newOffcutRow;
        } // AddOffcut

        /// <summary>
        /// Builds a new table with one row per item in the list and stamps each row with guid; when
        /// stockOffcutsInfos is given, each row is enriched from it by bar GUID and by nest GUID. A
        /// null or empty list returns the empty table; if GetEmpty returned null and the list has
        /// items, AddOffcut throws.
        /// </summary>
        public static PlateOffcut_Table GetFromDprOffcutInfoList ( List<DprOffcutInfo> list, PlateScrap_Table plateScrapTable, string guid = null, DataTable stockOffcutsInfos = null , NestBar_Table nestBarTable = null)
        {
            PlateOffcut_Table newTable = GetEmpty ( );

            if ( list != null && list.Count > 0 )
            {
                Material_Cod_Thk_Table material_Cod_Thk_Table = null;

                foreach ( DprOffcutInfo item in list )
                {
                    // The row is created detached and added at the end of the loop, so an item
                    // skipped by the continue below never reaches the table.
                    PlateOffcut_Row newRow = AddOffcut ( newTable, item, plateScrapTable, false );

                    newRow.GUID = guid;

                    DataRow [] rows;

                    if ( stockOffcutsInfos != null )
                    {
                        // First lookup: the stock rows whose GUID equals the item's bar GUID.
                        rows = stockOffcutsInfos.Select ( string.Format ( "GUID = '{0}'", item.GetBarGuid ( ) ) );

                        // When no stock row matches the bar GUID, the nest bar table is searched
                        // by the same GUID and the stock rows are retried by that bar's NST_ID.
                        // The first match then receives that bar's BAR_ID and BAR_QTY, which also
                        // changes the caller's DataTable.
                        if ( rows.Length == 0)
                        {
                            if (nestBarTable != null)
                            {
                                var nest = nestBarTable.Select ( string.Format ( "GUID = '{0}'" , item.GetBarGuid ( ) ) ).FirstOrDefault ( );

                                if (nest != null)
                                {
                                    rows = stockOffcutsInfos.Select ( string.Format ( "NST ID = {0}" , nest.NST_ID.ToInt32 ( 0 ) ) );
                                    if(rows.Length> 0)
                                    {
                                        rows[0]["BAR ID" ] = nest.BAR_ID;
                                        rows[0]["BAR QTY" ] = nest.BAR_QTY;
                                    }
                                    
                                }
                            }
                            
                        }

                        if ( rows.Length > 0 )
                        {
                            newRow.BAR_ID = rows[0]["BAR ID"];

                            // Quantity becomes the sum of BAR QTY across all matched rows, with
                            // null values counted as 0, and it replaces the item's quantity; for
                            // example, two rows holding 2 and 3 give QTY 5.
                            newRow.QTY = rows.Sum ( b => b["BAR QTY"].ToInt32 ( 0 ) );

                            // This thickness and the stock fields below come from the first
                            // matched row only.
                            double thickness = rows[0]["PRF THK"].ToDouble ( 0 );

                            newRow.NST_CST = rows[0]["NST CST"];
                            newRow.NST_LOC = rows[0]["NST LOC"];
                            newRow.NST_STR = rows[0]["NST STR"];

                            newRow.MAT_ID = rows[0]["MAT ID"];
                            newRow.MAT_NAM = rows[0]["MAT NAM"];
                            newRow.PRF_ID = rows[0]["PRF ID"];

                            // A positive PRF THK other than 7.85 replaces the 7.85 factor from
                            // AddOffcut when the weight is recomputed; a value of 0, a missing
                            // value or 7.85 keeps the original weight.
                            if ( thickness > 0 && thickness != 7.85 )
                            {
                                newRow.WEIGHT = PlateNestingHelper.GetPlateWeight ( thickness, item.MmThickness, item.Surface );
                            }

                            // A reusable value of 1 becomes 2 when the first matched row has a
                            // USED_QTY above 0.
                            if ( rows[0]["USED_QTY"].ToInt32 ( 0 ) > 0 && newRow.REUSABLE.ToInt32 ( 0 ) == 1 )
                            {
                                newRow.REUSABLE = 2;
                            }
                        }
                        else
                        {
                            // With no matching stock data, a reusable value of 1 always becomes 2,
                            // and the material falls back to the default material for the item's
                            // code and thickness.
                            if ( newRow.REUSABLE.ToInt32 ( 0 ) == 1 )
                            {
                                newRow.REUSABLE = 2;
                            }

                            // The default material table is loaded lazily, at most once per call,
                            // for the current company; if that load returns null, the fallback is
                            // skipped for every item.
                            if ( material_Cod_Thk_Table == null )
                            {
                                material_Cod_Thk_Table = Material_Cod_Thk_Factory.GetWithFirstMaterialByThickness ( CurrentCompany.ID );
                            }

                            if ( material_Cod_Thk_Table != null )
                            {
                                Material_Cod_Thk_Row cdthkRow = material_Cod_Thk_Table.FindPrimaryKey ( item.MaterialCode, item.MmThickness );

                                if ( cdthkRow != null )
                                {
                                    newRow.MAT_NAM = cdthkRow.MAT_NAM;
                                    newRow.MAT_ID = cdthkRow.MAT_ID;
                                    // DEFAULT_MAT is set only when the fallback lookup finds a
                                    // row; otherwise the material fields stay unset.
                                    newRow.DEFAULT_MAT = true;
                                }
                            }
                        }

                        // Second lookup, independent of the first: every stock row for the item's
                        // nest GUID, with the Id escaped for use in the row filter.
                        rows = stockOffcutsInfos.Select ( string.Format ( "NST GUID = '{0}'", StringFunctions.StringToRowFilter ( item.Id ) ) );

                        if ( rows.Length > 0 )
                        {
                            int usedQty = 0;
                            int prodQty = 0;

                            List<string> nestCode = new List<string> ( );
                            List<string> nestguid = new List<string> ( );

                            for ( int i = 0; i < rows.Length; i++ )
                            {
                                if ( !rows[i]["NES BON"].IsNullOrDbNull ( ) )
                                {
                                    nestCode.Add ( rows[i]["NES BON"].ToString ( ) );
                                }

                                if ( !rows[i]["BAR GUID"].IsNullOrDbNull ( ) )
                                {
                                    nestguid.Add ( rows[i]["BAR GUID"].ToString ( ) );
                                }

                                // usedQty sums BAR QTY and prodQty sums USED_QTY over these rows,
                                // with null values adding 0.
                                usedQty += rows[i]["BAR QTY"].ToInt32 ( 0 );
                                prodQty += rows[i]["USED_QTY"].ToInt32 ( 0 );
                            }


                            // An item whose positive QTY equals the summed USED_QTY is logged as
                            // an error and left out of the table. For example, QTY 4 with USED_QTY
                            // values 1 and 3 is skipped, while a QTY of 0 is never skipped here.
                            if ( newRow.QTY.ToInt32 ( 0 ) > 0 && newRow.QTY.ToInt32 ( 0 ) == prodQty)
                            {
                                Log.WriteLog ( LogEventType.Error, item?.ToString ( ) + Resources.LM_DprOffcutInformationError );
                                continue;
                            }
                            
                            // Nest codes and bar GUIDs are each joined with a comma and a space,
                            // skipping null entries; for example, A1 and A2 become "A1, A2".
                            newRow.NES_BON      = string.Join ( ", " , nestCode.ToArray ( ) );
                            newRow.PROD_QTY = prodQty;
                            newRow.USED_QTY     = usedQty;
                            newRow.BAR_IDTS     = string.Join ( ", " , nestguid.ToArray ( ) );
                        }
                    }

                    newTable.NewRow ( newRow );
                }

                // With a guid the table switches to report mode; without one, AcceptChanges is
                // called on it instead. Both happen only for a non-empty list.
                if ( guid != null )
                {
                    newTable.Mode = SaveMode.Report;
                }
                else
                {
                    newTable.AcceptChanges ( );
                }
            }

            return newTable;
        }

        /// <summary>
        /// Returns stock offcut details joined across nests, profiles, types, cycles, companies and
        /// materials for one company, or null when cpyId is 0 or negative. nstGuidDefinedOnly
        /// restricts the result to nests that have matching nest bars, and nesBonId restricts it to
        /// a single NES_BON_ID.
        /// </summary>
        public static DataTable GetStockOffcutInfos( int cpyId, bool nstGuidDefinedOnly = false , int? nesBonId = null)
        {
            SP_DataTable _dt = null;
            DbCommand mCmd = null;

            if (cpyId > 0)
            {
                String mSql = "";

                mSql += @"SELECT" + Environment.NewLine;
                mSql += @"	          NST_CPYS.NST_CPY_CODE  AS [NST CPY]" + Environment.NewLine;
                mSql += @"	        , NST_CYCS.NST_CYC_NAM   AS [NST CYC]" + Environment.NewLine;

                // The NES BON column is selected only when there is no nesBonId filter, so rows
                // from a filtered call do not have it.
                if (nesBonId == null)
                {
                    mSql += "       , NST_OSTS.NES_BON       AS [NES BON] " + Environment.NewLine;
                }

                mSql += @"	        , NEST_TYPES.NST_NAM     AS [NEST TYPE]" + Environment.NewLine;
                mSql += @"	        , NESTS.NST_CST          AS [NST CST]" + Environment.NewLine;
                mSql += @"            , NESTS.NST_LOC          AS [NST LOC]" + Environment.NewLine;
                mSql += @"            , NESTS.NST_STR          AS [NST STR]" + Environment.NewLine;
                mSql += @"	        , NEST_PROFILES.PRF_ID   AS [PRF ID]" + Environment.NewLine;
                mSql += @"	        , NEST_PROFILES.PRF_THK  AS [PRF THK]" + Environment.NewLine;
                mSql += @"	        , NOUT_TYPES.MAT_ID      AS [MAT ID]" + Environment.NewLine;
                mSql += @"	        , MATERLS.MAT_NAM        AS [MAT NAM]" + Environment.NewLine;

                mSql += @"	        , NESTS.NST_ID           AS [NST ID]" + Environment.NewLine;
                mSql += @"	        , NESTS.NST_GUID         AS [NST GUID]" + Environment.NewLine;
                mSql += @"	        , NESTS.BAR_GUID         AS [BAR GUID]" + Environment.NewLine;
                mSql += @"	        , NESTS.MAX_QTY          AS [MAX QTY]" + Environment.NewLine;
                mSql += @"	        , NESTS.MIN_QTY          AS [MIN QTY]" + Environment.NewLine;

                mSql += @"FROM 	          NESTS INNER JOIN NEST_OSTS ON NESTS.NST_OST_ID = NEST_OSTS.NST_OST_ID" + Environment.NewLine;
                mSql += @"                              INNER JOIN NEST_TYPES ON NEST_OSTS.NST_TYP_ID = NEST_TYPES.NST_TYP_ID" + Environment.NewLine;
                mSql += @"            	           INNER JOIN NEST_PROFILES ON NESTS.PRF_ID = NEST_PROFILES.PRF_ID" + Environment.NewLine;
                mSql += @"		                       INNER JOIN NEST_CYCS ON NEST_OSTS.NST_CYC_ID = NEST_CYCS.NST_CYC_ID" + Environment.NewLine;
                mSql += @"                              INNER JOIN NEST_CPYS ON NEST_CYCS.NST_CPY_ID = NEST_CPYS.NST_CPY_ID" + Environment.NewLine;
                mSql += @"                              INNER JOIN NEST_OUT_TYPES ON NEST_OSTS.NST_OTY_ID = NEST_OUT_TYPES.NST_OTY_ID" + Environment.NewLine;
                mSql += @"                              INNER JOIN MATERLS ON NOUT_TYPES.MAT_ID = MATERLS.MAT_ID" + Environment.NewLine;

                mSql += @"WHERE" + Environment.NewLine;
                // Rows must have an NST_ITM equal to the fixed parameter value 2 and a positive
                // MIN_QTY.
                mSql += @"              NEST_TYPES.NST_ITM = @ITEM1" + Environment.NewLine;
                mSql += @"              AND MIN_QTY > 0" + Environment.NewLine;
                mSql += @"              AND NST_CPYS.NST_CPY_CPY_ID = @NST_CPY_CPY_ID" + Environment.NewLine;

                if (nstGuidDefinedOnly)
                {
                    mSql += @"              AND NESTS.NST_ID IN (SELECT NST_ID FROM NEST_BARS WHERE(NESTS.NST_GUID = NEST_BARS.NST_GUID));" + Environment.NewLine;
                }

                if (nesBonId != null)
                {
                    mSql += @"              AND NEST_OSTS.NES_BON_ID = @NES_BON_ID" + Environment.NewLine;
                }


                mCmd = ConnexionManager.PlmMain.GetCommand ( mSql );

                ConnexionManager.PlmMain.AddParameter ( mCmd , "@NST_CPY_CPY_ID" ,  DbType.Int32 , cpyId );
                ConnexionManager.PlmMain.AddParameter ( mCmd , "@ITEM1" , DbType.Int32 , 2 );

                if(nesBonId != null)
                {
                    ConnexionManager.PlmMain.AddParameter ( mCmd , "@NES_BON_ID" , DbType.Int32 , nesBonId);
                }

            }

            if (mCmd != null)
            {
                // The adapter built here is not kept, so Save still uses the one stored by
                // GetEmpty.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter ( mCmd , ref _dt , false );
                return _dt;
            }

            return null;
        }

        /// <summary>
        /// Drop all in plate_offcuts
        /// </summary>
        public static void DeleteAll ( )
        {
            ConnexionManager.PlmMain.DeleteAll ( PlateOffcut_Table.PlateOffcutTableName );
        }

        /// <summary>
        /// return the count of all plate offcuts
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement ( )
        {
            return ConnexionManager.PlmMain.GetRowCount ( PlateOffcut_Table.PlateOffcutTableName );
        }

        /// <summary>
        /// Writes the table through the adapter stored by the last GetEmpty call; before any
        /// GetEmpty has stored one, the adapter passed is null.
        /// </summary>
        public static void Save ( PlateOffcut_Table tblPlateOffcuts )
        {
            ConnexionManager.PlmMain.SaveTable ( m_da , tblPlateOffcuts );
        }
    } // PlateOffcut_Factory 
} // NormeLin.Plm.PlateOffcutDir

/*
 * Static query methods on the drawing factory that read drawing rows and per-drawing process and
 * product-management data from the PLM SQL database. Each method follows the same steps: build the
 * SQL text, get a command from a connection object (ConnexionManager.PlmMain unless a caller
 * passes one, or ConnexionManager.Default for the ventilation query), add parameters, then fill an
 * SP_DataTable through GetSPTableEtDataAdapter. The adapter it returns is written to the shared
 * static dataAdapter field of the partial class, so each call replaces the adapter left by the
 * previous one. Error handling differs by method: some log and return null, one logs and rethrows,
 * and the rest let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>
        /// Returns the identity, code, index, reference, material and quantity columns of every
        /// Drawing row whose COM_ID is in comIds. The ids go to the server as one list parameter,
        /// not as SQL text. There is no try/catch, so connection or SQL errors reach the caller,
        /// and an empty set gives a table with no rows because the IN subquery matches nothing.
        /// </summary>
        public static Drawing_Table GetByProjectIdsProductionScheduling(HashSet<int> comIds)
        {
            // The query is built line by line with newlines so the server sees one clause per
            // line.
            var q = "";
            q += "SELECT  Drawing.DWG_ID" + System.Environment.NewLine;
            q += "      , Drawing.COM_ID" + System.Environment.NewLine;
            q += "      , Drawing.DWG_CODE" + System.Environment.NewLine;
            q += "      , Drawing.DWG_INDICE" + System.Environment.NewLine;
            q += "      , Drawing.DWG_ID_REF" + System.Environment.NewLine;
            q += "      , Drawing.DWG_MATIERE_IDENT" + System.Environment.NewLine;
            q += "      , Drawing.DWG_QTY_TAB" + System.Environment.NewLine;
            q += "      , Drawing.DWG_QTY_FORGED_PART" + System.Environment.NewLine;
            q += "   FROM dbo.Drawing" + System.Environment.NewLine;
            // @commIdList is a table parameter read through its Id column, and its name must match
            // the "commIdList" name given when the list parameter is added.
            q += "  WHERE Drawing.COM_ID IN (SELECT C.Id FROM @commIdList C)";

            // PlmMain is cast to ConnectionMsSqlBase to reach AddIdListParameter, so a PlmMain of
            // any other connection type fails here with an InvalidCastException.
            var cmd = ConnexionManager.PlmMain.GetCommand(q);
            // Starts as null and is filled through the ref argument of GetSPTableEtDataAdapter.
            SP_DataTable tab = null;
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, comIds, "commIdList");

            // The table comes back through the ref argument. The return value is the adapter,
            // stored in the shared dataAdapter field.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);
            // Wraps the filled SP_DataTable in the typed Drawing_Table.
            return new Drawing_Table(tab);
        }
        /// <summary>
        /// Returns the ids of drawings for which at least one of eight process kinds has an ordered
        /// date within [startDate, endDate], limited to one company when companyId is positive. The
        /// first statement copies the candidate drawings into the session temp table #DwgList. The
        /// second statement UNIONs eight joins of that table with the matching
        /// ProductManagementInformation sources, so a drawing that matches several kinds still
        /// appears once.
        /// </summary>
        public static Drawing_Table GetForDashboard(int companyId,DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
        {
            // Falls back to the main PLM connection, so callers may pass a connection only to run
            // against another database or flavor.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tab = null;
            try
            {
                // In #DwgList the LEFT OUTER JOINs keep every drawing even when it has no row in a
                // process source, and ISNULL(..., 0) turns those missing quantities into 0. The
                // temp table lives for the connection session, so both statements must run in the
                // same batch on the same command.
                var q = String.Format(@"
                    SELECT DISTINCT*
                    INTO
                    #DwgList
                    FROM
                    (SELECT 
                            dbo.Drawing.DWG_ID AS DwgId
                            , ISNULL(PriroBex.fUniqueCoverWeld.COV_COVER, 0) AS CoverQty 
                            , ISNULL(PriroBex.fUniqueTubulaires.TUB_TUBULAIRES, 0) AS TubQty 
                            , ISNULL(PriroBex.fUniqueWplate.WPLATE, 0) AS WplateQty 
                            , ISNULL(PriroBex.fUniquePartWeldWelding.PART_WELDING, 0) AS PartWeldQty 
                            , ISNULL(PriroBex.fUniqueAxlodAxgen.AXLOD_AXGEN, 0) AS AxLodAxGenQty
                            , ISNULL(PriroBex.fUniqueWforgeProfil.WFORGE_WPROFIL, 0) AS ForgePProfileQty
                            , ISNULL(PriroBex.fUniqueForType1a7886.FOR_TYPE_1A7_88_6, 0) AS Forge1A788Qty
                            , ISNULL(PriroBex.fUniqueAssemblyV5.ASSY, 0) AS AssemblyQty
                        FROM 
                            dbo.Drawing 
                            LEFT OUTER JOIN PriroBex.fUniqueCoverWeld ON dbo.Drawing.DWG_ID = PriroBex.fUniqueCoverWeld.DWG_ID 
                            LEFT OUTER JOIN PriroBex.fUniqueTubulaires ON dbo.Drawing.DWG_ID = PriroBex.fUniqueTubulaires.DWG_ID 
                            LEFT OUTER JOIN PriroBex.fUniqueWplate ON dbo.Drawing.DWG_ID = PriroBex.fUniqueWplate.DWG_ID 
                            LEFT OUTER JOIN PriroBex.fUniquePartWeldWelding ON dbo.Drawing.DWG_ID = PriroBex.fUniquePartWeldWelding.DWG_ID 
                            LEFT OUTER JOIN PriroBex.fUniqueAxlodAxgen ON dbo.Drawing.DWG_ID = PriroBex.fUniqueAxlodAxgen.DWG_ID 
                            LEFT OUTER JOIN PriroBex.fUniqueWforgeProfil ON dbo.Drawing.DWG_ID = PriroBex.fUniqueWforgeProfil.DWG_ID
                            LEFT OUTER JOIN PriroBex.fUniqueForType1a7886 ON dbo.Drawing.DWG_ID = PriroBex.fUniqueForType1a7886.DWG_ID 
                            LEFT OUTER JOIN PriroBex.fUniqueAssemblyV5 ON dbo.Drawing.DWG_ID = PriroBex.fUniqueAssemblyV5.DWG_ID 

                        WHERE	
                            {0}
						) AS RDG
	   
		                SELECT
                            DISTINCT #DwgList.DwgId
                          FROM
                            #DwgList
                          JOIN PriroBex.fUniqueCoverProjectManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniqueCoverProjectManagementInformation.DWG_ID
                         WHERE fUniqueCoverProjectManagementInformation.Cover_Ordered_Date >= @startDate
                           AND fUniqueCoverProjectManagementInformation.Cover_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM
                            #DwgList
                          JOIN PriroBex.fUniqueTubularProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniqueTubularProductManagementInformation.DWG_ID
                           AND fUniqueTubularProductManagementInformation.Tubular_Ordered_Date >= @startDate
                           AND fUniqueTubularProductManagementInformation.Tubular_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM
                            #DwgList
                          JOIN PriroBex.fUniqueFlatSheetProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniqueFlatSheetProductManagementInformation.DWG_ID
                           AND fUniqueFlatSheetProductManagementInformation.Plate_Ordered_Date >= @startDate
                           AND fUniqueFlatSheetProductManagementInformation.Plate_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM
                            #DwgList
                          JOIN PriroBex.fUniquePartWeldProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniquePartWeldProductManagementInformation.DWG_ID
                           AND fUniquePartWeldProductManagementInformation.PartWeld_Ordered_Date >= @startDate
                           AND fUniquePartWeldProductManagementInformation.PartWeld_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM            
                            #DwgList
                          JOIN PriroBex.fUniqueAxlodAxgenProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniqueAxlodAxgenProductManagementInformation.DWG_ID
                           AND fUniqueAxlodAxgenProductManagementInformation.AxLod_AxGen_Ordered_Date >= @startDate
                           AND fUniqueAxlodAxgenProductManagementInformation.AxLod_AxGen_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM          
                            #DwgList
                          JOIN PriroBex.fUniquePForgeProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniquePForgeProductManagementInformation.DWG_ID
                           AND fUniquePForgeProductManagementInformation.Forge_P_Profil_Ordered_Date >= @startDate
                           AND fUniquePForgeProductManagementInformation.Forge_P_Profil_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM         
                            #DwgList
                          JOIN PriroBex.fUniqueForge1A7886ProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniqueForge1A7886ProductManagementInformation.DWG_ID
                           AND fUniqueForge1A7886ProductManagementInformation.Forge_1A788_Ordered_Date >= @startDate
                           AND fUniqueForge1A7886ProductManagementInformation.Forge_1A788_Ordered_Date <= @endDate
                       UNION
                        SELECT DISTINCT #DwgList.DwgId
                        FROM         
                            #DwgList
                          JOIN PriroBex.fUniqueAssemblyProductManagementInformation
                            ON #DwgList.DwgId = PriroBex.fUniqueAssemblyProductManagementInformation.DWG_ID
                           AND fUniqueAssemblyProductManagementInformation.Assy_Ordered_Date >= @startDate
                           AND fUniqueAssemblyProductManagementInformation.Assy_Ordered_Date <= @endDate
"
                            , companyId > 0 ? "dbo.Drawing.dwg_com_id = @comId or @comId IS NULL" : "1=1");
                // The SQL text above holds only @startDate, @endDate and, when companyId > 0,
                // @comId, so these are the only parameters added.
                var cmd = cnxObject.GetCommand(q);
                // Only the date part is passed, so both bounds are midnight. Because the filters
                // use >= and <=, a range from March 1 to March 31 covers ordered dates from March
                // 1 00:00 up to March 31 00:00.
                cnxObject.AddDateParameter(cmd, "startDate", startDate.Date);
                cnxObject.AddDateParameter(cmd, "endDate", endDate.Date);
                // The @comId parameter is added under the same companyId > 0 test that chose the
                // WHERE text. For example, companyId 0 puts "1=1" in the query and adds no comId
                // parameter, so every drawing is a candidate. If one test changes without the
                // other, the query refers to a parameter that was never added.
                if (companyId > 0)
                    cnxObject.AddIntParameter(cmd, "comId", companyId);
                // The table is filled through the ref argument, and the adapter replaces the
                // shared dataAdapter field.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tab);
                return new Drawing_Table(tab);
            }
            catch (Exception ex)
            {
                // Unlike GetByCompanyId, this method logs the error and then rethrows it, so
                // callers get the exception instead of a null table.
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns every column of dbo.Drawing, for one company when companyId is positive and for
        /// all drawings otherwise. Any exception is logged and turned into a null return, so
        /// callers must test for null.
        /// </summary>
        public static Drawing_Table GetByCompanyId(int companyId, ConnectionFlavorBase cnxObject = null)
        {
            // With no connection given, the query runs on the main PLM connection.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tab = null;
            try
            {
                // StringExtensions.If receives the WHERE clause and the condition companyId > 0.
                // The comId parameter below is added under the same condition, so the two must
                // stay in step.
                var q = string.Format(@"SELECT * 
                                        FROM dbo.Drawing  
                                        {0}",
                                        StringExtensions.If("WHERE dwg_com_id = @comId",companyId > 0));
                // The @comId parameter exists only when companyId is positive, matching the
                // condition used for the WHERE text.
                var cmd = cnxObject.GetCommand(q);
                if (companyId > 0)
                    cnxObject.AddIntParameter(cmd, "comId", companyId);
                // The table comes back through the ref argument, and the adapter overwrites the
                // shared dataAdapter field.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tab);
                return new Drawing_Table(tab);
            }
            catch (Exception ex)
            {
                // The failure is logged and the method returns null.
                Log.WriteLog(ex);
                return null;
            }
        }
        /// <summary>
        /// Information pour Product Management
        /// </summary>
        public static DataTable GetDrawingsWithProductManagementInfo(HashSet<int> dwgIds, ConnectionFlavorBase cnxObject = null)
        {
            // dwgId is set only when exactly one id is given. That choice controls both the SQL
            // form and whether the list parameter is added.
            int? dwgId = null;
            var q = string.Empty;

            // Every column of fUniqueProductManagement is selected, so the result shape follows
            // that source.
            q += "SELECT * " + System.Environment.NewLine;
            q += "  FROM PriroBex.fUniqueProductManagement " + System.Environment.NewLine;

            // A null dwgIds fails here with a NullReferenceException. An empty set has Count 0 and
            // takes the list-join path with an empty list.
            if (dwgIds.Count == 1)
                dwgId = dwgIds.First();

            // Two SQL forms are possible. With several ids, or none, the rows are joined to the
            // @dwgIdList table parameter. With one id, the value is written into the text as an
            // integer literal. For example, {42} gives " WHERE
            // fUniqueProductManagement.DWG_ID=42;", while {42, 43} gives the JOIN against
            // @dwgIdList.
            if (!dwgId.HasValue)
                q += "   JOIN @dwgIdList D ON fUniqueProductManagement.DWG_ID = D.Id;" + System.Environment.NewLine;
            else
                q += string.Format(" WHERE fUniqueProductManagement.DWG_ID={0};", dwgId.ToInt32(0));

            // The connection is chosen after the SQL is built, because the text does not depend on
            // the connection.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // The command is created before the connection type is checked, so a non-MS SQL
            // connection still gets a command before the exception below.
            var cmd = cnxObject.GetCommand(q);
            SP_DataTable t = null;
            // Only ConnectionMsSqlBase offers AddIdListParameter. Any other connection type raises
            // ArgumentOutOfRangeException, even in the single-id case that needs no list.
            if (cnxObject is ConnectionMsSqlBase)
            {
                // The list parameter is added only on the JOIN path, so the single-id query
                // carries no unused parameter.
                if (!dwgId.HasValue)
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, dwgIds, "dwgIdList");
            }
            else
                throw new ArgumentOutOfRangeException("Changer pour du SQLite");

            // There is no try/catch here, so database errors reach the caller. The SP_DataTable is
            // returned as a DataTable without a typed wrapper.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref t);
            return t;
        }

        /// <summary>
        /// Returns one row for the drawing dwgId with its code, description, material fields,
        /// forged-part quantity and a computed Type_process number. The CASE takes the first branch
        /// that matches, in this order: tooling code or type 5 gives 2, type 19 gives 4, type 30
        /// gives 3, and then the CATEGORIE id of the first process source with a positive quantity.
        /// When no branch matches, Type_process is -1. For example, a drawing of type 5 with
        /// COV_COVER 3 gets 2, because the type test comes before the cover test.
        /// </summary>
        public static DataTable GetDrawingAssemblyItems(int dwgId)
        {
            var query = string.Empty;
            // Each fragment ends with Environment.NewLine. This matters because the "--" text
            // inside the SQL strings starts a SQL line comment, and without the newline the rest
            // of the query would become part of that comment.
            query = string.Concat(query, "SELECT [Drawing].DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "       ,[Drawing].DWG_CODE" + Environment.NewLine);
            query = string.Concat(query, "       ,[Drawing].DWG_DESC" + Environment.NewLine);
            query = string.Concat(query, "       ,[Drawing].DWG_MATIERE_IDENT" + Environment.NewLine);
            query = string.Concat(query, "       ,[Drawing].DWG_MATIERE_CODE" + Environment.NewLine);
            query = string.Concat(query, "       ,[Drawing].DWG_QTY_FORGED_PART" + Environment.NewLine);
            query = string.Concat(query, "       ,CASE" + Environment.NewLine);
            query = string.Concat(query, "           WHEN DWG_CODE IN (SELECT CODE FROM OUTILLAGE) THEN 2 -- outillage" + Environment.NewLine);
            query = string.Concat(query, "           WHEN Drawing.DWG_TYPE_ID = 5 THEN 2 -- outillage" + Environment.NewLine);
            query = string.Concat(query, "           WHEN Drawing.DWG_TYPE_ID = 19 THEN 4 -- atelier_fonction" + Environment.NewLine);
            query = string.Concat(query, "           WHEN Drawing.DWG_TYPE_ID = 30 THEN 3 -- materiel" + Environment.NewLine);
            // Each category branch looks up CATEGORIE.ID by a fixed code, so the number returned
            // depends on the CATEGORIE table contents. If no row has that code, the subquery gives
            // NULL rather than falling through to the next branch.
            query = string.Concat(query, "           WHEN fUniqueCoverWeld.COV_COVER > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='COV')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniqueTubulaires.TUB_TUBULAIRES > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='TUB')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniqueWplate.WPLATE > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='WPLATE')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniquePartWeldWelding.PART_WELDING > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='PWD')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniqueAxlodAxgen.AXLOD_AXGEN > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='AX')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniqueWforgeProfil.WFORGE_WPROFIL > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='FPRO')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniqueForType1a7886.FOR_TYPE_1A7_88_6 > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='F1A78_86')" + Environment.NewLine);
            query = string.Concat(query, "           WHEN fUniqueAssemblyV5.ASSY > 0 THEN (SELECT ID FROM CATEGORIE WHERE CODE='ASSY')" + Environment.NewLine);
            query = string.Concat(query, "           ELSE -1" + Environment.NewLine);
            query = string.Concat(query, "       END AS Type_process" + Environment.NewLine);
            query = string.Concat(query, "  FROM [Drawing] " + Environment.NewLine);
            // The LEFT JOINs keep the drawing even when it has no row in a process source. The
            // matching quantity is then NULL, and a NULL "> 0" test is not true, so that branch is
            // skipped.
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueCoverWeld ON [Drawing].DWG_ID = fUniqueCoverWeld.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueTubulaires ON [Drawing].DWG_ID = fUniqueTubulaires.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueWplate ON [Drawing].DWG_ID = fUniqueWplate.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniquePartWeldWelding ON [Drawing].DWG_ID = fUniquePartWeldWelding.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueAxlodAxgen ON [Drawing].DWG_ID = fUniqueAxlodAxgen.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueWforgeProfil ON [Drawing].DWG_ID = fUniqueWforgeProfil.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueForType1a7886 ON [Drawing].DWG_ID = fUniqueForType1a7886.DWG_ID" + Environment.NewLine);
            query = string.Concat(query, "  LEFT JOIN PriroBex.fUniqueAssemblyV5 ON [Drawing].DWG_ID = fUniqueAssemblyV5.DWG_ID" + Environment.NewLine);
            // The single @DWG_ID parameter limits the result to the requested drawing.
            query = string.Concat(query, " WHERE [Drawing].DWG_ID = @DWG_ID" + Environment.NewLine);
            
            SP_DataTable tab = null;
            // The command is declared outside the try block, but it is only used inside it.
            DbCommand dbCommand;
            try
            {
                dbCommand = ConnexionManager.PlmMain.GetCommand(query);
                // The id is bound as DbType.Int32 through the generic AddParameter, not a typed
                // helper.
                ConnexionManager.PlmMain.AddParameter(dbCommand, "DWG_ID", DbType.Int32, dwgId);
                // The extra false argument is passed to the adapter helper here and in
                // GetProjectVentilation, but not in the other methods of this class.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref tab, false);
                return tab;
            }
            catch (Exception ex)
            {
                // The failure is logged and the method returns null, so a null result means the
                // query failed, not that no drawing matched.
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the product-management breakdown for one drawing: description, material,
        /// dimension, a text Type_process code, the product-management operation columns and their
        /// matching _IdCOM columns, the operation family name as PROV_DANS_GAMME, scale and page
        /// count. It runs on ConnexionManager.Default rather than PlmMain. Exceptions are logged
        /// and the method returns null.
        /// </summary>
        public static DataTable GetProjectVentilation(int DWG_ID)
        {
            SP_DataTable tab = null;
            DbCommand dbCommand;
            string text = "";
            // When Param.Contract is true, every row is returned and the rows are ordered by
            // MACHINING_CENTER descending further down. Otherwise only 30 rows are returned, with
            // no ORDER BY. The drawing filter can still give several rows, because the LEFT JOIN
            // to fUniqueProductManagement returns one row for each matching product-management
            // row.
            if (Param.Contract)
                text = string.Concat(text, "SELECT [Drawing].DWG_ID" + Environment.NewLine);
            else
                text = string.Concat(text, "SELECT TOP 30 [Drawing].DWG_ID" + Environment.NewLine);
            // The '<' and '>' characters are removed from the description. The cleaned value keeps
            // the name DWG_DESC.
            text = string.Concat(text, "      ,REPLACE(REPLACE([Drawing].[DWG_DESC], '<', ''),  '>', '') AS DWG_DESC" + Environment.NewLine);
            text = string.Concat(text, "      ,[Drawing].DWG_MATIERE_CODE AS MATIERE" + Environment.NewLine);
            text = string.Concat(text, "      ,[Drawing].DWG_MATIERE_IDENT AS DIMENSION" + Environment.NewLine);
            // This CASE has the same branch order as GetDrawingAssemblyItems but returns text
            // instead of numbers. The CATEGORIE subqueries return the code itself, such as 'COV',
            // only when that code exists in CATEGORIE. When no branch matches, the result is NULL
            // rather than -1.
            text = string.Concat(text, "      ,CASE" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN DWG_CODE IN (SELECT CODE FROM OUTILLAGE) THEN 'outillage'" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN Drawing.DWG_TYPE_ID = 5 THEN 'outillage'" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN Drawing.DWG_TYPE_ID = 19 THEN 'atelier_fonction'" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN Drawing.DWG_TYPE_ID = 30 THEN 'materiel'" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueCoverWeld.COV_COVER > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='COV')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueTubulaires.TUB_TUBULAIRES > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='TUB')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueWplate.WPLATE > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='WPLATE')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniquePartWeldWelding.PART_WELDING > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='PWD')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueAxlodAxgen.AXLOD_AXGEN > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='AX')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueWforgeProfil.WFORGE_WPROFIL> 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='FPRO')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueForType1a7886.FOR_TYPE_1A7_88_6 > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='F1A78_86')" + Environment.NewLine);
            text = string.Concat(text, "	                    WHEN fUniqueAssemblyV5.ASSY > 0 THEN (SELECT CODE FROM CATEGORIE WHERE CODE='ASSY')" + Environment.NewLine);
            text = string.Concat(text, "	                    ELSE NULL" + Environment.NewLine);
            text = string.Concat(text, "	                    END AS Type_process" + Environment.NewLine);
            // The operation columns are passed through under their own names, so column names in
            // callers map directly to fUniqueProductManagement.
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[CUT_Before_Forge] AS CUT_Before_Forge" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[FOR_BEFORE_FORGE_OP_AJUSTAGE] AS FOR_BEFORE_FORGE_OP_AJUSTAGE" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[CUT_SURFACING] AS CUT_SURFACING" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[CUT_SURFACING_NOZZLE] AS CUT_SURFACING_NOZZLE" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[CUT_BEFORE_MECA] AS CUT_BEFORE_MECA" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[CUT_BEFORE_MECA_FRAISAGE] AS CUT_BEFORE_MECA_FRAISAGE" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[CUT_AFTER_MECA] AS CUT_AFTER_MECA" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[FOR_AFTER_FORGE_OP_AJUSTAGE] AS FOR_AFTER_FORGE_OP_AJUSTAGE" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[FOR_AFTER_FORGE_OP_CFAO] AS FOR_AFTER_FORGE_OP_CFAO" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[FOR_AFTER_FORGE_OP_FRAISAGE] AS FOR_AFTER_FORGE_OP_FRAISAGE" + Environment.NewLine);
            text = string.Concat(text, "	                    ,[PriroBex].[fUniqueProductManagement].[FOR_AFTER_FORGE_OP_TOURNAGE] AS FOR_AFTER_FORGE_OP_TOURNAGE" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[FOR_AFTER_FORGE_REBUT] AS FOR_AFTER_FORGE_REBUT" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[FOR_BEFORE_FORGE_EBOSSAGE] AS FOR_BEFORE_FORGE_EBOSSAGE" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[FOR_BEFORE_FORGE_DEBITAGE] AS FOR_BEFORE_FORGE_DEBITAGE" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[FOR_BEFORE_FORGE_FRAISAGE] AS FOR_BEFORE_FORGE_FRAISAGE" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[FOR_BEFORE_FORGE_PERCAGE] AS FOR_BEFORE_FORGE_PERCAGE" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[FOR_BEFORE_FORGE_PORTE] AS FOR_BEFORE_FORGE_PORTE" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].[PROVENANCE_DEVIS] AS PROVENANCE_DEVIS" + Environment.NewLine);


            // Each operation column has a paired _IdCOM column, and the pairs are listed in the
            // same order as the operation columns above.
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].Before_Forge_Material_Provenance_ID AS Before_Forge_Material_Provenance_ID" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].CUT_Before_Forge_IdCOM AS CUT_Before_Forge_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_BEFORE_FORGE_OP_AJUSTAGE_IdCOM AS FOR_BEFORE_FORGE_OP_AJUSTAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].CUT_SURFACING_IdCOM AS CUT_SURFACING_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].CUT_SURFACING_NOZZLE_IdCOM AS CUT_SURFACING_NOZZLE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].CUT_BEFORE_MECA_IdCOM AS CUT_BEFORE_MECA_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].CUT_BEFORE_MECA_FRAISAGE_IdCOM AS CUT_BEFORE_MECA_FRAISAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].CUT_AFTER_MECA_IdCOM AS CUT_AFTER_MECA_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_AFTER_FORGE_OP_AJUSTAGE_IdCOM AS FOR_AFTER_FORGE_OP_AJUSTAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_AFTER_FORGE_OP_CFAO_IdCOM AS FOR_AFTER_FORGE_OP_CFAO_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_AFTER_FORGE_OP_FRAISAGE_IdCOM AS FOR_AFTER_FORGE_OP_FRAISAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_AFTER_FORGE_OP_TOURNAGE_IdCOM AS FOR_AFTER_FORGE_OP_TOURNAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_AFTER_FORGE_REBUT_IdCOM AS FOR_AFTER_FORGE_REBUT_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_BEFORE_FORGE_EBOSSAGE_IdCOM AS FOR_BEFORE_FORGE_EBOSSAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_BEFORE_FORGE_DEBITAGE_IdCOM AS FOR_BEFORE_FORGE_DEBITAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_BEFORE_FORGE_FRAISAGE_IdCOM AS FOR_BEFORE_FORGE_FRAISAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_BEFORE_FORGE_PERCAGE_IdCOM AS FOR_BEFORE_FORGE_PERCAGE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].FOR_BEFORE_FORGE_PORTE_IdCOM AS FOR_BEFORE_FORGE_PORTE_IdCOM" + Environment.NewLine);
            text = string.Concat(text, "                        ,[PriroBex].[fUniqueProductManagement].PROVENANCE_DEVIS_IdCOM AS PROVENANCE_DEVIS_IdCOM" + Environment.NewLine);


			// PROV_DANS_GAMME prefers the operation family linked through OPERATIONFM for this
			// drawing. Only when the drawing has no OPERATIONFM row does it use the FamOp_ID
			// stored on fUniqueProductManagement. Both subqueries use the same @dwg_id as the
			// outer WHERE.
			text = string.Concat(text, "                     ,CASE WHEN (SELECT Top 1 FAMOP_ID FROM OPERATIONFM WHERE [OPERATIONFM].DWG_ID =  @dwg_id) IS NULL" + Environment.NewLine);
            text = string.Concat(text, "                          THEN(SELECT OPERATION_FAMILLE.NAME from fUniqueProductManagement INNER JOIN OPERATION_FAMILLE ON fUniqueProductManagement.FamOp_ID = OPERATION_FAMILLE.ID WHERE DWG_ID = @dwg_id)" + Environment.NewLine);
            text = string.Concat(text, "	                     ELSE (SELECT Top 1 OPERATION_FAMILLE.NAME FROM OPERATIONFM" + Environment.NewLine);
            text = string.Concat(text, "	                      INNER JOIN OPERATION_FAMILLE ON OPERATIONFM.FAMOP_ID = OPERATION_FAMILLE.ID WHERE OPERATIONFM.DWG_ID= @dwg_id)" + Environment.NewLine);
            text = string.Concat(text, "	                 END  AS [PROV_DANS_GAMME]" + Environment.NewLine);
            // The scale and page count come from Drawing directly, so they are present even when
            // the drawing has no product-management row.
            text = string.Concat(text, "		,[Drawing].DWG_ECH AS DWG_ECH" + Environment.NewLine);
            text = string.Concat(text, "		,[Drawing].DWG_PAGE_COUNT AS DWG_PAGE_COUNT" + Environment.NewLine);
            text = string.Concat(text, "  FROM [Drawing] " + Environment.NewLine);
            // All of these joins are LEFT JOINs, so the drawing row is returned even without
            // product-management or process data. In that case the missing columns are NULL.
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueProductManagement ON [Drawing].DWG_ID = fUniqueProductManagement.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueCoverWeld ON [Drawing].DWG_ID = fUniqueCoverWeld.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueTubulaires ON [Drawing].DWG_ID = fUniqueTubulaires.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueWplate ON [Drawing].DWG_ID = fUniqueWplate.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniquePartWeldWelding ON [Drawing].DWG_ID = fUniquePartWeldWelding.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueAxlodAxgen ON [Drawing].DWG_ID = fUniqueAxlodAxgen.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueWforgeProfil ON [Drawing].DWG_ID = fUniqueWforgeProfil.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueForType1a7886 ON [Drawing].DWG_ID = fUniqueForType1a7886.DWG_ID" + Environment.NewLine);
            text = string.Concat(text, "  LEFT JOIN PriroBex.fUniqueAssemblyV5 ON [Drawing].DWG_ID = fUniqueAssemblyV5.DWG_ID" + Environment.NewLine);
            // The single dwg_id parameter serves this filter and every subquery that refers to
            // @dwg_id.
            text = string.Concat(text, " WHERE [Drawing].DWG_ID = @dwg_id" + Environment.NewLine);
            // The ORDER BY is added only in Contract mode, which is also the only mode without the
            // 30-row limit.
            if (Param.Contract)
                text = string.Concat(text, " ORDER BY fUniqueProductManagement.MACHINING_CENTER DESC" + Environment.NewLine);
            try
            {
                // The command comes from ConnexionManager.Default and is cast to DbCommand before
                // parameters are added. The adapter helper is then also called on Default.
                dbCommand = (DbCommand)ConnexionManager.Default.GetCommand(text);
                // The DWG_ID argument is bound once as DbType.Int32 and used by every @dwg_id in
                // the text.
                ConnexionManager.Default.AddParameter(dbCommand, "dwg_id", DbType.Int32, DWG_ID);
                dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, ref tab, false);
                return tab;
            }
            catch (Exception ex)
            {
                // The failure is logged and the method returns null, so callers must handle a null
                // table.
                Log.WriteLog(ex);
                return null;
            }
        }
    }
}

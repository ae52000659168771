/*
 * Reads and updates nest-bar data by building SQL text, binding parameters through
 * ConnexionManager and returning filled DataTables, an ID array, or nothing for the delete and
 * update calls. Three of the fetch methods and GetByNstIds store their adapter in the shared
 * static dataAdapter field. Save writes through that field, so it uses the adapter of whichever of
 * those fetches ran last. The Xid extension methods treat the NEST_BAR_XID column as XML text:
 * they parse it, make sure the root is XmlTagInfo, and read or set one direct child tag, giving
 * back plain strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Xml.Linq;

namespace NormeLin.Plm.NestBar
{

    public static partial class NestBar_Factory
    {   
        #region GetGarraNixBarPartInfos

        /// <summary>
        /// Returns stock profiles that are not under a deleted material header, each with one
        /// length variant for mefId, its unit, stock quantities and masses, and 0/1 flag columns.
        /// cpyId limits every stock lookup and the stored procedure; mefId is matched against
        /// nev.MEA_ID.
        /// </summary>
        public static DataTable GetGarraNixBarPartInfos(int cpyId, int mefId)
        {
            string sqlCmd = "";
            SP_DataTable dt = null;

            sqlCmd = "";
            // The column list must match, in order, the result set of Get_MAX_STP_FOR_TELBETRO, or
            // the INSERT ... EXECUTE fails at run time.
            sqlCmd += "DECLARE @output TABLE(ID int,stpRef nvarchar(100),Enabled bit,Designation nvarchar(max),Designation2 nvarchar(max),STA_NUM int); " + Environment.NewLine;
            sqlCmd += "INSERT INTO @output" + Environment.NewLine;
            sqlCmd += "EXECUTE Get_MAX_STP_FOR_TELBETRO @CPY_ID;" + Environment.NewLine;

            sqlCmd += "Select stp.ID,stp.stpRef,stp.Designation,stp.Designation2,NEV.nev_Length,stp.ID as STP_ID,NEV.Nev_ID,NEV.nev_Length,um.abbreviation + ' - ' + um.Name as Unit,stp.tagName2" + Environment.NewLine
            + ",tle.title as titleStock" + Environment.NewLine
            ;
            // IS_WRONG is 1 when the profile is disabled or its Enabled value is NULL.
            sqlCmd += " ,CASE WHEN stp.Enabled = 0 or stp.Enabled is null THEN 1 ELSE 0  END AS IS_WRONG" + Environment.NewLine;
            // DORREVIK_WRONG_QTY is 1 only when no stock is found by barcode (STA2) while some is
            // found through the default Dorrevik stock (STA). For example, STA=5 and STA2=0 gives
            // 1; STA2=3 gives 0 whatever STA is.
            sqlCmd += " ,CASE WHEN ISNULL(STA2.STA_NUM,0) > 0 OR ISNULL(STA.STA_NUM,0) = 0 THEN 0 ELSE 1 END AS DORREVIK_WRONG_QTY" + Environment.NewLine;
            sqlCmd += " ,ct.CountStockCode AS CountStockCode,stp.AutoAdjust" + Environment.NewLine;
            // NO_LENGHT is 1 when both tagName2 and the barcode-matched STA_ARTICLE_MAIN are NULL
            // or 0.
            sqlCmd += " ,CASE WHEN ISNULL(stp.tagName2,0) = 0 AND ISNULL(STA2.[STA_ARTICLE_MAIN],0) = 0 THEN 1 ELSE 0 END AS NO_LENGHT" + Environment.NewLine;
            sqlCmd += " ,CASE WHEN ISNULL(STA2.[STA_ARTICLE_MAIN],0) = 0 THEN 0 ELSE STA2.[STA_ARTICLE_MAIN] END AS STA_ARTICLE_MAIN" + Environment.NewLine;

            sqlCmd += " ,STA2.[DORREVIK.NetMass] AS [DORREVIK.NetMass]" + Environment.NewLine;
            // ISNULL turns a missing quantity into 0, because SUM over no STOCK_FRANK rows yields
            // NULL.
            sqlCmd += " ,ISNULL(qtySta.QtyStocks, 0) AS QtyStocks" + Environment.NewLine;

            sqlCmd += " FROM Stp_STOCK_PROFILE stp" + Environment.NewLine;
            sqlCmd += " LEFT JOIN MEA_MATERIAL_ENTETE mea ON (mea.ID = stp.MaterialHeader_ID)" + Environment.NewLine;
            // Only the default grade row of each profile joins, so a profile with several grades
            // stays a single row here.
            sqlCmd += " LEFT JOIN (SELECT stg.* FROM STG_STOCK_GRADE stg WHERE stg.STG_GRD_ID_DEFAULT = 1)AS STG" + Environment.NewLine;
            sqlCmd += " ON STP.STP_ID = STG.STP_ID" + Environment.NewLine;
            sqlCmd += " LEFT JOIN UserField1 uf1 ON uf1.ID = stp.UserField1_ID" + Environment.NewLine;

            // OUTER APPLY with TOP 1 returns at most one length variant for each profile and
            // @MEF_ID. A profile with no variant is still returned, with NULL variant columns.
            sqlCmd += " OUTER APPLY" + Environment.NewLine;
            sqlCmd += " (SELECT TOP 1 * FROM [NeV_Length_Variant] nev" + Environment.NewLine;
            sqlCmd += " WHERE nev.Stp_Stock_Profile_Id = stp.ID AND nev.MEA_ID = @MEF_ID)AS NEV" + Environment.NewLine;

            sqlCmd += " LEFT JOIN UnitMeasurement um ON NEV.nev_UnitMeasurement_ID = um.ID" + Environment.NewLine;
            sqlCmd += " LEFT JOIN Title tle ON stp.titleStockID = tle.ID" + Environment.NewLine;
            sqlCmd += " LEFT JOIN  (SELECT actCtry.ID,actCtry.cod_Id,iso.Alpha2 FROM  actActivity_Country actCtry"+Environment.NewLine;
            sqlCmd += " LEFT JOIN Cor_ISO3166 iso on actCtry.CountryIso3__Id = iso.ID)ctry ON stg.STG_COD_ID = ctry.cod_Id"+Environment.NewLine;
            // RN_TBL keeps one stored-procedure row per output.ID (RN = 1). Rows whose two
            // designations are equal rank first. On the DESC keys the ELSE 1 branch sorts ahead:
            // rows where ID differs from stpRef, stpRef has no slash, or Enabled is not 1.
            sqlCmd += " LEFT JOIN (SELECT * FROM " + Environment.NewLine;
            sqlCmd += " (SELECT ROW_NUMBER() OVER(PARTITION BY output.ID " + Environment.NewLine;
            sqlCmd += " ORDER BY " + Environment.NewLine;
            sqlCmd += " CASE WHEN output.Designation = output.Designation2 THEN 0 ELSE 1 end ,CASE WHEN output.ID=output.stpRef THEN 0 ELSE 1 END DESC" + Environment.NewLine;
            sqlCmd += " ,CASE WHEN output.stpRef like '%/%' THEN 0 ELSE 1 END DESC" + Environment.NewLine;
            sqlCmd += " ,CASE WHEN output.Enabled = 1 THEN 0 ELSE 1 END DESC" + Environment.NewLine;
            sqlCmd += " ) AS RN" + Environment.NewLine;
            sqlCmd += " ,* FROM @output output" + Environment.NewLine;
            sqlCmd += " )output WHERE output.RN = 1)AS RN_TBL" + Environment.NewLine;
            // The stored-procedure row must match the profile on reference and both designations,
            // and must also either have stock (STA_NUM > 0) or be the same profile ID.
            sqlCmd += " ON RN_TBL.stpRef = stp.stpRef AND RN_TBL.Designation = stp.Designation AND RN_TBL.Designation2 " + Environment.NewLine;
            sqlCmd += " = stp.Designation2 AND-- isnull(RN_TBL.STA_NUM,0) > 0 AND " + Environment.NewLine;
            sqlCmd += " (isnull(RN_TBL.STA_NUM,0) > 0 OR stp.ID = RN_TBL.ID)" + Environment.NewLine;

            // Only the default Dorrevik stock of the chosen variant joins. It feeds the STA apply
            // below.
            sqlCmd += " LEFT JOIN Dorrevik_Stock DORREVIK ON DORREVIK.Nev_Id = NEV.Nev_ID AND dorrevik.nev_IsDefault = 1" + Environment.NewLine;
            // STA totals the stock count and net mass of the default Dorrevik stock for the
            // company. It gives NULL when NEV or DORREVIK found no row.
            sqlCmd += " OUTER APPLY (SELECT SUM(STA_NUM) AS STA_NUM, DORREVIK.ID AS STA_ARTICLE_MAIN" + Environment.NewLine;
            sqlCmd += " ,SUM( SSM.STA_WEI) AS [DORREVIK.NetMass]" + Environment.NewLine;
            sqlCmd += " FROM STA_IN_STOCK STA" + Environment.NewLine;
            sqlCmd += " LEFT JOIN DORREVIK_Stock_Mass SSM ON SSM.STA_ID = STA.STA_ID" + Environment.NewLine;
            sqlCmd += " WHERE STA.DORREVIK_ID = DORREVIK.ID AND STA.CPY_ID = @CPY_ID GROUP BY DORREVIK.ID)AS STA" + Environment.NewLine;

            // STA2 totals stock found by matching the stock barcode to stp.stpcode within the
            // company. It is independent of the Dorrevik join, and its values feed the mass,
            // article and flag columns.
            sqlCmd += " OUTER APPLY (SELECT SUM(STA_NUM) AS STA_NUM, DORREVIK.ID AS STA_ARTICLE_MAIN" + Environment.NewLine;
            sqlCmd += " ,SUM( SSM.STA_WEI) AS [DORREVIK.NetMass]" + Environment.NewLine;
            sqlCmd += " FROM STA_IN_STOCK STA" + Environment.NewLine;
            sqlCmd += " LEFT JOIN DORREVIK_Stock_Mass SSM ON SSM.STA_ID = STA.STA_ID" + Environment.NewLine;
            sqlCmd += " WHERE STA.DORREVIK_IT_CODE_BARRE = stp.stpcode AND STA.CPY_ID = @CPY_ID GROUP BY DORREVIK.ID,SSM.STA_WEI)AS STA2" + Environment.NewLine;

            // Counts entries flagged as stock codes for this profile ID in the company. COUNT
            // gives 0 rather than NULL when there are none.
            sqlCmd += " OUTER APPLY(SELECT COUNT(*) AS CountStockCode FROM STOCK_CODE_VALUE_FRANK VLUE" + Environment.NewLine;
            sqlCmd += " WHERE VLUE.CPY_ID = @CPY_ID AND VLUE.stpRef = stp.ID AND VLUE.isStockCode = 1)ct " + Environment.NewLine;

            sqlCmd += " OUTER APPLY(SELECT SUM(qtyStock) AS QtyStocks FROM STOCK_FRANK qty" + Environment.NewLine;
            sqlCmd += " WHERE qty.tagName2 = nev.[nev_length] AND qty.stpRef = stp.stpRef" + Environment.NewLine;
            sqlCmd += " AND qty.Designation = stp.Designation)qtySta" + Environment.NewLine ;

            // ISNULL lets profiles with no material header through; only headers with a non-zero
            // DeleteId are excluded.
            sqlCmd += " WHERE isnull(mea.DeleteId, 0) = 0" + Environment.NewLine;

            DbCommand cmdItm = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddParameter(cmdItm, "CPY_ID", System.Data.DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmdItm, "MEF_ID", System.Data.DbType.Int32, mefId);
            // Overwrites the shared dataAdapter, so a later Save writes through this query's
            // adapter.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdItm, ref dt, false);
            return dt;
        }
        #endregion

        #region NestBar Report
        /// <summary>
        /// Returns the row or rows of one nest bar for barcode reports. The worker reference is
        /// exposed as NEST_BAR_PL_STATUS, along with the real bar count and, for qualifying recut
        /// children, their item barcode as NEST_BAR_OTHER_BARCODE.
        /// </summary>
        public static DataTable GetByNesIdForReportBarcode(int nesId)
		{
            SP_DataTable dt = null;
            DbCommand cmd = null;
			// A bar with several recut children yields one row per child link; self-links are
			// excluded. A child gets a barcode only when its consumer plus chute count is exactly
			// 1 and at least NES_NB_LENGTH, and its NEST_BAR_CHUTE is above 1. For example,
			// consumer 1, chute 0 and length 1 pass, while length 2 gives NULL.
			string sqlCmd = @"  
        SELECT  nestbar.NEST_BAR_ID, nestbar.NEST_BAR_IDENTIFYING_MARK, nestbar.NEST_BAR_PART_ID, nestbar.NEST_BAR_PART_REF, nestbar.NEST_BAR_PART_DESIGNATION, nestbar.NEST_BAR_PART_DESIGNATION2, nestbar.NEST_BAR_WS_DESIGNATION, nestbar.NEST_BAR_GROUP, nestbar.NEST_BAR_QTY_NUM, nestbar.NEST_BAR_OF_ID, nestbar.NEST_BAR_OF_CODE, nestbar.NEST_BAR_ROW, nestbar.NEST_BAR_COLUMN, nestbar.NEST_BAR_PROFIL_LENTH, nestbar.NEST_BAR_PART_LENGTH, nestbar.NEST_BAR_OF_UC_NB_BAR, nestbar.NEST_BAR_OF_NB_BAR, nestbar.NEST_BAR_NB_BAR, nestbar.NEST_BAR_CHUTE, nestbar.NEST_BAR_TARGET_QUANTITY, nestbar.NEST_BAR_TARGET_MASS, nestbar.NEST_BAR_TARGET_DIRECTION, nestbar.NEST_BAR_TARGET_HASH_PROD, nestbar.NEST_BAR_TARGET_HASH_TECH, nestbar.NEST_BAR_TARGET_CONTROLER, nestbar.NEST_BAR_EXPORT_NESTING_DATE, nestbar.NEST_BAR_EXPORT_CONTROLER, nestbar.NEST_BAR_IS_RECUTTING, nestbar.NEST_BAR_RECUTTING_OF_CODE, nestbar.NEST_BAR_RECUTTING_NB_BAR, nestbar.NEST_BAR_ACTUAL_QTY, nestbar.NEST_BAR_ACTUAL_MASS, nestbar.NEST_BAR_ACTUAL_WORKER, nestbar.NEST_BAR_ACTUAL_END_TIME, Wer_Worker.wer_Ref AS [NEST_BAR_PL_STATUS], [NesR].NES_REAL_NB_BAR, it.itc_ref AS [NEST_BAR_OTHER_BARCODE]
--,CASE WHEN ((nestbar.NEST_BAR_NB_BAR = 1) AND ([NesR_1].NES_NB_BAR_CONSUMER +[NesR_1].NES_ACTUAL_CHUTE = 1) AND ([NesR_1].NES_NB_BAR_CONSUMER +[NesR_1].NES_ACTUAL_CHUTE >= [NesR_1].NES_NB_LENGTH)) THEN N'CH' + CAST(nestbar.NEST_BAR_CHUTE AS NVARCHAR(30)) ELSE NULL END AS [NEST_BAR_OTHER_BARCODE]
        FROM    (((((NestBar AS nestbar LEFT OUTER JOIN
                        Wer_Worker ON nestbar.NEST_BAR_ACTUAL_WORKER = Wer_Worker.ID) LEFT OUTER JOIN
                        NES_NestBar AS [NesR] ON nestbar.NEST_BAR_ID = [NesR].ID) LEFT OUTER JOIN
                        NET_NestBarLink ON nestbar.NEST_BAR_ID = NET_NestBarLink.NES_ID) LEFT OUTER JOIN
                        NEST_NestBar_RecutLink ON nestbar.NEST_BAR_ID = NEST_NestBar_RecutLink.NST_FATHER_ID AND NEST_NestBar_RecutLink.NST_FATHER_ID <> NEST_NestBar_RecutLink.NST_CHILS_ID) LEFT OUTER JOIN
                        NestBar AS [NestBarR] ON NEST_NestBar_RecutLink.NST_CHILS_ID = [NestBarR].NEST_BAR_ID) LEFT OUTER JOIN
                        NES_NestBar AS [NesR_1] ON [NestBarR].NEST_BAR_ID = [NesR_1].ID
                         and [NesR_1].NES_NB_BAR_CONSUMER +[NesR_1].NES_ACTUAL_CHUTE = 1 
                         and [NesR_1].NES_NB_BAR_CONSUMER +[NesR_1].NES_ACTUAL_CHUTE >= [NesR_1].NES_NB_LENGTH
                         AND [NestBarR].NEST_BAR_CHUTE > 1
						 left join ITC_ITEM_CODE it on it.ID = [NesR_1].NES_ITEM_BARCODE_ID
        WHERE nestbar.NEST_BAR_ID = @NEST_ID" ;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddParameter(cmd, "NEST_ID", System.Data.DbType.Int32, nesId);
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_PROFILE", System.Data.DbType.String, BarcodeType.Profile.GetDescription());
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_PART", System.Data.DbType.String, BarcodeType.Part.GetDescription());
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_NESTBAR", System.Data.DbType.String, BarcodeType.NestBar.GetDescription());
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_CHUTE", System.Data.DbType.String, BarcodeType.Chute.GetDescription());
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_RECUT", System.Data.DbType.String, BarcodeType.Recut.GetDescription());
            // Also replaces the shared dataAdapter used by Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// Returns every NestBar column of one bar plus NES_REAL_NB_BAR. The LEFT JOIN keeps the
        /// bar even without an NES_NestBar row, with that column NULL.
        /// </summary>
        public static DataTable GetByNesIdForReportBarcodeWinCN(int nesId)
        {
            SP_DataTable dt = null;
            DbCommand cmd = null;
            string sqlCmd = @"
        SELECT  nestbar.*, [NesR].NES_REAL_NB_BAR
        FROM    NestBar AS nestbar LEFT OUTER JOIN
                        NES_NestBar AS [NesR] ON nestbar.NEST_BAR_ID = [NesR].ID
        WHERE nestbar.NEST_BAR_ID = @NEST_ID";

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddParameter(cmd, "NEST_ID", System.Data.DbType.Int32, nesId);
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_WINCN_PART", System.Data.DbType.String, BarcodeType.WinCnPart.GetDescription());
            ConnexionManager.PlmMain.AddParameter(cmd, "BCT_WINCN_NESTBAR", System.Data.DbType.String, BarcodeType.WinCnNestBar.GetDescription());
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// Removes every row of NES_NestBar through the PlmMain connection, with no filter.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("NES_NestBar");
        }

        /// <summary>
        /// Counts rows in NES_NestBar, the same table DeleteAll empties.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("NES_NestBar");
        }

		/// <summary>
		/// Persists tblNestBar through the static dataAdapter, so a fetch that sets it must run
		/// first. Without a connection it uses ConnexionManager.Default.
		/// </summary>
		public static void Save(NestBar_Table tblNestBar, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = NormeLin.ConnexionManager.Default;
			
			cnxObject.SaveTable(dataAdapter, tblNestBar);
		}
        #endregion

        #region NstIds
        /// <summary>
        /// Loads the NestBar rows whose IDs are in neststkIdList and wraps them in a NestBar_Table.
        /// The ID set travels as one list parameter instead of inlined text.
        /// </summary>
        public static NestBar_Table GetByNstIds(HashSet<int> neststkIdList, ConnectionFlavorBase cnxObject=null)
        {
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            SP_DataTable dt = null;

            string sqlCmd = "";
            sqlCmd += "SELECT *" + Environment.NewLine;
            sqlCmd += "FROM NestBar" + Environment.NewLine;
            sqlCmd += "WHERE NestBar.NEST_BAR_ID IN @In_BradavanBarId;" + Environment.NewLine;


            DbCommand cmd = cnxObject.GetCommand(sqlCmd);

            // The list parameter exists only on ConnectionMsSqlBase, so any other connection type
            // raises ArgumentOutOfRangeException before a query runs.
            if (cnxObject is ConnectionMsSqlBase)
                (cnxObject as ConnectionMsSqlBase).AddIntListParameter(cmd, "In_BradavanBarId", neststkIdList);
            else
                throw new ArgumentOutOfRangeException("Parameter list");

            // Sets the shared dataAdapter, so Save can write back the table this method returns.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            return new NestBar_Table(dt);
        }
        #endregion

        #region Xid
        /// <summary>
        /// Gives null when the row is null, lacks the NEST_BAR_XID property, or holds only blanks.
        /// Otherwise it hands the trimmed text to ParseXDocument, which can also return null.
        /// </summary>
        private static XDocument GetXidField(this NestBar_Base_Row row)
        {
            if (row != null
                    && row.ContainProperty("NEST_BAR_XID")
                    && !String.IsNullOrEmpty(row["NEST_BAR_XID"].ToString().Trim()))
                {
                    string xmlText = row["NEST_BAR_XID"].ToString().Trim();
                    
                    return ParseXDocument(xmlText);
                }

            return null;
        }

        /// <summary>
        /// Unparseable text is swallowed by the empty catch and returns null, just as blank text
        /// does.
        /// </summary>
        private static XDocument ParseXDocument(string xmlText)
        {
            if (!string.IsNullOrWhiteSpace(xmlText))
                try
                {
                    XDocument doc = XDocument.Parse(xmlText);
                    if (doc != null)
                    {
                        // A foreign root is nested under a new XmlTagInfo root. For example,
                        // "<A>1</A>" becomes "<XmlTagInfo><A>1</A></XmlTagInfo>", so tag lookups
                        // always start at XmlTagInfo.
                        if (doc.Root.Name != "XmlTagInfo")
                        {
                            XDocument result = new XDocument(new XElement("XmlTagInfo"));
                            result.Root.Add(doc.Root);
                            return result;
                        }
                        else
                            return doc;
                    }
                }
                catch
                {
                }

            return null;
        }

        /// <summary>
        /// Returns the text of the first direct child of the root named tagName. A null row,
        /// missing or invalid XML, or an absent tag all give String.Empty, so callers cannot tell
        /// "absent" from an empty value.
        /// </summary>
        public static string GetXidTagValue(this NestBar_Base_Row row, string tagName)
        {

            XDocument doc = row.GetXidField();

            if (doc != null)
            {
                // Element searches only direct children of the root, so a tag nested deeper, such
                // as A inside a wrapped foreign root, is not found by its own name.
                var xe = doc.Root.Element(tagName);
                if (xe != null)
                    return xe.Value;
            }

            return String.Empty;
        }

        /// <summary>
        /// Builds the updated XML text and returns it. The document is parsed fresh from the row,
        /// so the row keeps its old value until the caller stores the returned string.
        /// </summary>
        public static string SetXidTagValue(this NestBar_Base_Row row, string tagName, string value)
        {
            XDocument doc = row.GetXidField();

            // Missing or unparseable XML starts a new empty XmlTagInfo document, so the prior
            // content is replaced by just this tag.
            if (doc == null)
                doc = new XDocument(new XElement("XmlTagInfo"));

            var xelements = doc.Root.Element(tagName);

            // Only the first child with this name is updated; others with the same name keep their
            // values.
            if (xelements != null)
                xelements.Value = value;
            else
                doc.Root.Add(new XElement(tagName, value));

            return doc.ToString();
        }
        #endregion

        #region WorkshopControl
        /// <summary>
        /// Resets NEST_BAR_EXPORT_CODE to 0 for the given bars, or, when bradavanNesting is null, for
        /// single-cut bars of one manufacturing order with no scrap type.
        /// </summary>
        public static void UpdateNestbarExport(IEnumerable<int> bradavanWs = null, IEnumerable<int> bradavanNesting = null, int? mefId = null)
        {
            // Every branch below must append a condition, since the text already ends with WHERE.
            string sqlCmd = "UPDATE NestBar SET NEST_BAR_EXPORT_CODE = 0 " + Environment.NewLine + " WHERE ";

            if (bradavanNesting != null)
            {

                // The IDs are inlined as text, and an empty bradavanNesting yields "in ()", which SQL
                // Server rejects.
                if (bradavanNesting.Count() == 1)
                    sqlCmd += "NEST_BAR_ID = " + bradavanNesting.First();
                else
                    sqlCmd += "NEST_BAR_ID in (" + String.Join(",", bradavanNesting) + ")";
            }
            else
            {
                // With no explicit bar list, mefId is required, and its absence raises
                // ArgumentNullException before any SQL runs.
                if (mefId == null)
                    throw new ArgumentNullException("mefId", "ce paramettre ne doit pas etre nul");
                
                sqlCmd += @"
NEST_BAR_ID IN (SELECT NST.NEST_BAR_ID FROM NestBar NST
LEFT OUTER JOIN [NES_NestBar]  AS NES ON NES.ID = NST.NEST_BAR_ID
LEFT OUTER JOIN MEA_MATERIAL_ENTETE mea ON mea.ID = NES.MEA_ID
LEFT OUTER JOIN ManufacturingOrder mef ON mea.MEF_ID = mef.ID 
left outer join ManufacturingProcess prc on mea.PRF_ID = prc.ID";
                // Selects only bars whose process has one bar per cut and that have no scrap type.
                sqlCmd += Environment.NewLine + "WHERE (prc.prf_NbBarsPerCut = 1) AND NST.NEST_BAR_SCRAP_TYPE IS NULL" + Environment.NewLine;
                // The closing parenthesis here ends the IN subquery. Because of isnull, mefId 0
                // matches bars whose chain to a manufacturing order is broken, not an order with
                // ID 0.
                sqlCmd += String.Format("AND isnull(mef.ID,0) = {0})", mefId.Value) + Environment.NewLine;
            }

            // bradavanWs text is appended directly after the previous condition with no AND or OR
            // between them.
            if (bradavanWs != null && bradavanWs.Count() > 0)
            {
                // A single ID is written as an equality and several as an IN list, both inlined as
                // text.
                if (bradavanWs.Count() == 1)
                    sqlCmd += "NEST_BAR_ID = " + bradavanWs.First();
                else
                    sqlCmd += "NEST_BAR_ID in (" + String.Join(",", bradavanWs) + ")";
            }
            // The finished text runs as a non-query on PlmMain, and the affected row count is not
            // returned.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }
        #endregion

        /// <summary>
        /// Returns the IDs of NES_NestBar rows whose material header uses profile prfId and is not
        /// marked deleted. The result is an empty array when nothing matches. The query runs on
        /// ConnexionManager.Default, not PlmMain.
        /// </summary>
        public static int[] GetWithProfile(int prfId)
        {               
            DbCommand cmd = default;
            List<int> bradavanNesbar = default;
            string sqlCmd = string.Empty;
            sqlCmd = "SELECT nes.Id FROM NES_NestBar nes";
            sqlCmd += " WHERE ";
            sqlCmd += " NES.MEA_ID IN (SELECT mea.ID FROM MEA_MATERIAL_ENTETE mea";
            sqlCmd += " WHERE 1=1 AND isnull(mea.DeleteID, 0) = 0 AND PRF_ID = @PRF_ID)";

            cmd = ConnexionManager.Default.GetCommand(sqlCmd);

            bradavanNesbar = new List<int>();

            ConnexionManager.Default.AddIntParameter(cmd, "PRF_ID", prfId);

            using (DbDataReader readerNesbar = ConnexionManager.Default.GetReader(cmd))
            {
                while (readerNesbar.Read())
                {
                    // Each ID is converted with the ToInt32 extension as the reader advances, so
                    // order follows the database's return order.
                    bradavanNesbar.Add(readerNesbar["Id"].ToInt32());
                }

                readerNesbar.Close();
            }

            return bradavanNesbar.ToArray();

        }
    }
}

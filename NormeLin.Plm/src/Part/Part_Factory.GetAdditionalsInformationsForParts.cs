/*
 * Builds SQL text for reading part data and for one update, sends it through connection objects
 * from ConnexionManager, and hands back a DataView, a DataTable, a number or a prepared command.
 * The methods are separate static helpers of the partial Part_Factory class and share no state;
 * most of them use the PlmMain connection, either directly or when no other one is passed. The two
 * list queries put their ids into IN clauses as quoted, comma-joined text. GetMinFlangeLength
 * reads no database and works on a zipped CAM buffer instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Enums;
using NormeLin.Base.Tooling;
using NormeLin.Base.Tools;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using Usinage = ValvoNia.Base.Enums.Usinage;



namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        #region Method

        /// <summary>
        /// Retourne les dataView des informations complemenatires utilisée dans OpuimizeCuttingView, 
        /// poids, usinages, bars...
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static DataView GetAdditionalsInformationsForParts(List<int> idList, ConnectionMsSql connection = null)
        {
            // When no connection is passed, the main PLM connection is used, so callers can leave
            // this argument out.
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }

            DbCommand pCmd;
            SP_DataTable dtbl = null;
            // The query gives one row per part: pcs_id, the weight column from
            // PartWeight.DbField(), cpcs_Aa, and then thirteen unnamed counts in this fixed order:
            // Cut, Drill, Tapping, Robotedperforation, Markings, Bend, Welding, Grip, Part,
            // Robotedbrushing, Netch, Welding2, Control. Each count is SUM(1) over the part's PRO
            // rows whose operation id is in that kind's main tooling list. IsNull turns the NULL
            // that SUM gives for no rows into 0. Callers must read these columns by position, so
            // any new count must be added where it does not shift the existing ones.
            string sqlText = "SELECT " +
                "pcs_id, " +
                PartWeight.DbField() +
                ", cpcs_Aa, IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Cut).ToArray().Select(value => (int)value).ToList()) + ")),0),"+
                        "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Drill).ToArray().Select(value => (int)value).ToList()) + ")),0),"+
                 "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Tapping).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                        "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Robotedperforation).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Markings).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                     "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Bend).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                            "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Welding).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                 "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Grip).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Part).ToArray().Select(value => (int)value).ToList()) + ")),0),"+
                "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Robotedbrushing).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Netch).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Welding2).ToArray().Select(value => (int)value).ToList()) + ")),0)," +
                  "IsNull((SELECT SUM(1) FROM PRO WHERE PRO.fk_pcs_id = PCS.pcs_id AND PRO.fk_ope_id IN (" +
                string.Join(", ", Tooling_Row.GetListForMainTooling(Usinage.Control).ToArray().Select(value => (int)value).ToList()) + ")),0) " +
                "FROM PCS " +
                "JOIN PCE ON PCE.pce_id = PCS.fk_pce_id " +
                "WHERE pcs_id IN ( '" + string.Join("' , '", idList) + "' )";
            pCmd = connection.GetCommand(sqlText);
            connection.AddIntListParameter(pCmd, "@idList", idList);
            // GetSPTableEtDataAdapter fills dtbl through the ref argument. The returned DataView
            // wraps that table, so edits made through the view reach the table.
            connection.GetSPTableEtDataAdapter(pCmd, ref dtbl, false, false);

            return new DataView(dtbl);
        }

        /// <summary>
        /// Return a SP_DataTable with Part informations for the processing list.
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public static DataTable GetPartDataForProcessingList(int[] pcsId)
        {
            SP_DataTable dtbl = null;

            var sql = string.Empty;

            // With null or empty ids, the pcs_id and pce_id columns come back as NULL and no id
            // filter is added. The query then covers every parent row whose pce_level is below 3.
            if (pcsId == null || pcsId.Length == 0)
            {
                sql += "SELECT NULL AS pcs_id,NULL AS pce_id," + Environment.NewLine;
            }
            else
            {
                sql += "SELECT pcs_id,PCE.pce_id," + Environment.NewLine;
            }



            // When the part has no plan version, Plan takes pcs_iDent_pdf from a PCE row with the
            // same code and index if one exists, and otherwise the part's own pcs_iDent_pdf. When
            // a version exists, Plan takes pcs_iDent_sldPRT. The inner SELECT is used as a scalar,
            // so it must yield at most one row or SQL Server raises an error.
            sql += "(CASE WHEN pcs_iDent_plan_version IS NULL THEN " + Environment.NewLine +
                   "(CASE WHEN NOT EXISTS (SELECT PCE2.pcs_iDent_pdf FROM PCE AS PCE2 WHERE PCE2.pce_icode = PCE.pce_icode AND PCE2.pce_iMax = PCE.pce_iMax) THEN" +
                   Environment.NewLine +
                   "pcs_iDent_pdf ELSE( " +
                   " SELECT PCE2.pcs_iDent_pdf FROM PCE AS PCE2 WHERE PCE2.pce_icode = PCE.pce_icode AND PCE2.pce_iMax = PCE.pce_iMax " +
                   Environment.NewLine +
                   " ) END) ELSE pcs_iDent_sldPRT END) AS Plan ," +
                   Environment.NewLine;

            // A missing plan version is reported as 0, so PlanVersion is never NULL.
            sql += "(CASE WHEN pcs_iDent_plan_version IS NULL THEN 0 ELSE pcs_iDent_plan_version END) AS PlanVersion," +
                   Environment.NewLine;

            // The select list names Nomenclature twice, here from pce_icode and later from
            // r.erp_pce_code_liste, so code that reads it by name depends on how the adapter names
            // the second column.
            sql += "PCE.pce_icode AS [Nomenclature]," + Environment.NewLine;
            sql += "PCE.pce_up AS [Suffixe]," + Environment.NewLine;
            sql += "PCE.pce_iMax AS [V]," + Environment.NewLine;

            #region Description technique

            // Thickness, width and length share two guards. Each is NULL when RelMinWidth is not
            // 1, or when fk_pro_id_first is set and the linked PRO2 row has pro_iMove = 1.
            // Otherwise thickness falls back from PCE.pce_thk to SC.sc_thickness.
            sql += "(CASE WHEN [RelMinWidth] <> 1 THEN NULL ELSE " +
                   "(CASE WHEN ([fk_pro_id_first] IS NOT NULL AND IsNull(PRO2.pro_iMove, 0) = 1) THEN NULL ELSE " +
                   Environment.NewLine;

            sql += "IsNull(PCE.pce_thk, SC.sc_thickness) END) END) AS [Epaisseur]," + Environment.NewLine;

            sql += "(CASE WHEN (SELECT [RelMinWidth]) <> 1 THEN NULL ELSE "+
                "(CASE WHEN ([fk_pro_id_first] IS NOT NULL AND IsNull(PRO2.pro_iMove, 0) = 1) THEN NULL ELSE " + Environment.NewLine;

            sql += "PSV.psv_width END) END) AS [Largeur]," + Environment.NewLine;

            // Length has one more guard and is also NULL when nesting_length is NULL.
            sql += "(CASE WHEN (SELECT RelMinWidth) <> 1 THEN NULL ELSE "+Environment.NewLine +
                "(CASE WHEN (SELECT nesting_length) IS NULL THEN NULL ELSE " +
             "(CASE WHEN ([fk_pro_id_first] IS NOT NULL AND IsNull(PRO2.pro_iMove, 0) = 1) THEN NULL ELSE " +
             Environment.NewLine;

            // For rows with pce_level 3 the length is ROUND(PI*psv_width/2000, 3); for other rows
            // it is psv_length/1000.
            sql += "(CASE WHEN PCE.pce_level=3 THEN ROUND(PI*PSV.psv_width/2000,3) ELSE PSV.psv_length/1000 END) END) END) END) AS [Long]," +

                   Environment.NewLine;
            #endregion
            // Nappe is the name of the first bar by rank among the part's Geo rows whose geo_type
            // is 0 or 3, as found by BAR_FIRST, and is NULL when there is none.
            sql += " BAR_FIRST.bar_name AS Nappe,"  + Environment.NewLine;
            // When the PCE row r.pce_id links to its own PCS and SC rows, Désignation is that SC
            // short text, a space and the PCS description, or the description alone if that
            // concatenation is NULL. If the subquery finds nothing, it is the SC short text
            // followed by a space and the PCE designation, with the PCS description used in place
            // of the PCE part when pce_iDes is NULL.
            sql += "ISNULL((SELECT ISNULL((SELECT SC.sc_courtdes + ' ' + PCS_ENV.pcs_iDes),  PCS_ENV.pcs_iDes)  FROM PCE AS PCE_ENV   JOIN PCS AS PCS_ENV  ON PCE_ENV.pcs_Iid = PCS_ENV.pcs_id JOIN SC ON SC.sc = PCE_ENV.sc  WHERE PCE_ENV.pce_id = r.pce_id),ISNULL(SC.sc_courtdes,'')+ISNULL(' '+PCE.pce_iDes,PCS.pcs_iDes))  AS Désignation," + Environment.NewLine;
            // The environment text is cut to at most 500 characters and is empty when GHG has no
            // value.
            sql += "IsNull(CONVERT(VARCHAR(500),GHG.[string]),'') AS Environnement,"+ Environment.NewLine;
            sql += "DM4.dm4_iQuali,dm4_colorqualitecode,dm4_qualitydesright+dm4_iQuali + ' ' + dm4_qualitydesright  AS [Matière standard] , "+ Environment.NewLine;
            // The steel colour reads "description (code)" only when both values are set, and is an
            // empty string otherwise.
            sql += "DM4_COLORSCODE,(CASE WHEN DM4_COLORSDES IS NOT NULL AND DM4_COLORSCODE IS NOT NULL THEN DM4_COLORSDES + ' (' + DM4_COLORSCODE + ')' ELSE '' END) AS [Couleur acier],"+ Environment.NewLine;
            sql += "PCS.pcs_QTE AS Qté,pcs_iDent_old_used as AncienPlan,PCE.pce_picture AS [Image],PRO2.[pro_prf_code] AS ProgarlaVel,PCE.pce_level AS Level,PCE.pce_icode AS pce_icode";
            // The derived table p lists parent PCS/PCE pairs below level 3. These are joined
            // through RelationsPCS to child parts at level 3, so each result row describes one
            // child of a selected parent.
            sql += ",r.erp_pce_code_liste AS [Nomenclature] FROM (SELECT PCS.pcs_id,PCE.pce_id FROM PCS JOIN PCE ON PCE.pcs_Iid = PCS.pcs_id WHERE PCE.pce_level<3";

            if (pcsId != null && pcsId.Length > 0)
            {
                // The ids are inlined as quoted text; for example {12, 40} becomes IN ( '12' ,
                // '40' ).
                sql += " AND pcs_id IN ( '" + string.Join("' , '", pcsId) + "' )";
             }
             sql += ") p JOIN [dbo].[RelationsPCS] r ON r.fk_pcs_id_parent = p.pcs_id JOIN PCE ON PCE.pcs_Iid = r.fk_pcs_id_child AND PCE.pce_level=3 " +
                       "JOIN PCS ON r.fk_pcs_id_child = PCS.pcs_id  JOIN PSV ON PSV.psv_id=PCE.fk_psv_id";
            sql += Environment.NewLine +
                   "JOIN SC ON PCE.sc = SC.sc " +
                   "LEFT JOIN PCE AS PCE2 ON PCE.pce_icode = PCE2.pce_icode and PCE2.pce_iMax = 0 " +
                   "LEFT JOIN PCS AS PCS2 ON PCE2.pcs_Iid = PCS2.pcs_id " +
                   "LEFT JOIN PRO AS PRO2 ON PRO2.pro_id = PCS.pcs_iPro_id_uf " + Environment.NewLine;

            sql += "LEFT JOIN DM4 ON PCE.dm4 = DM4.dm4 " + Environment.NewLine +
                   "LEFT JOIN (Select fk_pcs_id,fk_pro_id,rank FROM Geo WHERE rank=1 GROUP BY fk_pcs_id,fk_pro_id,rank) GEO_FIRST ON PCS.pcs_id = GEO_FIRST.fk_pcs_id" + Environment.NewLine +
                   "LEFT JOIN PRO AS PRO_FIRST ON GEO_FIRST.fk_pro_id=PRO_FIRST.pro_id"+ Environment.NewLine +
                   Environment.NewLine;

            // OUTER APPLY keeps parts that have no matching bar, which then get NULL; TOP 1 with
            // ORDER BY rank picks the lowest rank.
            sql +=  "OUTER APPLY (SELECT TOP 1 Bar.bar_name FROM Geo JOIN GeoBar ON Geo.geo_id = GeoBar.fk_geo_id  JOIN Bar ON GeoBar.fk_bar_id = Bar.bar_id "+
                    "WHERE Geo.fk_pcs_id = pcs.pcs_id AND Geo.geo_type IN (0,3) ORDER BY rank ASC) BAR_FIRST" + Environment.NewLine;      

            #region Environment's Environment's Environment...

            // Each distinct ghf_env value for the part yields its own row. A part with two values
            // therefore appears twice, and the primary key assignment below then throws.
            sql += "OUTER APPLY (SELECT DISTINCT ghf_env AS [string] FROM WorkshopAdditionnalPartInfo WHERE pcs_id = PCS.pcs_id) GHG " + Environment.NewLine;

            #endregion
            // Only child rows whose pce_iLevel is 3 are kept.
            sql += "WHERE  PCE.pce_iLevel = 3" + Environment.NewLine;

            if (pcsId != null && pcsId.Length > 0)
            {
                // When ids are given, the outer filter repeats the restriction on the parent id
                // through RelationsPCS.
                sql += " AND r.fk_pcs_id_parent IN ( '" + string.Join("' , '", pcsId) + "' )";

            }
            // Rows are sorted by the pce_icode column, with larger quantities first inside each
            // code.
            sql += " ORDER BY pce_icode,Qté desc;";

            var pCmd = ConnexionManager.PlmMain.GetCommand(sql);
            if (pcsId != null && pcsId.Length > 0)
            {
               
                ConnexionManager.PlmMain.AddIntListParameter(pCmd, "@pcsIDList", pcsId);
            }
         
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(pCmd, ref dtbl);

            // When ids are given, pcs_id becomes the primary key, so lookups by part id work. If
            // the query returns the same pcs_id twice, setting the key throws.
            if (pcsId != null && pcsId.Length > 0)
                dtbl.PrimaryKey = new DataColumn [] { dtbl.Columns["pcs_id"] };
            return dtbl;
        }

        /// <summary>
        /// Returns the minimum flange always different than zero and negativ value.
        /// </summary>
        /// <param name="profileCategory"></param>
        /// <param name="partName"></param>
        /// <param name="camBuffer"></param>
        /// <returns></returns>
        public static double GetMinFlangeLength(string profileCategory, string partName, byte[] camBuffer)
        {
            // The listed profile categories return 0 at once, without decoding the CAM buffer.
            CCam cm = null;
            if (!string.IsNullOrEmpty(profileCategory))
            {
                switch (profileCategory)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "J":
                    case "K":
                    case "Q":
                    case "R":
                    case "S":
                    case "W":
                    case "X":
                        return 0;
                }
            }
            // Any other non-null category, including an empty string, decodes the buffer; a null
            // category returns 0. partName must not be null here, because Trim is called on it.
            if (profileCategory != null)
            {
                cm = new CCam();

                cm.FromByteZip(camBuffer);
                // A non-blank part name is written into the CAM head under N.VA_CODE before the
                // minimum flange length is computed.
                if (!string.IsNullOrEmpty(partName.Trim())) cm.WriteHead(N.VA_CODE, partName.Trim());
                return cm.GetMinFlangeLength();
            }

            return 0;



        }


        /// <summary>
        /// (reprise from Core) Restitue le degré de préparation de la piéce spécifiée, enregistré dans la base de données à la plus grande valeur des usinages associés. Faire abstraction des usinages non fabriqué.
        /// </summary>
        /// <param name="pceId"></param>
        /// <returns></returns>
        public static int GetPartPreprationDegree(int  pceId)
        {
            DbCommand pCmd;

            try
            {
                string sqlText = "";
                // If the PCE row has its own preparation degree, that value is returned. Otherwise
                // the result is the highest ope_degreeOfPreparation among the operations reached
                // through the fabrication PRO, with a missing operation value counted as the
                // default. For example, operation degrees 2 and 4 give 4. Grouping by pce_id makes
                // the query return at most one row for the given id.
                sqlText = sqlText + "SELECT CASE WHEN PCE.pce_preparationDegree IS NULL THEN MAX(IsNull(OPE.ope_degreeOfPreparation," + (int)Param.DefaultPreparationDegree + ")) ELSE IsNull(PCE.pce_preparationDegree," + (int)Param.DefaultPreparationDegree + ") END  FROM PCE" + Environment.NewLine;
                sqlText = sqlText + "LEFT OUTER JOIN PCS ON PCE.pcs_iid = PCS.pcs_id" + Environment.NewLine;
                sqlText = sqlText + "LEFT OUTER JOIN PRO ON PCS.pcs_iPro_id_fabrication = PRO.pro_id" + Environment.NewLine;
                sqlText = sqlText + "LEFT OUTER JOIN OPE ON PRO.fk_ope_id = OPE.ope_id" + Environment.NewLine;
                sqlText = sqlText + "WHERE (pce_id = @pePceId)" + Environment.NewLine;
                sqlText = sqlText + "GROUP BY PCE.pce_preparationDegree, PCE.pce_id";


                pCmd = ConnexionManager.PlmMain.GetCommand(sqlText);

                ConnexionManager.PlmMain.AddParameter(pCmd, "@pePceId", DbType.Int32, pceId);

                // ExecuteScalar returns the first column of the first row. The default degree is
                // passed to ToInt32 as the fallback for a missing or unconvertible value.
                return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(pCmd.ExecuteScalar(), (int)Param.DefaultPreparationDegree);
            }
            catch
            {
                // Any exception, including a failed connection, also returns the default, so
                // callers cannot tell a failure from a stored default.
                return(int)Param.DefaultPreparationDegree;
            }
        }

        /// <summary>
        /// Builds an UPDATE that stamps mef_chkprod with the server's current time on Mef rows for
        /// the given parts and the production-line methodology, but does not run it. The caller
        /// runs the returned command.
        /// </summary>
        public static DbCommand GetCommandToUpdateMefChkProd(HashSet<int> idList)
        {
            string sqlText = "";
            sqlText = sqlText + "UPDATE Mef SET" + Environment.NewLine;
            sqlText = sqlText + "mef_chkprod = GETDATE()" + Environment.NewLine;
            sqlText = sqlText + "WHERE" + Environment.NewLine;
            sqlText = sqlText + "fk_mta_id = @fk_mta_id" + Environment.NewLine;
            sqlText = sqlText + "AND fk_mga_id = @fk_mga_id" + Environment.NewLine;
            // The IN clause reads the table-valued parameter that is filled from idList, so the
            // ids are not inlined into the text.
            sqlText = sqlText + "AND fk_pcs_id IN (SELECT * FROM @fk_pcs_id) ";
            try
            {
                var pCmd = ConnexionManager.Default.GetCommand(sqlText);
                ConnexionManager.PlmMain.AddIntParameter(pCmd, "@fk_mta_id", (int)Misc.MetodologyApplications.ProductionLine);
                ConnexionManager.PlmMain.AddIntListParameter(pCmd, "@fk_pcs_id", idList);
                return pCmd;
            }
            catch (Exception ex)
            {
                // Any exception while building the command is logged and null is returned, so
                // callers must check for null before running it.
                Log.WriteLog(ex, "GetCommandToUpdateMefChkProd", "", false);
                return null;
            }
        }
        #endregion
    }
}

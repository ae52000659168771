/*
 * Builds SQL queries over the part tables and returns the results either as a keyed Part_Table or
 * as a DbDataReader. GetTemplatedNewParts binds a company id, a template project name and a list
 * of name pairs to a query on HDbPart.ViewName, fills a table through the PlmMain connection and
 * keeps the adapter in the class-level _da field. DataReaderGetPartForCurrentCompany reads part
 * flags for CurrentCompany plus a derived OptimumCutType. drPartForSelect assembles up to two
 * SELECT blocks, one for parts and one for subassemblies, joins them with UNION ALL, and runs the
 * result on the Default connection, returning null when neither block applies.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ValvoNia.Services.Cad;
using static ValvoNia.Base.Param;
using NormeLin.Base.Tools;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Get all the templated parts
        /// </summary>
        public static Part_Table GetTemplatedNewParts(int cpyId, string templateProjectName, HashSet<(string, string)> newPartNames)
        {
            // Starts as null and is filled by reference by GetSPTableEtDataAdapter below.
            SP_DataTable lDT = null;
            string lSql = $"select p.*, tp.Content, ct.FlavorName, ct.ReleaseNumber from {HDbPart.ViewName}{CrLf}";
            var lCmd = ConnexionManager.PlmMain.GetCommand(lSql);
            ConnexionManager.PlmMain.AddIntParameter(lCmd, $"@{ContractProject.HC_Id}", cpyId);
            ConnexionManager.PlmMain.AddStringParameter(lCmd, $"@{HDbPart.HC_PreProjectName}", templateProjectName);
            // Each (string, string) tuple in newPartNames becomes one TabGenericStringString row,
            // so the whole set travels as a single list parameter; an empty set gives an empty
            // list.
            ConnexionManager.PlmMain.AddGenericListParameter(lCmd, "HC_NewPartNames", from x in newPartNames select new TabGenericStringString(x.Item1, x.Item2));
            // The adapter is stored in the shared static _da field, so each call replaces the
            // adapter kept by the previous one.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(lCmd, ref lDT, false, false);
            var lPartTable = new Part_Table(lDT);
            // Keys the table on the Wstr and HC_Name columns, so each returned row is identified
            // by that pair of values.
            lPartTable.SetPrimaryKey($"{Wstr}", $"{HDbPart.HC_Name}");
            return lPartTable;
        }

        /// <summary>
        /// Returns a reader over every part of the current company, with the face name as PartName
        /// and the part GUID as ParentGuid.
        /// </summary>
        public static DbDataReader DataReaderGetPartForCurrentCompany()
        {
            string lSql = string.Empty;

            // The outer SELECT re-projects the derived table p by its aliases, so its column names
            // must match the aliases given in the inner query.
            lSql = $"SELECT ParentGuid, PartName, ProjectName, PartVersion, PartIteration, PartCreatedBy {CrLf}";
            lSql += $",PartCreatedOn, PartAlternativeDesignRef, p.OptimumCutType {CrLf}";
            lSql += $",p.EXPORT_CAM, p.IS_CONFIGURABLE, p.IS_CIRCLE_PART, p.IS_ROUND_TUBE_WITH_CIRCULAR_SECTION, p.IS_ROUND_BAR {CrLf}";
            lSql += $",p.IS_REMARKABLE, p.REMARKABLE_PART_TYPE {CrLf}";
            lSql += $",p.EXPORT_CFAO, p.[IS_RESULTING], p.IS_REJECT, p.IS_REUSE, p.IS_BOUGHT, p.NonMetalQty {CrLf}";
            lSql += $"FROM{CrLf}";
            lSql += $"(SELECT pf.Guid as ParentGuid, pf.name as PartName, pf.Description as FaceDescription, {CrLf}";
            lSql += $"p.PRJ_NAME as ProjectName, p.VERSION as PartVersion, p.ITERATION as PartIteration, {CrLf}";
            lSql += $"p.CREATED_BY as PartCreatedBy, p.CREATED_ON as PartCreatedOn, {CrLf}";
            lSql += $"p.ALTERNATIVE_DESIGN__REF as PartAlternativeDesignRef, {CrLf}";
            lSql += $"p.EXPORT_CAM, p.IS_CONFIGURABLE, p.IS_CIRCLE_PART, p.IS_ROUND_TUBE_WITH_CIRCULAR_SECTION, p.IS_ROUND_BAR, {CrLf}";
            lSql += $"p.IS_REMARKABLE, p.REMARKABLE_PART_TYPE, {CrLf}";
            lSql += $"p.EXPORT_CFAO, p.[IS_RESULTING], p.IS_REJECT, p.IS_REUSE, p.IS_BOUGHT, p.NonMetalQty, {CrLf}";
            // OptimumCutType uses the stored OptiCalculationMandatory whenever it is not null;
            // otherwise the face Definition picks a fixed code through the nested CASE chain. For
            // example, a null OptiCalculationMandatory with Definition equal to
            // Constants.FtPlancher gives 3, and a Definition in none of the lists gives null.
            lSql += $"case when OptiCalculationMandatory is null then case when pf.definition in ('{Constants.FtRectpm}', '{Constants.FtRectppMill}') then 2 {CrLf}";
            lSql += $"else case when pf.Definition in ('ZalneBex.SpFaceRectpmCambered', '{Constants.FtRectCamppm}', '{Constants.FtRectCampp}') then 2 {CrLf}";
            lSql += $"else case when pf.Definition in ('{Constants.FtPlancher}') then 3 {CrLf}";
            lSql += $"else case when pf.Definition in ('{HInfoPart.RenameRef}') then 0 {CrLf}";
            lSql += $"else case when pf.Definition in ('{Constants.FtTubeGarlavel}') then 6  {CrLf}";
            lSql += $"else case when pf.Definition in ('{Constants.FtCircle}','{Constants.FtTubeCircle}','{Constants.FtTubeCirclepm}',";
            lSql += $"'{Constants.FtTubeElliptic}','{Constants.FtProfilExtru}','{Constants.FtRectPlancher}') then 21 else null end end end end end end end else OptiCalculationMandatory end as OptimumCutType {CrLf}";
            // The nolock hints read PART and PART_FACE without taking shared locks, so rows still
            // being written by other transactions can appear.
            lSql += $"FROM PRIROBEX.dbo.PART p (nolock) {CrLf}";
            lSql += $"inner join PRIROBEX.dbo.PART_FACE pf (nolock) on p.GUID = pf.GUID {CrLf}";
            lSql += $"WHERE p.CPY_ID = @CpyId) p {CrLf}";
            var lCmd = ConnexionManager.PlmMain.GetCommand(lSql);
            // Binds @CpyId from CurrentCompany.ID, so the result always follows the company that
            // is current at call time.
            ConnexionManager.PlmMain.AddIntParameter(lCmd, "@CpyId", CurrentCompany.ID);
            return ConnexionManager.PlmMain.GetReader(lCmd);
        }

        /// <summary>
        /// Returns the information about the pieces in DbDataReader
        /// </summary>
        /// <param name="bradavanElement">Piece which we want to get the information</param>
        public static DbDataReader drPartForSelect(ContractElementDefCollection bradavanElement, bool checkQuantity, bool productManagement)
        {
            StringBuilder lSql = new StringBuilder();

            #region ---------- Part ----------

            // The part block is built only when the collection asks for parts; the subassembly
            // block below can then be appended to it.
            if (bradavanElement.bPart)
            {
                lSql.AppendLine($"SELECT p.[GUID] as ParentGuid, p.Material, {CrLf}");
                // For FtRectTub faces, Width and Thickness are the constant 1 and Length is
                // LENGTH_RATIO; every other Definition yields null in all three columns.
                lSql.AppendLine($"CASE WHEN DEFINITION = '{Constants.FtRectTub}' THEN 1 ELSE null END as Width, {CrLf}");
                lSql.AppendLine($"CASE WHEN DEFINITION = '{Constants.FtRectTub}' THEN LENGTH_RATIO ELSE null END as Length, {CrLf}");
                lSql.AppendLine($"CASE WHEN DEFINITION = '{Constants.FtRectTub}' THEN 1 ELSE null END as Thickness {CrLf}");
                lSql.AppendLine($"FROM[Part_Face] pf (nolock) {CrLf}");
                lSql.AppendLine($"inner join[PART] p (nolock) on pf.GUID = p.GUID {CrLf}");

                // With an assembly GUID, the inner joins keep only parts whose ASS_FILE matches a
                // project and layer holding an ASS_DATA row with that GUID, and the derived table
                // DR is reused by later filters.
                if (bradavanElement.HasAssemblyGuid)
                {
                    lSql.AppendLine($"INNER JOIN[ASS_FILE] asf (nolock) on asf.PRJ_NAME = p.PRJ_NAME and asf.LAYER_NAME = p.LAYER_NAME AND asf.VERSION = p.VERSION AND asf.ITERATION = p.ITERATION {CrLf}");
                    lSql.AppendLine($"INNER JOIN ( {CrLf}");
                    lSql.AppendLine($"    SELECT asd.PRJ_NAME, asd.LAYER_NAME, asd.VERSION, asd.ITERATION, asd.LEVEL, asd.CATPRODUCTID, asd.graph.GetAncestors(1).ToString() as GraphAncestors {CrLf}");
                    lSql.AppendLine($"    FROM[dbo].[ASS_DATA] asd (nolock) INNER JOIN ASS_ASSEMBLY asa (nolock) ON asd.PRJ_NAME = asa.PRJ_NAME and asd.LAYER_NAME = asa.LAYER_NAME {CrLf}");
                    lSql.AppendLine($"    WHERE asd.GUID = @{Cst.Guid} {CrLf}");
                    lSql.AppendLine($") AS DR ON DR.PRJ_NAME = asf.PRJ_NAME and dr.LAYER_NAME = asf.LAYER_NAME {CrLf}");
                }
                else
                {
                    // Without an assembly GUID, the LEFT JOIN keeps parts that have no matching
                    // ASS_FILE row.
                    lSql.AppendLine($"LEFT JOIN[ASS_FILE] asf (nolock) on asf.PRJ_NAME = p.PRJ_NAME and asf.LAYER_NAME = p.LAYER_NAME AND asf.VERSION = p.VERSION AND asf.ITERATION = p.ITERATION {CrLf}");
                }

                // A part qualifies only if its GUID appears as Ancestor_Guid in PART_Ancestor for
                // a row whose DEFINITION passes the test that closes this subquery.
                lSql.AppendLine($"WHERE p.[guid] in ( {CrLf}");
                lSql.AppendLine($"SELECT Ancestor_Guid from PART_Ancestor (nolock) INNER JOIN(SELECT {CrLf}");
                lSql.AppendLine($"p.GUID, p.PRJ_NAME as ProjectName{CrLf}");
                lSql.AppendLine($",p.VERSION as PartVersion{CrLf}");
                lSql.AppendLine($",p.ITERATION as PartIteration{CrLf}");
                lSql.AppendLine($",p.CREATED_BY as PartCreatedBy{CrLf}");
                lSql.AppendLine($",p.CREATED_ON as PartCreatedOn{CrLf}");
                lSql.AppendLine($",p.ALTERNATIVE_DESIGN__REF as PartAlternativeDesignRef{CrLf}");
                lSql.AppendLine($"," + PartWeight.DbField("p", false) + $" as PartWeight{CrLf}");
                lSql.AppendLine($",p.EXPORT_CAM, p.IS_CONFIGURABLE, p.IS_CIRCLE_PART, p.IS_ROUND_TUBE_WITH_CIRCULAR_SECTION, p.IS_ROUND_BAR{CrLf}");
                lSql.AppendLine($",p.IS_REMARKABLE, p.REMARKABLE_PART_TYPE{CrLf}");
                lSql.AppendLine($",p.EXPORT_CFAO, p.[IS_RESULTING], p.IS_REJECT, p.IS_REUSE, p.IS_BOUGHT, p.NonMetalQty, p.Matiere{CrLf}");
                // Both choices produce a PartQuantity column, so the inner projection has the same
                // shape whether or not quantities are checked.
                if (checkQuantity)
                {
                    lSql.AppendLine($",p.QUANTITY as PartQuantity{CrLf}");
                }
                else
                {
                    lSql.AppendLine($",0 as PartQuantity{CrLf}");
                }
                // The product columns are added to the inner projection only when
                // productManagement is set.
                if (productManagement)
                {
                    lSql.AppendLine($",p.PRODUCT_REF as ProductRef{CrLf}");
                    lSql.Append($",p.PRODUCT_QTY as ProductQty ");
                }
                lSql.AppendLine($"FROM PRIROBEX.dbo.PART p (nolock) INNER JOIN PRIROBEX.dbo.PART_FACE pf (nolock) on p.GUID = pf.GUID{CrLf}");
                lSql.AppendLine($") prt on prt.GUID = ANCESTOR_GUID{CrLf}");
                lSql.AppendLine($"WHERE (DEFINITION = '') OR (DEFINITION is null) OR (DEFINITION = '{ContractElementDefCollection.HmCurrPara}') OR (DEFINITION = '{Constants.FtRectTub}')");
                lSql.AppendLine($")");

                // Keeps the part in the same project as the assembly row found through DR.
                if (bradavanElement.HasAssemblyGuid)
                {
                    lSql.AppendLine($"AND p.PRJ_NAME = DR.PRJ_NAME {CrLf}");
                }

                // Keeps only parts placed fewer times than their QUANTITY; for example, QUANTITY 3
                // with two ASS_DATA rows for the GUID passes, while three rows excludes it. With
                // an assembly GUID, only placements in the DR project are counted.
                if (checkQuantity)
                {
                    lSql.AppendLine($"AND p.QUANTITY > ( {CrLf}");
                    lSql.AppendLine($"    SELECT COUNT(*) FROM [dbo].[ASS_DATA] ad (nolock) WHERE ad.GUID = p.[GUID] {CrLf}");
                    if (bradavanElement.HasAssemblyGuid)
                    {
                        lSql.AppendLine($"    AND ad.PRJ_NAME = DR.PRJ_NAME {CrLf}");
                    }
                    lSql.AppendLine($") {CrLf}");
                }

                if (productManagement)
                {
                    // With product management, parts without a PRODUCT_REF are dropped.
                    lSql.AppendLine($"AND p.PRODUCT_REF is not null {CrLf}");
                }

                // Passing false selects the part-level conditions from
                // sConditionForElementCollection; the subassembly block passes true.
                lSql.AppendLine(sConditionForElementCollection(bradavanElement, false));
            }

            #endregion

            #region ---------- SubAssembly ----------

            // The subassembly block runs when subassemblies are requested, or when the global
            // Param.bPreAssemblage is on and other levels are requested.
            if (bradavanElement.bSubAssembly || (Param.bPreAssemblage && bradavanElement.bOtherLevel))
            {
                // UNION ALL is written only after a part block, so a subassembly block on its own
                // starts the statement; UNION ALL also keeps duplicate rows. Both blocks output
                // the same five columns, as the union requires.
                if (bradavanElement.bPart)
                {
                    lSql.AppendLine($"UNION ALL");
                }

                // Mirrors the part block: same output columns, joins, ancestor subquery and
                // quantity filter, differing only in the flag passed at the end.
                lSql.AppendLine($"SELECT p.[GUID] as ParentGuid, p.Material, {CrLf}");
                lSql.AppendLine($"CASE WHEN DEFINITION = '{Constants.FtRectTub}' THEN 1 ELSE null END as Width, {CrLf}");
                lSql.AppendLine($"CASE WHEN DEFINITION = '{Constants.FtRectTub}' THEN LENGTH_RATIO ELSE null END as Length, {CrLf}");
                lSql.AppendLine($"CASE WHEN DEFINITION = '{Constants.FtRectTub}' THEN 1 ELSE null END as Thickness {CrLf}");
                lSql.AppendLine($"FROM[Part_Face] pf (nolock) {CrLf}");
                lSql.AppendLine($"inner join[PART] p (nolock) on pf.GUID = p.GUID {CrLf}");

                if (bradavanElement.HasAssemblyGuid)
                {
                    lSql.AppendLine($"INNER JOIN[ASS_FILE] asf (nolock) on asf.PRJ_NAME = p.PRJ_NAME and asf.LAYER_NAME = p.LAYER_NAME AND asf.VERSION = p.VERSION AND asf.ITERATION = p.ITERATION {CrLf}");
                    lSql.AppendLine($"INNER JOIN ( {CrLf}");
                    lSql.AppendLine($"    SELECT asd.PRJ_NAME, asd.LAYER_NAME, asd.VERSION, asd.ITERATION, asd.LEVEL, asd.CATPRODUCTID, asd.graph.GetAncestors(1).ToString() as GraphAncestors {CrLf}");
                    lSql.AppendLine($"    FROM[dbo].[ASS_DATA] asd (nolock) INNER JOIN ASS_ASSEMBLY asa (nolock) ON asd.PRJ_NAME = asa.PRJ_NAME and asd.LAYER_NAME = asa.LAYER_NAME {CrLf}");
                    lSql.AppendLine($"    WHERE asd.GUID = @{Cst.Guid} {CrLf}");
                    lSql.AppendLine($") AS DR ON DR.PRJ_NAME = asf.PRJ_NAME and dr.LAYER_NAME = asf.LAYER_NAME {CrLf}");
                }
                else
                {
                    lSql.AppendLine($"LEFT JOIN[ASS_FILE] asf (nolock) on asf.PRJ_NAME = p.PRJ_NAME and asf.LAYER_NAME = p.LAYER_NAME AND asf.VERSION = p.VERSION AND asf.ITERATION = p.ITERATION {CrLf}");
                }

                lSql.AppendLine($"WHERE p.[guid] in ( {CrLf}");
                lSql.AppendLine($"SELECT Ancestor_Guid FROM PART_Ancestor (nolock) INNER JOIN (SELECT {CrLf}");
                lSql.AppendLine($"p.GUID{CrLf}");
                lSql.AppendLine($",p.PRJ_NAME as ProjectName{CrLf}");
                lSql.AppendLine($",p.VERSION as PartVersion{CrLf}");
                lSql.AppendLine($",p.ITERATION as PartIteration{CrLf}");
                lSql.AppendLine($",p.CREATED_BY as PartCreatedBy{CrLf}");
                lSql.AppendLine($",p.CREATED_ON as PartCreatedOn{CrLf}");
                lSql.AppendLine($",p.ALTERNATIVE_DESIGN__REF as PartAlternativeDesignRef{CrLf}");
                lSql.AppendLine($"," + PartWeight.DbField("p", false) + $" as PartWeight{CrLf}");
                lSql.AppendLine($",p.EXPORT_CAM, p.IS_CONFIGURABLE, p.IS_CIRCLE_PART, p.IS_ROUND_TUBE_WITH_CIRCULAR_SECTION, p.IS_ROUND_BAR{CrLf}");
                lSql.AppendLine($",p.IS_REMARKABLE, p.REMARKABLE_PART_TYPE{CrLf}");
                lSql.AppendLine($",p.EXPORT_CFAO, p.[IS_RESULTING], p.IS_REJECT, p.IS_REUSE, p.IS_BOUGHT, p.NonMetalQty, p.Matiere{CrLf}");
                if (checkQuantity)
                {
                    lSql.AppendLine($",p.QUANTITY as PartQuantity{CrLf}");
                }
                else
                {
                    lSql.AppendLine($",0 as PartQuantity{CrLf}");
                }
                if (productManagement)
                {
                    lSql.AppendLine($",p.PRODUCT_REF as ProductRef{CrLf}");
                    lSql.AppendLine($",p.PRODUCT_QTY as ProductQty{CrLf}");
                }
                lSql.AppendLine($" FROM PRIROBEX.dbo.PART p (nolock) INNER JOIN PRIROBEX.dbo.PART_FACE pf (nolock) on p.GUID = pf.GUID{CrLf}");
                lSql.AppendLine($"   ) prt on prt.GUID = ANCESTOR_GUID{CrLf}");
                lSql.AppendLine($"WHERE (DEFINITION = '') OR (DEFINITION is null) OR (DEFINITION = '{ContractElementDefCollection.HmCurrPara}') OR (DEFINITION = '{Constants.FtRectTub}')");
                lSql.AppendLine($")");

                if (bradavanElement.HasAssemblyGuid)
                {
                    lSql.AppendLine($"AND p.PRJ_NAME = DR.PRJ_NAME {CrLf}");
                }

                if (checkQuantity)
                {
                    lSql.AppendLine($"AND p.QUANTITY > ( {CrLf}");
                    lSql.AppendLine($"    SELECT COUNT(*) FROM [dbo].[ASS_DATA] ad (nolock) WHERE ad.GUID = p.[GUID] {CrLf}");
                    if (bradavanElement.HasAssemblyGuid)
                    {
                        lSql.AppendLine($"    AND ad.PRJ_NAME = DR.PRJ_NAME {CrLf}");
                    }
                    lSql.AppendLine($") {CrLf}");
                }

                // Passing true makes sConditionForElementCollection produce the subassembly-level
                // conditions.
                lSql.AppendLine(sConditionForElementCollection(bradavanElement, true));
            }

            #endregion

            #region ---------- Assembly ----------

            // Trimming removes the line breaks, so an empty builder, meaning neither block was
            // added, is detected and no query is sent.
            string sql = lSql.ToString().Trim();
            if (sql != string.Empty)
            {
                // This query runs on ConnexionManager.Default, while the other two methods use
                // PlmMain.
                var lCmd = ConnexionManager.Default.GetCommand(sql);
                // Raises the command timeout to 120 seconds to allow for the nested ancestor and
                // assembly joins.
                lCmd.CommandTimeout = 120;
                return ConnexionManager.Default.GetReader(lCmd);
            }
            else
            {
                // Callers receive null rather than an empty reader when the collection requests
                // neither parts nor subassemblies.
                return null;
            }

            #endregion
        }
    }
}

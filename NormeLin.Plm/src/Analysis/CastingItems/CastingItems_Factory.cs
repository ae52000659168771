/*
 * Builds and runs a SQL Server batch that loads part casting rows from SP_PRT into the temporary
 * table #CastingItemTable and returns them as a CastingItems_Table. GetSqlCommandText assembles
 * the batch. It drops the temp table, fills it with SELECT INTO using joins and filters chosen by
 * the analysis filter, then selects from it with a caller-supplied trailing clause and drops it
 * again. Each public method builds the text, binds the $-prefixed parameters the text uses, and
 * fills an SP_DataTable through the PlmMain connection. Each query stores its data adapter in one
 * static field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ValvoNia.Base;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.CastingItems
{
    /// <summary>
    /// Stateless apart from the shared adapter field, so both queries go through the same static
    /// connection manager and overwrite the same adapter.
    /// </summary>
    public static class CastingItems_Factory
    {
        // Another version's name of the item's document-number column, which 053's analysis stock-tracking screen looks for in its grid; no query here gives it.
        public static string TRI_DOC_NUMFieldName => throw new NotSupportedException("CastingItems_Factory.TRI_DOC_NUMFieldName: no query here gives this column");
        #region Private fields ...............................................

        /// <summary>
        /// Holds the adapter returned by the most recent fill; each public call replaces it, and it
        /// is shared by every caller of the class.
        /// </summary>
        private static DbDataAdapter _dad;

        #endregion


        #region Construction / Initialisation ................................


        /// <summary>
        /// Returns the full batch as one string. The direction text is pasted verbatim after the
        /// final SELECT from the temp table, so it acts as that statement's WHERE or ORDER clause.
        /// cpyId only decides whether site filtering stays on, and itemFilter chooses the join
        /// chain and the id list parameter.
        /// </summary>
        private static string GetSqlCommandText(string direction, string cstNam, string cstSup, int cpyId = -1, bool filterBySite = false, ProjectAnalysisFilter? itemFilter = null, bool emptySupAuthorized = false)
        {
            // Maps each supported filter to the id column compared against the split id list. The
            // map is built only when a filter is passed, and the WHERE branches below read it only
            // in that case.
            Dictionary<ProjectAnalysisFilter, string> dico = null;
            if (itemFilter != null)
            {
                dico = new Dictionary<ProjectAnalysisFilter, string>();
                dico.Add(ProjectAnalysisFilter.Contract, "CtrId");
                dico.Add(ProjectAnalysisFilter.Project, "PrjId");
                dico.Add(ProjectAnalysisFilter.Drawing, "DrwId");
                dico.Add(ProjectAnalysisFilter.Assembly, "AssId");
                dico.Add(ProjectAnalysisFilter.Part, "Id");
                dico.Add(ProjectAnalysisFilter.Fabjob, "FabId");
                dico.Add(ProjectAnalysisFilter.Phase, "CycleId");
                dico.Add(ProjectAnalysisFilter.Job, "JobId");

                // Any filter value outside these eight keys is rejected before any SQL is built.
                if (!dico.ContainsKey((ProjectAnalysisFilter)itemFilter))
                {
                    throw new ArgumentOutOfRangeException($"Erreur 67298 combinaison filtre et tableau de parts non pris en compte");
                }

            }

            if (!string.IsNullOrWhiteSpace(direction))
            {
                if (itemFilter == null)
                {
                    if (direction.ToUpperInvariant().Contains("DrwId")) itemFilter = ProjectAnalysisFilter.Drawing;
                    else if(direction.ToUpperInvariant().Contains("AssId")) itemFilter = ProjectAnalysisFilter.Assembly;
                    else if(direction.ToUpperInvariant().Contains("FabId")) itemFilter = ProjectAnalysisFilter.Fabjob;
                }
            }

            string supOptStr = String.Empty;
            // The extra name test is added only when both name and sup are non-null, matching the
            // check that binds $CstNam and $CstSup in the public methods.
            if (cstNam != null && cstSup != null)
            {
                supOptStr += "\r\n";
                // Compares the name case-insensitively. For example, 'abc' matches a stored 'ABC'.
                supOptStr += "     AND UPPER(SP_PRT.PartCstName) = UPPER($CstNam)";

                // With emptySupAuthorized, an OR on the sup column is appended inside the same
                // parenthesised group that the caller wraps around this text.
                if (emptySupAuthorized) supOptStr += " \r\nOR UPPER(SP_PRT.PartCstSup) = UPPER($CstSup)";

                supOptStr += " \r\n";

            }

            // Ici on conserve le Where d'origine mais on efface les condtions dont on a pas besoin 
            filterBySite &= cpyId > 0;


            // Requete   globale      
            string sql = "";
            // SELECT INTO fails if the table already exists, so any temp table left on the same
            // session is dropped first.
            sql += "IF OBJECT_ID('tempdb..#CastingItemTable') IS NOT NULL DROP TABLE #CastingItemTable ;" + Environment.NewLine;
            sql += "  " + Environment.NewLine;
            sql += "SELECT \r\n";
            sql += "SP_PRT.PartId AS Id,    \r\n";
            sql += "SP_PRT.PartCopyId AS CopyID,  \r\n";
            sql += "SP_PRT.[PartDate] AS [Date],     \r\n\n";
            sql += "SP_PRT.PartCstName ,   \r\n";
            sql += "SP_PRT.PartCstSup  ,   \r\n\n";
            sql += "SP_PRT.PartPositioningMode   ,   \r\n";
            sql += "SP_PRT.PartRabGalv, \r\n";
            sql += "SP_PRT.PrtRmkA , \r\n";
            sql += "SP_PRT.PrtRmkB , \r\n";
            sql += "SP_PRT.PrtRmkC , \r\n";
            sql += "SP_PRT.PartUsrMark , \r\n\r\n";

            // The value is 1 when a row exists in the assembly–part link table for the same part
            // and copy. Under the Drawing and Assembly inner join it is therefore always 1.
            sql += "CASE WHEN SP_AssPart.PartId IS NULL THEN  0  ELSE 1 END AS BelongAssembly , \r\n"; ;
            // Placeholder column so the result shape carries OptimisationMode.
            sql += "NULL AS OptimisationMode , \r\n";

            // Takes the upper 32 bits of PartKey. For example, PartKey 4294967301 (2^32 + 5) gives
            // ItemId 1. The final SELECT adds [ItemId] under the same condition, and the two must
            // stay in step.
            if (itemFilter != null) sql += "PartKey >> 32 AS ItemId, \r\n";

            sql += "SP_PRT.PartCstQua      AS Qua,\r\n";
            sql += "SP_PRT.PartCstNam      AS Nam,\r\n";
            sql += "SP_PRT.PartCstSup      AS Sup,\r\n";
            sql += "SP_PRT.PartCstLgt      AS Lgt,\r\n";
            sql += "SP_PRT.PartCstPgt      AS Pgt,\r\n";
            sql += "SP_PRT.PartCstMasse    AS Masse,\r\n";
            sql += "SP_PRT.PartCstVal      AS Val,\r\n";
            sql += "SP_PRT.PartCstAgr      AS [Size],\r\n";
            sql += "SP_PRT.PartCstPrice    AS Prix,\r\n";
            sql += "SP_PRT.PartCstTotPrice AS PrixT,\r\n\n";
            sql += "SP_PRT.PartDorrevikNam , \r\n";
            sql += "SP_PRT.PartDorrevikSup , \r\n";
            sql += "SP_PRT.PartDorrevikLgt , \r\n";
            sql += "SP_PRT.PartDorrevikPgt , \r\n";
            sql += "SP_PRT.PartDorrevikAgr , \r\n\n";
            sql += "SP_PRT.PartTolLng , \r\n";
            sql += "SP_PRT.PartTolPerc , \r\n";
            sql += "SP_PRT.PartTolNb , \r\n";
            sql += "SP_PRT.PartRealNb , \r\n\n";
            sql += "SP_PRT.PartCount   AS NbTot,\r\n";
            sql += "SP_PRT.PartFabCount AS NbFab, \r\n";
            sql += "SP_PRT.PartNomCount AS NbNom, \r\n";
            sql += "SP_PRT.PartKey,\r\n";
            sql += "SP_PRT.PartCodeKey, \r\n";
            sql += "SP_PRT.PartUserId   AS PartUserId ,\r\n";
            sql += "SP_PRT.SpecCode   AS SpecCode ,\r\n";
            // These optional columns must be added under exactly the same Param flags as in the
            // final SELECT, or it would name columns the temp table lacks.
            if (Param.GestionGuid)
            {
                sql += "SP_PRT.PartGuId   AS PartGuId , \r\n";
                if (Param.bPreAssemblage) sql += "SP_PRT.PartAssemblyCode   AS PartAssemblyCode ,  ";
            }
            // Frozen is the last column and has no trailing comma. The optional site columns that
            // follow therefore start with their own comma.
            sql += "SP_PRT.PartFrozen AS Frozen  \r\n";

            if (filterBySite) sql += " ,F.FabId, F.FabMod \r\n";

            sql += "into #CastingItemTable \r\n";
            sql += "  ";
            // Keeps only parts that have a file-reference row with these fixed type values for the
            // same copy.
            sql += "FROM SP_PRT inner join SP_MAP_FILE_REF on SP_MAP_FILE_REF.MapFileId = SP_PRT.PartId and MapFileType = 6 and MapFolderType = 3 and MapCopyId = PartCopyId \r\n";


            // Drawing and Assembly need an inner join so only parts placed in an assembly remain.
            // Other filters use a left join and keep parts with no assembly.
            sql += $"{(itemFilter == ProjectAnalysisFilter.Drawing || itemFilter == ProjectAnalysisFilter.Assembly ? "INNER JOIN" : "LEFT JOIN")} SP_TB_ASS_PART_PRT AS SP_AssPart on SP_AssPart.PartId = SP_PRT.Partid and SP_AssPart.CopyId = SP_PRT.PartCopyId \r\n";

            // Walks assembly → drawing → index → project → contract, keeping valid drawings whose
            // filter column is in the $NestBarIDs list. The contract must also be at the version
            // returned by dbo.FctCTRVersion.
            if (itemFilter == ProjectAnalysisFilter.Drawing || itemFilter == ProjectAnalysisFilter.Assembly)
            {
                sql += $"INNER JOIN SP_TB_ASS_ASS_ASS AS SP_AssAss on  SP_AssAss.AssId = SP_AssPart.AssId AND SP_AssAss.CopyId = SP_AssPart.CopyId INNER JOIN SP_ACT_DRW AS SP_DRW on SP_DRW.CopyId = SP_AssAss.CopyId and SP_DRW.DrwId = SP_AssAss.DrwId \r\n";
                sql += $"   INNER JOIN SP_ACT_IND on SP_ACT_IND.CopyId = SP_DRW.CopyId AND SP_ACT_IND.IndId = SP_DRW.IndId  \r\n";
                sql += $"   INNER JOIN SP_ACT_PRJ on SP_ACT_PRJ.CopyId = SP_ACT_IND.CopyId AND SP_ACT_PRJ.PrjId = SP_ACT_IND.PrjId  \r\n";
                sql += $"   INNER JOIN SP_ACT_CTR on SP_ACT_CTR.CopyId = SP_ACT_PRJ.CopyId AND SP_ACT_CTR.CtrId = SP_ACT_PRJ.CtrId  \r\n";

                sql += $"WHERE SP_DRW.DrwValid = 1  \r\n";
                sql += $"   AND {dico[(ProjectAnalysisFilter)itemFilter]} in (Select * from STRING_SPLIT_INT($NestBarIDs,',')) \r\n";


                sql += " AND dbo.FctCTRVersion (SP_ACT_CTR.CtrId) = (SP_ACT_CTR.CtrVersion)  \r\n";


            }
            else if (itemFilter == ProjectAnalysisFilter.Phase || itemFilter == ProjectAnalysisFilter.Job)
            {
                // Phase and Job filter on their id column against the $CutBarIDs list. Phase also
                // requires CycleStatus below 7.
                sql += $"WHERE FileType = 121 AND FolderType = 13  \r\n";
                sql += $"   AND {dico[(ProjectAnalysisFilter)itemFilter]}   in (Select * from STRING_SPLIT_INT($CutBarIDs,',')) \r\n";

                if (itemFilter == ProjectAnalysisFilter.Phase)
                    sql += $"   AND SP_TB_TUBCUT_CYC.CycleStatus < 7 \r\n";
               }

            // The group passes every row when $CstNam is null. Otherwise it requires an exact name
            // match plus the optional case-insensitive tests built above.
            sql += $" and ( ( SP_PRT.PartCstName = $CstNam {supOptStr}) or $CstNam is null)  \r\n";
            // Every row is restricted to the requested copy.
            sql += $"  AND SP_PRT.PartCopyId = $CopyID   and SP_PRT.PartCopyId is not null \r\n";
            if (filterBySite) sql += "\r\n AND F.FabId = $FabId " + " AND F.FabMod = 0" + " \r\n";
            sql += "  \r\n";
            sql += " \r\n";
            sql += "  \r\n";
            sql += "  \r\n";



            // Reads back from the temp table by the aliases given in the insert; this column order
            // is the one the returned table sees.
            sql += "SELECT Id, CopyID  ,[Date],  PartCstName, PartCstSup, Qua , Nam, Sup   , Lgt   , Pgt   , Masse, Val , [Size], Prix, PrixT, \r\n";
            sql += "PartDorrevikNam,  PartDorrevikSup, PartDorrevikLgt,  PartDorrevikPgt , PartDorrevikAgr, PartTolLng, PartTolPerc,PartTolNb,PartRealNb,NbTot, NbFab,NbNom    , PartKey ,PartCodeKey, PartRabGalv, PartPositioningMode  , PartUsrMark, PrtRmkA, PrtRmkB, PrtRmkC, \r\n";
            sql += "PartUserId ,  SpecCode ,  \r\n";
            if (Param.GestionGuid)
            {
                sql += "PartGuId , \r\n";
                if (Param.bPreAssemblage) sql += "PartAssemblyCode ,  " ;
            }
            sql += "BelongAssembly, OptimisationMode , \n";

            // Mirrors the conditional ItemId column of the insert.
            if (itemFilter != null) sql += "[ItemId], \r\n";
            sql += "Frozen  \r\n";
            if (filterBySite) sql += " , FabId, FabMod \r\n";
            sql += "FROM #CastingItemTable \r\n";
            // GetByCstNamAndCstSup passes an empty string here, so all rows come back.
            // GetByAnalysisItemId passes a WHERE clause.
            sql += "" + direction + " \r\n";
            sql += " \r\n";
            // Drops the temp table so the next batch on this session starts clean.
            sql += "IF OBJECT_ID('tempdb..#CastingItemTable') IS NOT NULL DROP TABLE #CastingItemTable ;" + Environment.NewLine;

            return sql;
        }





        /// <summary>
        /// Génère l'ensemble de la table des casting lineaire trié par final. 
        /// </summary>
        /// <returns>A filled CastingItems_Table</returns>
        public static CastingItems_Table GetByCstNamAndCstSup(int cpyId, string cstNam, string cstSup, bool emptySupAuthorized = false )
        {
            // The empty direction leaves the final SELECT unfiltered. Site filtering is requested,
            // and no item filter is set, so neither id-list branch runs.
            var sqlText = string.Empty;
            sqlText = GetSqlCommandText(sqlText, cstNam, cstSup, cpyId, true, null, emptySupAuthorized);

            var dbc = ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlText);
            ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "CopyID", DbType.Int32, cpyId);
            // Binds the name parameters under the same both-non-null rule used when the name
            // conditions were built.
            if (cstNam != null && cstSup != null)
            {
                ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "CstNam", DbType.String, cstNam);
                ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "CstSup", DbType.String, cstSup);
            }
            SP_DataTable outTable = null;
            // Fills outTable through the ref argument and keeps the returned adapter in the shared
            // field.
            _dad = ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbc, ref outTable, false);
            return new CastingItems_Table(outTable);
        }

        /// <summary>
        /// Retourne le tableau des #CastingItemTable filtré par param
        /// </summary>
        public static CastingItems_Table GetByAnalysisItemId(int cpyId, ProjectAnalysisFilter itemFilter, int[] itemIds, string cstNam = null, string cstSup = null, bool emptySupAuthorized = false)
        {
            // Starting with WHERE 1=1 lets the optional name/sup test be appended with AND. That
            // test needs both values to be non-blank, while the binding below only needs them
            // non-null.
            var sqlText = "WHERE 1=1 ";
            if (!string.IsNullOrWhiteSpace(cstNam) && !string.IsNullOrWhiteSpace(cstSup)) sqlText += " AND PartCstName = $CstNam AND PartCstSup = $CstSup";
            sqlText = GetSqlCommandText(sqlText, cstNam, cstSup, cpyId, true, itemFilter, emptySupAuthorized);
            var dbc = ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlText);
            ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "CopyID", DbType.Int32, cpyId);
            ((NormeLin.ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbc, "NestBarIDs", itemIds);
            if (cstNam != null && cstSup != null)
            {
                ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).AddStringParameter(dbc, "CstNam", cstNam);
                ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).AddStringParameter(dbc, "CstSup", cstSup);
            }
            SP_DataTable outTable = null;
            // Like the other query, this replaces the shared adapter with the one for this result.
            _dad = ((NormeLin.ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbc, ref outTable, false);
            return new CastingItems_Table(outTable);
        }

        #endregion
    }
}

/*
 * Builds and runs the SQL reads behind component and project-part lookups, and composes the text
 * logged for a component search. manageComponentSearchComment and getProjectDrawing test the same
 * ComponentSearchCriteria fields under the same conditions: the first appends log lines and the
 * second binds the matching named parameters to a query the caller supplies. GetProjectDrawingQWS
 * and GetProjectParts build their own SQL text with StringBuilder. Each of the three query methods
 * stores the adapter it gets in the shared static _dataAdapter, so every call replaces the adapter
 * kept by the call before it. The two public methods log any exception and return null instead of
 * throwing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Base.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// Appends tab-delimited lines to the three caller-owned log strings, one group for each
        /// active criterion; nothing is cleared, so repeated calls keep adding to the same strings.
        /// </summary>
        private static void manageComponentSearchComment(ComponentSearchCriteria filter, ref string logSql, ref string logQuery, ref string logError)
        {
            // Only Contains mode gives a label; in any other mode commentName stays empty, so each
            // logQuery line ends with " --> " followed directly by the tab.
            string commentName = "";
            if (filter.SearchMode == ComponentSearchMode.Contains)
                commentName = "la description";
            // IsNullOrWhiteSpace means a name made only of spaces adds no log lines;
            // getProjectDrawing uses the same test to decide whether to bind the matching
            // parameter.
            if (!string.IsNullOrWhiteSpace(filter.TreatmentName))
            {
                logSql += "\t" + "Intégration du traitement de surface CONTENANT" + "\t" + System.Environment.NewLine;
                logQuery += "\t" + "Traitement de surface" + " --> " + commentName + "\t" + System.Environment.NewLine;
                logError += "\t" + "Traitement de surface" + "\t" + System.Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(filter.MaterialName))
            {
                logSql += "\t" + "Intégration de la matière CONTENANT" + "\t" + System.Environment.NewLine;
                logQuery += "\t" + "Matière" + " --> " + commentName + "\t" + System.Environment.NewLine;
                logError += "\t" + "Matière" + "\t" + System.Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(filter.PaintingName))
            {
                logSql += "\t" + "Intégration de la peinture CONTENANT" + "\t" + System.Environment.NewLine;
                logQuery += "\t" + "Peinture" + " --> " + commentName + "\t" + System.Environment.NewLine;
                logError += "\t" + "Peinture" + "\t" + System.Environment.NewLine;
            }
            // This uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so a comment made only of
            // spaces passes; getProjectDrawing applies the same two conditions before binding
            // @CommentPattern.
            if (!string.IsNullOrEmpty(filter.Comment))
            {
                // With ComponentCommentSearch.None no comment field is selected, and nothing is
                // logged for the comment even when text is present.
                if (filter.CommentSearch != ComponentCommentSearch.None)
                {
                    List<string> matchingComments = new List<string>();
                    // CommentSearch is tested as a set of flags, and each flag that is set adds
                    // one logSql line and one quoted label. The Contains branch tests Description
                    // and Comment1 to Comment3; the branch below also tests Comment4.
                    if (filter.SearchMode == ComponentSearchMode.Contains)
                    {
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Description))
                        {
                            logSql += "\t" + "Intégration du commentaire description CONTENANT " + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Description\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment1))
                        {
                            logSql += "\t" + "Intégration du commentaire 1 CONTENANT " + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 1\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment2))
                        {
                            logSql += "\t" + "Intégration du commentaire 2 CONTENANT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 2\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment3))
                        {
                            logSql += "\t" + "Intégration du commentaire 3 CONTENANT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 3\"");
                        }
                    }
                    else
                    {
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Description))
                        {
                            logSql += "\t" + "Intégration du commentaire description EXACTEMENT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Description\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment1))
                        {
                            logSql += "\t" + "Intégration du commentaire 1 EXACTEMENT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 1\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment2))
                        {
                            logSql += "\t" + "Intégration du commentaire 2 EXACTEMENT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 2\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment3))
                        {
                            logSql += "\t" + "Intégration du commentaire 3 EXACTEMENT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 3\"");
                        }
                        if (filter.CommentSearch.HasFlag(ComponentCommentSearch.Comment4))
                        {
                            logSql += "\t" + "Intégration du commentaire 4 EXACTEMENT" + "\t" + System.Environment.NewLine;
                            matchingComments.Add("\"Commentaire 4\"");
                        }
                    }
                    // The labels are joined with " ou ". For example, with Description and
                    // Comment2 set, the line reads "Chaîne de recherche absente du champ
                    // "Description" ou "Commentaire 2"". If no tested flag is set, no error line
                    // is added.
                    if (matchingComments != null && matchingComments.Count > 0)
                    {
                        logError += "\t" + "Chaîne de recherche absente du champ "
                            + string.Join(" ou ", matchingComments) + "\t" + System.Environment.NewLine;
                    }
                }
            }
        }

        private static DataTable getProjectDrawing(int comId, string query, ComponentSearchCriteria filter)
        {
            if (!string.IsNullOrWhiteSpace(query))
            {

                // The pattern from GetSearchPattern becomes the value of @Search after the
                // optional exact-mode rewrite below.
                string searchPattern = filter.GetSearchPattern();
                // Exact mode rewrites the pattern, not the SQL text: unless the pattern is the
                // bare "%" (match all), every % is removed, [ becomes [[] and _ becomes [_]. For
                // example, "a[b_c" becomes "a[[]b[_]c".
                if (filter.ExactSearch && searchPattern != "%")
                {
                    searchPattern = searchPattern.Replace("%", string.Empty);
                    searchPattern = searchPattern.Replace("[", "[[]");
                    searchPattern = searchPattern.Replace("_", "[_]");
                }

                // The query is trimmed with the ToTrim extension before the command is created.
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query.ToTrim());
                ConnexionManager.PlmMain.AddStringParameter(cmd, "@Search", searchPattern);
                // @ESC is bound only in exact mode, so the caller's query has this parameter only
                // when ExactSearch is true.
                if (filter.ExactSearch)
                {
                    ConnexionManager.PlmMain.AddStringParameter(cmd, "@ESC", "!");
                }

                // These conditions mirror manageComponentSearchComment, so each criterion that
                // appears in the log also has its parameter bound; changing one method without the
                // other puts them out of step.
                if (!string.IsNullOrWhiteSpace(filter.TreatmentName))
                {
                    ConnexionManager.PlmMain.AddStringParameter(cmd, "@TreatmentName", filter.GetTreatmentNamePattern());
                }

                if (!string.IsNullOrWhiteSpace(filter.MaterialName))
                {
                    ConnexionManager.PlmMain.AddStringParameter(cmd, "@MaterialName", filter.GetMaterialNamePattern());
                }

                if (!string.IsNullOrWhiteSpace(filter.PaintingName))
                {
                    ConnexionManager.PlmMain.AddStringParameter(cmd, "@PaintingName", filter.GetPaintingNamePattern());
                }

                // @CommentPattern needs both a non-empty Comment and a CommentSearch other than
                // None, the same pair of conditions the logging method uses.
                if (!string.IsNullOrEmpty(filter.Comment))
                {
                    if (filter.CommentSearch != ComponentCommentSearch.None)
                    {
                        ConnexionManager.PlmMain.AddStringParameter(cmd, "@CommentPattern", filter.GetCommentPattern());
                    }
                }

                SP_DataTable dtbl = null;
                // @comId is bound on every call, whatever the filter holds.
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@comId", comId);

                // ADO.NET counts CommandTimeout in seconds, so this query may run for up to 200
                // seconds before it is cancelled.
                cmd.CommandTimeout = 200;

                // dtbl is filled through the ref argument. The adapter returned is kept in the
                // shared _dataAdapter and replaces whatever an earlier call stored there.
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtbl, false);
                return dtbl;
            }
            return null;
        }

        /// <summary>
        /// Builds a fixed query for component part data, binds the id set as a list parameter, and
        /// returns the filled table, or null after logging if anything throws.
        /// </summary>
        public static SP_DataTable GetProjectDrawingQWS(HashSet<int> bradavanComId)
        {
            try
            {
                DbCommand cmd = null;
                SP_DataTable dtbl = null;

                var sqlquery = new StringBuilder();
                // SET NOCOUNT ON stops SQL Server from sending row-count messages ahead of the
                // result set.
                sqlquery.AppendLine("	SET NOCOUNT ON;");
                sqlquery.AppendLine(" ");
                sqlquery.AppendLine("	Select DISTINCT idc.IDCOMPOSANT as IDCOMPOSANT, ");
                sqlquery.AppendLine("	TITCO as PARTNUMBER, ");
                sqlquery.AppendLine("	REVCO as PARTREVISION, ");
                sqlquery.AppendLine("	DESCO as PARTL1NU, ");
                // The WEIGHT column expression comes from PartWeight.DbField, given the column
                // name "valprecisionkg" and false.
                sqlquery.AppendLine($"	{PartWeight.DbField("valprecisionkg", false)} as WEIGHT, ");
                sqlquery.AppendLine("	vctcommentaire1 as L2NU, "); //comment 1
                sqlquery.AppendLine("	vctcommentaire2 as L3NU, "); //comment 2
                sqlquery.AppendLine("	vctcommentaire3 as L4NU, "); //comment 3
                // Each code lookup yields '' when the group's id is 0 or no row matches; for
                // example, IDMatProduit = 0 makes MATCC ''. The same holds for SURTKY and TEMPCY
                // below.
                sqlquery.AppendLine("	COALESCE((SELECT TOP 1 vctcode FROM OL_Matiere WHERE IDMATIERE = G.IDMatProduit AND G.IDMatProduit != 0), \'\') as MATCC, ");
                sqlquery.AppendLine("	COALESCE((SELECT TOP 1 vctcode FROM OL_Traitement WHERE IDTRAITEMENT = G.IDTraProduit AND G.IDTraProduit != 0), \'\') as SURTKY, ");
                sqlquery.AppendLine("	COALESCE((SELECT TOP 1 vctcode FROM OL_Peinture WHERE IDPEINTURE = G.IDPeinProduit AND G.IDPeinProduit != 0), \'\') as TEMPCY ");
                sqlquery.AppendLine("	FROM OL_Composant as COM ");
                sqlquery.AppendLine("	inner join OL_IDCOMPOSANT as IDC on COM.IDCOMPOSANT = IDC.IDCOMPOSANT ");
                sqlquery.AppendLine("	inner join OL_Concept as CON on IDC.IDCONCEPT = CON.IDCONCEPT ");
                sqlquery.AppendLine("	inner join OL_CPT_Produit as PROD on CON.IDCONCEPT = PROD.IDCONCEPT ");
                // The join chain runs COM to IDC to CON to PROD to G, and DISTINCT merges rows
                // that the joins make identical in every selected column.
                sqlquery.AppendLine("	inner join OL_Groupe  as G on PROD.IDENS = G.IDGroupe ");
                string sql = sqlquery.ToString();

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // The whole HashSet is bound as the single list parameter @comIdIn.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@comIdIn", bradavanComId);

                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtbl, false, false);
                return dtbl;
            }
            catch (System.Exception ex)
            {
                // The exception is logged and null is returned, so callers must test for null
                // rather than catch.
                Log.WriteLog(ex, "Echec validateTypeOnInsertTransformation", "", false);
                return null;
            }
        }

        /// <summary>
        /// Lists the parts whose IDCOMPARENT equals comId, for company 1 or the current company.
        /// The flags change the columns and the FROM clause; the result is null on any exception.
        /// </summary>
        public static SP_DataTable GetProjectParts(int comId, bool readGuid = false, bool onlyAssemblyInfo = false)
        {
            try
            {
                SP_DataTable dtbl = null;
                var sqlquery = new StringBuilder();

                // In assembly-only mode idcomposant is the constant 0 and the FROM clause below
                // starts at OL_CONCEPT, so DISTINCT merges rows that would differ only by
                // component.
                if (!onlyAssemblyInfo)
                {
                    sqlquery.AppendLine(" Select DISTINCT  IDC.idcomposant,");
                }
                else
                { 
                    sqlquery.AppendLine(" Select Distinct 0 as idcomposant,");
                }
                sqlquery.AppendLine("  CONCEPT.IDCONCEPT AS IDConcept,  ");
                sqlquery.AppendLine("  CONCEPT.IDGROUPE as idgroupe, ");
                sqlquery.AppendLine(" titco AS PARTNUMBER, ");
                sqlquery.AppendLine(" REVCO AS PARTREVISION, ");
                sqlquery.AppendLine(" DESCO AS PARTL1NU, ");
                // WEIGHT falls back in order: valprecisionkg, then the masse of the first matching
                // OL_HIS_Etude row, then 0 when both are null.
                sqlquery.AppendLine(@" COALESCE(valprecisionkg, ( SELECT TOP 1 masse FROM OL_HIS_Etude WHERE IDENS IN ");
                sqlquery.AppendLine(" (SELECT TOP 1 IDEtude FROM  OL_Etude as e  inner join OL_Groupe  as G2 on e.IDGROUPEETU = G2.IDGROUPE and e.ideg = g2.IDUTILISAT ");
                sqlquery.AppendLine(" WHERE ideg = 1028 and  e.idgroupeetu = CONCEPT.IDGROUPE )");
                sqlquery.AppendLine(" and ideg = 1025 and valeurvalide = 1),0) as WEIGHT,");

                // With readGuid the result has columns guid1 to guid4; without it, it has the
                // single column GUID1, so readers must expect either shape. The trailing commas
                // are safe because L2NU always follows.
                if (readGuid)
                {
                    sqlquery.AppendLine("	(SELECT top 1 name from OL_HIS_ObjectId_CAD where IDGROUPE = concept.IDGROUPE) as guid1 ,"); //Guid Solid
                    sqlquery.AppendLine("	(SELECT top 1 name from OL_HIS_ObjectIdPrim_CAD where IDGROUPE = concept.IDGROUPE) as guid2 ,"); //Guid prim
                    sqlquery.AppendLine("	(SELECT top 1 name from OL_HIS_ModelId_CAD where IDGROUPE = concept.IDGROUPE) as guid3 ,"); //Guid model
                    sqlquery.AppendLine("	(SELECT top 1 name from OL_HIS_EntityId_CAD where IDGROUPE = concept.IDGROUPE) as guid4 ,");
                }
                else
                {
                    sqlquery.AppendLine("	GUID as GUID1 ,");
                }

                sqlquery.AppendLine(" vctcommentaire1 AS L2NU,");
                sqlquery.AppendLine(" vctcommentaire2 AS L3NU,");
                sqlquery.AppendLine(" vctcommentaire3 AS L4NU,");
                // Each code is found in two steps: first the product id on the concept's group in
                // OL_groupe, then vctcode in the matching table, with '' when nothing is found.
                sqlquery.AppendLine(" COALESCE ((Select TOP 1 vctcode from OL_Matiere where idmatiere =  ");
                sqlquery.AppendLine(" (Select TOP 1 idmatProduit from OL_groupe where idgroupe = concept.IDGROUPE)");
                sqlquery.AppendLine(" ),'') as MATCC,");
                sqlquery.AppendLine(" COALESCE ((Select TOP 1 vctcode from OL_Traitement where idtraitement =  ");
                sqlquery.AppendLine(" (Select TOP 1 idTraProduit from OL_groupe where idgroupe = concept.IDGROUPE)");
                sqlquery.AppendLine(" ),'') as SURTKY,");
                sqlquery.AppendLine(" COALESCE ((Select TOP 1 vctcode from OL_Peinture where idpeinture = ");
                sqlquery.AppendLine(" (Select TOP 1 idPeinProduit from OL_groupe where idgroupe = concept.IDGROUPE)");
                // TEMPCY has no trailing comma because each extra column appended after it begins
                // with its own comma. Those columns fall back to '-1', and Revision is converted
                // to int, so a missing revision reads as -1.
                sqlquery.AppendLine(" ),'') as TEMPCY");

                //Revisions
                sqlquery.AppendLine(",	(select DISTINCT CONVERT(int,COALESCE((select top 1 VCTValeurDEG from OL_HIS_DEG where VCTValeurDEG is not null and IDDEG in (1026, 1027) and IDEg= o.IDGROUPE AND valeurvalide = 1 order by idDEG, IdColDeg, rowid desc),'-1')) from OL_CPT_Produit as o where o.IdConcept = concept.IDCONCEPT) as Revision");

                //Nomenclature
                sqlquery.AppendLine(",	(select DISTINCT COALESCE((select top 1 title_code from OL_HIS_Drawing_Title where IDENS =  o.IDGROUPE AND valeurvalide = 1 order by IDENS, rowid desc),'-1') from OL_CPT_Produit as o where o.IdConcept = concept.IDCONCEPT) as Nomenclature");

                //Ouvrant
                sqlquery.AppendLine(",	(select DISTINCT COALESCE((select top 1 vctValeurDEG from OL_Hist_DEG where IDDeg = 1666 AND IDDEG in (1666) and IDEg= o.IDGROUPE AND valeurvalide = 1 order by idDEG, IdColDeg, rowid desc),'-1') from OL_CPT_Produit as o where o.IdConcept = concept.IDCONCEPT) as Ouvrant");

                //Date creation
                sqlquery.AppendLine(",	(select DISTINCT COALESCE((select top 1 vctValeurDEG from OL_Hist_DEG where IDDeg = 1028 AND IDDEG in (1028) and IDEg= o.IDGROUPE AND valeurvalide = 1 order by idDEG, IdColDeg, rowid desc),'-1') from OL_CPT_Produit as o where o.IdConcept = concept.IDCONCEPT) as Datecreation");

                // The FROM clause must match the first select line: component mode joins
                // OL_IDCOMPOSANT and OL_Composant to reach CONCEPT, while assembly-only mode reads
                // CONCEPT directly.
                if (!onlyAssemblyInfo)
                {
                    sqlquery.AppendLine(" FROM OL_IDCOMPOSANT IDC");
                    sqlquery.AppendLine("INNER JOIN OL_Composant COM ON IDC.IDConcept = COM.IDConcept AND IDC.IdElem = COM.IdElem");
                    sqlquery.AppendLine("INNER JOIN OL_CONCEPT CONCEPT on COM.IDCONCEPT = CONCEPT.IDCONCEPT");
                }
                else
                {
                    sqlquery.AppendLine(@" FROM OL_CONCEPT CONCEPT ");
                }
                // Both modes share these two joins, from the concept to its product rows and from
                // the product's IDENS to a group.
                sqlquery.AppendLine("INNER JOIN OL_CPT_Produit PROD ON CONCEPT.IDCONCEPT = PROD.IDConcept");

                sqlquery.AppendLine("INNER JOIN OL_Groupe  as G2 on prod.IDENS = G2.IDGroupe");

                // The readGuid join goes through COM.IDELEM, and COM is joined only in component
                // mode.
                if (readGuid)
                {
                    sqlquery.AppendLine("INNER JOIN OL_IDELEMENT IDE ON COM.IDELEM = IDE.IDELEMENT");
                }
                // The parent id and the company are always bound as parameters. The IN list admits
                // rows for company 1 and for the current company.
                sqlquery.AppendLine(" where IDCOMPARENT = @comIdParent");
                sqlquery.AppendLine(@" and idcompany in (1,@comIdcompany)");

                string sqlqueryString = sqlquery.ToString();
                // This method uses ConnexionManager.Default, while the other query methods in this
                // class use PlmMain.
                DbCommand cmd = ConnexionManager.Default.GetCommand(sqlqueryString);

                ConnexionManager.Default.AddIntParameter(cmd, "@comIdParent", comId);
                // CurrentCompany.ID is read when the call runs, so the result depends on whichever
                // company is current at that moment.
                ConnexionManager.Default.AddIntParameter(cmd, "@comIdcompany", CurrentCompany.ID);

                _dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dtbl, false, false);

                return dtbl;
            }
            catch (System.Exception ex)
            {
                // Same handling as GetProjectDrawingQWS: the exception is logged with the same
                // message text and null is returned.
                Log.WriteLog(ex, "Echec validateTypeOnInsertTransformation", "", false);
                return null;
            }
        }
    }
}

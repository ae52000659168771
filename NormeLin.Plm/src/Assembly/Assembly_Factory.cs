/*
 * Builds SQL text for reading assemblies from TAS_ASSEMBLY_ASS, and loads assembly tables through
 * ConnexionManager. Most methods return a string of SQL with ids concatenated or formatted in, and
 * a caller runs it. Several strings drop and recreate a function or procedure, then use it, with
 * GO lines between batches. GO is a client-side batch separator, not T-SQL, so these strings need
 * an executor that splits on it. Param.DrawingStatus and Param.GestionProduit add joins and
 * filters when the text is built, and every loading method writes its adapter into the shared
 * static dataAdapter field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Base.Project;
using NormeLin;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>Key column of the assembly table (GestionT joins its tables on it).</summary>
        public const string KeyName = Assembly_Table.Description.Fields.ASS_ID;

        #region ASSEMBLY

        /// <summary>
        /// GetById, GetAll and GetByProjectId fill this field through ref, and
        /// GetForProjectComposer assigns it. After any of them it holds the adapter of the most
        /// recent load only.
        /// </summary>
        static DbDataAdapter dataAdapter;
        // The drawing id that GetForAssemblyView and SetLevelId keep for the sub-bar check command.
        static int cfs;
        /// <summary>
        /// Requete d'assemblage pour un projet 
        /// mainFields permet de ne pas prendre les colonnes de types qui sont longues et nécessite leur requêtage séparé
        /// </summary>
        /// <param name="comId">Id du projet source</param>        
        /// <param name="mainFields">Conserver la colonne ASS_TYP sans conversion</param>
        public static string sRequeteAssemblyForProject(int comId, bool mainFields = false)
        {
            // comId is written straight into the text, so for comId 42 the query ends with "WHERE
            // TAS_ASSEMBLY_ASS.COM_ID=42".
            string sRequete = 
                       @"SELECT ASS_ID, ASS_NUM, ASS_NAM, 
                                ASS_QTY, ASS_LEN, ASS_WEI, ASS_AREA,
                                ASS_TYP,
                                ASS_ISO, ASS_COD, ASS_LOT,
                                ASS_PPO, ASS_GSU, ASS_PSO, 
                                ASS_PAI, ASS_COM, 
                                ASS_OPTION, 
                                COM_ID, ASS_VERSION FROM TAS_ASSEMBLY_ASS  
                WHERE TAS_ASSEMBLY_ASS.COM_ID=" + comId;
            // Without mainFields, ASS_TYP is cast to VARCHAR(max) so that multi-line type columns
            // read as plain text. The Replace acts on " ASS_TYP," in the text, which occurs only on
            // the separate ASS_TYP column line.
            if (mainFields == false) { sRequete = sRequete.Replace(" ASS_TYP,", " CAST(ASS_TYP AS VARCHAR(max)) as ASS_TYP,"); } //Permet d'éviter le soucis pour les type de champs multi-ligne => rencontré en 14.2 SQL
            // With mainFields true the text is returned untouched, so ASS_TYP comes back in its
            // stored column type.
            return (sRequete);
        }
        /// <summary>
        /// Returns every column for one contract, with no ASS_TYP cast, so type columns come back
        /// in their stored form.
        /// </summary>
        public static string sRequeteAssemblyForContract(int cntId)
        {
          return @"SELECT * FROM TAS_ASSEMBLY_ASS WHERE TAS_ASSEMBLY_ASS.CNT_ID=" + cntId;
        }
        /// <summary>
        /// Requete obtenir la liste des assemblages d'un projet identifié par le nom
        /// </summary>
        public static string sRequeteIdNamForProject(string comNam,string prefix ,string resultColumnName)
        {
            // The project id is looked up by name within CurrentCompany.ID. It is used twice: as
            // {1} inside the function body, and concatenated into the final WHERE.
            int idProject = Project_Factory.GetProjectId(CurrentCompany.ID, comNam);
            string sRequete = "";
            // The script opens with a batch that drops the function named
            // TAS_NESTBAR_PRODUCTION_NBP if one exists, so the CREATE batch that follows can
            // define it again.
            sRequete = sRequete + "IF (object_id('TAS_NESTBAR_PRODUCTION_NBP','TF') is not null)" + Environment.NewLine;
            // The DROP runs whenever the IF matches, so the following CREATE does not find the
            // function already present.
            sRequete = sRequete + "DROP FUNCTION  TAS_NESTBAR_PRODUCTION_NBP;\r\n";
            sRequete = sRequete + "GO" + Environment.NewLine;
            // The function returns the production rows of project {1} that have a matching nesting
            // row. string.Format at the end replaces {1} with idProject.
            sRequete = sRequete + @"CREATE FUNCTION TAS_NESTBAR_PRODUCTION_NBP() 
    RETURNS TABLE 
AS " + Environment.NewLine;
            sRequete = sRequete + @"RETURN(
SELECT TAS_NESTBAR_PRODUCTION_NBP.ASS_ID, TAS_NESTBAR_PRODUCTION_NBP.NBP_ID, TAS_NESTBAR_PRODUCTION_NBP.NES_ID
                                FROM TAS_NESTBAR_PRODUCTION_NBP, TAS_NESTING_NES
                                WHERE TAS_NESTBAR_PRODUCTION_NBP.COM_ID= {1} 
                                AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID) 
GO" + Environment.NewLine;
            // {0} is resultColumnName, inserted verbatim as the first select expression. {2}
            // follows ASS_ID and so acts as its alias: prefix "PID" gives "TAS_ASSEMBLY_ASS.ASS_ID
            // PID".
            sRequete = sRequete + "SELECT {0}, TAS_ASSEMBLY_ASS.ASS_ID {2} FROM TAS_ASSEMBLY_ASS" + Environment.NewLine;

            if (Param.DrawingStatus)
            {
                // The INNER JOIN sits inside the LEFT OUTER JOIN, so only function rows with a
                // nesting attach. Assemblies with none still appear, with nulls. An assembly with
                // several such rows appears once per row.
                sRequete = sRequete + "LEFT OUTER JOIN TAS_NESTBAR_PRODUCTION_NBP() NBP INNER JOIN TAS_NESTING_NES ON TAS_NESTING_NES.NES_ID=NBP.NES_ID" + Environment.NewLine;
                sRequete = sRequete + "ON NBP.ASS_ID=TAS_ASSEMBLY_ASS.ASS_ID" + Environment.NewLine;
            }

            // This WHERE follows the optional join lines, which is why it is appended only after
            // the DrawingStatus block.
            sRequete = sRequete + "WHERE  TAS_ASSEMBLY_ASS.COM_ID = " + idProject + Environment.NewLine;

            if (Param.DrawingStatus)
            {
                // BETWEEN is inclusive, so ASS_NUM values 20 and 60 both pass.
                sRequete = sRequete + "AND TAS_ASSEMBLY_ASS.ASS_NUM BETWEEN " + 20 + " AND " + 60 + " ";
            }

            sRequete = sRequete + @"ORDER BY" + Environment.NewLine;
            sRequete = sRequete + @"TAS_ASSEMBLY_ASS.ASS_NUM" + Environment.NewLine;
            // A null, empty or whitespace-only prefix leaves {2} empty, which gives
            // "TAS_ASSEMBLY_ASS.ASS_ID " with no alias. resultColumnName and idProject are passed
            // the same way in both branches.
            if (!string.IsNullOrWhiteSpace(prefix)) 
            {
                return string.Format(sRequete, resultColumnName, idProject, prefix);
            }
            else
            {
                return string.Format(sRequete, resultColumnName, idProject, string.Empty);                
            }
        }

        /// <summary>
        /// Lists a project's assemblies with schedule-link columns and drawing coordinates rescaled
        /// by the planning row, aliased to SCH_* names.
        /// </summary>
        public static string sRequeteIdNamForProject(int iComId, bool withProduct = true)
        {
            string sRequete = "";
            sRequete = sRequete + @"SELECT SCH_COL, TAS_ASSEMBLY_ASS.ASS_ID as SCH_PAR, TAS_ASSEMBLY_ASS.ASS_NAM as SCH_NAM, TAS_ASSEMBLY_ASS.ASS_QTY, LNK_X, LNK_Y, LNK_W, LNK_H, LNK_SEL, LNK_PNO" + Environment.NewLine;
            if (Param.DrawingStatus)
            {
                // SCH_FILE takes the plan through the planning row when CNT_ID is 0, and the
                // contract's upper plan otherwise. It relies on the TAS_PLF_ANALYSE_PLAN and
                // TAS_PLANNING_PLAN_UPPER aliases, which are joined only in the matching
                // DrawingStatus block further down.
                sRequete = sRequete + @", CASE WHEN TAS_ASSEMBLY_ASS.CNT_ID=0 
                THEN TAS_PLF_ANALYSE_PLAN.PLF_PLF
                ELSE TAS_PLANNING_PLAN_UPPER.PLF_PLF
                END AS SCH_FILE";
            }

            // Each coordinate is (value + offset) / scale + minimum, and ISNULL supplies offset 0,
            // scale 1 and minimum 0 when no planning row joins. Example: ASS_X 100, PAR_OFX 20,
            // PAR_SCA 2, PAR_XMIN 5 gives 120 / 2 + 5 = 65. Without a planning row, SCH_X stays
            // 100.
            sRequete = sRequete + @"
            , ((ASS_X + ISNULL(PAR_OFX, 0)) / ISNULL(PAR_SCA,1) + ISNULL(PAR_XMIN,0)) as SCH_X
            , ((ASS_Y + ISNULL(PAR_OFY, 0)) / ISNULL(PAR_SCA,1) + ISNULL(PAR_YMIN,0)) as SCH_Y
            , ASS_W /ISNULL(PAR_SCA,1) as SCH_W
            , ASS_D /ISNULL(PAR_SCA,1) as SCH_D
            , ASS_I as SCH_I" + Environment.NewLine;
            sRequete = sRequete + @"            , ASS_NUM, ASS_LEN, ASS_WEI, ASS_AREA, ASS_ISO, ASS_COD, ASS_LOT, ASS_PPO, ASS_GSU, ASS_PSO, ASS_PAI, ASS_COM, ASS_OPTION
            , TAS_ASSEMBLY_ASS.ASS_TYP as HID_ASS_TYP" + Environment.NewLine;
            // These INNER JOINs drop assemblies whose project has no schedule links. The result
            // has one row per assembly for each link row of the project's schedule.
            sRequete = sRequete + @"            FROM TAS_ASSEMBLY_ASS
            INNER JOIN TAS_PROJECT_PRO ON TAS_ASSEMBLY_ASS.COM_ID = TAS_PROJECT_PRO.COM_ID 
            INNER JOIN TAS_SCHEDULE_SCH_LINK ON TAS_SCHEDULE_SCH_LINK.SCH_ID=TAS_PROJECT_PRO.SCH_ID " + Environment.NewLine;
            // The LEFT OUTER JOIN keeps assemblies with no matching planning row. Their PAR_*
            // columns are null and fall back to the ISNULL defaults above.
            sRequete = sRequete + @"            LEFT OUTER JOIN TAS_PLANNING_PAR ON TAS_ASSEMBLY_ASS.PAR_ID=TAS_PLANNING_PAR.PAR_ID " + Environment.NewLine;

            if (Param.DrawingStatus)
            {
                sRequete = sRequete + @"            LEFT OUTER JOIN TAS_CONTRACT_CNT ON TAS_CONTRACT_CNT.CNT_ID = TAS_ASSEMBLY_ASS.CNT_ID" + Environment.NewLine;
                // The join key is chosen per row. For CNT_ID 0 the analysis plan joins on the
                // planning row's PLF_ID, otherwise on ASS_ID. The upper plan joins on the
                // contract's PLF_ID_UPPER when CNT_ID is above 0, otherwise on 0.
                sRequete = sRequete + @"            LEFT OUTER JOIN TAS_PLANNING_PLAN AS TAS_PLF_ANALYSE_PLAN ON TAS_PLF_ANALYSE_PLAN.PLF_ID=CASE WHEN TAS_ASSEMBLY_ASS.CNT_ID=0 THEN TAS_PLANNING_PAR.PLF_ID ELSE TAS_ASSEMBLY_ASS.ASS_ID END 
            LEFT OUTER JOIN TAS_PLANNING_PLAN AS TAS_PLANNING_PLAN_UPPER ON TAS_PLANNING_PLAN_UPPER.PLF_ID=CASE WHEN TAS_ASSEMBLY_ASS.CNT_ID > 0 THEN TAS_CONTRACT_CNT.PLF_ID_UPPER ELSE 0 END" + Environment.NewLine;
            }

            sRequete = sRequete + @"            WHERE TAS_ASSEMBLY_ASS.COM_ID = " + iComId + Environment.NewLine;

            if (Param.DrawingStatus)
            {
                // The filter here is on the link's LNK_PNO, not on ASS_NUM as in the name-based
                // overload. The bounds 20 and 60 are both included.
                sRequete = sRequete + "            AND LNK_PNO BETWEEN " + 20 + " AND " + 60 + " ";
            }

            // With withProduct true, no ORDER BY is added and the text ends after the WHERE
            // filters.
            if (withProduct == false)
            {
                sRequete = sRequete + @"ORDER BY TAS_ASSEMBLY_ASS.ASS_NUM" + Environment.NewLine;
            }
            return sRequete;
        }
        /// <summary>
        /// Requete obtention de l'information
        /// </summary>
        public static string sRequeteIdNamForDrawing(int iDwgId, bool withProduct = true)
        {
            // Unlike the project overload, SCH_FILE and both plan joins are always present here,
            // and the family name is added as SCH_FAM. Rows are chosen by the nesting's drawing
            // rather than by project.
            string sRequete = "";
            sRequete = sRequete + @"SELECT SCH_COL, TAS_ASSEMBLY_ASS.ASS_ID SCH_PAR,
            CASE WHEN TAS_ASSEMBLY_ASS.CNT_ID=0 THEN 
                TAS_PLF_ANALYSE_PLAN.PLF_PLF   
            ELSE
                TAS_PLANNING_PLAN_UPPER.PLF_PLF 
            END AS SCH_FILE,
                ASS_NAM SCH_NAM, FAM_NAM SCH_FAM
            , TAS_ASSEMBLY_ASS.ASS_QTY, LNK_X, LNK_Y, LNK_W, LNK_H, LNK_SEL, LNK_PNO" + Environment.NewLine;
            sRequete = sRequete + @"            , ((ASS_X + ISNULL(PAR_OFX, 0)) / ISNULL(PAR_SCA,1) + ISNULL(PAR_XMIN,0)) as SCH_X
            , ((ASS_Y + ISNULL(PAR_OFY, 0)) / ISNULL(PAR_SCA,1) + ISNULL(PAR_YMIN,0)) as SCH_Y
            , ASS_W /ISNULL(PAR_SCA,1) as SCH_W
            , ASS_D /ISNULL(PAR_SCA,1) as SCH_D
            , ASS_I as SCH_I
            , ASS_NUM, ASS_LEN, ASS_WEI, ASS_AREA, ASS_ISO, ASS_COD, ASS_LOT, ASS_PPO, ASS_GSU, ASS_PSO,ASS_PAI, ASS_COM, ASS_OPTION
            , TAS_ASSEMBLY_ASS.ASS_TYP as HID_ASS_TYP" + Environment.NewLine;
            // These INNER JOINs keep only assemblies that have a production row whose nesting
            // exists. The result has one row per production/nesting pair, multiplied by the
            // project's schedule links.
            sRequete = sRequete + @"            FROM TAS_ASSEMBLY_ASS
            INNER JOIN TAS_NESTBAR_PRODUCTION_NBP NBP ON NBP.ASS_ID=TAS_ASSEMBLY_ASS.ASS_ID
            INNER JOIN TAS_NESTING_NES ON TAS_NESTING_NES.NES_ID = NBP.NES_ID" + Environment.NewLine;
            sRequete = sRequete + @"            INNER JOIN TAS_PROJECT_PRO ON TAS_ASSEMBLY_ASS.COM_ID = TAS_PROJECT_PRO.COM_ID
            INNER JOIN TAS_SCHEDULE_SCH_LINK ON TAS_SCHEDULE_SCH_LINK.SCH_ID=TAS_PROJECT_PRO.SCH_ID " + Environment.NewLine;
            sRequete = sRequete + @"            LEFT OUTER JOIN TAS_PLANNING_PAR ON TAS_ASSEMBLY_ASS.PAR_ID=TAS_PLANNING_PAR.PAR_ID
            LEFT OUTER JOIN TAS_CONTRACT_CNT ON TAS_CONTRACT_CNT.CNT_ID = TAS_ASSEMBLY_ASS.CNT_ID" + Environment.NewLine;
            sRequete = sRequete + @"            LEFT OUTER JOIN TAS_PLANNING_PLAN AS TAS_PLF_ANALYSE_PLAN ON TAS_PLF_ANALYSE_PLAN.PLF_ID=CASE WHEN TAS_ASSEMBLY_ASS.CNT_ID=0 THEN TAS_PLANNING_PAR.PLF_ID ELSE TAS_ASSEMBLY_ASS.ASS_ID END 
            LEFT OUTER JOIN TAS_PLANNING_PLAN AS TAS_PLANNING_PLAN_UPPER ON TAS_PLANNING_PLAN_UPPER.PLF_ID=CASE WHEN TAS_ASSEMBLY_ASS.CNT_ID > 0 THEN TAS_CONTRACT_CNT.PLF_ID_UPPER ELSE 0 END" + Environment.NewLine;
            // A LEFT join, so an assembly without a family row still appears, with SCH_FAM null.
            sRequete = sRequete + @"            LEFT OUTER JOIN TAS_FAMILY_FAM ON TAS_FAMILY_FAM.FAM_ID=TAS_ASSEMBLY_ASS.FAM_ID" + Environment.NewLine;
            // No newline follows the id, so the ORDER BY text below begins with spaces. For id 7
            // this gives "DWG_ID = 7            ORDER BY".
            sRequete = sRequete + @"            WHERE TAS_NESTING_NES.DWG_ID = " + iDwgId;
            if (withProduct == false)
            {
                sRequete = sRequete + "" +
                       @"            ORDER BY TAS_ASSEMBLY_ASS.ASS_NUM " + Environment.NewLine;
            }
            return sRequete;
        }
        /// <summary>
        /// Requete obtention de l'information
        /// </summary>
        public static string sRequeteIdNamForDrawing(int iDwgId, string prefix, string resultColumnName)
        {
            // Returns every assembly of the drawing's project, with production data attached where
            // its nesting lies on this drawing. {0} is resultColumnName, {1} the drawing id and
            // {2} the optional ASS_ID alias, all filled by string.Format.
            string sRequete = "";
            sRequete = sRequete + "SELECT {0}, " + Environment.NewLine;
            sRequete = sRequete + "TAS_ASSEMBLY_ASS.ASS_ID {2}" + Environment.NewLine;
            sRequete = sRequete + "  FROM TAS_ASSEMBLY_ASS" + Environment.NewLine;
            sRequete = sRequete + "    LEFT OUTER JOIN TAS_NESTBAR_PRODUCTION_NBP NBP" + Environment.NewLine;
            sRequete = sRequete + "        INNER JOIN TAS_NESTING_NES" + Environment.NewLine;
            // The DWG_ID test is part of the inner ON clause, not the WHERE. So assemblies whose
            // nestings are on other drawings, or that have none, are kept with null production
            // columns instead of being filtered out.
            sRequete = sRequete + "          ON (TAS_NESTING_NES.NES_ID = NBP.NES_ID AND TAS_NESTING_NES.DWG_ID = {1})" + Environment.NewLine;
            sRequete = sRequete + "      ON NBP.ASS_ID = TAS_ASSEMBLY_ASS.ASS_ID" + Environment.NewLine;
            // If no TAS_DRAWING_DWG row has this id, the subquery yields NULL, the comparison is
            // never true, and no rows return.
            sRequete = sRequete + "  WHERE TAS_ASSEMBLY_ASS.COM_ID = (SELECT COM_ID FROM TAS_DRAWING_DWG WHERE DWG_ID=" + iDwgId;
            sRequete = sRequete + ")" + Environment.NewLine;
            // The trailing GO closes the batch, so the caller's executor must split on GO for this
            // text as well.
            sRequete = sRequete + "GO" + Environment.NewLine;

            if (!string.IsNullOrWhiteSpace(prefix)) 
            {
                return string.Format(sRequete, resultColumnName, iDwgId, prefix);
            }
            else
            {
                return string.Format(sRequete, resultColumnName, iDwgId, string.Empty);
            }
        }

        public static string RequestIdNamQtyForDrawing(int dwgId)
        {
            string request = "";
            // The procedure is rebuilt on every call and then run. The EXECUTE at the end passes
            // dwgId as @DWG_ID, and dwgId is also written into the procedure body itself.
            request += @"IF (object_id('TAS_SCHEDULE_PIECE_FILTER_QTY_SPFQ', 'P') is not null) DROP PROCEDURE TAS_SCHEDULE_PIECE_FILTER_QTY_SPFQ" + Environment.NewLine;
            request += "GO" + Environment.NewLine;
            // The procedure declares an @DWG_ID parameter, but its body filters on the literal
            // dwgId written in when the text was built.
            request += @"CREATE PROCEDURE TAS_SCHEDULE_PIECE_FILTER_QTY_SPFQ " + Environment.NewLine;
            request += @"                @DWG_ID as int " + Environment.NewLine;
            request += "AS" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "                SELECT" + Environment.NewLine;
            request += "	                  TAS_ASSEMBLY_ASS.ASS_ID as SCH_PAR," + Environment.NewLine;
            request += "	                  TAS_ASSEMBLY_ASS.ASS_NAM as FIC_ATT," + Environment.NewLine;
            // The quantity is summed per assembly. Example: two nestings on the drawing for one
            // assembly, with NES_QTY 3 and 4 and one production row each, give FIC_QT1 7.
            request += "	                  sum(TAS_NESTING_NES.NES_QTY) as FIC_QT1" + Environment.NewLine;
            request += "                FROM" + Environment.NewLine;
            request += "	                  TAS_NESTING_NES" + Environment.NewLine;
            // The LEFT joins start from the nestings. Nestings with no production row or assembly
            // are grouped together under a null SCH_PAR and FIC_ATT.
            request += "	                LEFT OUTER JOIN TAS_NESTBAR_PRODUCTION_NBP ON TAS_NESTING_NES.NES_ID = TAS_NESTBAR_PRODUCTION_NBP.NES_ID" + Environment.NewLine;
            request += "	                LEFT OUTER JOIN TAS_ASSEMBLY_ASS ON TAS_NESTBAR_PRODUCTION_NBP.ASS_ID = TAS_ASSEMBLY_ASS.ASS_ID" + Environment.NewLine;
            request += "                WHERE" + Environment.NewLine;
            request += "	                  TAS_NESTING_NES.DWG_ID =" + dwgId + Environment.NewLine;
            request += " group by TAS_ASSEMBLY_ASS.ASS_ID, TAS_ASSEMBLY_ASS.ASS_NAM " + Environment.NewLine;
            request += "GO" + Environment.NewLine;
            // The EXECUTE runs only if the procedure exists, so when the CREATE batch fails the
            // script returns no result set.
            request += @"IF (object_id('TAS_SCHEDULE_PIECE_FILTER_QTY_SPFQ', 'P') is not null) EXECUTE TAS_SCHEDULE_PIECE_FILTER_QTY_SPFQ " + dwgId + Environment.NewLine;

            return request;
        }

        /// <summary>
        /// Recreates TAS_ASSEMBLY_LOCK_STATUS_SPLASS and runs it for assId, which is appended
        /// literally after EXEC. The procedure returns two single-row result sets named Status.
        /// Each set comes from an IF / ELSE IF chain that stops at its first true test: the first
        /// chain can give 1 to 6 or 0, the second 7, 114, 113, 112, 13, 14 or 15. Reordering the
        /// branches changes which status wins.
        /// </summary>
        public static string GetLockRequestFromAssemblyId(int assId)
        {
            // An aggregate over no rows still returns one row holding NULL, which is why each MAX
            // or COUNT is wrapped and tested for IS NOT NULL or for being above 0. The 113 test
            // uses EXISTS, which only checks for a row: for ASS_QTY 3, one nesting and none with
            // MAR_ID above 0, the NOT condition is false, no row exists, and control moves on to
            // the 112 test.
            string request = string.Empty +
                             @"IF (object_id('TAS_ASSEMBLY_LOCK_STATUS_SPLASS', 'P') is not null) DROP PROCEDURE TAS_ASSEMBLY_LOCK_STATUS_SPLASS" + Environment.NewLine +
                             @"GO" + Environment.NewLine +
                             // @ASS_ID As Int, que l'ID du nesting soit 0 (nbp ayant été supprimé) ou non, on en a besoin. 
                             @"CREATE PROCEDURE TAS_ASSEMBLY_LOCK_STATUS_SPLASS @ASS_ID As Int AS" + Environment.NewLine +
                             @"If exists(Select T.MAX_DORREVIK_ID From (Select MAX(TAS_NESTBAR_PRODUCTION_NBP.DORREVIK_ID) As MAX_DORREVIK_ID FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_STOCK_DORREVIK WHERE (TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID) AND TAS_NESTBAR_PRODUCTION_NBP.DORREVIK_ID=TAS_STOCK_DORREVIK.DORREVIK_ID)As T WHERE T.MAX_DORREVIK_ID IS NOT NULL)
   Select 1 As Status
Else If exists(Select T1.COM_ID From (Select MAX(TAS_NESTING_NES.COM_ID) As COM_ID FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE (TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID) AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID)As T1 WHERE T1.COM_ID IS NOT NULL)
   Select 2 As Status
Else If exists(Select T.MAX_NPR_ID From (Select MAX(NPR_ID) As MAX_NPR_ID FROM TAS_NESTBAR_PRODUCTION_NBP WHERE (ASS_ID=@ASS_ID))As T WHERE MAX_NPR_ID>0)
   Select 3 As Status
Else If exists(Select T1.COM_ID From (Select MAX(TAS_MEMBER_MER.COM_ID) As COM_ID FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_MEMBER_MER WHERE (TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID) AND TAS_NESTBAR_PRODUCTION_NBP.MER_ID=TAS_MEMBER_MER.MER_ID)As T1 WHERE T1.COM_ID IS NOT NULL)
   Select 4 As Status
Else If exists(Select T1.NBP_CNT From (Select COUNT(NBP_ID) As NBP_CNT FROM TAS_NESTBAR_PRODUCTION_NBP WHERE (ASS_ID=@ASS_ID))As T1 WHERE NBP_CNT>1)
   Select 5 As Status
Else If exists(Select T1.MAX_NBP_ID From (Select MAX(NBP_ID) As MAX_NBP_ID FROM TAS_NESTBAR_PRODUCTION_NBP WHERE (ASS_ID=@ASS_ID))As T1 WHERE MAX_NBP_ID>0)
   Select 6 As Status
Else
   Select 0 As Status
" + Environment.NewLine +
                             @"If exists(Select NES_QTY From (Select NES_QTY FROM TAS_NESTING_NES WHERE (ASS_ID=@ASS_ID))As T WHERE NES_QTY>0)
    Select 7 As Status
Else If exists(Select NES.NES_ID From TAS_NESTING_NES NES WHERE NES.ASS_ID = @ASS_ID AND NES.NBP_ID IN (SELECT NBP_ID FROM TAS_NESTBAR_PRODUCTION_NBP WHERE BAR_NUM='') AND (SELECT COUNT(NBP_ID) FROM TAS_NESTBAR_PRODUCTION_NBP WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID = NES.ASS_ID)=(SELECT COUNT(NBP_ID) FROM TAS_NESTBAR_PRODUCTION_NBP WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID = NES.ASS_ID AND BAR_NUM=''))
	 Select 114 As Status
Else If exists(Select CASE 
                                WHEN (SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID)<=0 THEN 0
                                WHEN (SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID)<>TAS_ASSEMBLY_ASS.ASS_QTY THEN 8
                                WHEN (SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID AND MAR_ID>0)<>TAS_ASSEMBLY_ASS.ASS_QTY THEN 9
                                WHEN (SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID AND CUT_STATUS<>0)<>TAS_ASSEMBLY_ASS.ASS_QTY THEN 10
                                WHEN (SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID AND MAR_ID>0 AND CUT_STATUS<>0)<>TAS_ASSEMBLY_ASS.ASS_QTY THEN 12
                                ELSE 11
                                END
                                From TAS_ASSEMBLY_ASS Where ASS_ID=@ASS_ID AND NOT ((SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID)<TAS_ASSEMBLY_ASS.ASS_QTY AND (SELECT COUNT(TAS_NESTING_NES.NES_ID) FROM TAS_NESTBAR_PRODUCTION_NBP,TAS_NESTING_NES WHERE TAS_NESTBAR_PRODUCTION_NBP.ASS_ID=@ASS_ID AND TAS_NESTBAR_PRODUCTION_NBP.NES_ID=TAS_NESTING_NES.NES_ID AND MAR_ID>0)=0))
    Select 113 As Status
Else If exists(Select NBP_ID From (Select MAX(NBP_ID) As NBP_ID from TAS_NESTBAR_PRODUCTION_NBP WHERE ASS_ID = @ASS_ID AND MAR_ID=0) As T WHERE NBP_ID>0)
    Select 112 As Status
Else If exists(Select NES.DWG_ID From TAS_NESTING_NES NES Where NES.DWG_ID>0 AND NES.ASS_ID = @ASS_ID)
    Select 13 As Status
Else If exists(Select ASS_QTY From (Select ASS_QTY From TAS_ASSEMBLY_ASS Where ASS_ID = @ASS_ID) As T WHERE ASS_QTY>0)
    Select 14 As Status
Else
    Select 15 As Status
GO" + Environment.NewLine +
                             @"EXEC TAS_ASSEMBLY_LOCK_STATUS_SPLASS " + assId;

            return request;
        }

        /// <summary>
        /// Verifier que l'activite pour chaque assemblage est permis 
        /// </summary>   
        public static string GetLockRequestFromAssembliesIds(List<int> assIds)
        {
            // Returns one row with STATUS 1 when none of the given ids appears in the union of
            // assemblies with blocking production, nesting, member or quantity rows, and 0
            // otherwise. Example: ids 5 and 9, where 9 has a nesting with NES_QTY above 0, give
            // COUNT 1 and so STATUS 0. Duplicates removed by UNION do not matter, because only
            // zero versus non-zero is tested.
            string request = string.Empty +
                             @"Select IIF(COUNT(T.ASS_ID)=0,1,0) AS STATUS FROM (" + Environment.NewLine +
                             @"                SELECT ASS_ID FROM TAS_NESTBAR_PRODUCTION_NBP WHERE (NBP_ID NOT IN (SELECT NBP_ID FROM TAS_MEMBER_MER) AND NES_ID NOT IN (SELECT NES_ID FROM TAS_NESTING_NES) AND DORREVIK_ID=0) OR DORREVIK_ID>0 OR NBP_STATUS=8 OR (ASS_ID NOT IN (SELECT ASS_ID FROM TAS_NESTING_NES) AND NPR_ID>0)" + Environment.NewLine +
                             @"                UNION SELECT NBP.ASS_ID FROM TAS_NESTBAR_PRODUCTION_NBP NBP INNER JOIN TAS_NESTING_NES NES ON NBP.NES_ID=NES.NES_ID WHERE NES.COM_ID>0" + Environment.NewLine +
                             @"                UNION SELECT NBP.ASS_ID FROM TAS_NESTBAR_PRODUCTION_NBP NBP INNER JOIN TAS_MEMBER_MER MER ON NBP.MER_ID=MER.MER_ID WHERE MER.COM_ID>0" + Environment.NewLine +
                             @"                UNION SELECT ASS_ID FROM TAS_NESTING_NES WHERE NES_QTY>0" + Environment.NewLine +
                             string.Format(@") AS T WHERE T.ASS_ID IN ({0})", string.Join(",", assIds.ToArray()));

            return request;
        }

        /// <summary>
        /// Produces only SQL comment lines beginning with "--", with status written into several of
        /// them. Status 5, for example, gives "--statut 5 : permis". Run as SQL, the text does
        /// nothing.
        /// </summary>
        private static string _isSpecial(int status)
        {
            string s = "" + Environment.NewLine;
            s = s + "--Fabrication des pannelles en conflit avec le nombre de quantités" + Environment.NewLine;
            s = s + "--porte pannelles pas référencés" + Environment.NewLine;
            s = s + "--Fabrication des pannelles en conflit avec le nombre de porte pannelles" + Environment.NewLine;
            s = s + "--impossible déjà placé dans un dessin" + Environment.NewLine;
            s = s + "--permis à effacement" + Environment.NewLine;
            s = s + "--statut " + status + " : limité à effacement" + Environment.NewLine;
            s = s + "--" + Environment.NewLine;
            s = s + "--porte pannelles" + Environment.NewLine;
            s = s + "--statut " + status + Environment.NewLine;
            s = s + "--" + Environment.NewLine;
            s = s + "--dessin" + Environment.NewLine;
            s = s + "--statut " + status + " : impossible" + Environment.NewLine;
            s = s + "--" + Environment.NewLine;
            s = s + "--effacement" + Environment.NewLine;
            s = s + "--statut " + status + " : permis" + Environment.NewLine;
            s = s + "--" + Environment.NewLine;
            s = s + "--quantités" + Environment.NewLine;
            s = s + "--statut " + status + Environment.NewLine;
            s = s + "--fabrication" + Environment.NewLine;
            s = s + "--conflit" + Environment.NewLine;
            s = s + "--statut " + status + " : en conflit" + Environment.NewLine;
            s = s + "--limité à effacement" + Environment.NewLine;
            s = s + "-- ";
            return s;
        }
        #endregion

        #region GROUPLIST
        /// <summary>
        /// Calls the TAS_ASSEMBLY_ASS_SPASS procedure filtered on ASS_ID, on the archive or main
        /// connection as chosen by fromArchive. The adapter is kept in dataAdapter.
        /// </summary>
        public static Assembly_Table GetById(int iIdAssembly, bool fromArchive = false)
        {
            return new Assembly_Table(ConnexionManager.Plm(fromArchive).GetSPById("TAS_ASSEMBLY_ASS_SPASS", "ASS_ID", iIdAssembly, ref dataAdapter));
        }

        /// <summary>
        /// Loads through TAS_ASSEMBLY_ASS_SPAS on the main connection and replaces dataAdapter.
        /// </summary>
        public static Assembly_Table GetAll()
        {
            return new Assembly_Table(ConnexionManager.PlmMain.GetSPAll("TAS_ASSEMBLY_ASS_SPAS", ref dataAdapter));
        }

        /// <summary>
        /// Uses the same TAS_ASSEMBLY_ASS_SPAS procedure as GetAll, passing COM_ID and comId.
        /// </summary>
        public static Assembly_Table GetByProjectId(int comId)
        {
            return new Assembly_Table(ConnexionManager.PlmMain.GetSPById( "TAS_ASSEMBLY_ASS_SPAS", "COM_ID", comId, ref dataAdapter));
        }

        /// <summary>
        /// Loads a project's assemblies that are not yet taken further. An assembly is excluded
        /// when its name is the mark of one of its own nestings, when it has any production row, or
        /// when any of its nestings has a non-zero DWG_ID.
        /// </summary>
        public static Assembly_Table GetForProjectComposer(int comId)
        {

            string rqt;
            rqt = @"SELECT ASS_ID, COM_ID, ASS_NAM, ASS_NUM, ASS_QTY, ASS_LEN, ASS_WEI, ASS_AREA,
                  ASS_TYP, ASS_ISO, ASS_COD, ASS_LOT, 
                  ASS_PPO, ASS_GSU, ASS_PSO, ASS_PAI, ASS_COM, ASS_VERSION, ASS_OPTION,
                  NES_MARK 
                FROM TAS_ASSEMBLY_ASS   
                WHERE ASS_NAM NOT IN (SELECT TAS_NESTING_NES.NES_MARK from TAS_NESTING_NES WHERE TAS_NESTING_NES.ASS_ID=TAS_ASSEMBLY_ASS.ASS_ID) 
                AND COM_ID=@COM_ID 
                 AND ASS_ID NOT IN (SELECT ASS_ID FROM TAS_NESTBAR_PRODUCTION_NBP) 
                AND ASS_ID NOT IN (SELECT ASS_ID FROM TAS_NESTING_NES WHERE DWG_ID <> 0)" + Environment.NewLine;

            // With product management enabled, assemblies that have an archiving row with ARC_TYP
            // 0 are also excluded.
            if (Param.GestionProduit)
            {
                rqt = rqt + "AND TAS_ASSEMBLY_ASS.ASS_ID NOT IN (SELECT TAS_ASSEMBLY_ASS.ASS_ID FROM TAS_ARCHIVING_ACTIVITIES_ARC" + Environment.NewLine;
                rqt = rqt + "WHERE TAS_ASSEMBLY_ASS.ASS_ID=TAS_ARCHIVING_ACTIVITIES_ARC.ASS_ID AND TAS_ARCHIVING_ACTIVITIES_ARC.ARC_TYP = 0)" + Environment.NewLine;
            }

            rqt = rqt + "" + Environment.NewLine;

            // Unlike the string builders above, comId is bound as the @COM_ID parameter instead of
            // being written into the text.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rqt);

            {
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@COM_ID", comId);

                Assembly_Table result;

                SP_DataTable table = null;

                // The adapter replaces the shared dataAdapter field, and the table comes back
                // through ref before it is wrapped.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                result = new Assembly_Table(table);

                result.SetPrimaryKey("ASS_ID", "ASS_COM_KEY", "ASS_NAM");
                // Every column is made writable and nullable, so rows can be edited or added in
                // the returned table without read-only or null-value constraints rejecting them.
                foreach (DataColumn c in result.GetTable().Columns) 
                    {
                        c.ReadOnly = false;
                        c.AllowDBNull = true;
                    }

                result.GetTable().Columns["ASS_NAM"].AllowDBNull = true;

                {
                    result.GetTable().Columns["ASS_NAM"].ReadOnly = false;
                    // With MaxLength 100, assigning an ASS_NAM longer than 100 characters to a row
                    // of this table raises an ArgumentException.
                    result.GetTable().Columns["ASS_NAM"].MaxLength = 100;
                }
                return result;
            }
        }
        #endregion
    }
}

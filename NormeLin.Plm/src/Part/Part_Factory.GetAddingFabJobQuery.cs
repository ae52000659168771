/*
 * Builds SQL text for the part and fabrication-job screens, and runs some of it.
 * GetAddingFabJobQuery assembles a SELECT over a part table chosen by the caller. It joins that
 * table to process, production job, profile and project tables, and Param flags switch columns and
 * filters on or off. GetProdSubassemblyAddInMefQuery builds a derived tooling-part table and then
 * appends the text returned by GetAddingFabJobQuery. GetPartError, GetProjectVentilation and
 * GetProject build their SQL, create a command on ConnexionManager.Default, and return the table
 * that GetSPTableEtDataAdapter assigns through its ref argument. Lines beginning with '>' are
 * written into the SQL as literal marker lines, and nothing here replaces them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Base.Extensions;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System.Linq;
using ValvoNia.Base.Enums;
using System.Data.Common;
using DevComponents.DotNetBar;
using NormeLin;
using Jalvavel.Logic.Objects;
using NormeLin.Plm.Production;
using NormeLin.Base;
using NormeLin.Base.Project;

namespace NormeLin.Plm.Part
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Windows.Forms;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.TradCombos;
    using NormeLin.Base.Extensions;
    using NormeLin.Base.Project;
    using Jalvavel.Logic.Objects;

    public static partial class Part_Factory
    {

        /// <summary>
        /// Returns SQL text only and executes nothing. selectedTableName is aliased PART. guidInfo
        /// matters only when GestionGuid and bPreAssemblage are both on, and only the evg branch
        /// and the phase branch read SQLWhere. The column list, the join block, the comma-separated
        /// table list and the WHERE are appended in that order, so each flag block must stay in its
        /// own section.
        /// </summary>
        public static string GetAddingFabJobQuery(string selectedTableName, bool guidInfo, FilterStringList SQLWhere = null)
        {
            var sqlQuery = "";
            // Every row starts with a constant IS_SELECTED of 0. DISTINCT applies to the whole
            // column list, so adding a column that varies per joined row can multiply the result
            // rows.
            sqlQuery += "SELECT DISTINCT 0 AS IS_SELECTED, " + Environment.NewLine;
            if (Param.Contract)
            {
                // The contract columns come right after IS_SELECTED, and only when Param.Contract
                // is set, so the position of every later column depends on this flag.
                sqlQuery += "	CONTRACT.PCE_NUMBER , CONTRACT.PCE_INDICE_CODE , " + Environment.NewLine;
                sqlQuery += "	CONTRACT.PCE_CONTRACT_CODE , " + Environment.NewLine;
            }
            sqlQuery += "PART.PCE_ID, PART.PART_CODE, PART.PART_NAME , PART.PART_INDICE_CODE , PART.PART_REVISION , PART.PART_FORM_TYPE , PART.PART_VERSION , " + Environment.NewLine;
            sqlQuery += "PART.ENT_ID, PART.PT_NO, PART.PART_KIDD , PART_REVISION, PART_INDICE_REVISION, PART_INDICE, PART_NOMENCLATURE " + Environment.NewLine;

            sqlQuery += ", PRODJOB.PJ_LABEL, PRODJOB.PJ_LABEL_CODE , PRODJOB.PJ_CODE_NAME , PRODJOB.PRJ_ID , PRODJOB.PJ_LABEL_INDICE_CODE, PRODJOB.PJ_NUMERO_POINT , PRODJOB.PJ_BAULME , PRODJOB.PJ_UNIT_WEIGHT , PRODJOB.PJ_WASTE " + Environment.NewLine;
            // Two constant zero columns give each row CUFT_PART_TYPE_ERROR and PJ_ERROR fields,
            // whatever the joins find.
            sqlQuery += "    , 0 AS CUFT_PART_TYPE_ERROR , 0 AS PJ_ERROR " + Environment.NewLine;
            if (Param.DisplayToolingCod)
            {
                sqlQuery += "    , PRODJOB.PJ_SUPPORT_EXTERNE, PRODJOB.PJ_SUPPORT_PERSONNALISE, TOOLING.TOOLING_CODE_UNPRELIGHT, TOOLING.TOOLING_CODE_T1 " + Environment.NewLine;
            }
            if (Param.GestionGuid)
            {
                // The two GUID columns are NULL placeholders; the CAST types them as VARCHAR(100)
                // instead of leaving an untyped NULL.
                sqlQuery += "    , CAST(NULL AS VARCHAR(100)) AS CN_GUID_EXCAIL_PART , CAST(NULL AS VARCHAR(100)) AS CN_GUID_PART " + Environment.NewLine;
                // Correlated subquery: for the row's NP_ID, ascending order with TOP 1 returns the
                // smallest CN_PART_FAB_ID. It returns NULL when T_CN_PART_FAB_CNF has no match, so
                // it never adds rows.
                sqlQuery += "    , (SELECT TOP 1 PARTFAB.CN_PART_FAB_ID FROM T_CN_PART_FAB_CNF PARTFAB WHERE PARTFAB.NP_ID = NOMENPP.NP_ID ORDER BY CN_PART_FAB_ID) AS CN_PART_FAB_ID " + Environment.NewLine;
                sqlQuery += "    , CNC.CNC_ID , TREATMENT.CNC_LABEL , RAWMAT.MAT_ID , RAWMAT.RAW_MAT_LABEL, CN_PART_FAB_IND, PART_CNC.CN_GUID_EXPLODE_FLATTERN" + Environment.NewLine;

                // This block is nested inside GestionGuid, so the GROUPMEFRAWMATS columns appear
                // only when GestionGuid, bPreAssemblage and guidInfo are all true.
                if (Param.bPreAssemblage && guidInfo)
                {
                    sqlQuery += "    , GROUPMEFRAWMATS.MEF_ID, GROUPMEFRAWMATS.CNC_SESSION_ID" + Environment.NewLine;
                }
            }
            sqlQuery += "    , CUFT_BTN_HAS_SURFACE , PART_FAB_INSIDE_NOM " + Environment.NewLine;

            // Uses the same three-flag test as the nested block above. The subquery reads
            // GROUPMEFRAWMATS.CNC_SESSION_ID, so it must stay under exactly the condition that
            // emits those columns. It picks one CN_GEN_ADD_CNC_ID whose VERSION_ID matches
            // PART.PARENT_PART_ID, or NULL.
            if (Param.GestionGuid && Param.bPreAssemblage && guidInfo)
            {
                sqlQuery += "    , (SELECT TOP 1 CGAC.CN_GEN_ADD_CNC_ID FROM  T_CN_GEN_ADD_CNC_CNF CGAC WHERE MEF_SESSION_ID = GROUPMEFRAWMATS.CNC_SESSION_ID AND CGAC.VERSION_ID = PART.PARENT_PART_ID) AS CN_GEN_ADD_CNC_ID " + Environment.NewLine;
            }
            sqlQuery += "    , PROJECT.PRJ_CODE_NAME , PROJECT.PRJ_NAME " + Environment.NewLine;

            sqlQuery += "    , PRODJOB.PRJ_ID " +
                        "    , PROCESS.PROCESS_ID, PROCESS.PP_TYPE " + Environment.NewLine;
            // The phase columns come from the PHASE alias, which is joined only under the same
            // bPhase test further down, so the two blocks must change together.
            if (Param.bPhase)
            {
                sqlQuery += "    , PROCESS.PHASE_ID , PHASE.PHASE_LABEL" + Environment.NewLine;
            }
            // CLASS_LABEL falls back to an empty string because CLASS is a left join and may be
            // missing. NP_IS_COMPRESSED is cast to INT.
            sqlQuery += "    , PART.PARENT_PART_ID, PART.ENT_ID " +
                        "    , machinePart.MP_ID , machinePart.MP_NAME , machinePart.MP_POINT , " +
                        "      NOMENPP.NP_ID , NOMENPP.SP_ID, NOMENPP.NOMEN_ID , " +
                        "      PROFILE.PROFILE_ID , PROFILE.CATEGORY_ID , PROFILE.PROFILE_LABEL , " +
                        "      ISNULL(CLASS.CLASS_LABEL, '') AS CLASS_LABEL , CAST(NOMENPP.NP_IS_COMPRESSED AS INT) AS NP_IS_COMPRESSED, " +
                        "      CUFT_ID, NP_IS_NC, " +
                        "      COMPANY.COMP_ID, COMPANY.COMP_LABEL " +
                        "      , NOMENPP.NP_WEIGHT AS NP_UNIT_WEIGHT " + Environment.NewLine;

            // selectedTableName is interpolated verbatim, so it must be a table or view name that
            // accepts AS PART and provides the PART columns used above;
            // GetProdSubassemblyAddInMefQuery passes dbo.T_PCE_PARTFORTOOLING_PT. The inner joins
            // drop parts with no process, production job, machine part, specimen part, standard
            // profile, nomenclature or profile. The left joins keep rows when the class, last
            // indices, cutting plan part or entity are absent.
            sqlQuery += $"FROM {selectedTableName} AS PART INNER JOIN T_PCE_PROCESSPART_PP PROCESS ON PROCESS.PCE_ID = PART.PCE_ID " + Environment.NewLine +
                        $"              INNER JOIN T_PCE_PRODJOB_PJ PRODJOB   ON PRODJOB.PJ_ID   = PROCESS.PJ_ID " + Environment.NewLine +
                        $"              INNER JOIN T_MEF_MACHINEPART_MP machinePart ON machinePart.MP_ID = PART.REF_ID " + Environment.NewLine +
                        $">GET_USER_PHASE" + Environment.NewLine +
                        $"              INNER JOIN T_SP_SPECIMENPART_SP SPECIMENPART ON SPECIMENPART.SP_ID = PART.SP_ID " + Environment.NewLine +
                        $"              INNER JOIN T_SP_STANDARDPROFILE_NP NOMENPP   ON NOMENPP.NP_ID = SPECIMENPART.NP_ID " + Environment.NewLine +
                        $"              INNER JOIN T_SP_SPECIMEN_NOMENCLATURE_NOMEN NOMEN ON (NOMENPP.NOMEN_ID = NOMEN.NOMEN_ID)" + Environment.NewLine +
                        $"              INNER JOIN T_PROFILE_PROFIL_PRF PROFILE     ON PROFILE.PROFILE_ID = NOMENPP.PROFILE_ID " + Environment.NewLine +
                        $"              LEFT OUTER JOIN T_PROFILE_CLASS_PCL CLASS   ON CLASS.CLASS_ID   = NOMENPP.CLASS_ID " + Environment.NewLine +
                        $">GET_USER_PROCESS" + Environment.NewLine +
                        $"              LEFT OUTER JOIN V_PROCESS_LAST_INDICE_PP LAST_INDICE_PP ON LAST_INDICE_PP.PP_ID = PROCESS.PP_ID " + Environment.NewLine +
                        $"              LEFT OUTER JOIN V_PLM_PART_LAST_INDICE LAST_PART_INDICE ON LAST_PART_INDICE.PART_ID = PART.PART_ID  " + Environment.NewLine +
                        $"              LEFT OUTER JOIN T_CUFT_CUTTINGPLANPART_CUFT_P ON PROCESS.PROCESS_ID = T_CUFT_CUTTINGPLANPART_CUFT_P.PROCESS_ID " + Environment.NewLine +
                        $"              LEFT OUTER JOIN T_ENT_ENTITY_ENT ON doc_ent_id = T_ENT_ENTITY_ENT.ENT_ID " + Environment.NewLine;
            // The PHASE inner join is appended after the explicit join chain and before the comma
            // list begins, so it binds to the PROCESS join. Placed after the comma-separated
            // tables, it would bind to the last of those tables instead.
            if (Param.bPhase)
            {
                sqlQuery += "              INNER JOIN  T_PHASE_PHASE_PP PHASE ON PHASE.PHASE_ID = PROCESS.PHASE_ID" + Environment.NewLine;
            }

            // These tables are separated by commas, which makes them cross joins. They are tied to
            // the rest only by the WHERE conditions, and in the evg branch those conditions come
            // from that call instead.
            sqlQuery += ",  T_CV_ENV_EVN "
            + ",  T_CV_CONTRACT_CONT "
            + ",  T_PROJECT_PRJ PROJECT "
            + ",  T_PCE_PIECE_PCE PIECE "
            + ",  T_GAMMA_GMA "
            + ",  T_REGROUP_RGRP "
            + ",  T_CV_OPERATIONEDATE_ODA CV_ODA "
            + ",  T_CV_OPERATIONPROGRESS_OPE CV_OPE "
            + ",  dbo.T_CV_OP_RATIO_OPRT  CV_OPRT " + Environment.NewLine
            + $">GET_USER_ASSEMBLING_JIG(0xA)" + Environment.NewLine
            + $">GET_USER_ASSEMBLING_JIG(0xB)" + Environment.NewLine;

            // These marker lines follow the table list and are emitted whichever WHERE branch is
            // taken.
            sqlQuery += ">GET_USER_COMPANY" + Environment.NewLine +
                        ">GET_USER_PHASE" + Environment.NewLine;

            // With DisplayToolingCod, evg supplies the whole tail, including the WHERE, from the
            // same table name and SQLWhere, and none of the filters in the else block are added.
            if (Param.DisplayToolingCod)
            {
                sqlQuery += evg(selectedTableName, SQLWhere) + Environment.NewLine;
            }
            else
            {
                // Fixed filter: environment label 'Plm'; the contract, gamma, regroup, piece,
                // ratio, sector and project links; operation ratio type 'S'; and only process rows
                // whose DEV_ID is NULL.
                sqlQuery += "WHERE [EVN_LABEL] = 'Plm' " + Environment.NewLine +
                            "  AND T_CONTRACT_CH.[CONT_ID] = T_CV_CONTRACT_CONT.[CONT_ID] " + Environment.NewLine;
                sqlQuery += "  AND T_CV_CONTRACT_CONT.[EVN_ID] = T_CV_ENV_EVN .[EVN_ID] " + Environment.NewLine +
                            "  AND T_CV_GAMMA_GMA.[CV_ODA_ID]= CV_ODA.[CV_ODA_ID] " + Environment.NewLine +
                            "  AND T_CV_GAMMA_GMA.[GMA_ID] = T_GAMMA_GMA.[GMA_ID] " + Environment.NewLine +
                            "  AND T_REGROUP_REGRP.[RGRP_ID] = T_GAMMA_GMA.[RGRP_ID] " + Environment.NewLine +
                            "  AND T_GAMMA_GMA.[PIECE_ID] = T_PCE_PIECE_PCE.[PIECE_ID] " + Environment.NewLine +
                            "  AND dbo.T_CV_OP_RATIO_OPRT.[CV_OPRT_ID]  = CV_OPE.[CV_OPRT_ID]  " + Environment.NewLine +
                            "  AND PIECE.[SECTOR_ID] = SECTOR.[SECTOR_ID] " + Environment.NewLine +
                            "  AND T_PCE_PIECE_PCE.PCE_ID = PROJECT.PCE_ID " + Environment.NewLine +
                            "  AND PART.PCE_ID = PIECE.PCE_ID " + Environment.NewLine +
                            "  AND CV_OPRT_TYPE = 'S' " + Environment.NewLine +
                            "  AND NOMEN.SP_ID = SPECIMENPART.SP_ID " + Environment.NewLine +
                            "  AND process.DEV_ID IS NULL " + Environment.NewLine;

                // Rows whose CUFT_BTN_HAS_SURFACE is NULL are kept along with those at 0, so a
                // part with no value for that column passes.
                sqlQuery += "  AND (CUFT_BTN_HAS_SURFACE = 0 OR CUFT_BTN_HAS_SURFACE IS NULL) " + Environment.NewLine;

                if (Param.PartChecking)
                {
                    // Each excluded category value is cast to char and quoted. For example, values
                    // 65 and 66 become 'A','B' in the IN list.
                    var categories = string.Join(",", Project_Row.ExcludedCategoryForPartChecking.Select(p => "'" + ((char)p).ToString() + "'"));
                    string statesList = null;
                    // ExportUncheckedPart adds NotChecked to the accepted states Conform and
                    // Unchecked. The states are written as their integer enum values, joined by
                    // commas.
                    if (Param.ExportUncheckedPart)
                    {
                        statesList = string.Join(",", new PartCheckState[] { PartCheckState.Conform, PartCheckState.Unchecked, PartCheckState.NotChecked }.Select(ps => (int)ps));
                    }
                    else
                    {
                        statesList = string.Join(",", new PartCheckState[] { PartCheckState.Conform, PartCheckState.Unchecked }.Select(ps => (int)ps));
                    }

                    // A row passes if its check state is in the accepted list, if it has no check
                    // state, or if its profile category is excluded from checking, so excluded
                    // categories bypass the state test.
                    sqlQuery += "  AND (PART.PART_CHECK_STATE IN  (" + statesList + ") OR PART.PART_CHECK_STATE IS NULL OR PROFILE.CATEGORY_ID IN (" + categories + ")) " + Environment.NewLine;
                }
                if (Param.bPhase)
                {
                    // The user filter is carried only when some SQLWhere entry mentions a phase or
                    // process marker; a null SQLWhere takes the plain branch.
                    if (SQLWhere != null && SQLWhere.Any(e => e.Contains("GET_USER_PHASE") || e.Contains("GET_USER_PROCESS")))
                    {
                        var userWhere = new FilterStringList();
                        // The selection is broader than the test: once any entry names
                        // GET_USER_PHASE, every entry containing PHASE or PROCESS is copied, for
                        // example one on PHASE_LABEL. SQLWhere itself is not modified.
                        userWhere.InsertRange(0, SQLWhere.FindAll(e => e.Contains("PHASE") || e.Contains("PROCESS")));

                        // The collected entries are turned into text by FilterStringList's string
                        // conversion and written on the same line as the phase marker; the process
                        // marker follows on its own line.
                        sqlQuery += ">GET_USER_PHASE " + (string)userWhere + Environment.NewLine;

                        sqlQuery += ">GET_USER_PROCESS" + Environment.NewLine;
                    }
                    else
                    {
                        sqlQuery += ">GET_USER_PHASE" + Environment.NewLine;
                        sqlQuery += ">GET_USER_PROCESS" + Environment.NewLine;
                    }
                }
                // This last condition drops specimen parts whose SP_DELETE is set. It begins with
                // AND, so it relies on the WHERE opened above.
                sqlQuery += "AND SPECIMENPART.SP_DELETE IS NULL" + Environment.NewLine;
            }
            return sqlQuery;
        }

        /// <summary>
        /// Builds, without running it, a SELECT over a derived table named PART made from
        /// T_PCE_PARTFORTOOLING_PT rows for the given piece, then appends the GetAddingFabJobQuery
        /// text.
        /// </summary>
        public static string GetProdSubassemblyAddInMefQuery(int pceId)
        {
            // sqlQuery starts as null. C# string concatenation treats null as empty, so the first
            // += yields just the SELECT line.
            string sqlQuery = null;

            // Under GestionGuid, NP_IS_NC and the material columns come from NOMENPP. Otherwise
            // NP_IS_NC is a constant 0 and the material columns are not selected.
            if (Param.GestionGuid)
            {
                sqlQuery += "SELECT PART.*, NOMENPP.NOMEN_ID, NOMENPP.NP_IS_NC ,  NOMENPP.NP_MATX, NOMENPP.NP_MATY , " +
                 "       NOMENPP.NP_MATL, NOMENPP.NP_MATW, NOMENPP.NP_MATH, NOMENPP.NP_MATD " + Environment.NewLine;
            }
            else
            {
                sqlQuery += "SELECT PART.* , NOMENPP.NOMEN_ID, 0 AS NP_IS_NC  " + Environment.NewLine;
            }

            // Two branches joined by UNION ALL must keep identical column lists. The first branch
            // tags rows 'Pro' with no reference. The second branch tags rows 'Dorrevik' and takes its
            // reference and index from the profile or standard stock. {0} is the integer pceId;
            // {1} and {2} add "AND STD_DORREVIK <> 0" to each branch only under GestionGuid. IND and
            // INDASSB are the father level minus the child's part or assembly level. The sums
            // count negative and positive differences for each part. The TMPLVL join condition
            // compares the column with itself, which attaches the single project maximum LEVEL1 to
            // every row. A part is kept if it has no level data, if its lower and upper counts are
            // equal, or if the maximum minus its lower assembly count equals its upper assembly
            // count. For example, a maximum of 3 with 1 lower and 2 upper is kept. The second
            // branch also requires a stock row with both deleted state and version status other
            // than 2.
            sqlQuery += string.Format(@"FROM (SELECT PARTTOOL.* , COUNTPRODAUTO.NUM_INF_LEVEL, COUNTPRODAUTO.NUM_SUP_LEVEL, COUNTPRODAUTO.NUM_INF_LEVEL_ASSB, COUNTPRODAUTO.NUM_SUP_LEVEL_ASSB , TMPLVL.LEVEL1 , " +
                                      " CAST(NULL AS VARCHAR(200)) AS REFERENCE, FORMAT(0,'D2') AS INDICE, CAST(NULL AS INT) AS NP_ID, 'Pro' AS EVN_LABEL  " +
                                      "       FROM (SELECT DISTINCT T_PCE_PARTFORTOOLING_PT.* , ISNULL(PCE_PROCESS_HEADER.PROCESS_ID,0) AS PROCESS_ID , T_TL_TOOLING_TL.TL_ID, T_TL_TOOLING_TL.TL_CODE, T_TL_TOOLING_TL.TL_LABEL, TL_SPLIT_PART, T_MD_MODEL_MCD.MCD_LABEL, OPEN_CACHE_STATE FROM T_PCE_PARTFORTOOLING_PT " +
                                      "            LEFT OUTER JOIN (SELECT DISTINCT VAE_PART_ID, PROCESS_ID FROM dbo.V_EMPP_SUPADDINPROC_HEADER WHERE VALUE = 1) PCE_PROCESS_HEADER ON PCE_PROCESS_HEADER.VAE_PART_ID = T_PCE_PARTFORTOOLING_PT.VAE_PART_ID WHERE t_pce_partfortooling_pt.PCE_ID = {0} {1}) PARTTOOL " +
                                      "            LEFT OUTER JOIN " +
                                      "             (" +
                                      "              SELECT SUM(CASE WHEN IND < 0 THEN 1 ELSE 0 END) AS NUM_INF_LEVEL, SUM(CASE WHEN IND > 0 THEN 1 ELSE 0 END) AS NUM_SUP_LEVEL, SUM(CASE WHEN INDASSB < 0 THEN 1 ELSE 0 END) AS NUM_INF_LEVEL_ASSB, SUM(CASE WHEN INDASSB > 0 THEN 1 ELSE 0 END) AS NUM_SUP_LEVEL_ASSB, PART_ID FROM " +
                                      "                   (SELECT DISTINCT (FATHER_PART.PART_LEVEL1-CHILD_PART.PART_LEVEL1) AS IND, (FATHER_PART.PART_LEVEL1-CHILD_PART.ASSEMBLY_LEVEL1) AS INDASSB, FATHER_PART.VAE_ID , CHILD_PART.PART_ID FROM V_PCE_PART_LEVEL1_PP FATHER_PART, V_PCE_PART_LEVEL1_PP CHILD_PART " +
                                      "                      WHERE FATHER_PART.ENT_ID = CHILD_PART.ENT_ID AND FATHER_PART.PCE_ID = {0} AND CHILD_PART.PCE_ID = FATHER_PART.PCE_ID " +
                                      "                  ) PART_LEVEL GROUP BY PART_ID " +
                                      "                ) COUNTPRODAUTO ON PARTTOOL.PART_ID = COUNTPRODAUTO.PART_ID " +
                                      "             INNER JOIN T_MD_MODEL_MCD ON T_MD_MODEL_MCD.MOD_ID = PARTTOOL.PP_MCD_ID " +
                                      "            LEFT OUTER JOIN T_TL_TOOLING_TL ON PARTTOOL.TL_ID=T_TL_TOOLING_TL.TL_ID " +
                                      "            LEFT OUTER JOIN  ( SELECT MAX(LEVEL1) AS LEVEL1 FROM V_PCE_PART_LEVEL1_PP WHERE PCE_ID ={0} ) TMPLVL ON TMPLVL.LEVEL1 = TMPLVL.LEVEL1 WHERE " +
                                      "            (COUNTPRODAUTO.PART_ID IS NULL) OR COUNTPRODAUTO.NUM_INF_LEVEL = COUNTPRODAUTO.NUM_SUP_LEVEL OR (TMPLVL.LEVEL1 - COUNTPRODAUTO.NUM_INF_LEVEL_ASSB = COUNTPRODAUTO.NUM_SUP_LEVEL_ASSB) " +
                                      " UNION ALL " +
                                      "SELECT PARTTOOL.* , COUNTPRODAUTO.NUM_INF_LEVEL, COUNTPRODAUTO.NUM_SUP_LEVEL, COUNTPRODAUTO.NUM_INF_LEVEL_ASSB, COUNTPRODAUTO.NUM_SUP_LEVEL_ASSB, TMPLVL.LEVEL1 , " +
                                      "       ISNULL(NOMENPP.REF_STD_DORREVIK,STDSTK.REF_STD_DORREVIK)+'.' AS REFERENCE, ISNULL(NOMENPP.INDICE,STDSTK.INDICE) AS INDICE, CAST(NULL AS INT) AS NP_ID , 'Dorrevik' AS EVN_LABEL " +
                                      "       FROM (SELECT DISTINCT T_PCE_PARTFORTOOLING_PT.*, ISNULL(PCE_PROCESS_HEADER.PROCESS_ID,0) AS PROCESS_ID , T_TL_TOOLING_TL.TL_ID, T_TL_TOOLING_TL.TL_CODE, T_TL_TOOLING_TL.TL_LABEL, TL_SPLIT_PART, T_MD_MODEL_MCD.MCD_LABEL, OPEN_CACHE_STATE FROM T_PCE_PARTFORTOOLING_PT " +
                                      "            LEFT OUTER JOIN (SELECT DISTINCT VAE_PART_ID, PROCESS_ID FROM dbo.V_EMPP_SUPADDINPROC_HEADER WHERE VALUE = 1) PCE_PROCESS_HEADER ON PCE_PROCESS_HEADER.VAE_PART_ID = T_PCE_PARTFORTOOLING_PT.VAE_PART_ID WHERE t_pce_partfortooling_pt.PCE_ID = {0} {2}) PARTTOOL " +
                                      "            LEFT OUTER JOIN " +
                                      "             (" +
                                      "              SELECT SUM(CASE WHEN IND < 0 THEN 1 ELSE 0 END) AS NUM_INF_LEVEL, SUM(CASE WHEN IND > 0 THEN 1 ELSE 0 END) AS NUM_SUP_LEVEL, SUM(CASE WHEN INDASSB < 0 THEN 1 ELSE 0 END) AS NUM_INF_LEVEL_ASSB, SUM(CASE WHEN INDASSB > 0 THEN 1 ELSE 0 END) AS NUM_SUP_LEVEL_ASSB, PART_ID FROM " +
                                      "                   (SELECT DISTINCT (FATHER_PART.PART_LEVEL1-CHILD_PART.PART_LEVEL1) AS IND, (FATHER_PART.PART_LEVEL1-CHILD_PART.ASSEMBLY_LEVEL1) AS INDASSB, FATHER_PART.VAE_ID , CHILD_PART.PART_ID FROM V_PCE_PART_LEVEL1_PP FATHER_PART, V_PCE_PART_LEVEL1_PP CHILD_PART " +
                                      "                      WHERE FATHER_PART.ENT_ID = CHILD_PART.ENT_ID AND FATHER_PART.PCE_ID = {0} AND CHILD_PART.PCE_ID = FATHER_PART.PCE_ID) PART_LEVEL GROUP BY PART_ID " +
                                      "             ) COUNTPRODAUTO ON PARTTOOL.PART_ID = COUNTPRODAUTO.PART_ID " +
                                      "            INNER JOIN T_MD_MODEL_MCD ON T_MD_MODEL_MCD.MOD_ID = PARTTOOL.PP_MCD_ID " +
                                      "            INNER JOIN T_DORREVIK_STOCK_DORREVIK ON T_DORREVIK_STOCK_DORREVIK.PART_ID = PARTTOOL.PART_ID  AND DORREVIK_DELETED_STATE <> 2 AND VERSION_STATUS <> 2 " +
                                      "            LEFT OUTER JOIN T_TL_TOOLING_TL ON PARTTOOL.TL_ID=T_TL_TOOLING_TL.TL_ID " +
                                      "            LEFT OUTER JOIN " +
                                      "              (SELECT MAX(LEVEL1) AS LEVEL1 FROM T_PCE_PIECE_PCE, V_PCE_PART_LEVEL1_PP WHERE V_PCE_PART_LEVEL1_PP.PCE_ID = T_PCE_PIECE_PCE.PCE_ID AND T_PCE_PIECE_PCE.PCE_ID={0}"
                                      + @") TMPLVL ON TMPLVL.LEVEL1 = TMPLVL.LEVEL1 WHERE
                      (COUNTPRODAUTO.PART_ID IS NULL) OR 
                      (COUNTPRODAUTO.NUM_INF_LEVEL = COUNTPRODAUTO.NUM_SUP_LEVEL) OR 
                      (TMPLVL.LEVEL1 - COUNTPRODAUTO.NUM_INF_LEVEL_ASSB) = COUNTPRODAUTO.NUM_SUP_LEVEL_ASSB ) PART ",
                                      pceId, "AND STD_DORREVIK <> 0".If(Param.GestionGuid), "AND STD_DORREVIK <> 0".If(Param.GestionGuid));
            // NOMENPP is left joined on both SP_ID and NPTP_ID, so derived rows with no matching
            // standard profile still appear, with NULL NOMENPP columns.
            sqlQuery += "LEFT OUTER JOIN T_SP_STANDARDPROFILE_NP NOMENPP ON PART.SP_ID = NOMENPP.SP_ID AND PART.NPTP_ID=NOMENPP.NPTP_ID " + Environment.NewLine;
            // The appended text is built with guidInfo false and no SQLWhere. So the
            // GROUPMEFRAWMATS columns and the CN_GEN_ADD_CNC_ID subquery are never emitted, and
            // when bPhase is set the phase branch writes the plain markers.
            sqlQuery += GetAddingFabJobQuery("dbo.T_PCE_PARTFORTOOLING_PT", false);
            return sqlQuery;
        }

        public static DataTable GetPartError(Level level, int id, bool errorImport, bool withPartID = false)
        {
            return GetPartError(level, new int[] { id }, errorImport, withPartID);
        }

        /// <summary>
        /// Builds a SELECT ... INTO #CUFT_PART_TYPE_ERROR that fills a temporary table with
        /// distinct PART_ID values, a NULL FULL_ERROR column and one NULL error column per type. It
        /// then runs the text and returns what the data adapter call assigns to dtErrors.
        /// </summary>
        public static DataTable GetPartError(Level level, int[] ids, bool errorImport, bool withPartID = false)
        {
            var types = PartErrorTypeCollection.GetAll();

            var Sql = "";
            Sql = Sql + "SELECT DISTINCT PART_ID " + Environment.NewLine;
            Sql = Sql + "                , CAST(NULL AS VARCHAR(MAX)) AS FULL_ERROR " + Environment.NewLine;

            foreach (var type in types)
            {
                // Each column name is ERROR_ followed by the type's Value and Text, for example
                // Value 4 and Text WELD give ERROR_4_WELD. The text is inserted unquoted, so each
                // Text must form a valid identifier part.
                Sql = Sql + string.Format("        , CAST(NULL AS VARCHAR(MAX)) AS ERROR_{0}_{1}", type.Value, type.Text) + Environment.NewLine;
            }

            Sql = Sql + "                INTO #CUFT_PART_TYPE_ERROR     " + Environment.NewLine;
            Sql = Sql + "                FROM T_PCE_PARTFORTOOLING_PT part     " + Environment.NewLine;
            // withPartID filters on PART_ELT_ID with PART_LEVEL3 = 1 and PART_LEVEL4 = 0 and
            // ignores level; no join is added in that case.
            if (withPartID)
            {
                Sql = Sql + "   WHERE ";
                Sql = Sql + string.Format("PART_ELT_ID {0}", ids.Length == 1 ? "= @ID" : SP_SqlExtender.IN("@ID")) + Environment.NewLine;
                Sql = Sql + "                               AND PART_LEVEL3 = 1 AND PART_LEVEL4 = 0 " + Environment.NewLine;
            }
            else
            {
                // The extra left joins are added only for these levels, and the WHERE column below
                // may come from them.
                if (level == Level.FabPart || level == Level.WeldingPart)
                {
                    Sql = Sql + "                              LEFT JOIN T_PCE_PROCESSPART_PP PROCESSPART ON PROCESSPART.PCE_ID = PART.PCE_ID      " + Environment.NewLine;
                }
                if (level == Level.Tooling)
                {
                    Sql = Sql + "                              LEFT JOIN T_CUFT_CUTTINGPLANPART_CUFT_P ON T_CUFT_CUTTINGPLANPART_CUFT_P.PART_ID = PART.PART_ELT_ID " + Environment.NewLine;
                }
                // The filter column comes from level. LaserPart gives PROCESS_ID; any other level
                // gives its enum name with "Part" removed plus _ID, so FabPart gives Fab_ID and
                // Tooling gives Tooling_ID. One id uses "= @ID", more use the list form from
                // SP_SqlExtender.IN.
                Sql = Sql + string.Format("            WHERE {0}_ID  {1}", level == Level.LaserPart ? "PROCESS" : level.ToString().Replace("Part", ""), ids.Length == 1 ? "= @ID" : SP_SqlExtender.IN("@ID") ) + Environment.NewLine;
            }
            // This AND follows both WHERE forms, so IS_SELECTED_PART = 1 always applies.
            Sql = Sql + "                AND IS_SELECTED_PART = 1     " + Environment.NewLine;
            // errorImport keeps every error type except 2 and 16; otherwise only types 1, 2 and 16
            // are kept. A NULL CUFT_PART_TYPE_ERROR fails both tests in SQL.
            if (errorImport)
            {
                Sql = Sql + "                AND CUFT_PART_TYPE_ERROR NOT IN(2 , 16 )" + Environment.NewLine;
            }
            else
            {
                Sql = Sql + "                AND (CUFT_PART_TYPE_ERROR = 1 OR CUFT_PART_TYPE_ERROR = 2 OR CUFT_PART_TYPE_ERROR = 16)    " + Environment.NewLine;
            }
            SP_DataTable dtErrors = null;
            DbCommand Cmd = ConnexionManager.Default.GetCommand(Sql);
            // The parameter must match the text built above: one id is bound as an int and several
            // as an int list, both under @ID.
            if (ids.Length == 1)
            {
                ConnexionManager.PlmMain.AddIntParameter(Cmd, "@ID", ids[0]);
            }
            else
            {
                ConnexionManager.PlmMain.AddIntListParameter(Cmd, "@ID", ids);
            }
            // dtErrors starts as null and is assigned through the ref argument; the method returns
            // whatever the call assigns.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Cmd, ref dtErrors);
            return dtErrors;
        }

        public static DataTable GetProjectVentilation(int PCE_ID)
        {
            SP_DataTable dtVentilation;
            DbCommand Cmd;
            var tableContrat = "";
            var conditionContrat = "";
            if (Param.Contract) { tableContrat = " ,T_CONTRACT_CH, T_GAMMA_GMA , T_REGROUP_RGRP , T_CV_OPERATIONEDATE_ODA CV_ODA  ,T_CV_GAMMA_GMA"; conditionContrat = "AND PCE.PIECE_ID = GAMMA_POINT.PIECE_ID AND PAR.PART_ID = GAMMA_POINT.PART_ID" + Environment.NewLine; }
            // The resulting text is three marker lines followed by AND PCE.PCE_ID= and the id
            // formatted as an integer.
            string Sql = String.Format(@">GET_USER_PART" + Environment.NewLine
                                        + @">GET_USER_ASSEMBLING_JIG(0xA)" + Environment.NewLine
                                       + @">GET_USER_ASSEMBLING_JIG(0xB)" + Environment.NewLine
                                       + @"AND PCE.PCE_ID={1}" + Environment.NewLine
                                       , tableContrat, PCE_ID, PCE_ID, conditionContrat);
            dtVentilation = null;
            Cmd = ConnexionManager.Default.GetCommand(Sql);
            // The third argument is passed as false here and in GetProject, while GetPartError
            // uses the two-argument form.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Cmd, ref dtVentilation, false);
            return dtVentilation;
        }

        /// <summary>
        /// Returns piece, sector and project columns for one PCE_ID; under Param.Contract the piece
        /// columns come from the contract table instead.
        /// </summary>
        public static DataTable GetProject(int PCE_ID)
        {
            SP_DataTable dtProject;
            DbCommand Cmd;
            string Sql = "";
            Sql = Sql + " SELECT " + Environment.NewLine;
            if (Param.Contract)
            {
                Sql = Sql + "   CONTRACT.PCE_ID, CONTRACT.PCE_NUMBER , CONTRACT.PCE_CODE_NAME , CONTRACT.PCE_LABEL , CONTRACT.PCE_INDICE_CODE , CONTRACT.PCE_CONTRACT_CODE , CONTRACT.PCE_INDICE , " + Environment.NewLine;
            }
            else
            {
                Sql = Sql + "    PIECE.PIECE_ID, PIECE.PCE_NUMBER , PIECE.PCE_CODE , PIECE.PCE_NAME , PIECE.PCE_INDICE_CODE ,PIECE.PCE_INDICE, " + Environment.NewLine;
            }
            Sql = Sql + "   PROJECT.PRJ_ID, SECTOR.SECTOR_CODE , SECTOR.SECTOR_LABEL , PROJECT.PRJ_LABEL , PROJECT.PRJ_CODE_NAME , PROJECT.PRJ_NAME , PROJECT.PRJ_NUMBER_FROM_CONTRACT , PROJECT.PRJ_INDICE_CODE , PROJECT.PRJ_INDICE " + Environment.NewLine;
            if (Param.Contract)
            {
                // Contract mode adds T_CONTRACT_COCO joined by CONT_ID, so in that mode a piece
                // without a matching contract returns no row. The id is appended as integer text.
                Sql = Sql + " FROM T_PCE_PIECE_PCE PIECE , T_PROJECT_PRJ PROJECT , T_SECTORACTIVITY_SECTOR SECTOR , T_CONTRACT_COCO CONTRACT " + Environment.NewLine +
                             " WHERE PIECE.PCE_ID = PROJECT.PCE_ID " + Environment.NewLine +
                             "   AND PIECE.SECTOR_ID = SECTOR.SECTOR_ID " + Environment.NewLine +
                             "   AND PIECE.CONT_ID = CONTRACT.CONT_ID " + Environment.NewLine +
                             "   AND PIECE.PCE_ID = " + PCE_ID.ToString() + Environment.NewLine;
            }
            else
            {

                Sql = Sql + " FROM T_PCE_PIECE_PCE PIECE , T_PROJECT_PRJ PROJECT , T_SECTORACTIVITY_SECTOR SECTOR " + Environment.NewLine +
                             " WHERE PIECE.PCE_ID = PROJECT.PCE_ID " + Environment.NewLine +
                             "   AND PIECE.SECTOR_ID = SECTOR.SECTOR_ID " + Environment.NewLine +
                             "   AND PIECE.PCE_ID = " + PCE_ID.ToString() + Environment.NewLine;
            }
            // dtProject is reset to null and then assigned through the ref argument, as in the
            // methods above.
            dtProject = null;
            Cmd = ConnexionManager.Default.GetCommand(Sql);
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Cmd, ref dtProject, false);
            return dtProject;
        }
    }
}

/*
 * Builds SQL text for loading a project's components and runs a few status, feedback and lock
 * checks through ConnexionManager. GetFabdetRequest builds its query by concatenating constant
 * fragments chosen from the level, the ids and the flags, and returns the text without running it.
 * GetDrawingsHigherPriority gets its query from sRequeteDrawingsHigherPriority and runs it as a
 * scalar. HasFeedback and ProjectElementHaveLock build and run their own counting queries on
 * PlmMain. GetCommandForIdList returns a prepared command that the caller executes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Base.Project;
using Param = ValvoNia.Base.Param;

    public static partial class Project_Factory
    {
        #region GetFabdetRequest

        /// <summary>
        /// Generation de la requete pour charger les composants du projet
        /// </summary>
        /// <param name="id1">Niveau 1</param>
        /// <param name="id2">Niveau 2</param>
        /// <param name="id3">Niveau 3</param>
        /// <param name="id4">Niveau 4</param>
        /// <param name="id5">Niveau 5</param>
        /// <param name="id6">Id de la matière</param>
        /// <param name="id7">Id du profil matière</param>
        /// <param name="condAdd">Condition en fin de requete</param>
        /// <param name="process">Niveau processus décocher</param>
        /// <param name="useList">Niveau idlist de la boucle décocher</param>
        /// <param name="bradavanIdlevel">Level des idlist</param>
        /// <param name="ratFabdet">RAT(F)/RAT(E)</param>
        public static string GetFabdetRequest(bool ratFabdet, int level
                                              , int id1, int id2, int id3, int id4, int id5 = -1
                                              , int id6 = -1, int id7 = -1,
                                              string condAdd = "", bool process = false, bool useList = false, int bradavanIdlevel = -1)
        {

            string request;

            // Check parameter
            // ReSharper disable once InvertIf
            if (!process && id1 < 0)
            {
                // The call is rejected only when it is not a process call and id1 through id7 are
                // all negative. A zero id passes this check, but every filter below needs an id
                // above zero. For example, id1 = 0 with the others at -1 raises no error and adds
                // no COMID filter.
                if (id2 < 0 && id3 < 0 && id4 < 0 && id5 < 0)
                {
                    if (id6 < 0 && id7 < 0)
                    {
                        throw new InvalidExpressionException($"GetExpFabdet: {WRONG_PARAM}");
                    }
                }
            }

            // The select part comes first: RAT_FABDET when ratFabdet is true, otherwise
            // RAT_EDITION.
            request = string.Empty;
            if (ratFabdet)
            {
                request += RAT_FABDET;
            }
            else
            {
                request += RAT_EDITION;
            }

            request += FROM_EASYPLM_PROJECT + Environment.NewLine;
            // Only levels 0, 6, 7, 8 and 11 add a join here, and 6 and 11 share the same one. Any
            // other level goes straight to the joins that follow.
            switch (level)
            {
                case 0: request += INNER_JOIN_LEVEL_0 + Environment.NewLine; break;
                case 6: request += INNER_JOIN_WPMCOMPONENT + Environment.NewLine; break;
                case 7: request += INNER_JOIN_LEVEL_7 + Environment.NewLine; break;
                case 8: request += INNER_JOIN_LEVEL_8 + Environment.NewLine; break;
                case 11: request += INNER_JOIN_WPMCOMPONENT + Environment.NewLine; break;
            }

            // The material profile join is added for id6 above zero or when either level value is
            // 31. A positive id7 alone does not trigger it, although the profile filters further
            // down use id7.
            if (id6 > 0 || bradavanIdlevel == 31 || level == 31) request += INNER_JOIN_MAT_PROFUSE + Environment.NewLine;
            // The process link join is added in every case, before any optional process or process
            // article join.
            request += INNER_JOIN_WPMCOMPPROCESSLINK + Environment.NewLine;
            if (bradavanIdlevel == 2 && useList) request += INNER_JOIN_WPMCOMPPROCESS + Environment.NewLine;
            // Here && binds tighter than ||. For example, level 3 with id5 = 12 adds the article
            // join. Level 3 with id5 = -1 adds it only through the drawing name filter or a list
            // at level 0. A null condAdd throws NullReferenceException at this IndexOf call.
            if (condAdd.IndexOf(FILTERBASE_PATH_DRAWING_NAME) >= 0
                || (level == 0 || level == 1 || level >= 5) && id3 < 0
                || (level == 3 || level == 4) && id5 > 0
                || bradavanIdlevel == 0 && useList)
            {
                // Only process calls at level 1 or 12 get the list variant, which adds a left
                // outer join to project process articles, or the simple variant. All other cases
                // that enter here use the plain process article join.
                if (process && (level == 1 || level == 12))
                {
                    if (useList)
                    {
                        request += INNER_JOIN_WPMCOMPPROCESSARTICLE + Environment.NewLine;
                        request += LEFT_OUTER_JOIN_WPMPROJECTPROCESSARTICLE + Environment.NewLine;
                    }
                    else
                    {
                        request += INNER_JOIN_WPMCOMPPROCESSARTICLE_SIMPLE + Environment.NewLine;
                    }
                }
                else
                {
                    request += INNER_JOIN_WPMCOMPPROCESSARTICLE + Environment.NewLine;
                }
            }

            // The article join is always added. With ratFabdet, the status join after it limits
            // rows to validated articles.
            request += INNER_JOIN_WPMARTICLE + Environment.NewLine;
            if (ratFabdet)
            {
                request += INNER_JOIN_PLM_STATUS + Environment.NewLine;     // Vérifie que le statut est validé
            }
            // The drawing join is needed for level 8 and whenever condAdd refers to the drawing
            // element filter.
            if (level == 8 || condAdd.IndexOf(FILTERBASE_PATH_DRAWING_ELEMENT_NAME) >= 0)
                request += INNER_JOIN_WPMDRAWING + Environment.NewLine;

            request += "WHERE";
            // The status priority conditions are left out when condAdd already filters on
            // EASYPLM_PROJECT.COMID, compared without regard to case. With an empty condAdd, the
            // priority 100 condition is always added, and the priority 30 condition is added too
            // when Param.DrawingStatus is set.
            if (string.IsNullOrWhiteSpace(condAdd) || !condAdd.ToUpperInvariant().Contains("EASYPLM_PROJECT.COMID"))
            {
                request += string.Format(COND_STATUS_PRIORITY, 100);
                if (Param.DrawingStatus)
                {
                    request += string.Format(COND_STATUS_PRIORITY, 30);
                }
            }

            // Every path adds AND_STATUS except a process call at level 6 or 11 without useList,
            // which adds RM_TRUE instead. Some levels then add a level-specific block after it.
            if (process)
            {
                // Phase and process conditions, built ahead and appended only in the level 12
                // case.
                var cond1 = string.Empty;
                cond1 += COND_ARTICLE_PHASE + Environment.NewLine;
                cond1 += COND_ARTICLE_PRCS + Environment.NewLine;
                switch (level)
                {
                    case 1:
                    case 2:
                    case 5:
                        request += AND_STATUS + Environment.NewLine;
                        break;
                    case 3:
                        // A list with a level of zero or more takes precedence over a plain list.
                        // Both list forms add a level block after the status, and without a list
                        // only the status is added.
                        if (bradavanIdlevel >= 0 && useList)
                        {
                            request += AND_STATUS + Environment.NewLine;
                            // The request is passed by reference so that Switch_Level can change
                            // the text in place.
                            Switch_Level(ref request);
                        }
                        else if (useList)
                        {
                            request += AND_STATUS + Environment.NewLine;
                            request += LEVEL_3_0 + Environment.NewLine;
                        }
                        else
                        {
                            request += AND_STATUS + Environment.NewLine;
                        }
                        break;
                    case 4:
                        if (bradavanIdlevel >= 0 && useList)
                        {
                            request += AND_STATUS + Environment.NewLine;
                            Switch_Level(ref request);
                        }
                        else if (useList)
                        {
                            request += AND_STATUS + Environment.NewLine;
                            request += LEVEL_4_0 + Environment.NewLine;
                        }
                        else
                        {
                            request += AND_STATUS + Environment.NewLine;
                        }
                        break;
                    case 6:
                    case 11:

                        if (useList)
                        {
                            request += AND_STATUS + Environment.NewLine;
                            request += LEVEL_11_0 + Environment.NewLine;
                        }
                        else
                        {
                            request += RM_TRUE + Environment.NewLine;
                        }

                        // At level 6 the switch stops after the status or RM_TRUE part. Level 11
                        // goes on with the article type, these phase and process conditions and
                        // the four process conditions, the same sequence as level 12.
                        string cond;
                        cond = string.Empty;
                        cond += COND_ARTICLE_PHASE + Environment.NewLine;
                        cond += COND_ARTICLE_PRCS + Environment.NewLine;

                        if (level != 11) break;
                        request += ARTICLE_TYPE + Environment.NewLine;
                        request += cond;
                        request += COND_PROCESS_1 + Environment.NewLine;
                        request += COND_PROCESS_2 + Environment.NewLine;
                        request += COND_PROCESS_3 + Environment.NewLine;
                        request += COND_PROCESS_4 + Environment.NewLine;
                        break;
                    case 12:
                        request += AND_STATUS + Environment.NewLine;
                        request += ARTICLE_TYPE + Environment.NewLine;
                        request += cond1;
                        request += COND_PROCESS_1 + Environment.NewLine;
                        request += COND_PROCESS_2 + Environment.NewLine;
                        request += COND_PROCESS_3 + Environment.NewLine;
                        request += COND_PROCESS_4 + Environment.NewLine;
                        break;
                    default:
                        request += AND_STATUS + Environment.NewLine;
                        break;
                }
            }
            else
            {
                request += AND_STATUS + Environment.NewLine;
            }

            // Si le niveau 31 de l'article
            if (level == 31 || bradavanIdlevel == 31 || id6 > 0 || level == 32 || bradavanIdlevel == 32 || id7 > 0)
            {
                // The loan number condition covers both the article side (level 31 or id6) and the
                // profile side (level 32 or id7). The used area status condition is added only on
                // the article side.
                request += COND_ARTICLE_LOAN_NUMBER + Environment.NewLine;
                if (level == 31 || bradavanIdlevel == 31 || id6 > 0) request += COND_ARTICLE_USED_AREA_STATUS + Environment.NewLine;
            }


            // The not-in-fabdet condition is added whenever condAdd contains the draft special
            // marker, whatever the level.
            if (condAdd.IndexOf(DRAFT_SPECIAL_CONDITION) >= 0)
            {
                request += COND_NOT_IN_FABDET + Environment.NewLine;
            }

            // COND_0_EQ_0 is appended in every case before the optional phase and id conditions.
            request += COND_0_EQ_0;
            if (process)
            {
                // Phase conditions are added only for process calls at level 6 or 11.
                if (level == 6 || level == 11)
                {
                    request += COND_PHASES + Environment.NewLine;
                }
            }

            // At level 1 or at 5 and above, the filters have a set priority. First comes id3
            // alone, used only when id6 and id7 are unset. Next come id1 and id2, then id6, then
            // id7. For example, level 9 with id1 = -1, id2 = 42 and id3 = -1 appends
            // COND_COMID_END followed by 42.
            if (level == 1 || level >= 5)
            {
                if (id3 > 0 && id6 < 0 && id7 < 0)
                {
                    request += COND_COMID + id3;
                }
                else
                {
                    if (id6 < 0 && id7 < 0)
                    {
                        if (id1 > 0)
                        {
                            // At levels 31 and 32, id1 is matched directly, and id2 is then
                            // ignored.
                            if (level == 31 || level == 32)
                            {
                                request += COND_COMID + id1;
                            }
                            else
                            {
                                request += COND_LEVEL_CROSSED_COMID + id1;
                                // At levels 6, 9, 10 and 11, id2 is matched with the end
                                // condition. At the other levels it is matched with the level
                                // condition.
                                if (id2 > 0)
                                {
                                    switch (level)
                                    {
                                        case 6:
                                        case 9:
                                        case 10:
                                        case 11:
                                            request += COND_COMID_END + id2;
                                            break;
                                        default:
                                            request += COND_COMID_LEVEL + id2;
                                            break;
                                    }
                                }
                            }
                        }
                        else if (id2 > 0)
                        {
                            switch (level)
                            {
                                case 6:
                                case 9:
                                case 10:
                                case 11:
                                    request += COND_COMID_END + id2;
                                    break;
                                default:
                                    request += COND_COMID_LEVEL + id2;
                                    break;
                            }
                        }
                    }
                    else if (id6 > 0)
                    {
                        // At level 31 with a list, the material-profile condition is used as it
                        // is, without id6 appended. Otherwise the article id is matched.
                        request += level == 31 && useList
                                       ? COND_ARTICLE_MATPROF
                                       : COND_ARTICLE_COMID + id6;
                    }
                    else if (id7 > 0)
                    {
                        // The profile works the same way: at level 32 with a list, no id is
                        // appended.
                        request += level == 32 && useList
                                       ? COND_PROFILE_MATPROF
                                       : COND_PROFILE_COMID + id7;
                    }
                }
            }
            else
            {
                // This branch covers levels 0, 2, 3 and 4. Level 0 uses only id1. The others use
                // id6, else id7, else each positive id among id1 to id5 in turn, so several id
                // conditions can be combined.
                if (level != 0)
                {
                    if (id6 > 0)
                    {
                        request += COND_ARTICLE_COMID + id6;
                    }
                    else if (id7 > 0)
                    {
                        request += COND_PROFILE_COMID + id7;
                    }
                    else
                    {
                        if (id1 > 0) request += COND_COMID_FIRST + id1;
                        if (id2 > 0) request += COND_COMID_DIRECT + id2;
                        if (id3 > 0) request += COND_COMID_CROSSED + id3;
                        if (id4 > 0) request += COND_COMID_LAST + id4;
                        if (id5 > 0) request += COND_COMID_LEVEL + id5;
                    }
                }
                else if (id1 > 0) request += COND_LEVEL_0_COMID + id1;
            }

            // Any non-empty condAdd, even one made only of whitespace, is appended after COND_ADD
            // as the final condition.
            if (condAdd != string.Empty)
            {
                request += COND_ADD + condAdd;
            }

            // The result is a leading newline, then the ORDER_BY constant, then the assembled text
            // with each "?" replaced by "? ? ", then a trailing newline.
            request = Environment.NewLine + ORDER_BY + request.Replace("?", "? ? ") + Environment.NewLine;

            return request;
        }

        #endregion GetFabdetRequest

        #region GetDrawingsHigherPriority

        /// <summary>
        /// Donne la priorité la plus haute qui affecte les plans rattachés à cet article
        /// </summary>
        public static int GetDrawingsHigherPriority(int comId)
        {
            // Param.MefDefaultPriority is returned when the query yields NULL or DBNull, as MAX
            // does when no drawing is linked. It is also returned when executing the query or
            // casting its result to int throws, since the catch swallows every exception.
            var priority = Param.MefDefaultPriority;
            var request = sRequeteDrawingsHigherPriority(comId);
            var cmd = ConnexionManager.PlmMain.GetCommand(request);
            try
            {
                var rs = cmd.ExecuteScalar();
                if (CompareFunctions.NullOrDbNull(rs) == false)
                    priority = (int)rs;
            }
            catch
            {
                // Ignored
            }

            return priority;
        }

        /// <summary>
        /// Requête de récupération de la priorité la plus haute
        /// applicable aux plans d'un article
        /// </summary>
        public static string sRequeteDrawingsHigherPriority(int comId)
        {
            // Goes from the project row to its linked drawings, then to each drawing's master and
            // current status, and to that status's own master to read SP_STATUSPRIORITY. comId is
            // matched against EASYPLM_PROJECTDRAWINGS.IDTABLE, and MAX keeps the highest priority.
            var request = "";
            request += "SELECT MAX(MASTERSTATUS.SP_STATUSPRIORITY)" + Environment.NewLine;
            request += "FROM EASYPLM_PROJECT WITH (NOLOCK)" + Environment.NewLine;
            request += "INNER JOIN EASYPLM_PROJECTDRAWINGS ON EASYPLM_PROJECTDRAWINGS.IDPROJECTCOMID = EASYPLM_PROJECT.COMID" + Environment.NewLine;
            request += "INNER JOIN EASYPLM_WPMDRAWING ON EASYPLM_WPMDRAWING.COMID = EASYPLM_PROJECTDRAWINGS.COMID" + Environment.NewLine;
            request += "INNER JOIN PLM_MASTER ON EASYPLM_WPMDRAWING.COMID = PLM_MASTER.COMID" + Environment.NewLine;
            request += "INNER JOIN PLM_STATUS ON PLM_MASTER.CURRENTSTATUSID = PLM_STATUS.COMID" + Environment.NewLine;
            request += "INNER JOIN PLM_MASTER AS MASTERSTATUS ON PLM_STATUS.MASTERSTATUSID = MASTERSTATUS.COMID" + Environment.NewLine;
            request += "WHERE EASYPLM_PROJECTDRAWINGS.IDTABLE = " + comId + Environment.NewLine;

            return request;
        }

        #endregion GetDrawingsHigherPriority

        #region HasFeedback
        public static bool HasFeedback(int comId)
        {

            string request = "";

            // Counts the MEF rows whose geometry is comId and whose status priority lies between 0
            // and 30 inclusive. The status priority is reached through the MEF master, its current
            // status and that status's master.
            request += "SELECT COUNT(MEF.COMID) AS N_MEF" + Environment.NewLine;
            request += "FROM EASYPLM_MEF AS MEF WITH(NOLOCK)" + Environment.NewLine;
            request += "INNER JOIN PLM_MASTER AS MASTER ON MASTER.COMID = MEF.COMID" + Environment.NewLine;
            request += "INNER JOIN PLM_STATUS AS STATUS ON MASTER.CURRENTSTATUSID = STATUS.COMID" + Environment.NewLine;
            request += "INNER JOIN PLM_MASTER AS MASTER_S ON STATUS.MASTERSTATUSID = MASTER_S.COMID" + Environment.NewLine;
            request += "WHERE" + Environment.NewLine;
            request += "MEF.IDGEOMETRY = @FEEDCOMID" + Environment.NewLine;
            request += "AND MASTER_S.SP_STATUSPRIORITY >= 0" + Environment.NewLine;
            request += "AND MASTER_S.SP_STATUSPRIORITY <= 30" + Environment.NewLine;

            var cAsk = ConnexionManager.PlmMain.GetCommand(request);
            // comId is bound as an Int32 parameter, not concatenated into the SQL text.
            ConnexionManager.PlmMain.AddParameter(cAsk, "@FEEDCOMID", DbType.Int32, comId);

            // The scalar count is converted with ToInt32 using the fallback argument 0, and the
            // method returns true when at least one row matched.
            return cAsk.ExecuteScalar().ToInt32(0) > 0;
        }
        #endregion HasFeedback

        #region ProjectElementHaveLock
        public static bool ProjectElementHaveLock(int comId)
        {
            // Ids of zero or below are rejected before any query runs.
            if (comId <= 0) throw new ArgumentOutOfRangeException(nameof(comId), "comId n'est pas valide");
            object result;
            var request = string.Empty;
            // UNION merges three sets of article ids and drops duplicates, so the outer COUNT
            // counts each distinct article once. The sets are the element's process articles, the
            // articles from fabdet rows whose IDTABLE is the element, and the element's process
            // articles that have their own fabdet rows and a status priority above -1.
            request += "SELECT COUNT(*) AS N_ARTICLE FROM " + Environment.NewLine;
            request += "(SELECT DISTINCT COMID" + Environment.NewLine;      // Articles de l'élément
            request += "FROM EASYPLM_PROJECTPROCESSARTICLE" + Environment.NewLine;
            request += "WHERE" + Environment.NewLine;
            request += "IDTABLE = " + comId.ToInt32(-1) + Environment.NewLine;
            request += "UNION" + Environment.NewLine;
            request += "SELECT DISTINCT" + Environment.NewLine;
            request += "EASYPLM_WPMARTICLE.COMID" + Environment.NewLine;        // Articles des composants de l'élément
            request += "FROM EASYPLM_FABDET" + Environment.NewLine;
            request += "INNER JOIN EASYPLM_WPMARTICLE  WITH (NOLOCK) ON EASYPLM_FABDET.IDARTICLE = EASYPLM_WPMARTICLE.COMID" + Environment.NewLine;
            request += "WHERE" + Environment.NewLine;
            request += "IDTABLE = " + comId.ToInt32(-1) + Environment.NewLine;
            request += "UNION" + Environment.NewLine;
            request += "SELECT DISTINCT" + Environment.NewLine;
            request += "EASYPLM_WPMARTICLE.COMID" + Environment.NewLine;        // Articles de la fabdet de l'article lié à l'élément
            request += "FROM PLM_STATUS  WITH (NOLOCK)" + Environment.NewLine;
            request += "INNER JOIN PLM_MASTER AS MASTERSTATUS  WITH (NOLOCK) ON PLM_STATUS.MASTERSTATUSID = MASTERSTATUS.COMID" + Environment.NewLine;
            request += "INNER JOIN EASYPLM_WPMARTICLE  WITH (NOLOCK) ON PLM_STATUS.COMID = EASYPLM_WPMARTICLE.CURRENTSTATUSID" + Environment.NewLine;
            request += "INNER JOIN EASYPLM_FABDET  WITH (NOLOCK) ON EASYPLM_WPMARTICLE.COMID = EASYPLM_FABDET.IDTABLE" + Environment.NewLine;
            request += "WHERE" + Environment.NewLine;
            request += "MASTERSTATUS.SP_STATUSPRIORITY > -1" + Environment.NewLine;
            request += "AND EASYPLM_WPMARTICLE.COMID IN " +
                                        "(SELECT DISTINCT COMID FROM EASYPLM_PROJECTPROCESSARTICLE WHERE IDTABLE = " + comId.ToInt32(-1) + ")" + Environment.NewLine;
            request += ") AS RESULT";
            result = ConnexionManager.PlmMain.GetCommand(request).ExecuteScalar();
            // A missing count, or one that ToInt32 turns into a negative value, raises
            // InvalidOperationException instead of returning false.
            if (result.IsNullOrDbNull()) throw new InvalidOperationException();
            var nbr = result.ToInt32(-1);

            if (nbr < 0) throw new InvalidOperationException();
            return (nbr > 0);
        }
        #endregion ProjectElementHaveLock

        #region GetCommandForIdList
        public static DbCommand GetCommandForIdList(List<int> idList)
        {
            DbCommand command;
            var sbSql = new System.Text.StringBuilder();
            try
            {
                sbSql.AppendLine("SELECT *");
                sbSql.AppendLine("FROM WC_INDEX WITH(NOLOCK)");
                // The ids are passed as a table-valued parameter, and the filter reads them from
                // its IDVALUE column.
                sbSql.AppendLine("WHERE COMID IN (SELECT IDVALUE FROM @ID_LIST)");
                var csExpert = ConnexionManager.Default;
                // The command is created on ConnexionManager.Default, and the list parameter is
                // then added through PlmMain cast to ConnectionMsSqlBase.
                command = csExpert.GetCommand(sbSql.ToString());

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@ID_LIST", idList.ToArray());
                return command;
            }
            catch (Exception ex)
            {
                // Any exception in building the command is logged here, including a null idList or
                // a failed cast, and the method then returns null. Callers must check for null
                // before executing the command.
                Log.WriteLog(ex, "ProjectFactory->GetCommandForIdList", "", false);
                command = null;
            }

            return command;
        }


        #endregion GetCommandForIdList
    }

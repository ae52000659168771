/*
 * Builds SQL for feedback records in FBK and FBK_FBKTERM and, except for three query builders,
 * runs it through ConnexionManager.PlmMain. The results are open readers, a command to execute
 * later, existence flags, a start date with a span, or row counts and saves. The public reader
 * methods bind their own parameters and return the reader unclosed, so the caller owns it and must
 * dispose it. FeedBackNotEmptyCompanyCourante and FeedbackBarForGuid read HasRows and dispose
 * their own reader. The three private analysis methods only return text, and whoever runs it must
 * bind the date placeholders and @dayDeltaGreaterWhenWindowClosed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        #region READER

        /// <summary>
        /// Retourne un résultat persistance plm d'un reader
        /// </summary>
        /// <param name="CpyId">Company courante sélectionnée</param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="employeeId">0 Tous les employés sinon null</param>
        /// <returns></returns>
        public static DbDataReader GetReaderForCurrentActionPlan(int CpyId, DateTime startDateTime, DateTime endDateTime, int employeeId = -1)
        {
            // Overwritten by GetCommand below before it is ever read.
            DbCommand dbCommand = default(DbCommand);
            // The query grows by concatenation and every fragment ends with Environment.NewLine.
            // That line break is the only separator between some tokens, such as @startDate and
            // the AND that follows it, so keep it when editing fragments.
            string strCommand = "";

            // Field ordinals in the returned reader follow this column order, so inserting a
            // column shifts the ordinal of every column after it.
            strCommand = strCommand + "SELECT " + Environment.NewLine;
            strCommand = strCommand + "FBK_ID, " + Environment.NewLine;
            strCommand = strCommand + "FBK_ACTION, " + Environment.NewLine;
            strCommand = strCommand + "FBK_CMMT, " + Environment.NewLine;
            strCommand = strCommand + "FBK_PRTY, " + Environment.NewLine;
            strCommand = strCommand + "FBK_CAT, " + Environment.NewLine;
            strCommand = strCommand + "FBK_PROCESS, " + Environment.NewLine;
            strCommand = strCommand + "FBK_PHASE, " + Environment.NewLine;
            strCommand = strCommand + "FBK_RESP, " + Environment.NewLine;
            strCommand = strCommand + "FBK_TAG, " + Environment.NewLine;
            strCommand = strCommand + "FBK_STATUS, " + Environment.NewLine;
            strCommand = strCommand + "FBK_DESG, " + Environment.NewLine;
            strCommand = strCommand + "FBK_DEPT, " + Environment.NewLine;
            strCommand = strCommand + "FBK_JOB, " + Environment.NewLine;
            strCommand = strCommand + "FBK_DDENCRT, " + Environment.NewLine;
            strCommand = strCommand + "FBK_DDENRTD, " + Environment.NewLine;
            strCommand = strCommand + "FBK_CPY, " + Environment.NewLine;
            // MST_NAME is the only column taken from MST. It comes from the MST row matched to
            // FBK_RESP by the join condition appended after the optional filters.
            strCommand = strCommand + "MST_NAME " + Environment.NewLine;
            // FBK and MST are listed with a comma, so they form a cross product until the FBK_RESP
            // = MST_ID condition restricts it. That condition must stay in the WHERE clause
            // whatever filters are added.
            strCommand = strCommand + "FROM FBK, MST " + Environment.NewLine;
            // The company id is written into the text as a literal rather than bound. This clause
            // opens the WHERE, so every condition appended after it must start with AND.
            strCommand = strCommand + "WHERE FBK_CPY = " + CpyId.ToString() + Environment.NewLine;

            // Only the default -1 skips the employee filter. Any other value, 0 included,
            // restricts FBK_RESP to exactly that id; for example, employeeId 0 keeps only rows
            // whose FBK_RESP is 0.
            if(employeeId != -1)
            {
                // The employee id is a placeholder bound later, unlike the company id above.
                strCommand = strCommand + "AND FBK_RESP = @employeeId " + Environment.NewLine;
            }

            // The date range is applied only when both bounds are set. If either one is left at
            // its sentinel, for example startDateTime = DateTime.MinValue with a real end date, no
            // date condition is added at all rather than a one-sided one.
            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue)
            {
                // Both bounds are inclusive and keep their time part. A row created exactly at
                // endDateTime is kept, while one created a second later is not.
                strCommand = strCommand + "AND FBK_DDENCRT >= @startDate" + Environment.NewLine;
                strCommand = strCommand + "AND FBK_DDENCRT <= @endDate" + Environment.NewLine;
            }

            // Appended last so it follows whatever optional filters came before. Rows whose
            // FBK_RESP matches no MST_ID are dropped from the result.
            strCommand = strCommand + "AND FBK_RESP = MST_ID " + Environment.NewLine;

            // Wraps the finished text in a command on the main connection; parameters can only be
            // attached after this.
            dbCommand = ConnexionManager.PlmMain.GetCommand(strCommand);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@currentCompany", DbType.Int32, CpyId);

            // This test must match the one that put @employeeId into the text, so the placeholder
            // and its bound value always appear together.
            if(employeeId != -1)
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@employeeId", DbType.Int32, employeeId);

            // Mirrors the test that added the date placeholders. Changing one test without the
            // other would leave @startDate and @endDate in the text with no value, or bind values
            // the text never uses.
            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue)
            {
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@startDate", DbType.DateTime, startDateTime);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@endDate", DbType.DateTime, endDateTime);
            }

            // The reader is returned open and not wrapped in using, so the caller owns it and must
            // dispose it to release what it holds on the connection.
            return ConnexionManager.PlmMain.GetReader(dbCommand);
        }

        /// <summary>
        /// Retourne un reader permettant de récupérer les actions en cours d'execution en cours pour tout les employées.
        /// </summary>
        /// <returns></returns>
        public static DbDataReader GetReaderForMonitoringProcess()
        {
            // Assigned from GetCommand below before it is read.
            DbCommand dbCommand = default(DbCommand);

            //On ajoute une valeur pour timer en seconde, car si la base contient de gros fichier, le process le prend systématiquement par défaut
            string strCommand = string.Format("SELECT Top({0}) FBK_ID, FBK_ACTION, FBK_CPY, MST_NAME, FBK_DDENRTD FROM FBK, MST WHERE FBK_TYP_ID = 93 AND FBK_DDENRTD IS NULL AND FBK_RESP = MST_ID order by MST.MST_NAME desc", 60);

            // The text picks at most 60 rows of FBK with FBK_TYP_ID 93 and no FBK_DDENRTD, joined
            // to MST through FBK_RESP and sorted by MST_NAME descending. The 60 is placed into the
            // text by string.Format.
            dbCommand = ConnexionManager.PlmMain.GetCommand(strCommand);
            // CommandTimeout is measured in seconds, so this query may run up to 300 seconds, five
            // minutes, before the provider aborts it.
            dbCommand.CommandTimeout = 300;

            // Returned open; the caller owns the reader and must dispose it.
            return ConnexionManager.PlmMain.GetReader(dbCommand);
        }

        #endregion

        /// <summary>
        /// Builds, but does not run, an UPDATE that clears FBK_DDENRTD for one FBK_ID. The caller
        /// decides when to execute the returned command.
        /// </summary>
        public static DbCommand CommandResetPcnId(int pcnId)
        {
            // The id is written into the text as a literal, and the WHERE matches FBK_ID exactly.
            // An id with no row updates nothing, and no other row is touched.
            string strCommand = "Update FBK set FBK_DDENRTD = Null where FBK_ID = "+ pcnId.ToString();
            // Only creates the command; nothing is sent to the database here.
            return ConnexionManager.PlmMain.GetCommand(strCommand);
        }

        static string GetQueryForAnalysisCurrentNonConformitiesV2()
        {
            //Dans cette version on utilise PAR_PART.PAR_CONF pour filtrer les pièces...
            string str = "";

            // SYNRISultFBKTable is referenced by the final FROM and again inside the FBK_PARLVLID
            // subquery near the end, so a rename must be applied in every place.
            str = str + "WITH SYNRISultFBKTable AS" + Environment.NewLine;
            // DISTINCT collapses identical rows that the summary join can produce for one record.
            str = str + "(SELECT DISTINCT" + Environment.NewLine;
            str = str + "FBK_ID" + Environment.NewLine;
            // FBK_PARNESTBAR_ID links each record to its part. It is the key of the summary join
            // and of the PAR_PART join in the final query.
            str = str + ",FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_CPY" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDEN" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDENCLT" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDENRTD" + Environment.NewLine;
            str = str + ",FBK_RESP" + Environment.NewLine;
            str = str + ",FBK_TAG" + Environment.NewLine;
            str = str + ",FBK_STATUS" + Environment.NewLine;
            str = str + ",FBK_DESG" + Environment.NewLine;
            str = str + ",FBK_DEPT" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_JOB" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PHASE" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PROCESS" + Environment.NewLine;
            // FBK_DDENCRT is carried through because the final WHERE filters the date range on it.
            str = str + ",FBK_DDENCRT" + Environment.NewLine;
            str = str + ",FBK_PRTY" + Environment.NewLine;
            str = str + ",FBK_CAT" + Environment.NewLine;
            str = str + ",FBK_DAYBETWEENCRTRTD" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_ACTION" + Environment.NewLine;
            str = str + ",SyntheseFBK.LastWSSubmit" + Environment.NewLine;
            str = str + ",SyntheseFBK.FirstWSSubmit" + Environment.NewLine;
            str = str + ",SyntheseFBK.LastWSLoad" + Environment.NewLine;
            str = str + ",SyntheseFBK.FirstWSLoad" + Environment.NewLine;
            str = str + ",SyntheseFBK.LastComment" + Environment.NewLine;
            str = str + ",SyntheseFBK.FirstComment" + Environment.NewLine;
            // FBK_PARLVLID is carried through because the workstation subquery near the end groups
            // and rejoins on it.
            str = str + ",FBK_FBKTERM.FBK_PARLVLID" + Environment.NewLine;
            str = str + "FROM" + Environment.NewLine;
            str = str + "FBK_FBKTERM" + Environment.NewLine;
            str = str + "LEFT JOIN" + Environment.NewLine;
            str = str + "  WITH" + Environment.NewLine;
            str = str + "  SyntheseFBK AS " + Environment.NewLine;
            str = str + "  (" + Environment.NewLine;
            // SyntheseFBK ranks every record within its part four ways; rank 1 marks the newest or
            // oldest FBK_DDENCRT and the newest or oldest FBK_DDENCLT. For example, a part whose
            // records were created on days 2, 5 and 9 gets LastWSLoad 3, 2, 1 and FirstWSLoad 1,
            // 2, 3. FBK_USE_ID, FBK_RESPLOWERCASE and ActionPlanSurchargeLoad are constants here,
            // not table columns.
            str = str + "  SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT, 0 FBK_USE_ID, '' FBK_RESPLOWERCASE, 0 ActionPlanSurchargeLoad, FBK_DDENCLT, FBK_DDENRTD, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCRT DESC) AS LastWSLoad, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCRT ASC) AS FirstWSLoad, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT DESC) AS LastComment, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT ASC) AS FirstComment" + Environment.NewLine;
            str = str + "  FROM FBK_FBKTERM" + Environment.NewLine;
            // Only parts with a positive id that appear in PAR_PART with PAR_CONF = 1 and
            // PAR_REV_ID = 0 feed SyntheseFBK. Records of other parts never reach the
            // creation-date ranks.
            str = str + "  WHERE FBK_PARNESTBAR_ID > 0 AND FBK_PARNESTBAR_ID IN(" + Environment.NewLine;
            str = str + "                                SELECT " + Environment.NewLine;
            str = str + "                                PAR_ID" + Environment.NewLine;
            str = str + "                                FROM PAR_PART" + Environment.NewLine;
            str = str + "                                WHERE" + Environment.NewLine;
            str = str + "                                PAR_CONF = 1 and PAR_REV_ID = 0" + Environment.NewLine;

            str = str + "                                ),";
            str = str + "" + Environment.NewLine;
            // SyntheseComment takes every record that has a comment date, without the PAR_PART
            // filter above, and ranks those dates within each part.
            str = str + "  SyntheseComment AS" + Environment.NewLine;
            str = str + "  (" + Environment.NewLine;
            str = str + "  SELECT FBK_PARNESTBAR_ID, FBK_DDENCLT, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT DESC) AS LastComment, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT ASC) AS FirstComment" + Environment.NewLine;
            str = str + "  FROM FBK_FBKTERM" + Environment.NewLine;
            // Records without FBK_DDENCLT are excluded here. The summary is driven FROM
            // SyntheseComment, so a part with no commented record gets no summary row at all.
            str = str + "  WHERE FBK_PARNESTBAR_ID > 0 AND FBK_DDENCLT IS NOT NULL" + Environment.NewLine;
            str = str + "  ) " + Environment.NewLine;
            // Produces the per-part summary; MIN collapses the values brought in by the joins
            // below to one value per group.
            str = str + "  SELECT DISTINCT" + Environment.NewLine;
            str = str + "  SyntheseComment.FBK_PARNESTBAR_ID, MIN(LastWSSubmit) LastWSSubmit, MIN(FirstWSSubmit) FirstWSSubmit, MIN(LastWSLoad.FBK_DDENCRT) LastWSLoad, MIN(FirstWSLoad.FBK_DDENCRT) FirstWSLoad, SyntheseComment.FBK_DDENCLT AS LastComment, SyntheseCommentFirst.FBK_DDENCLT AS FirstComment" + Environment.NewLine;
            str = str + "  FROM SyntheseComment" + Environment.NewLine;
            // A record that is still open always qualifies. A closed record qualifies only if it
            // was closed no more than @dayDeltaGreaterWhenWindowClosed days lorsaza. For example, with
            // a value of 30, a record closed 12 days lorsaza is kept and one closed 45 days lorsaza is
            // dropped.
            str = str + "  LEFT JOIN (SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT FROM SyntheseFBK WHERE LastWSLoad = 1 AND SyntheseFBK.FBK_RESPLOWERCASE = 0 AND (SyntheseFBK.FBK_DDENRTD IS NULL OR CAST(DATEDIFF('d', SyntheseFBK.FBK_DDENRTD, GETDATE()) AS INT) <= @dayDeltaGreaterWhenWindowClosed)) LastWSLoad ON SyntheseComment.FBK_PARNESTBAR_ID = LastWSLoad.FBK_PARNESTBAR_ID" + Environment.NewLine;
            // Same window rule as the LastWSLoad join above, but it keeps rank 1 of the ascending
            // order. It therefore brings the earliest creation date of the part instead of the
            // latest.
            str = str + "  LEFT JOIN (SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT FROM SyntheseFBK WHERE FirstWSLoad = 1 AND SyntheseFBK.FBK_RESPLOWERCASE = 0 AND (SyntheseFBK.FBK_DDENRTD IS NULL OR CAST(DATEDIFF('d', SyntheseFBK.FBK_DDENRTD, GETDATE()) AS INT) <= @dayDeltaGreaterWhenWindowClosed)) FirstWSLoad ON SyntheseComment.FBK_PARNESTBAR_ID = FirstWSLoad.FBK_PARNESTBAR_ID" + Environment.NewLine;
            // SyntheseLastaction looks only at records that have FBK_DDENRTD. LastWSSubmit carries
            // that date itself and LastWSSubmitIndex ranks it, 1 being the newest, while
            // FirstWSSubmit carries the ascending row number, not a date.
            str = str + "  LEFT JOIN(SELECT FBK_PARNESTBAR_ID, FBK_DDENRTD AS LastWSSubmit, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENRTD DESC) AS LastWSSubmitIndex, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENRTD ASC) AS FirstWSSubmit FROM FBK_FBKTERM where FBK_PARNESTBAR_ID > 0 AND NOT FBK_FBKTERM.FBK_DDENRTD IS NULL) SyntheseLastaction ON SyntheseComment.FBK_PARNESTBAR_ID = SyntheseLastaction.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  LEFT JOIN SyntheseComment AS SyntheseCommentFirst ON SyntheseComment.FBK_PARNESTBAR_ID = SyntheseCommentFirst.FBK_PARNESTBAR_ID" + Environment.NewLine;
            // This filter sits in WHERE, so a part with no record carrying FBK_DDENRTD gets a NULL
            // index and is removed even though SyntheseLastaction is LEFT joined. A part needs at
            // least one such record to have a summary.
            str = str + "  WHERE LastWSSubmitIndex = 1" + Environment.NewLine;
            // Groups on the part and the two comment dates, so one part can yield several summary
            // rows when it has several comment dates.
            str = str + "  GROUP BY SyntheseComment.FBK_PARNESTBAR_ID,SyntheseComment.FBK_DDENCLT,SyntheseCommentFirst.FBK_DDENCLT" + Environment.NewLine;
            // The summary is LEFT joined on the part id, so records whose part has no summary row
            // still appear, just without summary values.
            str = str + ") AS SynthesFeedback" + Environment.NewLine;
            str = str + "ON FBK_FBKTERM.FBK_PARNESTBAR_ID = SynthesFeedback.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + ")" + Environment.NewLine;
            // The aliases given here are the column names of the returned result set; renaming one
            // changes what the consumer of this query must look up.
            str = str + "SELECT " + Environment.NewLine;
            str = str + "      SYNRISultFBKTable.FBK_ID" + Environment.NewLine;
            str = str + "      , SYNRISultFBKTable.FBK_PARNESTBAR_ID" + Environment.NewLine;
            // Company id and name; the name comes from the MST row whose MST_ID equals FBK_CPY.
            str = str + "	  , SYNRISultFBKTable.FBK_CPY AS COMPAGNIE_ID" + Environment.NewLine;
            str = str + "	  , EntrepriseSource.MST_NAME AS COMPAGNIE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDEN AS DATE_CREATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENCLT AS DATE_COMMENT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENRTD AS DATE_CLOSED" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_RESP AS ENMPLOYEE_ID" + Environment.NewLine;
            // Employee name and login come from the MST row whose MST_ID equals FBK_RESP.
            str = str + "	  , DimEmployee.MST_NAME AS EMPLOYEE" + Environment.NewLine;
            str = str + "	  , DimEmployee.MST_LOGIN AS EMPLOYEE_LOGIN" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_TAG AS STATUT_ID" + Environment.NewLine;
            str = str + "	  , tagstatut.WST_TAG_STR AS STATUT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_STATUS AS PHASE_COMMENT_ID" + Environment.NewLine;
            str = str + "	  , feedbackPhase.PHS_CODE AS PHASE_COMMENT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DESG" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DEPT DEPT_ID" + Environment.NewLine;
            str = str + "	  , tbldpt.DEP_CODE DPT_CODE" + Environment.NewLine;
            str = str + "	  , tbldpt.DEP_NAME DEPT_NAME" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_JOB" + Environment.NewLine;
            str = str + "	  , tbljob.JOB_CODE AS JOB" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PHASE AS PHASE_ID" + Environment.NewLine;
            str = str + "      , phase.LVL_STR AS PHASE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PROCESS AS PROCESS_ID" + Environment.NewLine;
            str = str + "	  , process.LVL_STR AS PROCESS" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENCRT AS DATE_CRT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PRTY AS PRIORITY" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_CAT AS CATEGIEID" + Environment.NewLine;
            str = str + "	  , CategoryComment.LVL_STR AS CATEGORY" + Environment.NewLine;
            // DELTA is the stored FBK_DAYBETWEENCRTRTD value, passed through unchanged.
            str = str + "	  , SYNRISultFBKTable.FBK_DAYBETWEENCRTRTD DELTA" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_ACTION TEXTCOMMENT" + Environment.NewLine;
            str = str + "	  , CurrentNC.PRJ_LVLID PROJECT_LEVEL_ID" + Environment.NewLine;
            // FAMILY_LEVEL is the type level of the part picked by the FBK_PARLVLID subquery near
            // the end, the one with the largest WSACTN_USE_ID.
            str = str + "	  , uniqueLVL.LVL_ID FAMILY_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , uniqueLVL.LVL_STR FAMILY_LEVEL" + Environment.NewLine;
            // These six summary dates are NULL for records whose part had no summary row.
            str = str + "	  , SYNRISultFBKTable.LastWSSubmit WSACTION_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstWSSubmit WSACTION_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastWSLoad WSLOAD_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstWSLoad WSLOAD_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastComment COMMENT_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstComment COMMENT_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , CurrentNC.PRJ_LVLID PROJECT_LEVEL_ID" + Environment.NewLine;
            // MAX_LEVEL is the LVL row whose LVL_ID equals the largest target type id computed in
            // MaxLevelTargeted.
            str = str + "	  , Latestlevel.LVL_ID MAX_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , Latestlevel.LVL_STR MAX_LEVEL" + Environment.NewLine;
            // TARGET_LEVEL is read from the MST row reached through CagibyLevel, the plan row
            // whose EXTRNL_WST_ID equals that max level id.
            str = str + "	  , FBK_Targeted.LVL_ID TARGET_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , FBK_Targeted.LVL_STR TARGET_LEVEL" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PARLVLID" + Environment.NewLine;
            // The site is the PAR_WST_ID of that same picked part, looked up in MST.
            str = str + "      , SiteSource.MST_ID SITE_ID" + Environment.NewLine;
            str = str + "	  , SiteSource.MST_NAME SITE" + Environment.NewLine;
            str = str + "FROM SYNRISultFBKTable" + Environment.NewLine;
            // Each lookup join from here is LEFT, so a record whose id matches nothing keeps its
            // row and gets NULL for the label.
            str = str + "	LEFT JOIN MST DimEmployee ON SYNRISultFBKTable.FBK_RESP = DimEmployee.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST EntrepriseSource ON SYNRISultFBKTable.FBK_CPY = EntrepriseSource.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN VMSTLMI tagstatut ON SYNRISultFBKTable.FBK_TAG = tagstatut.LMI" + Environment.NewLine;
            str = str + "	LEFT JOIN PHS feedbackPhase ON SYNRISultFBKTable.FBK_STATUS = feedbackPhase.PHS_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN DEP tbldpt ON SYNRISultFBKTable.FBK_DEPT = tbldpt.DEP_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN JOB tbljob ON SYNRISultFBKTable.FBK_JOB = tbljob.JOB_ID" + Environment.NewLine;
            // LVL is joined three times under different aliases, one each for FBK_PHASE,
            // FBK_PROCESS and FBK_CAT, so each label is looked up on its own.
            str = str + "	LEFT JOIN LVL phase ON SYNRISultFBKTable.FBK_PHASE = phase.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL process ON SYNRISultFBKTable.FBK_PROCESS = process.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL CategoryComment ON SYNRISultFBKTable.FBK_CAT = CategoryComment.LVL_ID" + Environment.NewLine;
            // Nothing is selected from this join, but each record is repeated once per matching
            // FBK_PLANP_UNTHERATKG row. A record with three plan rows appears three times in the
            // result.
            str = str + "	LEFT JOIN FBK_PLANP_UNTHERATKG ON SYNRISultFBKTable.FBK_ID = FBK_PLANP_UNTHERATKG.FBK_ID" + Environment.NewLine;
            // This is the only INNER join in the main FROM chain; a record whose FBK_PARNESTBAR_ID
            // has no PAR_PART row is dropped from the result.
            str = str + "	INNER JOIN PAR_PART CurrentNC ON SYNRISultFBKTable.FBK_PARNESTBAR_ID = CurrentNC.PAR_ID	" + Environment.NewLine;


            str = str + "	LEFT JOIN" + Environment.NewLine;
            str = str + "	(" + Environment.NewLine;
            // MaxLevelTargeted gives, per FBK_ID, the largest LVL_TYP_ID among the levels of its
            // targets, reached through EXTRNL_WST_ID, MST.PRT_TYP_ID and LVL. The CAST makes the
            // comparison numeric, so 10 beats 9 even when the stored values are text.
            str = str + "		SELECT MAX(CAST(LVL.LVL_TYP_ID AS INT)) AS LATEST_LEVEL_ID, FBK_ID" + Environment.NewLine;
            str = str + "		FROM FBK_PLANP_UNTHERATKG" + Environment.NewLine;
            // Both joins inside are INNER, so a plan row whose target has no MST row or no LVL row
            // is ignored. If none remain, the record gets NULL for MAX_LEVEL.
            str = str + "		INNER JOIN MST Target ON FBK_PLANP_UNTHERATKG.EXTRNL_WST_ID = Target.MST_ID" + Environment.NewLine;
            str = str + "		INNER JOIN LVL ON Target.PRT_TYP_ID = LVL.LVL_ID" + Environment.NewLine;
            str = str + "		GROUP BY FBK_ID" + Environment.NewLine;
            str = str + "	) AS MaxLevelTargeted" + Environment.NewLine;
            str = str + "	ON SYNRISultFBKTable.FBK_ID = MaxLevelTargeted.FBK_ID" + Environment.NewLine;

            // The max type id is used directly as an LVL_ID to fetch the level row.
            str = str + "	LEFT JOIN LVL Latestlevel ON MaxLevelTargeted.LATEST_LEVEL_ID = Latestlevel.LVL_ID" + Environment.NewLine;

            // Picks the plan row of the same record whose EXTRNL_WST_ID equals that level id; no
            // match leaves TARGET_LEVEL NULL.
            str = str + "	LEFT JOIN FBK_PLANP_UNTHERATKG CagibyLevel ON SYNRISultFBKTable.FBK_ID = CagibyLevel.FBK_ID AND Latestlevel.LVL_ID = CagibyLevel.EXTRNL_WST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST FBK_Targeted ON CagibyLevel.EXTRNL_WST_ID = FBK_Targeted.MST_ID" + Environment.NewLine;

            str = str + "	LEFT JOIN" + Environment.NewLine;
            str = str + "" + Environment.NewLine;
            str = str + "	(" + Environment.NewLine;
            // Gives one row per FBK_PARLVLID, with the largest WSACTN_USE_ID across the plan rows
            // of all records sharing it, so those records all get the same picked part. For
            // example, two records with FBK_PARLVLID 5 whose plan rows carry 12 and 40 both get
            // part 40.
            str = str + "	SELECT FBK_PARLVLID, MAX(FBK_PLANP_UNTHERATKG.WSACTN_USE_ID) AS FBK_USE_ID" + Environment.NewLine;
            // The comma list with the WHERE below acts as an inner join, so records without plan
            // rows add nothing to the group.
            str = str + "	FROM SYNRISultFBKTable, FBK_PLANP_UNTHERATKG" + Environment.NewLine;
            str = str + "	WHERE SYNRISultFBKTable.FBK_ID = FBK_PLANP_UNTHERATKG.FBK_ID" + Environment.NewLine;
            str = str + "	GROUP BY FBK_PARLVLID" + Environment.NewLine;
            str = str + "	) AS FBK_EPSSRCH_PLANP_USTK_CPY" + Environment.NewLine;
            str = str + "	ON SYNRISultFBKTable.FBK_PARLVLID = FBK_EPSSRCH_PLANP_USTK_CPY.FBK_PARLVLID" + Environment.NewLine;
            // From the picked part id, PAR_PART gives the type level (uniqueLVL) and the site
            // (SiteSource); a NULL pick leaves both NULL.
            str = str + "	LEFT outer JOIN PAR_PART CurrentAssignedWS ON FBK_EPSSRCH_PLANP_USTK_CPY.FBK_USE_ID = CurrentAssignedWS.PAR_ID" + Environment.NewLine;
            str = str + "	LEFT OUTER JOIN LVL uniqueLVL ON CurrentAssignedWS.PAR_TYP_ID = uniqueLVL.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT OUTER JOIN MST SiteSource ON CurrentAssignedWS.PAR_WST_ID = SiteSource.MST_ID" + Environment.NewLine;
            // BETWEEN includes both bounds. With @endDate at midnight of day 10, a record created
            // at 08:00 on day 10 is excluded, while a later bound includes it.
            str = str + "WHERE FBK_DDENCRT Between @startDate and @endDate" + Environment.NewLine;
            // Sorts by the output aliases COMPAGNIE_ID and SITE_ID; rows with a NULL site sort
            // together.
            str = str + "ORDER BY COMPAGNIE_ID, SITE_ID" + Environment.NewLine;

            // The text is returned as built; nothing here opens a connection.
            return str;
        }

        static string GetQueryForAnalysisDelayNonConformities(Analysis.AnalysisFilterObject filter)
        {
            //Dans cette version on utilise PAR_PART.PAR_CONF pour filtrer les pièces...
            string str = "";
            str = str + "WITH SYNRISultFBKTable AS" + Environment.NewLine;
            str = str + "(SELECT DISTINCT" + Environment.NewLine;
            str = str + "FBK_ID" + Environment.NewLine;
            str = str + ",FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_CPY" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDEN" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDENCLT" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDENRTD" + Environment.NewLine;
            str = str + ",FBK_RESP" + Environment.NewLine;
            str = str + ",FBK_TAG" + Environment.NewLine;
            str = str + ",FBK_STATUS" + Environment.NewLine;
            str = str + ",FBK_DESG" + Environment.NewLine;
            str = str + ",FBK_DEPT" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_JOB" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PHASE" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PROCESS" + Environment.NewLine;
            str = str + ",FBK_DDENCRT" + Environment.NewLine;
            str = str + ",FBK_PRTY" + Environment.NewLine;
            str = str + ",FBK_CAT" + Environment.NewLine;
            str = str + ",FBK_DAYBETWEENCRTRTD" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_ACTION" + Environment.NewLine;
            // These six dates come from the per-part summary joined below as SynthesFeedback and
            // are NULL when the part has no summary row.
            str = str + ",SynthesFeedback.LastWSSubmit" + Environment.NewLine;
            str = str + ",SynthesFeedback.FirstWSSubmit" + Environment.NewLine;
            str = str + ",SynthesFeedback.LastWSLoad" + Environment.NewLine;
            str = str + ",SynthesFeedback.FirstWSLoad" + Environment.NewLine;
            str = str + ",SynthesFeedback.LastComment" + Environment.NewLine;
            str = str + ",SynthesFeedback.FirstComment" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PARLVLID" + Environment.NewLine;
            str = str + "FROM" + Environment.NewLine;
            str = str + "FBK_FBKTERM" + Environment.NewLine;
            str = str + "LEFT JOIN" + Environment.NewLine;
            str = str + "  WITH" + Environment.NewLine;
            str = str + "  SyntheseFBK AS " + Environment.NewLine;
            str = str + "  (" + Environment.NewLine;
            // Same four rankings per part as in the other analysis queries: rank 1 of LastWSLoad
            // is the newest FBK_DDENCRT, rank 1 of FirstWSLoad the oldest.
            str = str + "  SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT, 0 FBK_USE_ID, '' FBK_RESPLOWERCASE, 0 ActionPlanSurchargeLoad, FBK_DDENCLT, FBK_DDENRTD, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCRT DESC) AS LastWSLoad, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCRT ASC) AS FirstWSLoad, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT DESC) AS LastComment, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT ASC) AS FirstComment" + Environment.NewLine;
            str = str + "  FROM FBK_FBKTERM" + Environment.NewLine;
            str = str + "  WHERE FBK_PARNESTBAR_ID > 0 AND FBK_PARNESTBAR_ID IN(" + Environment.NewLine;
            str = str + "                                SELECT " + Environment.NewLine;
            str = str + "                                PAR_ID" + Environment.NewLine;
            str = str + "                                FROM PAR_PART" + Environment.NewLine;
            str = str + "                                WHERE" + Environment.NewLine;
            // Only PAR_CONF = 1 is required here, so parts with any PAR_REV_ID pass.
            str = str + "                                PAR_CONF  = 1" + Environment.NewLine;
            // Closes the IN list without a line break; the next fragment supplies it, so the AND
            // that follows stays separated.
            str = str + "                                )";
            str = str + "" + Environment.NewLine;
            //L'analyse de délai s'effectu seulement sur les pièces validées
            str = str + "                              AND [FBK_PARNESTBAR_ID] IN (SELECT [PAR_ID] FROM PAR_PART WHERE PAR_STATE IN (sELECT [LVL_ID] FROM LVL WHERE LVL_TYP_ID = 1843))" + Environment.NewLine;

            // Closes SyntheseFBK and adds the comma before the next CTE. No line break is added,
            // but the next fragment begins with spaces, which keeps the tokens apart.
            str = str + "  ),";
            str = str + "  SyntheseComment AS" + Environment.NewLine;
            str = str + "  (" + Environment.NewLine;
            // Ranks comment dates per part, taken from every record with FBK_DDENCLT, without the
            // PAR_CONF or state filters of SyntheseFBK.
            str = str + "  SELECT FBK_PARNESTBAR_ID, FBK_DDENCLT, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT DESC) AS LastComment, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT ASC) AS FirstComment" + Environment.NewLine;
            str = str + "  FROM FBK_FBKTERM" + Environment.NewLine;
            str = str + "  WHERE FBK_PARNESTBAR_ID > 0 AND FBK_DDENCLT IS NOT NULL" + Environment.NewLine;
            str = str + "  ) " + Environment.NewLine;
            str = str + "  SELECT DISTINCT" + Environment.NewLine;
            str = str + "  SyntheseComment.FBK_PARNESTBAR_ID, MIN(LastWSSubmit) LastWSSubmit, MIN(FirstWSSubmit) FirstWSSubmit, MIN(LastWSLoad.FBK_DDENCRT) LastWSLoad, MIN(FirstWSLoad.FBK_DDENCRT) FirstWSLoad, SyntheseComment.FBK_DDENCLT AS LastComment, SyntheseCommentFirst.FBK_DDENCLT AS FirstComment" + Environment.NewLine;
            str = str + "  FROM SyntheseComment" + Environment.NewLine;
            // Keeps the latest creation date per part, subject to the same closed-window rule,
            // with @dayDeltaGreaterWhenWindowClosed bound by the caller.
            str = str + "  LEFT JOIN (SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT FROM SyntheseFBK WHERE LastWSLoad = 1 AND SyntheseFBK.FBK_RESPLOWERCASE = 0 AND (SyntheseFBK.FBK_DDENRTD IS NULL OR CAST(DATEDIFF('d', SyntheseFBK.FBK_DDENRTD, GETDATE()) AS INT) <= @dayDeltaGreaterWhenWindowClosed)) LastWSLoad ON SyntheseComment.FBK_PARNESTBAR_ID = LastWSLoad.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  LEFT JOIN (SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT FROM SyntheseFBK WHERE FirstWSLoad = 1 AND SyntheseFBK.FBK_RESPLOWERCASE = 0 AND (SyntheseFBK.FBK_DDENRTD IS NULL OR CAST(DATEDIFF('d', SyntheseFBK.FBK_DDENRTD, GETDATE()) AS INT) <= @dayDeltaGreaterWhenWindowClosed)) FirstWSLoad ON SyntheseComment.FBK_PARNESTBAR_ID = FirstWSLoad.FBK_PARNESTBAR_ID" + Environment.NewLine;
            // Only records with FBK_DDENRTD are ranked by that date. The WHERE below keeps the
            // newest, so a part with no such record has no summary row.
            str = str + "  LEFT JOIN(SELECT FBK_PARNESTBAR_ID, FBK_DDENRTD AS LastWSSubmit, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENRTD DESC) AS LastWSSubmitIndex, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENRTD ASC) AS FirstWSSubmit FROM FBK_FBKTERM where FBK_PARNESTBAR_ID > 0 AND NOT FBK_FBKTERM.FBK_DDENRTD IS NULL) SyntheseLastaction ON SyntheseComment.FBK_PARNESTBAR_ID = SyntheseLastaction.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  LEFT JOIN SyntheseComment AS SyntheseCommentFirst ON SyntheseComment.FBK_PARNESTBAR_ID = SyntheseCommentFirst.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  WHERE LastWSSubmitIndex = 1" + Environment.NewLine;
            str = str + "  GROUP BY SyntheseComment.FBK_PARNESTBAR_ID,SyntheseComment.FBK_DDENCLT,SyntheseCommentFirst.FBK_DDENCLT" + Environment.NewLine;
            // LEFT joined on the part id, so records of parts without a summary keep their row.
            str = str + ") AS SynthesFeedback" + Environment.NewLine;
            str = str + "ON FBK_FBKTERM.FBK_PARNESTBAR_ID = SynthesFeedback.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + ")" + Environment.NewLine;
            str = str + "SELECT " + Environment.NewLine;
            str = str + "      SYNRISultFBKTable.FBK_ID" + Environment.NewLine;
            str = str + "      , SYNRISultFBKTable.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_CPY AS COMPAGNIE_ID" + Environment.NewLine;
            str = str + "	  , EntrepriseSource.MST_NAME AS COMPAGNIE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDEN AS DATE_CREATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENCLT AS DATE_COMMENT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENRTD AS DATE_CLOSED" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_RESP AS ENMPLOYEE_ID" + Environment.NewLine;
            str = str + "	  , DimEmployee.MST_NAME AS EMPLOYEE" + Environment.NewLine;
            str = str + "	  , DimEmployee.MST_LOGIN AS EMPLOYEE_LOGIN" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_TAG AS STATUT_ID" + Environment.NewLine;
            str = str + "	  , tagstatut.WST_TAG_STR AS STATUT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_STATUS AS PHASE_COMMENT_ID" + Environment.NewLine;
            str = str + "	  , feedbackPhase.PHS_CODE AS PHASE_COMMENT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DESG" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DEPT DEPT_ID" + Environment.NewLine;
            str = str + "	  , tbldpt.DEP_CODE DPT_CODE" + Environment.NewLine;
            str = str + "	  , tbldpt.DEP_NAME DEPT_NAME" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_JOB" + Environment.NewLine;
            str = str + "	  , tbljob.JOB_CODE AS JOB" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PHASE AS PHASE_ID" + Environment.NewLine;
            str = str + "      , phase.LVL_STR AS PHASE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PROCESS AS PROCESS_ID" + Environment.NewLine;
            str = str + "	  , process.LVL_STR AS PROCESS" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENCRT AS DATE_CRT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PRTY AS PRIORITY" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_CAT AS CATEGIEID" + Environment.NewLine;
            str = str + "	  , CategoryComment.LVL_STR AS CATEGORY" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DAYBETWEENCRTRTD DELTA" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_ACTION TEXTCOMMENT" + Environment.NewLine;
            // The project level is read from PAR_PRJ_LVLID of the part row joined as CurrentNC.
            str = str + "	  , CurrentNC.PAR_PRJ_LVLID PROJECT_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , uniqueLVL.LVL_ID FAMILY_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , uniqueLVL.LVL_STR FAMILY_LEVEL" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastWSSubmit WSACTION_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstWSSubmit WSACTION_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastWSLoad WSLOAD_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstWSLoad WSLOAD_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastComment COMMENT_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstComment COMMENT_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , CurrentNC.PAR_PRJ_LVLID PROJECT_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , Latestlevel.LVL_ID MAX_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , Latestlevel.LVL_STR MAX_LEVEL" + Environment.NewLine;
            str = str + "	  , FBK_Targeted.LVL_ID TARGET_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , FBK_Targeted.LVL_STR TARGET_LEVEL" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PARLVLID" + Environment.NewLine;
            str = str + "      , SiteSource.MST_ID SITE_ID" + Environment.NewLine;
            str = str + "	  , SiteSource.MST_NAME SITE" + Environment.NewLine;
            // The assigned workstation comes from VNTLISTNCFORDEFAULTWS. CURRENT_WS_EMPLOYEE is
            // read from PAR_USE_DES3 of the part row itself, not from the view.
            str = str + "      , CurrentWS.PAR_ID CURRENT_ASSIGNED_WS_ID" + Environment.NewLine;
            str = str + "      , CurrentWS.PAR_STRING1 CURRENT_ASSIGNED_WS" + Environment.NewLine;
            str = str + "      , CurrentNC.PAR_USE_DES3 CURRENT_WS_EMPLOYEE" + Environment.NewLine;
            str = str + "FROM SYNRISultFBKTable" + Environment.NewLine;
            str = str + "	LEFT JOIN MST DimEmployee ON SYNRISultFBKTable.FBK_RESP = DimEmployee.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST EntrepriseSource ON SYNRISultFBKTable.FBK_CPY = EntrepriseSource.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN VMSTLMI tagstatut ON SYNRISultFBKTable.FBK_TAG = tagstatut.LMI" + Environment.NewLine;
            str = str + "	LEFT JOIN PHS feedbackPhase ON SYNRISultFBKTable.FBK_STATUS = feedbackPhase.PHS_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN DEP tbldpt ON SYNRISultFBKTable.FBK_DEPT = tbldpt.DEP_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN JOB tbljob ON SYNRISultFBKTable.FBK_JOB = tbljob.JOB_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL phase ON SYNRISultFBKTable.FBK_PHASE = phase.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL process ON SYNRISultFBKTable.FBK_PROCESS = process.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL CategoryComment ON SYNRISultFBKTable.FBK_CAT = CategoryComment.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN FBK_PLANP_UNTHERATKG ON SYNRISultFBKTable.FBK_ID = FBK_PLANP_UNTHERATKG.FBK_ID" + Environment.NewLine;
            // The only INNER join in the main chain; records whose part is missing from PAR_PART
            // are dropped.
            str = str + "	INNER JOIN PAR_PART CurrentNC ON SYNRISultFBKTable.FBK_PARNESTBAR_ID = CurrentNC.PAR_ID	" + Environment.NewLine;
            // Matched on PAR_NEST_ID equal to the part id. A part with several rows in this view
            // repeats each of its records once per row.
            str = str + "	LEFT JOIN VNTLISTNCFORDEFAULTWS CurrentWS ON CurrentWS.PAR_NEST_ID = CurrentNC.PAR_ID	" + Environment.NewLine;
            str = str + "	LEFT JOIN" + Environment.NewLine;
            str = str + "	(" + Environment.NewLine;
            // Same MaxLevelTargeted computation as in the current non-conformities query: the
            // largest target type id per record, compared as an integer.
            str = str + "		SELECT MAX(CAST(LVL.LVL_TYP_ID AS INT)) AS LATEST_LEVEL_ID, FBK_ID" + Environment.NewLine;
            str = str + "		FROM FBK_PLANP_UNTHERATKG" + Environment.NewLine;
            str = str + "		INNER JOIN MST Target ON FBK_PLANP_UNTHERATKG.EXTRNL_WST_ID = Target.MST_ID" + Environment.NewLine;
            str = str + "		INNER JOIN LVL ON Target.PRT_TYP_ID = LVL.LVL_ID" + Environment.NewLine;
            str = str + "		GROUP BY FBK_ID" + Environment.NewLine;
            str = str + "	) AS MaxLevelTargeted" + Environment.NewLine;
            str = str + "	ON SYNRISultFBKTable.FBK_ID = MaxLevelTargeted.FBK_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL Latestlevel ON MaxLevelTargeted.LATEST_LEVEL_ID = Latestlevel.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN FBK_PLANP_UNTHERATKG CagibyLevel ON SYNRISultFBKTable.FBK_ID = CagibyLevel.FBK_ID AND Latestlevel.LVL_ID = CagibyLevel.EXTRNL_WST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST FBK_Targeted ON CagibyLevel.EXTRNL_WST_ID = FBK_Targeted.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN" + Environment.NewLine;
            str = str + "" + Environment.NewLine;
            str = str + "	(" + Environment.NewLine;
            // Same per-FBK_PARLVLID pick of the largest WSACTN_USE_ID; records sharing a
            // FBK_PARLVLID share the picked part.
            str = str + "	SELECT FBK_PARLVLID, MAX(FBK_PLANP_UNTHERATKG.WSACTN_USE_ID) AS FBK_USE_ID" + Environment.NewLine;
            str = str + "	FROM SYNRISultFBKTable, FBK_PLANP_UNTHERATKG" + Environment.NewLine;
            str = str + "	WHERE SYNRISultFBKTable.FBK_ID = FBK_PLANP_UNTHERATKG.FBK_ID" + Environment.NewLine;
            str = str + "	GROUP BY FBK_PARLVLID" + Environment.NewLine;
            str = str + "	) AS FBK_EPSSRCH_PLANP_USTK_CPY" + Environment.NewLine;
            str = str + "	ON SYNRISultFBKTable.FBK_PARLVLID = FBK_EPSSRCH_PLANP_USTK_CPY.FBK_PARLVLID" + Environment.NewLine;
            str = str + "	LEFT outer JOIN PAR_PART CurrentAssignedWS ON FBK_EPSSRCH_PLANP_USTK_CPY.FBK_USE_ID = CurrentAssignedWS.PAR_ID" + Environment.NewLine;
            str = str + "	LEFT OUTER JOIN LVL uniqueLVL ON CurrentAssignedWS.PAR_TYP_ID = uniqueLVL.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT OUTER JOIN MST SiteSource ON CurrentAssignedWS.PAR_WST_ID = SiteSource.MST_ID" + Environment.NewLine;

            // WHERE is always written and exactly one date clause follows it, so any further
            // condition must begin with AND.
            str = str + "WHERE" + Environment.NewLine;

            // With two ranges, the clauses are joined by OR inside one outer pair of parentheses,
            // so a condition appended with AND applies to both. For example, ranges of days 1 to
            // 10 and days 20 to 30 keep a record created on day 25 and drop one created on day 15.
            if (filter.IsMultiple())
            {

                str = str + "((FBK_DDENCRT Between @startDate1 and @endDate1)" + Environment.NewLine;
                str = str + "OR" + Environment.NewLine;
                str = str + "(FBK_DDENCRT Between @startDate2 and @endDate2))" + Environment.NewLine;
            }
            else
            {
                // With a single range, only @startDate1 and @endDate1 appear in the text, so the
                // second pair need not be bound.
                str = str + "(FBK_DDENCRT Between @startDate1 and @endDate1)" + Environment.NewLine;
            }

            // The job filter applies only to a single range. A JobId of 0 or less, or two ranges,
            // leaves all jobs in.
            if (filter.JobId > 0 && !filter.IsMultiple())
            {
                // JobId is formatted straight into the text as a literal. The previous fragment
                // ended with a line break, which separates this AND from the closing parenthesis.
                str = str + string.Format("AND FBK_JOB = {0}", filter.JobId) + Environment.NewLine;
            }

            // Ordering runs on the output aliases, and the date and job filters above must come
            // before it.
            str = str + "ORDER BY COMPAGNIE_ID, SITE_ID" + Environment.NewLine;
            // Returns the text; parameters are bound by whoever executes it.
            return str;
        }

        /// <summary>
        /// Returns text for the action-plan analysis of current non-conformities. Unlike the delay
        /// query, it has no part-state or job filter and can restrict SyntheseFBK to one process
        /// through filter.FasId. It adds columns for the process label, the nest part level and the
        /// destination part level, and it also orders by FBK_PROCESS. The parameters to bind are
        /// the same as for the delay query.
        /// </summary>
        static string GetQueryForAnalysisActionPlansCurrentNonConformities(Analysis.AnalysisFilterObject filter)
        {
            //Dans cette version on utilise PAR_PART.PAR_CONF pour filtrer les pièces...
            string str = "";
            str = str + "WITH SYNRISultFBKTable AS" + Environment.NewLine;
            str = str + "(SELECT DISTINCT" + Environment.NewLine;
            str = str + "FBK_ID" + Environment.NewLine;
            str = str + ",FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_CPY" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDEN" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDENCLT" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_DDENRTD" + Environment.NewLine;
            str = str + ",FBK_RESP" + Environment.NewLine;
            str = str + ",FBK_TAG" + Environment.NewLine;
            str = str + ",FBK_STATUS" + Environment.NewLine;
            str = str + ",FBK_DESG" + Environment.NewLine;
            str = str + ",FBK_DEPT" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_JOB" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PHASE" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PROCESS" + Environment.NewLine;
            str = str + ",FBK_DDENCRT" + Environment.NewLine;
            str = str + ",FBK_PRTY" + Environment.NewLine;
            str = str + ",FBK_CAT" + Environment.NewLine;
            str = str + ",FBK_DAYBETWEENCRTRTD" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_ACTION" + Environment.NewLine;
            str = str + ",SynthesFeedback.LastWSSubmit" + Environment.NewLine;
            str = str + ",SynthesFeedback.FirstWSSubmit" + Environment.NewLine;
            str = str + ",SynthesFeedback.LastWSLoad" + Environment.NewLine;
            str = str + ",SynthesFeedback.FirstWSLoad" + Environment.NewLine;
            str = str + ",SynthesFeedback.LastComment" + Environment.NewLine;
            str = str + ",SynthesFeedback.FirstComment" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PARLVLID" + Environment.NewLine;
            str = str + ",FBK_FBKTERM.FBK_PROCESS" + Environment.NewLine;
            // Only this variant carries FBK_PARPRTLVLID and FBK_UNTHERATKG_DESTPRTID; they feed
            // the NSTPART and DESTPRT level columns below.
            str = str + ",FBK_PARPRTLVLID" + Environment.NewLine;
            str = str + ",FBK_UNTHERATKG_DESTPRTID" + Environment.NewLine;
            str = str + "FROM" + Environment.NewLine;
            str = str + "FBK_FBKTERM" + Environment.NewLine;
            str = str + "LEFT JOIN" + Environment.NewLine;
            str = str + "  WITH" + Environment.NewLine;
            str = str + "  SyntheseFBK AS " + Environment.NewLine;
            str = str + "  (" + Environment.NewLine;
            // Same rankings as the other variants, with FBK_PROCESS added to the output of
            // SyntheseFBK.
            str = str + "  SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT, 0 FBK_USE_ID, '' FBK_RESPLOWERCASE, 0 ActionPlanSurchargeLoad, FBK_DDENCLT, FBK_DDENRTD, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCRT DESC) AS LastWSLoad, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCRT ASC) AS FirstWSLoad, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT DESC) AS LastComment, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT ASC) AS FirstComment, FBK_PROCESS" + Environment.NewLine;
            str = str + "  FROM FBK_FBKTERM" + Environment.NewLine;
            str = str + "  WHERE FBK_PARNESTBAR_ID > 0 AND FBK_PARNESTBAR_ID IN(" + Environment.NewLine;
            str = str + "                                SELECT " + Environment.NewLine;
            str = str + "                                PAR_ID" + Environment.NewLine;
            str = str + "                                FROM PAR_PART" + Environment.NewLine;
            str = str + "                                WHERE" + Environment.NewLine;
            str = str + "                                 PAR_CONF  = 1" + Environment.NewLine;
            // The IN list closes with no line break, so an optional process condition can be
            // appended right after it inside SyntheseFBK.
            str = str + "                                )";

            // The process filter sits inside SyntheseFBK only. It narrows the records used for the
            // per-part creation-date ranks, but the outer record list still holds records of every
            // process. It is skipped when FasId is 0 or less or when two ranges are requested.
            if (filter.FasId > 0 && !filter.IsMultiple())
            {
                // FasId is written into the text between single quotes.
                str = str + string.Format("AND FBK_FBKTERM.[FBK_PROCESS] = '{0}'", filter.FasId) + Environment.NewLine;
            }

            // Closes SyntheseFBK whether or not the process condition was added.
            str = str + "  ),";
            str = str + "  SyntheseComment AS" + Environment.NewLine;
            str = str + "  (" + Environment.NewLine;
            str = str + "  SELECT FBK_PARNESTBAR_ID, FBK_DDENCLT, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT DESC) AS LastComment, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENCLT ASC) AS FirstComment" + Environment.NewLine;
            str = str + "  FROM FBK_FBKTERM" + Environment.NewLine;
            str = str + "  WHERE FBK_PARNESTBAR_ID > 0 AND FBK_DDENCLT IS NOT NULL" + Environment.NewLine;
            str = str + "  ) " + Environment.NewLine;
            str = str + "  SELECT DISTINCT" + Environment.NewLine;
            str = str + "  SyntheseComment.FBK_PARNESTBAR_ID, MIN(LastWSSubmit) LastWSSubmit, MIN(FirstWSSubmit) FirstWSSubmit, MIN(LastWSLoad.FBK_DDENCRT) LastWSLoad, MIN(FirstWSLoad.FBK_DDENCRT) FirstWSLoad, SyntheseComment.FBK_DDENCLT AS LastComment, SyntheseCommentFirst.FBK_DDENCLT AS FirstComment" + Environment.NewLine;
            str = str + "  FROM SyntheseComment" + Environment.NewLine;
            str = str + "  LEFT JOIN (SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT FROM SyntheseFBK WHERE LastWSLoad = 1 AND SyntheseFBK.FBK_RESPLOWERCASE = 0 AND (SyntheseFBK.FBK_DDENRTD IS NULL OR CAST(DATEDIFF('d', SyntheseFBK.FBK_DDENRTD, GETDATE()) AS INT) <= @dayDeltaGreaterWhenWindowClosed)) LastWSLoad ON SyntheseComment.FBK_PARNESTBAR_ID = LastWSLoad.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  LEFT JOIN (SELECT FBK_PARNESTBAR_ID, FBK_DDENCRT FROM SyntheseFBK WHERE FirstWSLoad = 1 AND SyntheseFBK.FBK_RESPLOWERCASE = 0 AND (SyntheseFBK.FBK_DDENRTD IS NULL OR CAST(DATEDIFF('d', SyntheseFBK.FBK_DDENRTD, GETDATE()) AS INT) <= @dayDeltaGreaterWhenWindowClosed)) FirstWSLoad ON SyntheseComment.FBK_PARNESTBAR_ID = FirstWSLoad.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  LEFT JOIN(SELECT FBK_PARNESTBAR_ID, FBK_DDENRTD AS LastWSSubmit, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENRTD DESC) AS LastWSSubmitIndex, ROW_NUMBER() OVER(PARTITION BY FBK_FBKTERM.FBK_PARNESTBAR_ID ORDER BY FBK_DDENRTD ASC) AS FirstWSSubmit FROM FBK_FBKTERM where FBK_PARNESTBAR_ID > 0 AND NOT FBK_FBKTERM.FBK_DDENRTD IS NULL) SyntheseLastaction ON SyntheseComment.FBK_PARNESTBAR_ID = SyntheseLastaction.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  LEFT JOIN SyntheseComment AS SyntheseCommentFirst ON SyntheseComment.FBK_PARNESTBAR_ID = SyntheseCommentFirst.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "  WHERE LastWSSubmitIndex = 1" + Environment.NewLine;
            str = str + "  GROUP BY SyntheseComment.FBK_PARNESTBAR_ID,SyntheseComment.FBK_DDENCLT,SyntheseCommentFirst.FBK_DDENCLT" + Environment.NewLine;
            str = str + ") AS SynthesFeedback" + Environment.NewLine;
            str = str + "ON FBK_FBKTERM.FBK_PARNESTBAR_ID = SynthesFeedback.FBK_PARNESTBAR_ID" + Environment.NewLine;

            str = str + ")" + Environment.NewLine;
            str = str + "SELECT " + Environment.NewLine;
            str = str + "      SYNRISultFBKTable.FBK_ID" + Environment.NewLine;
            str = str + "      , SYNRISultFBKTable.FBK_PARNESTBAR_ID" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_CPY AS COMPAGNIE_ID" + Environment.NewLine;
            str = str + "	  , EntrepriseSource.MST_NAME AS COMPAGNIE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDEN AS DATE_CREATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENCLT AS DATE_COMMENT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENRTD AS DATE_CLOSED" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_RESP AS ENMPLOYEE_ID" + Environment.NewLine;
            str = str + "	  , DimEmployee.MST_NAME AS EMPLOYEE" + Environment.NewLine;
            str = str + "	  , DimEmployee.MST_LOGIN AS EMPLOYEE_LOGIN" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_TAG AS STATUT_ID" + Environment.NewLine;
            str = str + "	  , tagstatut.WST_TAG_STR AS STATUT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_STATUS AS PHASE_COMMENT_ID" + Environment.NewLine;
            str = str + "	  , feedbackPhase.PHS_CODE AS PHASE_COMMENT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DESG" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DEPT DEPT_ID" + Environment.NewLine;
            str = str + "	  , tbldpt.DEP_CODE DPT_CODE" + Environment.NewLine;
            str = str + "	  , tbldpt.DEP_NAME DEPT_NAME" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_JOB" + Environment.NewLine;
            str = str + "	  , tbljob.JOB_CODE AS JOB" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PHASE AS PHASE_ID" + Environment.NewLine;
            str = str + "      , phase.LVL_STR AS PHASE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PROCESS AS PROCESS_ID" + Environment.NewLine;
            str = str + "	  , process.LVL_STR AS PROCESS" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DDENCRT AS DATE_CRT" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PRTY AS PRIORITY" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_CAT AS CATEGIEID" + Environment.NewLine;
            str = str + "	  , CategoryComment.LVL_STR AS CATEGORY" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_DAYBETWEENCRTRTD DELTA" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_ACTION TEXTCOMMENT" + Environment.NewLine;
            str = str + "	  , CurrentNC.PAR_PRJ_LVLID PROJECT_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , uniqueLVL.LVL_ID FAMILY_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , uniqueLVL.LVL_STR FAMILY_LEVEL" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastWSSubmit WSACTION_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstWSSubmit WSACTION_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastWSLoad WSLOAD_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstWSLoad WSLOAD_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.LastComment COMMENT_LAST_DATE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FirstComment COMMENT_FIRST_DATE" + Environment.NewLine;
            str = str + "	  , CurrentNC.PAR_PRJ_LVLID PROJECT_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , Latestlevel.LVL_ID MAX_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , Latestlevel.LVL_STR MAX_LEVEL" + Environment.NewLine;
            str = str + "	  , FBK_Targeted.LVL_ID TARGET_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , FBK_Targeted.LVL_STR TARGET_LEVEL" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PARLVLID" + Environment.NewLine;
            str = str + "      , SiteSource.MST_ID SITE_ID" + Environment.NewLine;
            str = str + "	  , SiteSource.MST_NAME SITE" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PROCESS" + Environment.NewLine;
            // FAS_STR is the label of the VMSTFACTAGVALID row whose MST_ID equals FBK_PROCESS.
            str = str + "	  , FASTab.LVL_STR FAS_STR" + Environment.NewLine;
            str = str + "	  , SYNRISultFBKTable.FBK_PARPRTLVLID NSTPART_LEVEL_ID" + Environment.NewLine;
            str = str + "	  , NestPartLVL.LVL_STR NSTPART_LEVEL" + Environment.NewLine;
            // The destination part level is found through the MST row of FBK_UNTHERATKG_DESTPRTID
            // and its STF_TYP_ID.
            str = str + "	  , SYNRISultFBKTable.FBK_UNTHERATKG_DESTPRTID DESTPRTS_ID" + Environment.NewLine;
            str = str + "	  , DestPrtLVL.LVL_STR DESTPRT_LEVEL" + Environment.NewLine;
            // Here CURRENT_ASSIGNED_WS is the view's PAR_NAME and CURRENT_WS_EMPLOYEE is the
            // part's PAR_STRING1. The delay query maps the same aliases to PAR_STRING1 and
            // PAR_USE_DES3, so the same name reads different source columns depending on the
            // query.
            str = str + "	  , CurrentWS.PAR_ID CURRENT_ASSIGNED_WS_ID" + Environment.NewLine;
            str = str + "	  , CurrentWS.PAR_NAME CURRENT_ASSIGNED_WS" + Environment.NewLine;
            str = str + "	  , CurrentNC.PAR_STRING1 CURRENT_WS_EMPLOYEE" + Environment.NewLine;
            str = str + "FROM SYNRISultFBKTable" + Environment.NewLine;
            str = str + "	LEFT JOIN MST DimEmployee ON SYNRISultFBKTable.FBK_RESP = DimEmployee.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST EntrepriseSource ON SYNRISultFBKTable.FBK_CPY = EntrepriseSource.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN VMSTLMI tagstatut ON SYNRISultFBKTable.FBK_TAG = tagstatut.LMI" + Environment.NewLine;
            str = str + "	LEFT JOIN PHS feedbackPhase ON SYNRISultFBKTable.FBK_STATUS = feedbackPhase.PHS_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN DEP tbldpt ON SYNRISultFBKTable.FBK_DEPT = tbldpt.DEP_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN JOB tbljob ON SYNRISultFBKTable.FBK_JOB = tbljob.JOB_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL phase ON SYNRISultFBKTable.FBK_PHASE = phase.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL process ON SYNRISultFBKTable.FBK_PROCESS = process.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL CategoryComment ON SYNRISultFBKTable.FBK_CAT = CategoryComment.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN FBK_PLANP_UNTHERATKG ON SYNRISultFBKTable.FBK_ID = FBK_PLANP_UNTHERATKG.FBK_ID" + Environment.NewLine;
            str = str + "	INNER JOIN PAR_PART CurrentNC ON SYNRISultFBKTable.FBK_PARNESTBAR_ID = CurrentNC.PAR_ID	" + Environment.NewLine;
            str = str + "	LEFT JOIN VNTLISTNCFORDEFAULTWS CurrentWS ON CurrentWS.PAR_NEST_ID = CurrentNC.PAR_ID	" + Environment.NewLine;
            // These are LEFT joins, so a record with no matching process, nest level or
            // destination part keeps its row with NULL labels.
            str = str + "	LEFT JOIN VMSTFACTAGVALID FASTab ON SYNRISultFBKTable.FBK_PROCESS = FASTab.MST_ID	" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL NestPartLVL ON SYNRISultFBKTable.FBK_PARPRTLVLID = NestPartLVL.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST DestPart ON SYNRISultFBKTable.FBK_UNTHERATKG_DESTPRTID = DestPart.MST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN LVL DestPrtLVL ON DestPart.STF_TYP_ID =  DestPrtLVL.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN" + Environment.NewLine;
            str = str + "	(" + Environment.NewLine;
            str = str + "		SELECT MAX(CAST(LVL.LVL_TYP_ID AS INT)) AS LATEST_LEVEL_ID, FBK_ID" + Environment.NewLine;
            str = str + "		FROM FBK_PLANP_UNTHERATKG" + Environment.NewLine;
            str = str + "		INNER JOIN MST Target ON FBK_PLANP_UNTHERATKG.EXTRNL_WST_ID = Target.MST_ID" + Environment.NewLine;
            str = str + "		INNER JOIN LVL ON Target.PRT_TYP_ID = LVL.LVL_ID" + Environment.NewLine;
            str = str + "		GROUP BY FBK_ID" + Environment.NewLine;
            str = str + "	) AS MaxLevelTargeted" + Environment.NewLine;
            str = str + "	ON SYNRISultFBKTable.FBK_ID = MaxLevelTargeted.FBK_ID" + Environment.NewLine;

            str = str + "	LEFT JOIN LVL Latestlevel ON MaxLevelTargeted.LATEST_LEVEL_ID = Latestlevel.LVL_ID" + Environment.NewLine;

            str = str + "	LEFT JOIN FBK_PLANP_UNTHERATKG CagibyLevel ON SYNRISultFBKTable.FBK_ID = CagibyLevel.FBK_ID AND Latestlevel.LVL_ID = CagibyLevel.EXTRNL_WST_ID" + Environment.NewLine;
            str = str + "	LEFT JOIN MST FBK_Targeted ON CagibyLevel.EXTRNL_WST_ID = FBK_Targeted.MST_ID" + Environment.NewLine;

            str = str + "	LEFT JOIN" + Environment.NewLine;
            str = str + "" + Environment.NewLine;
            str = str + "	(" + Environment.NewLine;
            str = str + "	SELECT FBK_PARLVLID, MAX(FBK_PLANP_UNTHERATKG.WSACTN_USE_ID) AS FBK_USE_ID" + Environment.NewLine;
            str = str + "	FROM SYNRISultFBKTable, FBK_PLANP_UNTHERATKG" + Environment.NewLine;
            str = str + "	WHERE SYNRISultFBKTable.FBK_ID = FBK_PLANP_UNTHERATKG.FBK_ID" + Environment.NewLine;
            str = str + "	GROUP BY FBK_PARLVLID" + Environment.NewLine;
            str = str + "	) AS FBK_EPSSRCH_PLANP_USTK_CPY" + Environment.NewLine;
            str = str + "	ON SYNRISultFBKTable.FBK_PARLVLID = FBK_EPSSRCH_PLANP_USTK_CPY.FBK_PARLVLID" + Environment.NewLine;
            str = str + "	LEFT outer JOIN PAR_PART CurrentAssignedWS ON FBK_EPSSRCH_PLANP_USTK_CPY.FBK_USE_ID = CurrentAssignedWS.PAR_ID" + Environment.NewLine;
            str = str + "	LEFT OUTER JOIN LVL uniqueLVL ON CurrentAssignedWS.PAR_TYP_ID = uniqueLVL.LVL_ID" + Environment.NewLine;
            str = str + "	LEFT OUTER JOIN MST SiteSource ON CurrentAssignedWS.PAR_WST_ID = SiteSource.MST_ID" + Environment.NewLine;
            // As in the delay query, exactly one date clause follows: either a single range, or
            // two ranges joined by OR inside one pair of parentheses.
            str = str + "WHERE" + Environment.NewLine;

            if (filter.IsMultiple())
            {
                str = str + "((FBK_DDENCRT Between @startDate1 and @endDate1)" + Environment.NewLine;
                str = str + "OR" + Environment.NewLine;
                str = str + "(FBK_DDENCRT Between @startDate2 and @endDate2))" + Environment.NewLine;
            }
            else
            {
                str = str + "(FBK_DDENCRT Between @startDate1 and @endDate1)" + Environment.NewLine;
            }

            // FBK_PROCESS is the third sort key, after company and site.
            str = str + "ORDER BY COMPAGNIE_ID, SITE_ID, FBK_PROCESS" + Environment.NewLine;
            // Returns the text; nothing is executed here.
            return str;
        }

        #region DELETE

        /// <summary>
        /// Supprime tous les enregistrements de la table FeedbackFbkCsl
        /// </summary>
        public static void DeleteAll()
        {
            // The call carries only the table name, so no company or date filter limits what is
            // removed.
            ConnexionManager.PlmMain.DeleteAll("FeedbackFbkCsl");
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// Retourne le nombre d'enregistrement de la table FeedbackFbkCsl
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            // Counts the rows of the table through the connection helper, with no filter passed.
            return ConnexionManager.PlmMain.GetRowCount("FeedbackFbkCsl");
        }

        #endregion

        #region SAVE

        /// <summary>
        /// Hands the table and the dataAdapter member to SaveTable. This method adds no checks of
        /// its own, so a null table reaches SaveTable as is.
        /// </summary>
        public static void Save(FeedbackFbkCsl_Table tblFeedbackFbkRaw)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFeedbackFbkRaw);
        }


        /// <summary>
        /// Returns true when FBK has at least one row for the current company. Only existence
        /// matters, so the three selected columns are never read.
        /// </summary>
        public static bool FeedBackNotEmptyCompanyCourante()
        {
            bool hasTable = false;
            // CurrentCompany.ID is converted to text and written into the WHERE as a literal.
            string strCommand = "Select FBK_ID, FBK_PARNESTBAR_ID, FBK_RESP from FBK Where FBK_CPY = " + CurrentCompany.ID.ToString();
            // The using block disposes the reader before returning, and HasRows is read inside it
            // while the reader is still open.
            using (var reader = ConnexionManager.PlmMain.GetReader(strCommand))
            {
                hasTable = reader.HasRows;
            }
            return hasTable;
        }

        #endregion

        /// <summary>
        /// Retourne les dates min et max pour la période de déboise total d'un project
        /// </summary>
        /// <param name="level"></param>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public static Tuple<DateTime, TimeSpan> GetMinMaxDateDebForPart(ProjectAnalysisFilter level, int[] itemIds, int[] wsIdFilter = null)
        {
            // Builds a query over the PAR_DDEB dates of parts selected by level, itemIds and
            // wsIdFilter. It then returns the earliest date and the span to the latest, or null
            // when no date is found.
            DbCommand dbCommand = default(DbCommand);
            // Filled by GetSPTableEtDataAdapter through its ref parameter.
            SP_DataTable outSqlDataTable = default(SP_DataTable);
            // The enum value is turned into the text used as a column name in the filter. An empty
            // or whitespace result throws ArgumentNullException naming level before any SQL is
            // built.
            var spLevelId = ValvoNia.Base.Extensions.EnumExtensions.GetTableFieldAttribute(level);
            if (string.IsNullOrWhiteSpace(spLevelId))
                throw new ArgumentNullException(nameof(level));

            // Starts as null. In C#, concatenating null with a string yields the string, so the
            // first fragment becomes the start of the text.
            string strCommand = null;

            // FinalResult holds the distinct PAR_DDEB values, and the outer SELECT reduces them to
            // a minimum and a maximum.
            strCommand = strCommand + "WITH FinalResult AS" + Environment.NewLine;
            strCommand = strCommand + "(" + Environment.NewLine;

            // DISTINCT does not change MIN or MAX; it only shrinks the set they are taken from.
            strCommand = strCommand + "SELECT DISTINCT " + Environment.NewLine;
            strCommand = strCommand + "PAR_DDEB " + Environment.NewLine;

            // The fixed codes in this fragment are part of the selection and are not parameters.
            // The inner subquery also requires PAR_TYP_ID <= 537, PAR_REV_ID = 0 and PAR_CONF = 1
            // for the dependent part.
            strCommand = strCommand + "FROM PAR_EFF INNER JOIN PAR_PART ON PAR_EFF.PAR_ID_NEXT = PAR_PART.PAR_ID WHERE PAR_EFF.PAR_TYP_EFF = 2008 And PAR_PART.PAR_TYP_ID = 11716 And PAR_EFF.PAR_PRT_DEP_ID in (select [PAR_ID] from PAR_PART where PAR_TYP_ID <= 537 and PAR_REV_ID = 0 And PAR_CONF = 1 And " + Environment.NewLine;

            // spLevelId is a column name. It is always followed by one of the IN lists below, so
            // the predicate is complete.
            strCommand = strCommand + spLevelId + " ";

            // The @ListIds IN clause is added only when there are ids. The table parameter is
            // still bound below in every case, so an unused @ListIds is harmless.
            if (itemIds != null && itemIds.Length > 0)
            {
                // Each id in itemIds is matched through the table parameter ListIds bound below.
                // For example, itemIds {4, 9} keeps dependent parts whose level column holds 4 or
                // 9.
                strCommand = strCommand + " in ( SELECT Item from @ListIds ) " + Environment.NewLine;
            }
            else
            {
                // With no ids, an IN list that matches nothing completes the predicate.
                strCommand = strCommand + " in ( NULL ) " + Environment.NewLine;
            }

            // A null or empty wsIdFilter adds no site condition; only a non-empty array restricts
            // PAR_WST_ID.
            if (wsIdFilter != null)
            {
                if (wsIdFilter.Length > 0)
                {
                    // The ids are joined with commas and written into the text, so {3, 8} becomes
                    // AND PAR_WST_ID IN (3,8). The condition lands inside the inner subquery, so
                    // it filters the dependent parts rather than the PAR_EFF rows directly.
                    strCommand = strCommand + "AND PAR_WST_ID IN (" + string.Join(",", wsIdFilter) + ")" + Environment.NewLine;
                }
            }

            // Closes the inner subquery on dependent parts.
            strCommand = strCommand + ")" + Environment.NewLine;



            // Closes the FinalResult CTE.
            strCommand = strCommand + ")" + Environment.NewLine;

            // Only the first column is named. The second is MAX of PAR_DDEB, so it is
            // read back by position (ItemArray[1]) rather than by name. For example, if the
            // earliest date is day 3 and the latest is day 10, the second column holds day 10 and
            // the returned span is 7 days.
            strCommand = strCommand + "SELECT MIN(FinalResult.PAR_DDEB) Date_Debiter, MAX(FinalResult.PAR_DDEB) FROM FinalResult";

            // The finished text becomes a command; the table parameter must be attached before it
            // runs.
            dbCommand = ConnexionManager.PlmMain.GetCommand(strCommand);

            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbCommand, "ListIds", itemIds);
            // Runs the command and fills outSqlDataTable with the result.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref outSqlDataTable);

            // MIN and MAX without GROUP BY always return one row, with NULLs when FinalResult is
            // empty. The HasValue check below is what detects that no date was found.
            if (outSqlDataTable.Rows != null && outSqlDataTable.Rows.Count > 0)
            {
                // The first column is read by its alias Date_Debiter.
                var startDate = outSqlDataTable.Rows[0]["Date_Debiter"].ToDateTimeNullable();
                var endDate = outSqlDataTable.Rows[0].ItemArray[1].ToDateTimeNullable();

                if (startDate.HasValue && endDate.HasValue)
                {
                    // The span is latest minus earliest; with a single distinct date it is
                    // TimeSpan.Zero.
                    return new Tuple<DateTime, TimeSpan>(startDate.Value, endDate.Value - startDate.Value);
                }
            }
            // Null is returned when no row came back or either value is missing, so callers must
            // check for null before reading Item1 or Item2.
            return null;
        }

        /// <summary>
        /// 2eme variente avec utilisation de l'id pour ne pas passer dans la requête SQL
        /// MST.ID, pour être plus robuste et effectué moins de jointure possible
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static bool FeedbackBarForGuid(string guid)
        {
            // Returns true when at least one FBK row with FBK_CPY 0 points, through
            // FBK_PARNESTBAR_ID, at a PAR_PART row with PAR_CONF = 1 and the given GUID. The text
            // starts as null, and the first concatenation yields the plain string.
            string strCommand = null;
            bool hasTable = false;
            strCommand = strCommand + "SELECT " + Environment.NewLine;
            strCommand = strCommand + "FBK_ID " + Environment.NewLine;
            strCommand = strCommand + "FROM " + Environment.NewLine;
            strCommand = strCommand + "FBK " + Environment.NewLine;
            strCommand = strCommand + "WHERE " + Environment.NewLine;
            // string.Format is applied to the whole text built so far, with 0 as its only
            // argument, which gives FBK_CPY = 0. A brace added to any earlier fragment would be
            // read as a format item and make Format fail or change the text.
            strCommand = string.Format(strCommand + "FBK_CPY = {0} and " + Environment.NewLine, 0);
            strCommand = strCommand + "FBK_PARNESTBAR_ID IN(" + Environment.NewLine;
            strCommand = strCommand + "SELECT  PAR_ID" + Environment.NewLine;
            strCommand = strCommand + "FROM  PAR_PART" + Environment.NewLine;
            strCommand = strCommand + "WHERE" + Environment.NewLine;
            strCommand = strCommand + "PAR_CONF = 1 and" + Environment.NewLine;
            // The GUID is a placeholder bound below, not written into the text.
            strCommand = strCommand + "PAR_GUID = @guid" + Environment.NewLine;
            strCommand = strCommand + ")";

            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(strCommand);
            // A null guid is bound as string.Empty, so the parameter is never null.
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@guid", DbType.String, guid ?? string.Empty);

            // Only existence is checked: HasRows is read inside the using block, which disposes
            // the reader before the result is returned.
            using (var reader = ConnexionManager.PlmMain.GetReader(dbCommand))
            {
                hasTable = reader.HasRows;
            }
            return hasTable;
        }

    }
}

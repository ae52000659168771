/*
 * Builds command text from numbered fragments returned by lm.iwe and, except for the plate query
 * builder, runs it against a database connection. GetFeedbackPlateWithNestingErrorQuery only
 * returns text, for a caller to execute. CalculateWeight and CalculateWeightAssembly run update
 * commands that return no rows, and CalculateWeight may then call UpdateFeedbackBarWeight.
 * GetCastings chooses a text template by filter, binds the id list and reads rows into a
 * dictionary, and GetFeedbackFbkCslDuplicatedCount reads one scalar value as a count. The only
 * state these methods share is ConnexionManager.PlmMain, the default connection for most of them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        #region int constants


        #endregion int constants

        /// <summary>
        /// Joins nineteen fixed fragments, each followed by Environment.NewLine, and returns the
        /// text without running it; fragment 2269471 is appended at three separate points, once
        /// inside the optional block.
        /// </summary>
        public static string GetFeedbackPlateWithNestingErrorQuery(int cpyId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(lm.iwe(2269461));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269533));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2270129));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2270194));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269979));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269293));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269933));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269319));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269919));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269940));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2270111));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269589));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269483));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269597));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269361));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269471));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269602));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269471));
            sb.Append(Environment.NewLine);
            sb.Append(lm.iwe(2269274));
            sb.Append(Environment.NewLine);
            // With cpyId of 0 or below the text stops after the nineteenth fragment; for example,
            // cpyId 12 adds fragment 2269471 on its own line, then fragment 2269910 with "12"
            // appended directly to it on the same line, and a final newline.
            if (cpyId > 0)
            {
                sb.Append(lm.iwe(2269471));
                sb.Append(Environment.NewLine);
                // The id is joined to the text as a literal rather than bound as a parameter, and
                // there is no separator between the fragment and the digits.
                sb.Append(lm.iwe(2269910) + cpyId.ToString());
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Runs one fixed command with no parameters; lastFfcId is not used by that command and
        /// only reaches the optional bar-weight step that follows it.
        /// </summary>
        public static void CalculateWeight(int lastFfcId)
        {
            String sqlQueryUpdWeight = lm.iwe(2269800);

            // The command always goes to ConnexionManager.PlmMain; unlike CalculateWeightAssembly,
            // this method takes no connection argument.
            DbCommand cmdDbCommandFs = ConnexionManager.PlmMain.GetCommand(sqlQueryUpdWeight);

            //filtre de temps d'exécution
            cmdDbCommandFs.CommandTimeout = 300;

            //Exécution de la requête
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmdDbCommandFs, false);

            // UpdateFeedbackBarWeight runs only after the weight update above has finished, and
            // only when the Param.FeedbackBarWeight setting equals
            // BarWeight.FeedbackBarWeight_Weight; with any other setting the method ends after the
            // single update.
            if (Param.FeedbackBarWeight == BarWeight.FeedbackBarWeight_Weight)
            {
                UpdateFeedbackBarWeight(lastFfcId);
            }
        }

        /// <summary>
        /// Runs a four-fragment update on the given connection, or on ConnexionManager.PlmMain when
        /// none is passed, with the ids bound as one list parameter; because the ids come in a
        /// HashSet, each id occurs once in that list.
        /// </summary>
        public static void CalculateWeightAssembly(HashSet<int> ffcIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // The null check runs after the connection default is applied but before any command
            // is created, so a null set fails without touching the database.
            if (ffcIds is null)
            {
                throw new ArgumentNullException(lm.iwe(2274388));
            }
            else
            {
                String sqlQueryUpdWeight = string.Empty;

                // Each of the four fragments ends with Environment.NewLine, so the command text is
                // four lines in a fixed order.
                sqlQueryUpdWeight = sqlQueryUpdWeight + lm.iwe(2275446) + Environment.NewLine;
                sqlQueryUpdWeight = sqlQueryUpdWeight + lm.iwe(2276726) + Environment.NewLine;
                sqlQueryUpdWeight = sqlQueryUpdWeight + lm.iwe(2274347) + Environment.NewLine;
                sqlQueryUpdWeight = sqlQueryUpdWeight + lm.iwe(2277199) + Environment.NewLine;

                DbCommand dbCommand = cnxObject.GetCommand(sqlQueryUpdWeight);
                // The "as" cast yields null for any connection that is not a ConnectionMsSql,
                // including a different kind passed by the caller, and the method then throws; the
                // command from GetCommand has already been created at that point.
                ConnectionMsSql cnxMsSql = cnxObject as ConnectionMsSql;

                if (cnxMsSql is null)
                {
                    throw new Exception(lm.iwe(2312013));
                }
                else
                {
                    // The list parameter is added through the ConnectionMsSql instance, but the
                    // command is executed through cnxObject; both refer to the same object.
                    cnxMsSql.AddIntListParameter(dbCommand, lm.iwe(2312061), ffcIds);
                }

                //Exécution de la requête
                cnxObject.ExecDbCommandNonQuery(dbCommand, false);
            }
        }

        /// <summary>
        /// Returns a map from the text of one result column to the Int32 value of another, built
        /// from a query whose shape depends on filter, with ids bound as a list parameter in every
        /// case.
        /// </summary>
        public static Dictionary<String, Int32> GetCastings(ProjectAnalysisFilter filter, Int32[] ids)
        {
            Dictionary<String, Int32> dic = new Dictionary<String, Int32>();

            String query = string.Empty;
            DbDataReader dbdrPlmMain = null;

            // Maps each filter value to the fragment spliced into its template; None maps to an
            // empty string, but the None branch never reads it.
            Dictionary<ProjectAnalysisFilter, String> dicWhere = new Dictionary<ProjectAnalysisFilter, String>();
            dicWhere.Add(ProjectAnalysisFilter.None, "");
            dicWhere.Add(ProjectAnalysisFilter.Contract, lm.iwe(2312282));
            dicWhere.Add(ProjectAnalysisFilter.Project, lm.iwe(2312246));
            dicWhere.Add(ProjectAnalysisFilter.Drawing, lm.iwe(2312205));
            dicWhere.Add(ProjectAnalysisFilter.Assembly, lm.iwe(2312196));
            dicWhere.Add(ProjectAnalysisFilter.Part, lm.iwe(2312219));
            dicWhere.Add(ProjectAnalysisFilter.Fabjob, lm.iwe(2312210));

            // Any filter value outside these seven entries, such as an integer cast to the enum,
            // throws here before the switch, so the switch below always assigns query.
            if (dicWhere.ContainsKey(filter) == false)
            {
                throw new ArgumentNullException(lm.iwe(2313193));
            }

            switch (filter)
            {
                // For None, only ids[0] is written into the text as a literal, so ids must hold at
                // least one element or indexing throws IndexOutOfRangeException; the whole array
                // is still bound as the list parameter afterwards.
                case ProjectAnalysisFilter.None:
                    query = lm.iwe(2313184) + Environment.NewLine;
                    query = query + lm.iwe(2313133) + Environment.NewLine;
                    query = query + lm.iwe(2317075) + ids[0].ToString() + Environment.NewLine;
                    query = query + lm.iwe(2316908);
                    break;

                // The Contract template inserts its where fragment twice, after fragment 2317597
                // and after fragment 2317688.
                case ProjectAnalysisFilter.Contract:
                    query = lm.iwe(2316874) + Environment.NewLine;
                    query = query + lm.iwe(2323002) + Environment.NewLine;
                    query = query + lm.iwe(2323868) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2318205) + Environment.NewLine;
                    query = query + lm.iwe(2323397) + Environment.NewLine;
                    query = query + lm.iwe(2323232) + Environment.NewLine;
                    query = query + lm.iwe(2316813) + Environment.NewLine;
                    query = query + lm.iwe(2317821) + Environment.NewLine;
                    query = query + lm.iwe(2317597) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2317512) + Environment.NewLine;
                    query = query + lm.iwe(2323568) + Environment.NewLine;
                    query = query + lm.iwe(2323483) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2323702) + Environment.NewLine;
                    query = query + lm.iwe(2317375) + Environment.NewLine;
                    query = query + lm.iwe(2317336) + Environment.NewLine;
                    query = query + lm.iwe(2318335) + Environment.NewLine;
                    query = query + lm.iwe(2318292) + Environment.NewLine;
                    query = query + lm.iwe(2317420) + Environment.NewLine;
                    query = query + lm.iwe(2317377) + Environment.NewLine;
                    query = query + lm.iwe(2317651) + Environment.NewLine;
                    query = query + lm.iwe(2317569) + Environment.NewLine;
                    query = query + lm.iwe(2317746) + Environment.NewLine;
                    query = query + lm.iwe(2317688) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2323223) + Environment.NewLine;
                    query = query + lm.iwe(2323109) + Environment.NewLine;
                    query += lm.iwe(2324437);
                    break;

                // Project and Part share one template and differ only in the where fragment looked
                // up from dicWhere; compared with Contract, the lines around each insertion point
                // use other fragments.
                case ProjectAnalysisFilter.Project:
                case ProjectAnalysisFilter.Part:
                    query = lm.iwe(2316874) + Environment.NewLine;
                    query = query + lm.iwe(2323002) + Environment.NewLine;
                    query = query + lm.iwe(2323868) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2318205) + Environment.NewLine;
                    query = query + lm.iwe(2323397) + Environment.NewLine;
                    query = query + lm.iwe(2323232) + Environment.NewLine;
                    query = query + lm.iwe(2316813) + Environment.NewLine;
                    query = query + lm.iwe(2324990) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2324414) + Environment.NewLine;
                    query = query + lm.iwe(2324214) + Environment.NewLine;
                    query = query + lm.iwe(2323483) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2323702) + Environment.NewLine;
                    query = query + lm.iwe(2317375) + Environment.NewLine;
                    query = query + lm.iwe(2317336) + Environment.NewLine;
                    query = query + lm.iwe(2318335) + Environment.NewLine;
                    query = query + lm.iwe(2318292) + Environment.NewLine;
                    query = query + lm.iwe(2317420) + Environment.NewLine;
                    query = query + lm.iwe(2317377) + Environment.NewLine;
                    query = query + lm.iwe(2317651) + Environment.NewLine;
                    query = query + lm.iwe(2317569) + Environment.NewLine;
                    query = query + lm.iwe(2323979) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2324117) + Environment.NewLine;
                    query = query + lm.iwe(2323109) + Environment.NewLine;
                    query += lm.iwe(2324437);
                    break;

                // Drawing and Assembly share one template, which differs from the Project and Part
                // one in its early fragments, 2324864 through 2325269, and in the fragments next
                // to the two insertion points.
                case ProjectAnalysisFilter.Drawing:
                case ProjectAnalysisFilter.Assembly:
                    query = lm.iwe(2316874) + Environment.NewLine;
                    query = query + lm.iwe(2323002) + Environment.NewLine;
                    query = query + lm.iwe(2324864) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2324662) + Environment.NewLine;
                    query = query + lm.iwe(2324513) + Environment.NewLine;
                    query = query + lm.iwe(2325479) + Environment.NewLine;
                    query = query + lm.iwe(2325269) + Environment.NewLine;
                    query = query + lm.iwe(2325203) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2324414) + Environment.NewLine;
                    query = query + lm.iwe(2323568) + Environment.NewLine;
                    query = query + lm.iwe(2323483) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2323702) + Environment.NewLine;
                    query = query + lm.iwe(2317375) + Environment.NewLine;
                    query = query + lm.iwe(2317336) + Environment.NewLine;
                    query = query + lm.iwe(2318335) + Environment.NewLine;
                    query = query + lm.iwe(2318292) + Environment.NewLine;
                    query = query + lm.iwe(2317420) + Environment.NewLine;
                    query = query + lm.iwe(2317377) + Environment.NewLine;
                    query = query + lm.iwe(2317651) + Environment.NewLine;
                    query = query + lm.iwe(2317569) + Environment.NewLine;
                    query = query + lm.iwe(2324950) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2324117) + Environment.NewLine;
                    query = query + lm.iwe(2323109) + Environment.NewLine;
                    query += lm.iwe(2324437);
                    break;

                // Fabjob uses the shortest template, and its second where fragment is wrapped
                // between fragments 2325045 and 2325980 on the same line.
                case ProjectAnalysisFilter.Fabjob:
                    query = lm.iwe(2316874) + Environment.NewLine;
                    query = query + lm.iwe(2323002) + Environment.NewLine;
                    query = query + lm.iwe(2323868) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2318205) + Environment.NewLine;
                    query = query + lm.iwe(2323397) + Environment.NewLine;
                    query = query + lm.iwe(2323232) + Environment.NewLine;
                    query = query + lm.iwe(2325132) + Environment.NewLine;
                    query = query + lm.iwe(2325106) + dicWhere[filter] + Environment.NewLine;
                    query = query + lm.iwe(2317512) + Environment.NewLine;
                    query = query + lm.iwe(2323568) + Environment.NewLine;
                    query = query + lm.iwe(2323483) + Environment.NewLine;
                    query = query + lm.iwe(2318217) + Environment.NewLine;
                    query = query + lm.iwe(2325045) + dicWhere[filter] + lm.iwe(2325980) + Environment.NewLine;
                    query = query + lm.iwe(2323223) + Environment.NewLine;
                    query = query + lm.iwe(2323109) + Environment.NewLine;
                    query += lm.iwe(2324437);
                    break;
            }

            try
            {
                // Unlike CalculateWeightAssembly, this query always runs on
                // ConnexionManager.PlmMain.
                DbCommand dbCmdFilterdIds = ConnexionManager.PlmMain.GetCommand(query);
                // The full ids array is bound for every filter, including None, whose text already
                // holds ids[0] as a literal.
                ConnexionManager.PlmMain.AddIntListParameter(dbCmdFilterdIds, lm.iwe(2325982), ids);

                dbdrPlmMain = ConnexionManager.PlmMain.GetReader(dbCmdFilterdIds);

                //Control si la query a retournée des resultats
                if (dbdrPlmMain.HasRows == true)
                {
                    //Récupération des resultats
                    while (dbdrPlmMain.Read() == true)
                    {
                        // The key is the column value's ToString result; the second column is
                        // unboxed with a direct Int32 cast, so a DBNull or a value of another
                        // numeric type throws InvalidCastException, and a key that repeats in the
                        // results makes Dictionary.Add throw ArgumentException; either exception
                        // leaves the method after the finally block closes the reader.
                        dic.Add((String)dbdrPlmMain[lm.iwe(2325931)].ToString(), (Int32)dbdrPlmMain[lm.iwe(2325946)]);
                    }
                }
            }
            finally
            {
                // If GetCommand or GetReader throws, the reader is still null here and is
                // skipped, so the first error is not hidden.
                dbdrPlmMain?.Close();
                // Close then Dispose both run only when a reader was obtained; the command object
                // itself is not disposed here.
                dbdrPlmMain?.Dispose();
            }

            // When the query returns no rows, HasRows is false and the empty dictionary is
            // returned.
            return dic;
        }

        /// <summary>
        /// Returns the number of duplicate FeedbackFbkCsl.
        /// </summary>
        public static Int32 GetFeedbackFbkCslDuplicatedCount(Int32 companyId = -1)
        {
            // The text is built line by line, with two optional company lines slotted into fixed
            // positions between the common fragments.
            String query = "";
            query = query + lm.iwe(2294198) + Environment.NewLine;
            query = query + lm.iwe(2293890) + Environment.NewLine;
            query = query + lm.iwe(2294150) + Environment.NewLine;
            query = query + lm.iwe(2293866) + Environment.NewLine;
            query = query + lm.iwe(2294118) + Environment.NewLine;
            query = query + lm.iwe(2326027) + Environment.NewLine;
            // Both company checks test the same condition, so the two company lines are added
            // together or not at all; the default of -1 and an id of 0 give the same text, and an
            // id of 5, for example, is formatted into both fragment 2293848 and fragment 2294538.
            if (companyId > 0)
            {
                // string.Format puts companyId into the placeholder of the fragment, so the id
                // ends up as a literal in the text rather than as a bound parameter.
                query = query + string.Format(lm.iwe(2293848), companyId) + Environment.NewLine;
            }
            query = query + lm.iwe(2293814) + Environment.NewLine;
            query = query + lm.iwe(2294746) + Environment.NewLine;
            query = query + lm.iwe(2294655) + Environment.NewLine;
            query = query + lm.iwe(2294770) + Environment.NewLine;
            if (companyId > 0)
            {
                query = query + string.Format(lm.iwe(2294538), companyId) + Environment.NewLine;
            }
            query = query + lm.iwe(2294556) + Environment.NewLine;

            // GetCommand is called outside the try block, so a failure while building the command
            // reaches the caller; only running the command and parsing its result fall back to 0.
            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            Int32 result;
            try
            {
                // When ExecuteScalar returns null, the ToString call throws
                // NullReferenceException; text that is not a plain integer throws FormatException,
                // and a value above Int32.MaxValue throws OverflowException; all of these reach
                // the catch below.
                result = Int32.Parse(cmd.ExecuteScalar().ToString());  // this can throw exceptions, and I don't want them to.
            }
            catch
            {
                // A count of 0 is returned both when the query really yields 0 and when running or
                // parsing the result fails.
                result = 0;
            }
            return result;
        }

    }
}

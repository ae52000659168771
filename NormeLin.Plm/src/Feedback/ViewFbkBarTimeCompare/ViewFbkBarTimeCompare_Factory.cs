/*
 * Runs two read-only queries against the PlmMain connection and returns their rows as
 * ViewFbkBarTimeCompare_Table. Each method builds the SQL text line by line from strings returned
 * by iwe, binds its arguments as typed parameters and sets a 200-second timeout. It then lets
 * GetSPTableEtDataAdapter fill an SP_DataTable, which the table constructor wraps. Both methods
 * write their adapter into the same static field, so it holds whatever the latest successful call
 * produced. Any exception is logged and turned into a null result, and the table type refuses
 * saving, so data only flows out of the database here.
 */
using NormeLin;
using static lm;
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Plm.Feedback.ViewFbkBarTimeCompare
{
    /// <summary>
    /// Table of ViewFbkBarTimeCompare_Row whose column layout comes from SetDescription; the
    /// factory methods below wrap their query results in it.
    /// </summary>
    public class ViewFbkBarTimeCompare_Table : Table<ViewFbkBarTimeCompare_Row>
    {
        /// <summary>
        /// Passes the SP_DataTable already filled by the query to the base Table constructor.
        /// </summary>
        public ViewFbkBarTimeCompare_Table(SP_DataTable dt) : base(dt)
        {
        }

        public ViewFbkBarTimeCompare_Table()
        {
        }
        /// <summary>
        /// Sets the table name, adds the standard columns first, then eight further columns in the
        /// order listed.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = iwe(1605996);

            CreateStandardColumn();

            CreateColumn(new string[] { iwe(1605967), iwe(1605938), iwe(1605914), iwe(1605691), iwe(1605684), iwe(1605645), iwe(1605658), iwe(1605651) });
        }

        /// <summary>
        /// Any save that reaches this override throws InvalidOperationException with a message from
        /// iwe, so a save routed through this table fails instead of writing rows back.
        /// </summary>
        protected override void GoFactorySave()
        {
            throw new InvalidOperationException(iwe(1606627));
        }
    }

    public static class ViewFbkBarTimeCompare_Factory
    {

        #region VIEWS
        /// <summary>
        /// Shared by both query methods. Each successful call replaces it, and a call that throws
        /// before the assignment leaves the previous adapter in place.
        /// </summary>
        private static DbDataAdapter de_ViewFbkBarTimeCompare;

        /// <summary>
        /// Takes three ids plus the current language from Variables.Langue and returns the matching
        /// rows, or null if building, running or reading the query throws.
        /// </summary>
        public static ViewFbkBarTimeCompare_Table GetCompareTimesByWsIdAndBarId(int ffcId, int wsId, int barId)
        {
            DbCommand oCmd;
            ViewFbkBarTimeCompare_Table resultat;
            // Starts null and is filled through the ref argument of GetSPTableEtDataAdapter; if
            // that call throws, dt is never wrapped and the catch returns null.
            SP_DataTable dt = null;
            try
            {
                // The SQL is assembled as one fragment per line, each followed by
                // Environment.NewLine, with an empty line after the first. Reordering or dropping
                // a fragment changes the statement text the server receives.
                string commandtxt = iwe(1606594) + Environment.NewLine;

                commandtxt += Environment.NewLine;
                commandtxt += iwe(1609546) + Environment.NewLine;
                commandtxt += iwe(1609524) + Environment.NewLine;
                commandtxt += iwe(1609401) + Environment.NewLine;

                // Some lines splice an integer literal between two fragments. The literal becomes
                // part of the SQL text rather than a parameter; for example, 1.ToString() gives
                // "1".
                commandtxt += iwe(1607397) + 1.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1607326) + Environment.NewLine;
                commandtxt += iwe(1607259) + Environment.NewLine;
                commandtxt += iwe(1607223) + Environment.NewLine;

                commandtxt += iwe(1609369) + Environment.NewLine;
                commandtxt += Environment.NewLine;
                commandtxt += iwe(1609276) + Environment.NewLine;
                commandtxt += iwe(1609278) + Environment.NewLine;

                commandtxt += iwe(1607036) + Environment.NewLine;
                commandtxt += iwe(1607026) + Environment.NewLine;
                commandtxt += iwe(1607028) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;

                // The pair iwe(1606318) … iwe(1606209) wraps a literal several times in a row: 2
                // here, then 1, 3, 9, 4 and 10, with other fragments between the blocks.
                commandtxt += iwe(1606318) + 2.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;
                commandtxt += iwe(1606180) + Environment.NewLine;
                commandtxt += iwe(1606830) + Environment.NewLine;

                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1606318) + 1.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;
                commandtxt += iwe(1606180) + Environment.NewLine;

                commandtxt += iwe(1606548) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1606318) + 3.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;

                commandtxt += iwe(1606180) + Environment.NewLine;
                commandtxt += iwe(1607601) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1606318) + 9.ToString() + iwe(1606209) + Environment.NewLine;

                commandtxt += iwe(1606336) + Environment.NewLine;
                commandtxt += iwe(1606180) + Environment.NewLine;
                commandtxt += iwe(1608130) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;

                commandtxt += iwe(1606318) + 4.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;
                commandtxt += iwe(1606180) + Environment.NewLine;
                commandtxt += iwe(1608817) + Environment.NewLine;

                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1606318) + 10.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;
                commandtxt += iwe(1606180) + Environment.NewLine;

                commandtxt += iwe(1608017) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1607023) + Environment.NewLine;
                commandtxt += iwe(1607843) + Environment.NewLine;

                // This run of six fragments, containing the literal 1, appears twice in the text
                // in the same order. A change to one copy is not made to the other.
                commandtxt += iwe(1611733) + 1.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1611576) + Environment.NewLine;
                commandtxt += iwe(1611486) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;

                commandtxt += iwe(1606180) + Environment.NewLine;
                commandtxt += iwe(1609664) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1606336) + Environment.NewLine;

                commandtxt += iwe(1606180) + Environment.NewLine;
                commandtxt += iwe(1606168) + Environment.NewLine;
                commandtxt += iwe(1606232) + Environment.NewLine;
                commandtxt += iwe(1607023) + Environment.NewLine;

                commandtxt += iwe(1607843) + Environment.NewLine;
                commandtxt += iwe(1611733) + 1.ToString() + iwe(1606209) + Environment.NewLine;
                commandtxt += iwe(1611576) + Environment.NewLine;
                commandtxt += iwe(1611486) + Environment.NewLine;

                commandtxt += iwe(1606336) + Environment.NewLine;
                commandtxt += iwe(1610183) + Environment.NewLine;
                commandtxt += iwe(1610153) + Environment.NewLine;
                commandtxt += iwe(1610768) + Environment.NewLine;

                // CommandTimeout is in seconds, so the query may run up to 200 seconds before the
                // provider aborts it and the catch returns null.
                oCmd = ConnexionManager.PlmMain.GetCommand(commandtxt);
                oCmd.CommandTimeout = 200;

                // Parameter names come from iwe and must match the placeholders in the assembled
                // text; the values are bound as typed parameters, not spliced into the SQL.
                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1609354), DbType.Int32, ffcId);
                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1609346), DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1608810), DbType.Int32, barId);
                // The language enum is cast to int, so the query receives the numeric value
                // Variables.Langue holds at the moment of the call.
                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1608805), DbType.Int32, (int)Variables.Langue);
                // Fills dt through the ref argument and returns the data adapter used. That
                // adapter replaces whatever the shared static field held from an earlier call of
                // either method.
                de_ViewFbkBarTimeCompare = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCmd, ref dt);

                resultat = new ViewFbkBarTimeCompare_Table(dt); // generates the datatable from the ds result.
            }
            catch (Exception ex)
            {
                // Every exception, whether connection, SQL or timeout, is logged. The caller only
                // sees null.
                Log.WriteLog(ex);
                resultat = null;
            }

            // Callers get either the wrapped table or null and must test for null before reading
            // rows.
            return resultat;
        }

        /// <summary>
        /// Returns rows for one wsId and a date range. Unlike the bar query it binds no language,
        /// but it shares the same table type, adapter field and null-on-error result.
        /// </summary>
        public static ViewFbkBarTimeCompare_Table GetWeekNumberPlannedAndRealTimes(int wsId, DateTime startDate, DateTime endDate)
        {
            DbCommand oCmd;
            ViewFbkBarTimeCompare_Table resultat;
            SP_DataTable dt = null;
            try
            {
                // Built with string.Concat from an empty start, giving one fragment per line with
                // a line break after each. Some fragments recur; for example, iwe(1613364)
                // followed by iwe(1613320) appears twice.
                string commandtxt = "";

                commandtxt = string.Concat(commandtxt, iwe(1614566), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614441), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613364), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613320), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613421), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613352), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614156), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614167), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613323), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614285), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1611846), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613237), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613792), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613778), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613364), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613320), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613729), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614143), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1649539), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1649516), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614294), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614263), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613637), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613626), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614188), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614192), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613594), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613598), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1648649), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1649657), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613525), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613448), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1614802), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1611846), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613729), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1613731), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1611904), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1611887), Environment.NewLine);
                commandtxt = string.Concat(commandtxt, iwe(1612878), Environment.NewLine);

                oCmd = ConnexionManager.PlmMain.GetCommand(commandtxt);

                oCmd.CommandTimeout = 200;
                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1613534), DbType.Int32, wsId);

                // Both dates are bound as DbType.DateTime exactly as passed, time of day included.
                // The method neither trims nor checks them, so a startDate after endDate is sent
                // unchanged.
                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1613576), DbType.DateTime, startDate);

                ConnexionManager.PlmMain.AddParameter(oCmd, iwe(1613569), DbType.DateTime, endDate);

                // As in the bar query, the adapter returned here overwrites the shared static
                // field.
                de_ViewFbkBarTimeCompare = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCmd, ref dt);

                resultat = new ViewFbkBarTimeCompare_Table(dt); // generates the datatable from the ds result.
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                resultat = null;
            }

            return resultat;
        }
        #endregion

    }


}

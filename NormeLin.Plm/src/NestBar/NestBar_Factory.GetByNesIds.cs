/*
 * Runs read-only queries and returns their rows, either as a NestBar_Table or as a plain
 * DataTable. Each method builds its command text by concatenating string fragments, some of them
 * chosen or formatted from the arguments. It then binds parameters through a connection object and
 * fills a table with GetSPTableEtDataAdapter. Most methods use ConnexionManager.PlmMain, while
 * GetByNesIds and the two GetBars methods accept another connection. Every method overwrites the
 * shared static adapter field with the adapter from its own fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;
using NormeLin;
using ZalneBex.Enums;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        /// <summary>
        /// Shared by every query method in this class and reassigned on each call, so it only ever
        /// holds the adapter of the most recent query run through any of them.
        /// </summary>
        static DbDataAdapter adapter;

        /// <summary>
        /// Returns null rather than an empty table when nestingIdList is null or empty. A single id
        /// is bound as an int parameter, while several ids need an MS SQL connection to bind them
        /// as an id list parameter.
        /// </summary>
        static public NestBar_Table GetByNesIds(HashSet<int> nestingIdList, bool withProject, ConnectionFlavorBase cnxObject = null)
        {

            SP_DataTable tbl;
            DbCommand cmd;
            string CmdString = "";
            // A null connection falls back to ConnexionManager.Default, not to PlmMain as the
            // other methods do.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            if (nestingIdList != null && nestingIdList.Any())
            {
                // Example: the set {42} gives oneId = 42, while {3, 7} gives null. This choice
                // drives both the command template and the parameter binding below.
                var oneId = nestingIdList?.Count == 1 ? nestingIdList.First() : (int?)null;


                tbl = null;
                CmdString = "";
                // Both templates take conditional pieces keyed on oneId, so the text matches the
                // binding chosen below. The single-id pieces go with the int parameter and the
                // multi-id pieces go with the list parameter.
                if (withProject)
                    CmdString += string.Format(global::lm.iwe(570691), StringExtensions.If(global::lm.iwe(572209), oneId == null), StringExtensions.If(global::lm.iwe(572075), oneId != null), StringExtensions.If(global::lm.iwe(572041), oneId != null));
                else
                    CmdString += string.Format(global::lm.iwe(572054), StringExtensions.If(global::lm.iwe(572020), oneId == null), StringExtensions.If(global::lm.iwe(572809), oneId != null));
                cmd = cnxObject.GetCommand(CmdString);
                // The order matters: the single-id case works on any connection flavour. Several
                // ids work only when cnxObject is a ConnectionMsSqlBase, and any other flavour
                // throws ArgumentOutOfRangeException before anything runs.
                if (oneId != null)
                    cnxObject.AddIntParameter(cmd, global::lm.iwe(572799), (int)oneId);
                else if (cnxObject is ConnectionMsSqlBase sql)
                    sql.AddIdListParameter(cmd, nestingIdList, global::lm.iwe(572791));
                else
                    throw new ArgumentOutOfRangeException(global::lm.iwe(572748));

                // tbl starts as null and is filled through the ref argument. The returned adapter
                // replaces the shared static one.
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);

                return new NestBar_Table(tbl);
            }
            else
                return null;
        }
        /// <summary>
        /// Assembles the command in a fixed order: leading fragments, an optional fragment for
        /// wsIds, another fixed fragment, then an mefId filter, a nesting-id filter and a closing
        /// fragment. Each optional fragment appears only under the condition its own block checks.
        /// </summary>
        public static DataTable GetForPlateNestingExport(int mefId, List<int> nestingIdList = null, List<int> wsIds = null)
        {
            string cmdString = "";

            cmdString += global::lm.iwe(572586);
            cmdString += global::lm.iwe(572661) + Environment.NewLine;
            // The same non-empty test guards the list parameter bound further down, which keeps
            // the fragment and its parameter matched. With a null or empty wsIds, neither is
            // added.
            if (wsIds != null && wsIds.Count > 0)
            {
                cmdString += global::lm.iwe(606342) + Environment.NewLine;
            }
            cmdString += global::lm.iwe(606321) + Environment.NewLine;

            // A value of -1 or below leaves out the mefId fragment, but the mefId parameter is
            // still bound below. For example, mefId = -1 binds -1 and adds no filter line.
            if (mefId > -1)
            {
                cmdString += global::lm.iwe(606303) + Environment.NewLine;
            }

            if (nestingIdList != null && nestingIdList.Count > 0)
            {
                // The nesting ids are written into the text through string.Join rather than bound
                // as parameters. A null or empty list adds no line at all.
                cmdString += string.Format(global::lm.iwe(606269), string.Join(global::lm.iwe(606233), nestingIdList)) + Environment.NewLine;
            }

            cmdString += global::lm.iwe(606236);

            var cmd = ConnexionManager.PlmMain.GetCommand(cmdString);
            // These two parameters are added on every call, whichever optional fragments were
            // included. The second one is always the Plate nesting type.
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(607137), DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(607161), DbType.Int32, (int)NestingType.Plate);
            if (wsIds != null && wsIds.Count > 0)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, global::lm.iwe(607154), wsIds);
            }
            SP_DataTable dtRes = null;
            // dtRes is filled through the ref argument and returned as is.
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtRes, false);

            return dtRes;
        }
        /// <summary>
        /// Maps process ids to bar ids. The optional fragment is included only when nestingType is
        /// PLATE. A null processIdList is treated as empty.
        /// </summary>
        public static DataTable GetBarIdsFromProcessIds(List<int> processIdList = null, NestingType nestingType = NestingType.Plate)
        {
            string cmdString = "";
            processIdList = processIdList ?? new List<int>();
            cmdString = global::lm.iwe(609134) + Environment.NewLine;

            // With an empty list, string.Join gives an empty string that is placed into the
            // template. For [5, 9], the result is 5, then the separator fragment, then 9.
            cmdString += string.Format(global::lm.iwe(607833), string.Join(global::lm.iwe(609190), processIdList)) + Environment.NewLine;

            cmdString += string.Format(global::lm.iwe(607086), StringExtensions.If(global::lm.iwe(607903), nestingType == NestingType.Plate));

            var cmd = ConnexionManager.PlmMain.GetCommand(cmdString);
            // The nestingType value is bound on every call, including the ones where the
            // Plate-only fragment was left out of the text.
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(607857), DbType.Int32, (int)nestingType);

            SP_DataTable dtRes = null;
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtRes, false);

            return dtRes;
        }
        /// <summary>
        /// The process ids are joined into two separate clauses of the same command, so both must
        /// see the same list. A null list is treated as empty, and an empty list yields empty
        /// clauses.
        /// </summary>
        public static DataTable GetBarsIdsFromProcessAndBundlesIds(List<int> processIdList = null, ConnectionFlavorBase connection = null)
        {
            string cmdString = "";
            if (connection == null)
                connection = ConnexionManager.PlmMain;
            // The same list is joined into both clauses below, once through template 613743 and
            // once through 613810.
            processIdList = processIdList ?? new List<int>();
            cmdString = global::lm.iwe(611001) + Environment.NewLine;
            cmdString += string.Format(global::lm.iwe(613743), string.Join(global::lm.iwe(613740), processIdList)) + Environment.NewLine;

            cmdString += global::lm.iwe(610664) + Environment.NewLine;

            cmdString += global::lm.iwe(611097) + Environment.NewLine;

            cmdString += string.Format(global::lm.iwe(613810), string.Join(global::lm.iwe(613740), processIdList)) + Environment.NewLine;
            cmdString += global::lm.iwe(610628) + Environment.NewLine;

            var cmd = connection.GetCommand(cmdString);
            // The nesting type is always Plate here rather than taken from the caller.
            connection.AddParameter(cmd, global::lm.iwe(609428), DbType.Int32, (int)NestingType.Plate);

            SP_DataTable dtRes = null;
            adapter = connection.GetSPTableEtDataAdapter(cmd, ref dtRes, false);

            return dtRes;
        }
        /// <summary>
        /// Has the same shape as GetBarsIdsFromProcessAndBundlesIds: a null connection falls back
        /// to PlmMain and a null list becomes empty. The list is joined into two separate clauses
        /// with the same separator, and Plate is bound as a constant parameter.
        /// </summary>
        public static DataTable GetBarsIdsFromProcessIds(List<int> processIdList = null, ConnectionFlavorBase connection = null)
        {
            string cmdString = "";
            if (connection == null)
                connection = ConnexionManager.PlmMain;
            processIdList = processIdList ?? new List<int>();
            cmdString = global::lm.iwe(614314) + Environment.NewLine;
            // The first of the two clauses built from the same id list. An empty list produces an
            // empty clause here and again below.
            cmdString += string.Format(global::lm.iwe(615884), string.Join(global::lm.iwe(614383), processIdList)) + Environment.NewLine;

            cmdString += global::lm.iwe(613458) + Environment.NewLine;
            cmdString += global::lm.iwe(614370) + Environment.NewLine;
            cmdString += string.Format(global::lm.iwe(613390), string.Join(global::lm.iwe(614383), processIdList)) + Environment.NewLine;
            cmdString += global::lm.iwe(613525) + Environment.NewLine;

            var cmd = connection.GetCommand(cmdString);
            // The parameter is bound even when the process list is empty, so the command always
            // carries this one value.
            connection.AddParameter(cmd, global::lm.iwe(615833), DbType.Int32, (int)NestingType.Plate);

            SP_DataTable dtRes = null;
            adapter = connection.GetSPTableEtDataAdapter(cmd, ref dtRes, false);

            return dtRes;
        }
        /// <summary>
        /// Builds the command from a fixed sequence of fragments with no branching, so the text is
        /// identical on every call and only the five bound parameter values change. Some fragments
        /// are appended more than once at different points.
        /// </summary>
        public static DataTable GetSelrarexBarInfos(int mefId, int lnkId, string defaultStock)
        {
            string cmdString = "";

            cmdString += global::lm.iwe(616734) + Environment.NewLine;
            cmdString += global::lm.iwe(615737) + Environment.NewLine;

            cmdString += global::lm.iwe(615525) + Environment.NewLine;
            cmdString += global::lm.iwe(615489) + Environment.NewLine;
            cmdString += global::lm.iwe(615519) + Environment.NewLine;

            cmdString += global::lm.iwe(616036) + Environment.NewLine;
            cmdString += global::lm.iwe(616039) + Environment.NewLine;
            cmdString += global::lm.iwe(615737) + Environment.NewLine;

            cmdString += global::lm.iwe(615780) + Environment.NewLine;
            cmdString += global::lm.iwe(615725) + Environment.NewLine;
            cmdString += global::lm.iwe(615759) + Environment.NewLine;

            cmdString += global::lm.iwe(616036) + Environment.NewLine;
            cmdString += global::lm.iwe(594700) + Environment.NewLine;
            cmdString += global::lm.iwe(616362) + Environment.NewLine;

            cmdString += global::lm.iwe(592941) + Environment.NewLine;
            cmdString += global::lm.iwe(593913) + Environment.NewLine;
            cmdString += global::lm.iwe(593459) + Environment.NewLine;

            cmdString += global::lm.iwe(616423) + Environment.NewLine;
            cmdString += global::lm.iwe(616445) + Environment.NewLine;
            cmdString += global::lm.iwe(616362) + Environment.NewLine;

            cmdString += global::lm.iwe(615468) + Environment.NewLine;
            cmdString += global::lm.iwe(615486) + Environment.NewLine;
            cmdString += global::lm.iwe(615425) + Environment.NewLine;

            cmdString += global::lm.iwe(616011) + Environment.NewLine;
            cmdString += global::lm.iwe(615980) + Environment.NewLine;
            cmdString += global::lm.iwe(616904) + Environment.NewLine;

            cmdString += global::lm.iwe(615669) + Environment.NewLine;
            cmdString += global::lm.iwe(615619) + Environment.NewLine;
            cmdString += global::lm.iwe(615604) + Environment.NewLine;

            cmdString += global::lm.iwe(616674) + Environment.NewLine;
            cmdString += global::lm.iwe(616557) + Environment.NewLine;
            cmdString += global::lm.iwe(592963) + Environment.NewLine;

            cmdString += global::lm.iwe(615737) + Environment.NewLine;
            cmdString += global::lm.iwe(615740) + Environment.NewLine;
            cmdString += global::lm.iwe(615654) + Environment.NewLine;

            cmdString += global::lm.iwe(593980) + Environment.NewLine;
            cmdString += global::lm.iwe(594837) + Environment.NewLine;
            cmdString += global::lm.iwe(594777) + Environment.NewLine;

            cmdString += global::lm.iwe(616184) + Environment.NewLine;
            cmdString += global::lm.iwe(616148) + Environment.NewLine;
            cmdString += global::lm.iwe(616067) + Environment.NewLine;

            cmdString += global::lm.iwe(616354) + Environment.NewLine;
            cmdString += global::lm.iwe(616302) + Environment.NewLine;
            cmdString += global::lm.iwe(616286) + Environment.NewLine;

            cmdString += global::lm.iwe(594200) + Environment.NewLine;
            cmdString += global::lm.iwe(594207) + Environment.NewLine;
            cmdString += global::lm.iwe(594043) + Environment.NewLine;

            cmdString += global::lm.iwe(615468) + Environment.NewLine;
            cmdString += global::lm.iwe(615486) + Environment.NewLine;
            cmdString += global::lm.iwe(594015) + Environment.NewLine;

            cmdString += global::lm.iwe(594421) + Environment.NewLine;
            cmdString += global::lm.iwe(594212) + Environment.NewLine;
            cmdString += global::lm.iwe(615468) + Environment.NewLine;

            cmdString += global::lm.iwe(594238) + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(cmdString);
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(594176), DbType.String, mefId);
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(594718), DbType.String, lnkId);
            // These two values come from the enum members' ToString, so the strings bound are the
            // member names. Renaming either member would change the value sent.
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(595415), DbType.String, Profile_Category.PROFIL_BOIS.ToString());
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(594710), DbType.String, Profile_Category.PROFILE.ToString());
            // defaultStock is bound exactly as given, with no check for null or empty.
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(595255), DbType.String, defaultStock);
            SP_DataTable dtRes = null;
            // As in the other methods, the table comes back through the ref argument and the
            // shared adapter field is replaced.
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtRes, false);

            return dtRes;
        }

    }



}

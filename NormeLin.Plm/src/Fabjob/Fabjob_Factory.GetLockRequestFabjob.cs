/*
 * Builds query text from stored fragments, runs it through a connection object
 * (ConnexionManager.Default, ConnexionManager.PlmMain or one the caller passes in), and wraps the
 * resulting SP_DataTable in a Fabjob_Table. Every method that runs a query stores the returned
 * data adapter in the static dbDataAdapter field, so each call replaces the adapter left by the
 * previous one. GetLockRequestFabjob only returns text and runs nothing. GetOnlyNameIdAndCpyId and
 * GetOnlyNameIdByCpyId log any exception and return null, while the other methods let exceptions
 * reach the caller.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Plm.Fabjob;
using Jalvavel.Fnc;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Fabjob
{
    /// <summary>
    /// Static class for creating object of type Fabjob.
    /// </summary>
    public static partial class Fabjob_Factory
    {
        /// <summary>
        /// My summary of GetLockRequestFabjob
        /// </summary>
        public static string GetLockRequestFabjob(List<int> bradavanMef)
        {
            // The text starts with a fixed fragment and a newline, and the ids follow as plain
            // integer text rather than as bound parameters.
            var sql = global::lm.iwe(478462) + Environment.NewLine;
            // An empty list never reaches the loop, because bradavanMef[0] in the else branch throws
            // first. Callers must pass at least one id.
            if (bradavanMef.Count == 1)
                sql += global::lm.iwe(478376) + bradavanMef[0];
            else
            {
                // For ids [5, 9, 12] this gives opening fragment + "5", then separator + "9" and
                // separator + "12", and the closing fragment comes after the loop. A single id
                // uses a different fragment and no closing fragment.
                sql += global::lm.iwe(478392) + bradavanMef[0];
                for (var i = 1; i < bradavanMef.Count; i++)
                    sql += global::lm.iwe(478346) + bradavanMef[i];
                sql += global::lm.iwe(478348);
            }
            // The caller gets the assembled text and is responsible for running it.
            return sql;
        }

        /// <summary>
        /// My summary of GetAll
        /// </summary>
        public static Fabjob_Table GetAll()
            => new Fabjob_Table(ConnexionManager.Default.GetSPAll(global::lm.iwe(478350), ref dbDataAdapter));

        /// <summary>
        /// My summary of GetById
        /// </summary>
        public static Fabjob_Table GetById(int id)
            => new Fabjob_Table(ConnexionManager.Default.GetSPById(global::lm.iwe(478364), global::lm.iwe(479737), id, ref dbDataAdapter));

        /// <summary>
        /// My summary of GetNeedCalcProd
        /// </summary>
        public static Fabjob_Table GetNeedCalcProd(int companyId = -1)
        {
            // Zero and every negative value, including the default -1, take this path, which
            // queries with a fixed id of 0 and ignores companyId.
            if (companyId < 1)
                return new Fabjob_Table(ConnexionManager.Default.GetSPById(global::lm.iwe(479689), global::lm.iwe(479634), 0, ref dbDataAdapter));
            // The explicit second argument selects the two-parameter overload. A call with only
            // companyId would resolve back to this method and recurse.
            return GetNeedCalcProd(companyId, (ConnectionFlavorBase)null);
        }

        /// <summary>
        /// My summary of GetNeedCalcProd
        /// </summary>
        public static Fabjob_Table GetNeedCalcProd(int companyId, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to PlmMain.
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.PlmMain;
            SP_DataTable dt = null;
            var sql = global::lm.iwe(479608) + Environment.NewLine;
            var cmd = cnxObject.GetCommand(sql);
            // companyId is bound as an Int32 parameter instead of being concatenated into the
            // text.
            ConnexionManager.PlmMain.AddParameter(cmd, global::lm.iwe(479584), System.Data.DbType.Int32, companyId);
            // The call fills dt through the ref argument and returns the adapter kept in the
            // shared field.
            dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Fabjob_Table(dt);
        }

        /// <summary>
        /// Shorthand for the full GetByCpyId: null filter, -1 for prfId, comId, cliId and nestSta,
        /// all three with-flags false, archive filter All and no status filters.
        /// </summary>
        public static Fabjob_Table GetByCpyId(int cpyId)
            => Fabjob_Factory.GetByCpyId(cpyId, null, -1, -1, -1, -1, false, false, false);

        /// <summary>
        /// My summary of GetByStatus
        /// </summary>
        public static Fabjob_Table GetByStatus(int mefSta)
           => new Fabjob_Table(ConnexionManager.Default.GetSPById(global::lm.iwe(480163), global::lm.iwe(480063), mefSta, ref dbDataAdapter));

        /// <summary>
        /// My summary of GetByMefId
        /// </summary>
        public static Fabjob_Table GetByMefId(int mefId, bool withProjectsList = false)
        {
            // RequestGetByMefId receives -1 for its four middle arguments. Only withProjectsList
            // is forwarded.
            var request = RequestGetByMefId(mefId, -1, -1, -1, -1, withProjectsList: withProjectsList);
            var dt = (SP_DataTable)null;
            var cmd = ConnexionManager.Default.GetCommand(request);
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Fabjob_Table(dt);
        }

        /// <summary>
        /// My summary of GetByNedId
        /// </summary>
        public static Fabjob_Table GetByNedId(int nedId)
        {
            // nedId is formatted into the text by string.Format, not passed as a parameter.
            var request = string.Format(global::lm.iwe(480028), nedId);
            var dt = (SP_DataTable)null;
            var cmd = ConnexionManager.Default.GetCommand(request);
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Fabjob_Table(dt);
        }


        /// <summary>
        /// My summary of GetOpenedByCpyId
        /// </summary>
        public static Fabjob_Table GetOpenedByCpyId(int cpyId)
        {
            // cpyId is placed into the format string as text, following the same pattern as
            // GetByNedId.
            var request = string.Format(global::lm.iwe(480542), cpyId);
            var dt = (SP_DataTable)null;
            var cmd = ConnexionManager.Default.GetCommand(request);
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Fabjob_Table(dt);

        }

        /// <summary>
        /// My summary of GetByCpyId
        /// </summary>
        public static Fabjob_Table GetByCpyId(int cpyId, string filter, int prfId, int comId, int cliId, int nestSta, bool withProjectsList, bool withNestingsList, bool withPlanInfo, NormeLin.Base.Enums.MefArchiveStatusFilter mefArchiveStatusFilter = NormeLin.Base.Enums.MefArchiveStatusFilter.All, ValvoNia.Base.Enums.MefStatusFilter[] mefStatusFilters = null)
        {
            // Every argument is forwarded to RequestGetByCpyId, which returns the full query text.
            var request = RequestGetByCpyId(cpyId, filter, prfId, comId, cliId, nestSta, withProjectsList, withNestingsList, withPlanInfo, mefArchiveStatusFilter, mefStatusFilters);
            var dt = (SP_DataTable)null;
            var cmd = ConnexionManager.Default.GetCommand(request);
            // Unlike the other queries here, this call passes an extra true argument.
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt, true);
            // When PartChecking is on, this column is indexed without a Contains check, so the
            // result must include it or the ReadOnly assignment fails.
            if (Param.PartChecking)
            {
                dt.Columns[global::lm.iwe(480996)].ReadOnly = false;
            }
            // This second column is made writable only if the result contains it.
            if (dt.Columns.Contains(global::lm.iwe(480952)))
            {
                dt.Columns[global::lm.iwe(480952)].ReadOnly = false;
            }
            // The same filter text used to build the query is kept on the table as VirtualFilter.
            return new Fabjob_Table(dt)
            {
                VirtualFilter = filter
            };
        }


        /// <summary>
        /// My summary of GetOnlyNameIdAndCpyId
        /// </summary>
        public static Fabjob_Table GetOnlyNameIdAndCpyId()
        {
            // On any failure the exception is logged and null is returned, so callers must check
            // for null.
            try
            {
                var request = global::lm.iwe(480844) + Environment.NewLine;
                request += global::lm.iwe(481761) + Environment.NewLine;
                var cmd = ConnexionManager.Default.GetCommand(request);
                var dt = (SP_DataTable)null;
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                var obj = new Fabjob_Table(dt);
                // The primary key is set on the wrapped table before it is returned.
                obj.SetPrimaryKey(global::lm.iwe(481769));
                return obj;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, global::lm.iwe(481790), string.Empty, false);
                return null;
            }
        }

        /// <summary>
        /// My summary of GetOnlyNameIdByCpyId
        /// </summary>
        public static Fabjob_Table GetOnlyNameIdByCpyId(int cpyId, int mefId = -1, ConnectionMsSql cnxObject = null)
        {
            // A null connection falls back to PlmMain.
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.PlmMain;
            try
            {
                var request = global::lm.iwe(481708) + Environment.NewLine;
                request += global::lm.iwe(481432) + Environment.NewLine;
                request += global::lm.iwe(481700) + Environment.NewLine;
                request += global::lm.iwe(482092) + Environment.NewLine;
                request += global::lm.iwe(486105) + Environment.NewLine;
                request += global::lm.iwe(481673) + Environment.NewLine;
                request += global::lm.iwe(481375) + Environment.NewLine;
                request += global::lm.iwe(481509) + Environment.NewLine;
                request += global::lm.iwe(481999) + Environment.NewLine;
                request += global::lm.iwe(481349) + Environment.NewLine;
                request += global::lm.iwe(481365) + Environment.NewLine;
                request += global::lm.iwe(481578) + Environment.NewLine;
                request += global::lm.iwe(481688) + Environment.NewLine;
                request += global::lm.iwe(481565) + Environment.NewLine;
                request += global::lm.iwe(481642) + Environment.NewLine;
                request += global::lm.iwe(485326) + Environment.NewLine;

                // ProjectNameSubBar is embedded as a quoted literal. Null becomes empty, and each
                // single quote is doubled so that a'b becomes a''b and the literal stays closed.
                request += global::lm.iwe(481281) + (ValvoNia.Base.Param.ProjectNameSubBar ?? string.Empty).Replace("'", "''") + global::lm.iwe(482219) + Environment.NewLine;

                request += global::lm.iwe(481387) + Environment.NewLine;

                // mefId above zero adds an extra fragment. Zero and negative values, including the
                // default -1, leave it out.
                if (mefId > 0)
                    request += global::lm.iwe(486054) + Environment.NewLine;

                request += global::lm.iwe(485996) + Environment.NewLine;
                request += global::lm.iwe(485894) + Environment.NewLine;
                request += global::lm.iwe(509644) + Environment.NewLine;
                request += global::lm.iwe(509555) + Environment.NewLine;

                // This check repeats the one above so that both mefId fragments appear together or
                // not at all.
                if (mefId > 0)
                    request += global::lm.iwe(509463) + Environment.NewLine;

                request += global::lm.iwe(510451) + Environment.NewLine;

                // The parameter list follows the same mefId test, so the mefId parameter is bound
                // only when the text includes the fragments that use it.
                if (mefId > 0)
                    return new Fabjob_Table(
                        cnxObject.GetSP(ref dbDataAdapter
                            , request
                            , global::lm.iwe(510428), cpyId
                            , global::lm.iwe(510378), mefId));
                else
                    return new Fabjob_Table(
                        cnxObject.GetSP(ref dbDataAdapter
                            , request
                            , global::lm.iwe(510428), cpyId));
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into a null result, the same way as in
                // GetOnlyNameIdAndCpyId.
                ValvoNia.Base.Log.WriteLog(ex, global::lm.iwe(510342), string.Empty, false);
                return null;
            }
        }

        /// <summary>
        /// My summary of GetByMefIds
        /// </summary>
        public static Fabjob_Table GetByMefIds(int[] mefIds)
        {
            var dt = (SP_DataTable)null;
            // The query is five fixed fragments, and the ids are supplied afterwards as a
            // parameter.
            var sql = global::lm.iwe(510156) + Environment.NewLine;
            sql += global::lm.iwe(511068) + Environment.NewLine;
            sql += global::lm.iwe(510176) + Environment.NewLine;
            sql += global::lm.iwe(511991) + Environment.NewLine;
            sql += global::lm.iwe(511600) + Environment.NewLine;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            // The whole mefIds array is bound as one integer-list parameter through PlmMain's
            // helper, while the command itself comes from Default.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, global::lm.iwe(510183), mefIds);
            // The table is filled through the ref argument, and the adapter replaces the one in
            // the shared field.
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Fabjob_Table(dt);
        }


    }
}

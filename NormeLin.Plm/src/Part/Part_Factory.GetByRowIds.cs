/*
 * Builds Part_Table results by joining SQL fragments from Part_Queries into one command text,
 * binding parameters on either the PlmMain or the Default connection, and filling an SP_DataTable
 * through GetSPTableEtDataAdapter. Every query method stores the returned data adapter in the
 * shared static _da field, so each call replaces the adapter left by the previous one.
 * GetByRowIds, GetPartsFromMefAndWs and GetPartsFromMefAndBradavanWs rethrow failures,
 * GetPartBarreNesting and GetPartBarreFabjob return null on any exception, and GetBySlcId and
 * GetByNesId have no try block, so their exceptions reach the caller directly.
 */
using Core = ValvoNia;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cn;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Logic.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>Loads parts and shapes by their rowIDs. If a rowID is missing, the part
        /// and its shape will not be in the result.</summary>
        /// <param name="partList">A list of SqlDataRecord, containing the rowIds for ints.</param>
        /// <returns>The parts, from their rowIDs, including shape.</returns>
        public static Part_Table GetByRowIds(List<SqlDataRecord> partList)
        {
            DbCommand cmd = null;
            Part_Table ret = null;
            try
            {
                SP_DataTable dt = null;

                var sql = string.Empty;
                // The fragments are joined in a fixed order: the part selection first, then the
                // shape join, then the filter. A newline separates each fragment so that one
                // fragment's last token never runs into the next fragment's first.
                sql += Part_Queries.Part;
                sql += Environment.NewLine;
                sql += Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_ONE_FIELDS;
                sql += Environment.NewLine;
                sql += Part_Queries.GET_SHAPE_ONLY_INMEM_ONE_FIELDS;

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // The whole record list is sent as one table-valued parameter of type "ints" named
                // _rowIds. The filter can therefore match all the ids in a single round trip.
                ConnexionManager.PlmMain.AddTableParameter(cmd, "_rowIds", partList, "ints");
                // The adapter is kept in the static _da field and the filled table comes back
                // through dt. A later query from this class overwrites _da.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                ret = new Part_Table(dt);

            }
            catch
            {
                // The bare throw keeps the original stack trace, and ret is never returned on
                // failure.
                throw;
            }
            return ret;
        }

        public static Part_Table GetPartBarreNesting(int nesId)
        {
            DbCommand cmd = null;
            Part_Table ret = null;
            try
            {
                SP_DataTable dt = null;

                var sql = "";
                sql += Part_Queries.Part;
                sql += Environment.NewLine;
                sql += Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_FIELDS_DESCLSTN;
                sql += Environment.NewLine;
                sql += Part_Queries.WITH_ID_AS_nesId;

                cmd = ConnexionManager.Default.GetCommand(sql);
                // The company filter uses the ID of Core.Base.CurrentCompany as it is when this
                // line runs, so the same nesId can return different parts for different current
                // companies.
                ConnexionManager.Default.AddIntParameter(cmd, "_companyId", Core.Base.CurrentCompany.ID);
                ConnexionManager.Default.AddIntParameter(cmd, "_nesId", nesId);
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt);

                ret = new Part_Table(dt);
                
            }
            catch
            {
                // Any exception, including connection or SQL errors, is swallowed here. Callers
                // must treat null as a failure.
                ret = null;
            }
            return ret;
        }

        public static Part_Table GetPartBarreFabjob(int mefId)
        {
            DbCommand cmd = null;
            Part_Table ret = null;
            try
            {
                SP_DataTable dt = null;

                var sql = "";
                sql += Part_Queries.Part;
                sql += Environment.NewLine;
                sql += Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_FIELDS_DESCLSTN;
                sql += Environment.NewLine;
                sql += Part_Queries.GET_NESTING_WITH_PART;
                sql += Environment.NewLine;
                sql += Part_Queries.NESTING_MECF_MECF_GET_ALL;

                cmd = ConnexionManager.Default.GetCommand(sql);
                // These parameter names carry the @ prefix and must match the placeholders used in
                // the concatenated fragments.
                ConnexionManager.Default.AddIntParameter(cmd, "@_companyId", Core.Base.CurrentCompany.ID);
                ConnexionManager.Default.AddIntParameter(cmd, "@mefId", mefId);
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt);

                ret = new Part_Table(dt);
                
            }
            catch
            {
                // As in GetPartBarreNesting, a failure yields null rather than an exception.
                ret = null;
            }
            return ret;
        }

        public static Part_Table GetBySlcId(int slcId)
        {
            DbCommand cmd = null;
            var sql = "";
            sql += Part_Queries.Part;
            sql += Environment.NewLine;
            sql += Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_FIELDS_DESCLSTN;
            sql += Environment.NewLine;
            sql += Part_Queries.WITH_ID_AS_slcId;

            cmd = ConnexionManager.Default.GetCommand(sql);
            ConnexionManager.Default.AddParameter(cmd, "_slcId", DbType.Int32, slcId);
            
            SP_DataTable dt = null;
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt);

            // There is no try block, so any exception from building or running the command reaches
            // the caller directly.
            return new Part_Table(dt);
        }

        public static Part_Table GetByNesId(int nesId)
        {
            DbCommand cmd = null;
            var sql = "";
            sql += Part_Queries.Part;
            sql += Environment.NewLine;
            sql += Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_FIELDS_DESCLSTN;
            sql += Environment.NewLine;
            sql += Part_Queries.GET_NESTING_WITH_PART;
            sql += Environment.NewLine;
            sql += Part_Queries.WITH_ID_AS_nesId;

            cmd = ConnexionManager.Default.GetCommand(sql);
            ConnexionManager.Default.AddParameter(cmd, "_nesId", DbType.Int32, nesId);

            SP_DataTable dt = null;
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt);

            return new Part_Table(dt);
        }

        /// <summary>
        /// Wraps the single workstation id in a one-element array and delegates, so both overloads
        /// follow the same single-id path.
        /// </summary>
        public static Part_Table GetPartsFromMefAndWs(int mefId, int wsId, int subContractor = -1)
        {
            return GetPartsFromMefAndWs(mefId, new[] { wsId }, subContractor);
        }

        public static Part_Table GetPartsFromMefAndWs(int mefId, IEnumerable<int> wsIdList, int subContractor = -1)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;
            // The HashSet removes duplicates before counting. For example, {5, 5} has a Count of 1
            // and takes the single-id path, while {3, 7} has a Count of 2 and takes the list path.
            var wsIds = new HashSet<int>(wsIdList);
            try
            {
                // The three format arguments depend on whether exactly one distinct id was given
                // and whether subContractor is positive. The _wsId and _mcId conditions are exact
                // opposites, so only one of the two applies. The query text must agree with the
                // parameters bound below.
                var sql = string.Format(Part_Queries.GET_PART_WSID_OR_MCID, 
                    StringExtensions.If(@"_wsId", wsIds.Count != 1), 
                    StringExtensions.If(@"_mcId", wsIds.Count() == 1), 
                    StringExtensions.If(@"_subContractorId", subContractor > 0));
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // A single id is bound as a plain int. Any other count, including an empty list
                // with a Count of 0, goes through AddIdListParameter.
                if (wsIds.Count == 1)
                {
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "_wsId", wsIds.First());
                }
                else
                {
                    ConnexionManager.PlmMain.AddIdListParameter(cmd, wsIds, "@_wsId");
                }

                // The default of -1, and also 0, mean no subcontractor filter. Only positive ids
                // add the parameter.
                if(subContractor > 0)
                {
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@_subContractorId", subContractor);
                }
                ConnexionManager.PlmMain.AddIntParameter(cmd, "_mefId", mefId);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            }
            catch
            {
                throw;
            }
            return new Part_Table(dt);
        }

        /// <summary>
        /// Loads parts with the complete shape join for a manufacturing id and a list of
        /// workstations, with an optional subcontractor filter.
        /// </summary>
        public static Part_Table GetPartsFromMefAndBradavanWs(int mefId, List<int> bradavanWs, int subContractor = -1)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;
            try
            {
                var sql = string.Empty;
                sql += Part_Queries.Part;
                sql += Environment.NewLine;
                sql += Part_Queries.SPTABLE_JOIN_COMPLETE_MAINPART_SHAPE_INMEM_E_FIELDS_DESCLSTN;
                sql += Environment.NewLine;
                sql += Part_Queries.EACH_PART_WSMC_MEFWS_WS_BY_WSLIST;
                sql += Environment.NewLine;
                // The subcontractor fragment is appended under the same subContractor > 0 test
                // that later binds _subContractorId. Both checks must change together, or the SQL
                // and its parameters will no longer match.
                if(subContractor > 0)
                {
                    sql += Part_Queries.SUBCONTRACTOR_FIELD_NAME_subcontractor_companyId;
                }

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "_mefId", DbType.Int32, mefId);
                // The whole workstation list is bound as one list parameter named _listWs.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "_listWs", bradavanWs);

                if(subContractor > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "_subContractorId", DbType.Int32, subContractor);
                }

                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            }
            catch
            {
                throw;
            }
            return new Part_Table(dt);
        }
    }
}

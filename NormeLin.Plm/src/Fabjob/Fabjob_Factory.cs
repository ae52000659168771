/*
 * Builds the SQL text for listing one company's fabjobs, joining each fabjob to its part family
 * and project, and in most queries also to the owning and client companies and the carbody product
 * number, sorted by fabjob id descending. Every method only returns a string; none opens a
 * connection or runs the query. The RequestGetByCpyId overloads form a chain: the short filter
 * overload fills defaults and calls the longer one, which forwards to a still wider overload.
 */
using NormeLin.Base.Enums;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        private static System.Data.Common.DbDataAdapter dbDataAdapter;

        /// <summary>
        /// The company id is formatted straight into the WHERE clause, so rows come only from
        /// projects whose CompanyId matches; fabjobs with no part family or project fall out here
        /// despite the LEFT JOINs, because p.CompanyId is then NULL.
        /// </summary>
        public static string QueryGetByCpyIdForDbSearchTextBox(int cpyId)
        {
            return string.Format(@"
                SELECT f.Id as FabjobId
                , pf.Id as PartfamilyId, pf.Name as PartfamilyName
                , p.Name as ProjectName
                FROM fabjob.Fabjob as f
                LEFT JOIN progress.Log as LogCreate ON LogCreate.Id=f.LogCreate
                LEFT JOIN wms.Partfamily as pf ON pf.Id=f.PartfamilyId
                LEFT JOIN wms.Project as p ON p.Id=pf.ProjectId
                LEFT JOIN plan.Planning as pl ON pl.Id=f.PlanningId
                WHERE p.CompanyId = {0}
                ORDER BY f.Id DESC", cpyId);
        }

        /// <summary>
        /// Same company filter as above, but the columns add project, owner and client ids and
        /// names, the carbody product number, and the project's client and internal plan dates.
        /// </summary>
        public static string RequestGetByCpyId(int cpyId)
        {
            return string.Format(@"
                SELECT f.Id as FabjobId
                , pf.Id as PartfamilyId, pf.Name as PartfamilyName
                , p.Id as ProjectId, p.Name as ProjectName
                , cm.Id as CompanyId, cm.Name as CompanyName
                , cl.Id as ClientId, cl.Name as ClientName
                , cb.ProductNr as CarbodyProductNr
                , p.ClientPlanDate
                , p.InternalPlanDate
                FROM fabjob.Fabjob as f
                LEFT JOIN wms.Partfamily as pf ON pf.Id=f.PartfamilyId
                LEFT JOIN wms.Project as p ON p.Id=pf.ProjectId
                LEFT JOIN wms.Company as cm ON cm.Id=p.CompanyId
                LEFT JOIN wms.Company as cl ON cl.Id=p.ClientId
                LEFT JOIN wms.Carbody as cb ON cb.Id=f.PartfamilyId
                LEFT JOIN progress.Log as LogCreate ON LogCreate.Id = DeliveryCodeLogId
                WHERE p.CompanyId = {0}
                ORDER BY f.Id DESC", cpyId);
        }

        /// <summary>
        /// Example: cpyId 5 yields "WHERE p.CompanyId = 5 AND f.Status NOT IN (20,60,100)", in
        /// whatever order the set enumerates, which does not change an IN list.
        /// </summary>
        public static string GetQueryByCpyIdUnclosed(int cpyId)
        {
            // Status values left out of the result; string.Join turns them into the comma list
            // placed in the NOT IN clause.
            HashSet<int> statusSourceValuesToExclude = new HashSet<int>() { 20, 60, 100 };

            return string.Format(@"
                SELECT f.Id as FabjobId
                , pf.Id as PartfamilyId, pf.Name as PartfamilyName
                , p.Id as ProjectId, p.Name as ProjectName
                , cm.Id as CompanyId, cm.Name as CompanyName
                , cl.Id as ClientId, cl.Name as ClientName
                , cb.ProductNr as CarbodyProductNr
                FROM fabjob.Fabjob as f
                LEFT JOIN wms.Partfamily as pf ON pf.Id=f.PartfamilyId
                LEFT JOIN wms.Project as p ON p.Id=pf.ProjectId
                LEFT JOIN wms.Company as cm ON cm.Id=p.CompanyId
                LEFT JOIN wms.Company as cl ON cl.Id=p.ClientId
                LEFT JOIN wms.Carbody as cb ON cb.Id=f.PartfamilyId
                LEFT JOIN progress.Log as LogCreate ON LogCreate.Id = DeliveryCodeLogId
               WHERE p.CompanyId = {0}
                 AND f.Status NOT IN ({1})
                ORDER BY f.Id DESC", cpyId, string.Join(",", statusSourceValuesToExclude));
        }

        /// <summary>
        /// Passes a null project name filter, false for the three list and plan flags, and leaves
        /// both mef filters at their defaults.
        /// </summary>
        public static string RequestGetByCpyId(int cpyId, int prfId, int comId, int cliId, int nestSta)//-1 = all
        {
            return RequestGetByCpyId(cpyId, null, prfId, comId, cliId, nestSta, false, false, false);
        }

        public static string RequestGetByCpyId(
            int cpyId,
            string ProjectNameFilter,
            int prfId,
            int comId,
            int cliId,
            int nestSta,
            bool withProjectsList,
            bool withNestingsList,
            bool withPlanInfo,
            MefArchiveStatusFilter mefStateFilter = MefArchiveStatusFilter.SmartNestingFilter,
            ValvoNia.Base.Enums.MefStatusFilter[] mefStatusFilters = null)//-1 = all
        {
            // Adds -1 right after cpyId and passes every other argument on unchanged, so the
            // caller's filters and flags reach the wider overload as given.
            return RequestGetByCpyId(cpyId, -1, ProjectNameFilter, prfId, comId, cliId, nestSta, withProjectsList, withNestingsList, withPlanInfo, mefStateFilter, mefStatusFilters);
        }
    }
}

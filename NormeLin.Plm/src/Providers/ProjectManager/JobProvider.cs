/*
 * Serves job lists through IJobProvider. Each method hands its company id, and for the dashboard a
 * start and end date, to Job_Factory with the Connection inherited from ProviderBase, then
 * converts the returned rows with JobMapper.ToPoco.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using NormeLin.Plm.Job;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using Jalvavel.Logic.Objects.ProjectManager;

namespace NormeLin.Plm.Providers.ProjectManager
{
    internal class JobProvider : ProviderBase, IJobProvider
    {
        public JobProvider(IDbParams dbParams) : base(dbParams) { }

        public List<IJob> GetJobsForDashboard(int companyId, DateTime startDate, DateTime endDate)
            => JobMapper.ToPoco(Job_Factory.GetForDashboard(companyId, startDate, endDate, Connection));

        public List<IJob> GetJobsByCompanyId(int companyId)
            => JobMapper.ToPoco(Job_Factory.GetByCompanyId(companyId, Connection));
    }
}

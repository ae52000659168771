/*
 * Serves phase lists through IPhaseProvider: each method passes the company id, plus a start and
 * end date for the dashboard query, to Phase_Factory with the Connection inherited from
 * ProviderBase and turns the returned rows into IPhase objects with PhaseMapper.ToPoco.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using NormeLin.Plm.Phase;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using Jalvavel.Logic.Objects.ProjectManager;

namespace NormeLin.Plm.Providers.ProjectManager
{
    internal class PhaseProvider : ProviderBase, IPhaseProvider
    {
        public PhaseProvider(IDbParams dbParams) : base(dbParams) { }

        public List<IPhase> GetPhasesByCompanyId(int companyId)
            => PhaseMapper.ToPoco(Phase_Factory.GetByCompanyId(companyId, Connection));

        public List<IPhase> GetPhasesForDashboard(int companyId, DateTime startDate, DateTime endDate)
            => PhaseMapper.ToPoco(Phase_Factory.GetForDashboard(companyId, startDate, endDate, Connection));
    }
}

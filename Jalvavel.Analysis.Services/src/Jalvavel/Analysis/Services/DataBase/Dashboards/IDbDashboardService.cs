using Jalvavel.Analysis.Dashboards;
using GarteVia.Core.Messaging;

namespace Jalvavel.Analysis.Services.DataBase.Dashboards
{
    /// <summary>
    /// Reads the dashboard cards of one company over a date window.
    /// </summary>
    public interface IDbDashboardService
    {
        Task<Result<List<DashboardCard>>> GetAll(int companyId,
                                                 DateTime? startDate,
                                                 DateTime? endDate,
                                                 CancellationToken cancellationToken);
    }
}

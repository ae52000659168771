/*
 * Carries the company, workstation and bench ids for the bench data work unit, mirroring the
 * GetBenchData parameters.
 */
using Jalvavel.Logic.Services.WorkUnit;

namespace Jalvavel.Logic.Services.Workstation
{
    public interface IBenchDataWorkUnitArgs : IWorkUnitArgs
    {
        int CompanyId { get; }
        int WorkstationId { get; }
        int BenchId { get; }
    }
}

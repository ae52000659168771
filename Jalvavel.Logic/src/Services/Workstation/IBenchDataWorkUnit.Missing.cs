using Jalvavel.Logic.Services.WorkUnit;

namespace Jalvavel.Logic.Services.Workstation
{
    /// <summary>
    /// The work unit that reads bench data (no piece holds it; BenchDataWorkUnit implements it).
    /// </summary>
    public interface IBenchDataWorkUnit : IWorkUnit<IBenchDataWorkUnitArgs>
    {
    }
}

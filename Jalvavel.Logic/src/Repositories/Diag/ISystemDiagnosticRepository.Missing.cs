#nullable disable
namespace Jalvavel.Logic.Repositories.Diag;

/// <summary>
/// The checks of the system (no piece holds it; DiagnosticService runs it before the data checks,
/// as one more diagnostic repository).
/// </summary>
internal interface ISystemDiagnosticRepository : IDiagnosticRepository
{
}

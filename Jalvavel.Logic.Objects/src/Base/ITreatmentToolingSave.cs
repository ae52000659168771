/*
 * Pairs one tooling identifier with one treatment identifier as a savable link.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface ITreatmentToolingSave : ILogicObject
    {
        int ToolingId { get; set; }
        int TreatmentId { get; set; }
    }
}

/*
 * SetSecondPhaseStatus takes a phase-two flag and an id, and returns a bool.
 */
namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkImportWithCallback
    {
        bool SetSecondPhaseStatus(bool phase2Status, int bridadorId);
    }
}

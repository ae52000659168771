/*
 * Minimal view-model identity: a display name and a read-only integer id.
 */
namespace Jalvavel.Processes.Api.Model.ViewModels
{
    public interface IViewModelObjectBase
    {
        string DisplayName { get; }

        int Id { get; }
    }
}

/*
 * View-model contract that exposes a full address string and scope text.
 */
namespace Jalvavel.Processes.Api.Model.ViewModels
{
    public interface IAddressViewModelObjectBase
    {
        string FullAddress { get; }
        string ScopeText { get; }
    }
}

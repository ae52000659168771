/*
 * Generic view model that exposes its model object of type T and a RaisePropertyChanged method
 * taking a property name.
 */
namespace Jalvavel.Processes.Api.Model.ViewModels
{
    public interface IViewModelObjectPropertyChanged<T>
    {
        T ModelObject { get; }

        void RaisePropertyChanged(string propertyName);
    }
}

namespace Jalvavel.Processes.Api.Model.ViewModels
{
    /// <summary>
    /// The ability for an object to revert its data if the operation is not confirmed
    /// </summary>
    public interface IViewModelObjectRevertable
    {
        /// <summary>
        /// When the object wants to cancel the changes that it has made for its current
        /// operations
        /// </summary>
        bool Revert();
    }
}

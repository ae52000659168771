namespace Jalvavel.Processes.Api.Model.ViewModels
{
    /// <summary>
    /// saveFunc is supplied by the caller, and its result is handed back through the out parameter.
    /// </summary>
    public interface IViewModelObjectSaveable
    {
        /// <summary>
        /// When the user wants us to save the changes that he's made
        /// </summary>
        bool Save(System.Func<SaveResult> saveFunc, out SaveResult saveResult);
    }
}

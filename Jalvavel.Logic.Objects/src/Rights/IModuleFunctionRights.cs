namespace Jalvavel.Logic.Objects.Rights
{
    /// <summary>
    /// Give details about rights on a given function (Pilot, Stocks, Plan, ...)
    /// </summary>
    public interface IModuleFunctionRights : ILogicObject
    {
        /// <summary>
        /// Function id
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Function name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Description of which form, dictionary or treatment is relative to the rights
        /// </summary>
        string Object { get; set; }

        /// <summary>
        /// Function category or function group
        /// </summary>
        int CategoryId { get; set; }

        /// <summary>
        /// Is able to create
        /// </summary>
        bool CanCreate { get; set; }

        /// <summary>
        /// Is able to modify
        /// </summary>
        bool CanModify { get; set; }

        /// <summary>
        /// Is able to delete
        /// </summary>
        bool CanDelete { get; set; }
    }
}

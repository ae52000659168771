using System;
using Jalvavel.Logic.Objects.WorkUnit;

namespace Jalvavel.Logic.Objects.Providers.WorkUnit
{
    /// <summary>
    ///     Provide functions to manage work units
    /// </summary>
    public interface IWorkUnitProvider
    {
        /// <summary>
        ///     Insert a new work unit and return its Guid
        /// </summary>
        /// <param name="typeGuid">Identify the work unit's type</param>
        /// <param name="label">Work unit label</param>
        /// <param name="progressMode">Determine if progress should be read from cache or static value</param>
        /// <returns>Work unit Guid</returns>
        Guid GetNewWorkUnit(Guid typeGuid, string label, WorkUnitProgressMode progressMode);

        /// <summary>
        ///     Close a work unit with result and logs values
        /// </summary>
        /// <param name="guid">Work unit's Guid</param>
        /// <param name="result">Result message</param>
        /// <param name="log">Log message</param>
        void CloseWorkUnit(Guid guid, string result, string log);

        /// <summary>
        ///     Update the progress value for the given work unit
        /// </summary>
        /// <param name="guid">Work unit's Guid</param>
        /// <param name="value">Value to update</param>
        void UpdateProgress(Guid guid, int value);

        /// <summary>
        ///     Get progress value from work unit
        /// </summary>
        int GetProgress(Guid guid);

        /// <summary>
        ///     Get result from work unit
        /// </summary>
        string GetResult(Guid guid);
    }
}

/*
 * Gives access to a work unit's identity, type and progress mode. Its three setters record an int
 * progress value, a string result and a string log; the manager is disposable.
 */
using System;
using Jalvavel.Logic.Objects.WorkUnit;

namespace Jalvavel.Logic.Services.WorkUnit
{
    public interface IWorkUnitManager : IDisposable
    {
        #region Properties
        Guid Guid { get; }
        Guid TypeGuid { get; }
        string TypeLabel { get; }
        WorkUnitProgressMode ProgressMode { get; }
        #endregion Properties

        #region Methods
        void UpdateProgress(int value);
        void SetResult(string result);
        void SetLog(string log);
        #endregion Methods
    }
}

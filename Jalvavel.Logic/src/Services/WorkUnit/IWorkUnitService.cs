/*
 * Creates a work-unit manager from a type guid, a label and a progress mode. It also reads a
 * unit's progress and result by Guid, either as a string or as T.
 */
using System;
using Jalvavel.Logic.Objects.WorkUnit;

namespace Jalvavel.Logic.Services.WorkUnit
{
    public interface IWorkUnitService
    {
        IWorkUnitManager GetManager(Guid typeGuid, string typeLabel, WorkUnitProgressMode progressMode);
        int GetProgress(Guid guid);
        string GetResult(Guid guid);
        T GetResult<T>(Guid guid);
    }
}

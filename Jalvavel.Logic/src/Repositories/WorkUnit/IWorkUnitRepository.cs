/*
 * Declares a work-unit lifecycle in which GetNewWorkUnit returns the Guid that every later call
 * takes, whether to update or read progress, read the result, or close the unit with a result and
 * a log.
 */
using Jalvavel.Logic.Objects.WorkUnit;
using System;

namespace Jalvavel.Logic.Repositories.WorkUnit
{
    public interface IWorkUnitRepository
    {
        Guid GetNewWorkUnit(Guid typeGuid, string label, WorkUnitProgressMode progressMode);
        void CloseWorkUnit(Guid guid, string result, string log);
        void UpdateProgress(Guid guid, int value);
        int GetProgress(Guid guid);
        string GetResult(Guid guid);
    }
}

/*
 * Same notifications as the single-unit client, but each takes the work unit's Guid, so one client
 * can follow many units.
 */
using System;
using System.Threading.Tasks;

namespace GarteVia.Core.Hubs;

public interface IWorkUnitsNotificationClient
{
    Task NotifyWorkUnitState(Guid guid, string state);
    Task NotifyWorkUnitWaiting(Guid guid);
    Task NotifyWorkUnitPending(Guid guid);
    Task NotifyWorkUnitCompleted(Guid guid);
    Task NotifyWorkUnitCanceled(Guid guid);
    Task NotifyWorkUnitFailed(Guid guid, string error);
    Task NotifyWorkUnitProgressChanged(Guid guid, int value, string message);
}

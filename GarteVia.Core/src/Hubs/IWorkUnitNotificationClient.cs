/*
 * Client methods for one work unit's notifications: state text, lifecycle transitions, failure
 * message, and progress value with message.
 */
using System.Threading.Tasks;

namespace GarteVia.Core.Hubs;

public interface IWorkUnitNotificationClient
{
    Task NotifyWorkUnitState(string state);
    Task NotifyWorkUnitWaiting();
 Task NotifyWorkUnitPending();
 Task NotifyWorkUnitCompleted();
 Task NotifyWorkUnitCanceled();
 Task NotifyWorkUnitFailed(string error);
 Task NotifyWorkUnitProgressChanged(int value, string message);
}

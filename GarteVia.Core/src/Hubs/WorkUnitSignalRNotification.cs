/*
 * Pushes work unit state changes to SignalR clients through two hubs. The first hub targets the
 * group named after the unit's guid, and the second broadcasts to every connected client with the
 * guid included. Each state change sends its specific event first and then a generic state string,
 * to the group before the broadcast. The explicit interface members forward to the public async
 * methods.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using ObvaTec.Process;

namespace GarteVia.Core.Hubs;

/// <summary>
/// SignalR レポートタスク状態通知クラス
/// </summary>
public class WorkUnitSignalRNotification : IWorkUnitNotification
{
    /// <summary>
    /// Both hub contexts are required, and either being null throws before the instance can be
    /// used.
    /// </summary>
    public WorkUnitSignalRNotification(IHubContext<WorkUnitNotificationHub, IWorkUnitNotificationClient> workUnitHub, IHubContext<WorkUnitsNotificationHub, IWorkUnitsNotificationClient> workUnitsHub)
    {
        if (workUnitHub==null) throw new ArgumentNullException("no workUnitHub.");
        _workUnitHub = workUnitHub;
        if (workUnitsHub==null) throw new ArgumentNullException("no workUnitsHub.");
        _workUnitsHub = workUnitsHub;
    }

    #region IWorkUnitNotification メソッド

    /// <summary>
    /// WorkUnit 実行待ち状態通知。
    /// </summary>
    public async Task NotifyWorkUnitWaitingAsync(Guid guid)
    {
        // The group name is guid.ToString() in the default hyphenated lowercase form, so clients
        // must join a group with that exact string. The sends are awaited one after another, so if
        // one throws, the later sends for this change are not made.
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitWaiting();

        // The generic state event lets a client follow every state through one handler; "waiting"
        // is the state string here.
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitState("waiting");

        // The broadcast hub has no per-unit grouping, so every event it sends carries the guid for
        // receivers to filter on.
        await _workUnitsHub.Clients.All
            .NotifyWorkUnitWaiting(guid);

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitState(guid, "waiting");
    }

    /// <summary>
    /// WorkUnit 実行状態通知。
    /// </summary>
    public async Task NotifyWorkUnitPendingAsync(Guid guid)
    {
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitPending();

        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitState("pending");
        
        await _workUnitsHub.Clients.All
            .NotifyWorkUnitPending(guid);

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitState(guid, "pending");
    }

    /// <summary>
    /// WorkUnit 進捗状態通知。
    /// </summary>
    public async Task NotifyWorkUnitProgressChangedAsync(Guid guid, int value, string message)
    {
        // Progress sends no generic state string, and value and message reach clients without any
        // range check.
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitProgressChanged(value, message);

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitProgressChanged(guid, value, message);
    }

    /// <summary>
    /// WorkUnit 完了通知。
    /// </summary>
    public async Task NotifyWorkUnitCompletedAsync(Guid guid)
    {
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitCompleted();

        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitState("complete");

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitCompleted(guid);

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitState(guid, "complete");
    }

    /// <summary>
    /// WorkUnit 失敗通知。
    /// </summary>
    public async Task NotifyWorkUnitFailedAsync(Guid guid, IWorkUnitResult? result)
    {
        // A null result or one with HaveResult false gives an empty string, otherwise the result's
        // JSON, and the same text goes to both hubs.
        string? resultJson = result!=null && result.HaveResult ? result.GetJsonResult() : String.Empty;
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitFailed(resultJson!);

        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitState("fail");

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitFailed(guid, resultJson!);

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitState(guid, "fail");
    }
    /// <summary>
    /// WorkUnit canceled: sent like the other states, as "cancel".
    /// </summary>
    public async Task NotifyWorkUnitCanceledAsync(Guid guid)
    {
        // Cancellation uses the same four-send order as the other states, with "cancel" as the
        // state string.
        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitCanceled();

        await _workUnitHub.Clients.Group(guid.ToString())
            .NotifyWorkUnitState("cancel");

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitCanceled(guid);

        await _workUnitsHub.Clients.All
            .NotifyWorkUnitState(guid, "cancel");
    }

    /// <summary>
    /// A null message becomes an empty string before it is sent to clients.
    /// </summary>
    Task IWorkUnitNotification.ReportProgress(Guid guid, int value, string? message) => NotifyWorkUnitProgressChangedAsync(guid, value, message ?? string.Empty);
    Task IWorkUnitNotification.SetWaiting(Guid guid) => NotifyWorkUnitWaitingAsync(guid);
    Task IWorkUnitNotification.SetPending(Guid guid) => NotifyWorkUnitPendingAsync(guid);
    Task IWorkUnitNotification.SetCompleted(Guid guid) => NotifyWorkUnitCompletedAsync(guid);
    /// <summary>
    /// The result is typed non-nullable here, yet the method it calls still handles a null result.
    /// </summary>
    Task IWorkUnitNotification.SetFailed(Guid guid, IWorkUnitResult result) => NotifyWorkUnitFailedAsync(guid, result);
    Task IWorkUnitNotification.SetCanceled(Guid guid) => NotifyWorkUnitCanceledAsync(guid);
    #endregion

    #region 非公開メンバ

    /// <summary>
    /// SignalR レポートタスク状態通知ハブ
    /// </summary>
    private IHubContext<WorkUnitNotificationHub, IWorkUnitNotificationClient> _workUnitHub;
    /// <summary>
    /// The broadcast hub context is assigned only in the constructor.
    /// </summary>
    private IHubContext<WorkUnitsNotificationHub, IWorkUnitsNotificationClient> _workUnitsHub;
    #endregion
}

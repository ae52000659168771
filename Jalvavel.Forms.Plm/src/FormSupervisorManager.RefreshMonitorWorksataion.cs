/*
 * Refreshes the supervisor's live view of the workstations by pinging each IP address and reading
 * status from each reachable machine. When the bookmark tab is selected, only bookmarked items are
 * refreshed. One family of machines is read directly in the loop through a MelbevanApi connection.
 * Rensaren/XBlade and Cutlite machines are only queued into argument lists there, and are read in
 * two batch calls after the loop. The bch dictionary caches alarm and message descriptions between
 * passes and is passed to both batch readers. Each item's IsRefreshing flag is raised through
 * InvokeMethod before it is probed and lowered once its data is written.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using NormeLin.Plm;
using NormeLin.Plm.Trad_Alr;
using NormeLin.Plm.Trad_Ws_Alr;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Plm.Nesting;
using ZalneBex;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Cutlite;
using Jalvavel.Processes.Plm.Rensaren;
using System.Net.NetworkInformation;
using Jalvavel.Logic.Services.Melbevan;
using DevComponents.DotNetBar.SuperGrid;
using NormeLin.Base;
using Jalvavel.Processes;

#endregion

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        #region refresh



        /// <summary>
        /// Runs one full pass and catches every exception at its end, where the exception is only
        /// logged. After a failure, items updated earlier keep their new data and later items are
        /// left as they were. Any item already flagged IsRefreshing keeps that flag until a later
        /// pass clears it.
        /// </summary>
        private void RefreshMonitorWorksataion()
        {
            try
            {
                // Gives the current thread this method's name, so it can be told apart in debugger
                // thread lists.
                Thread.CurrentThread.Name = nameof(RefreshMonitorWorksataion);
                // Forces two full collections before the pass. The second one reclaims objects
                // whose finalizers ran during the first.
                GC.Collect();
                GC.Collect();

                // Both lists stay null until a machine of that family is met. After the loop they
                // are null-checked, so no batch reader is created for a family with no reachable
                // machine.
                List<RensarenSupervisorReaderWsArgs> localRensarenWsArgs = null;
                List<CutliteSupervisorReaderWsArgs> localCutliteWsArgs = null;
                var nbProcessed = 0;
                var wsItemCount = workstationItems.Count;
                if (IsBookmarkTabSelected())
                {
                    wsItemCount = workstationItems.Count(wsItem => wsItem.IsBookmarked);
                }

                // Items are handled one after another on this thread. A ping that times out after
                // 1000 ms delays every later item.
                foreach (var wsItem in workstationItems)
                {
                    Console.WriteLine($"{DateTime.Now} {wsItem.Name}");

                    // Cancellation is checked at the start of each item. Returning here also skips
                    // both batch reads after the loop, so queued Rensaren and Cutlite items get no
                    // data in this pass and keep IsRefreshing set.
                    if (refreshCancellationToken.IsCancellationRequested)
                    {
                        Console.WriteLine(String.Format("{0} RefreshMonitorWorksataion cancelled.", DateTime.Now));
                        return;
                    }

                    // Non-bookmarked items are skipped before their IsRefreshing flag is touched,
                    // so they keep their previous display.
                    if (IsBookmarkTabSelected())
                    {
                        if (!wsItem.IsBookmarked)
                        {
                            Console.WriteLine(String.Format("{0} workstation is not bookmarked.", DateTime.Now));
                            continue;
                        }
                    }

                    Console.WriteLine(string.Format("{0} check workstation.", DateTime.Now));

                    // The flag is raised before the ping, so the item shows as refreshing while it
                    // is probed. Every later write to this flag also goes through InvokeMethod.
                    InvokeMethod(delegate ()
                    {
                        wsItem.WSSupervisorData.IsRefreshing = true;
                    });

                    var wsRow = wsItem.WorkstationViewRow.WsRow;
                    // An empty address goes to the final else, which only lowers IsRefreshing and
                    // leaves status, image and alarm fields unchanged.
                    if (!string.IsNullOrEmpty(wsRow.WS_IP_ADDRESS.ToString()))
                    {
                        var isRunning = false;
                        // Only IPStatus.Success within 1000 ms counts as running. A timeout or
                        // another status leaves isRunning false, and a PingException is swallowed,
                        // so an unresolvable address also counts as not running.
                        var ping = new Ping();
                        try
                        {
                            isRunning = ping.Send(wsRow.WS_IP_ADDRESS.ToString(), 1000).Status == IPStatus.Success;
                        }
                        catch (PingException)
                        {
                        }

                        // The ping can block for up to a second, so the form may have closed in
                        // the meantime. Returning here avoids touching Form.ilBookmarkGrid once
                        // the form is gone.
                        if (Form == null || refreshCancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        MelbevanApi melbevanApi = null;

                        //
                        // test isRunning sinon MelbevanApi.GetInstance n'est divie
                        // si 10D
                        //
                        if (isRunning && wsRow.IsTelsazoMachine() && !wsRow.IsRensarenOrXBladeCnc())
                        {
                            Console.WriteLine($"{DateTime.Now} CNC machine {wsRow.WS_IP_ADDRESS.ToString()}");
                            // A null instance means no connection was obtained. The else branch
                            // then shows the busy image and Offline status.
                            melbevanApi = MelbevanApi.GetInstance(wsRow.WS_IP_ADDRESS.ToString(), 8500, 2);
                            if (melbevanApi != null)
                            {
                                try
                                {
                                    // The status is set to Online before any read. If a later read
                                    // throws, the item stays Online with only the fields read so
                                    // far updated.
                                    wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["online"];
                                    wsItem.WSSupervisorData.Status = WsItemStatus.Online;

                                    //
                                    // les machines dessinées avec des formes ou symboles
                                    // ne sont pas des WSPARAM
                                    //
                                    if (wsItem.WSSupervisorData.Offset == -1)
                                    {
                                        // An Offset of -1 means no production address has been
                                        // resolved yet. The defaults are Db 36 with Offset 92, or
                                        // Offset 228 when IsPlateNestingWs is true, and WSPARAM
                                        // rows for this workstation can then replace them. Once
                                        // Offset holds another value, this lookup is skipped on
                                        // later passes.
                                        wsItem.WSSupervisorData.Db = 36;
                                        wsItem.WSSupervisorData.Offset = 92;
                                        if (melbevanApi.IsPlateNestingWs())
                                        {
                                            wsItem.WSSupervisorData.Db = 36;
                                            wsItem.WSSupervisorData.Offset = 228;
                                        }
                                        // Rows are scanned in table order. For this workstation, a
                                        // ProductionDb row replaces Db and a ProductionOffset row
                                        // replaces Offset, and a later row overwrites an earlier
                                        // one. A ProductionDb row whose WPM_N converts to false
                                        // ends the scan, which keeps the values set so far. For
                                        // example, a single ProductionOffset row of 120 turns 92
                                        // into 120.
                                        foreach (WSPARAM_Row wsParamRow in wsParamTable)
                                        {
                                            if (wsParamRow.WS_ID.ToInt32(0) == wsRow.WS_ID.ToInt32(0) && wsParamRow.WPL_NAM.ToString() == "ProductionDb" &&
                                                !wsParamRow.WPM_N.ToBoolean(false))
                                            {
                                                break;
                                            }
                                            if (wsParamRow.WS_ID.ToInt32(0) == wsRow.WS_ID.ToInt32(0) && wsParamRow.WPL_NAM.ToString() == "ProductionDb")
                                            {
                                                wsItem.WSSupervisorData.Db = wsParamRow.WPM_N.ToInt32(0);
                                            }
                                            if (wsParamRow.WS_ID.ToInt32(0) == wsRow.WS_ID.ToInt32(0) && wsParamRow.WPL_NAM.ToString() == "ProductionOffset")
                                            {
                                                wsItem.WSSupervisorData.Offset = wsParamRow.WPM_N.ToInt32(0);
                                            }
                                        }
                                    }

                                    // The current program is read at the Db/Offset pair resolved
                                    // above, so a wrong WSPARAM value changes what is read here.
                                    wsItem.WSSupervisorData.Program = melbevanApi.ReadCurrentProcess(wsItem.WSSupervisorData.Db,
                                                                                                   wsItem.WSSupervisorData.Offset);
                                    wsItem.WSSupervisorData.Capacity = melbevanApi.ReadCapacity();

                                    // The alarm is a key/value pair. An alarm takes precedence,
                                    // and the message is only read when the alarm key is zero.
                                    var alarm = melbevanApi.ReadAlarm();
                                    // A nonzero alarm key means an alarm is active. When it is
                                    // zero, the alarm fields show a message or are cleared.
                                    if (alarm.Key != 0)
                                    {
                                        wsItem.WSSupervisorData.Status = WsItemStatus.Online;
                                        // The cache key joins workstation id, alarm key and value.
                                        // For example, workstation 5 with key 12 and value 3 gives
                                        // "5_12_3". Descriptions come first from the
                                        // workstation-specific table, then from the general table,
                                        // and otherwise an empty string is stored. A miss is
                                        // therefore cached too and is not queried again.
                                        var key = $"{wsRow.WS_ID}_{alarm.Key}_{alarm.Value}";
                                        if (!bch.ContainsKey(key))
                                        {
                                            var tWsAlarm = Trad_Ws_Alr_Factory
                                                          .GetAlarmDescription(wsRow.WS_ID.ToInt32(0),
                                                                               alarm.Key,
                                                                               alarm.Value)
                                                          .FirstOrDefault();
                                            if (tWsAlarm != null)
                                            {
                                                bch.Add(key, tWsAlarm.TWA_DES.ToString().Trim());
                                            }
                                            else
                                            {
                                                var tAlarm = Trad_Alr_Factory.GetAlarmDescription(alarm.Key, alarm.Value).FirstOrDefault();
                                                if (tAlarm != null)
                                                {
                                                    bch.Add(key, tAlarm.TALR_DES.ToString().Trim());
                                                }
                                                else
                                                {
                                                    bch.Add(key, string.Empty);
                                                }
                                            }
                                        }
                                        // Alarm is stored as "key_value", for example "12_3". The
                                        // batch updates below treat any non-blank Alarm text as an
                                        // active alarm.
                                        wsItem.WSSupervisorData.AlarmTooltip = bch[key];
                                        wsItem.WSSupervisorData.AlarmImage = Form.ilBookmarkGrid.Images["alarm"];
                                        wsItem.WSSupervisorData.Alarm = $"{alarm.Key}_{alarm.Value}";
                                    }
                                    else
                                    {
                                        var message = melbevanApi.ReadMessage();
                                        // A message key of zero or below clears all three alarm
                                        // fields, so an alarm or message from the previous pass
                                        // disappears.
                                        if (message.Key > 0)
                                        {
                                            wsItem.WSSupervisorData.Status = WsItemStatus.Online;
                                            // Messages use the same key format as alarms, so an
                                            // alarm and a message with equal workstation, key and
                                            // value share one cache entry and one description.
                                            var key = $"{wsRow.WS_ID}_{message.Key}_{message.Value}";
                                            if (!bch.ContainsKey(key))
                                            {
                                                // Same lookup order as for alarms, but through the
                                                // message tables: the workstation-specific table,
                                                // then the general table, then an empty string.
                                                var tWsAlarm = Trad_Ws_Alr_Factory
                                                              .GetMessageDescription(wsRow.WS_ID.ToInt32(0),
                                                                                     message.Key,
                                                                                     message.Value)
                                                              .FirstOrDefault();
                                                if (tWsAlarm != null)
                                                {
                                                    bch.Add(key, tWsAlarm.TWA_DES.ToString().Trim());
                                                }
                                                else
                                                {
                                                    var tAlarm = Trad_Alr_Factory.GetMessageDescription(message.Key, message.Value).FirstOrDefault();
                                                    if (tAlarm != null)
                                                    {
                                                        bch.Add(key, tAlarm.TALR_DES.ToString().Trim());
                                                    }
                                                    else
                                                    {
                                                        bch.Add(key, string.Empty);
                                                    }
                                                }
                                            }
                                            wsItem.WSSupervisorData.AlarmTooltip = bch[key];
                                            wsItem.WSSupervisorData.AlarmImage = Form.ilBookmarkGrid.Images["message"];
                                            wsItem.WSSupervisorData.Alarm = $"{message.Key}_{message.Value}";
                                        }
                                        else
                                        {
                                            wsItem.WSSupervisorData.AlarmTooltip = string.Empty;
                                            wsItem.WSSupervisorData.AlarmImage = null;
                                            wsItem.WSSupervisorData.Alarm = string.Empty;
                                        }
                                    }

                                    // Material, bar length and profile come from the bar info.
                                    // Drawing, bundle, assembly, part and project come from the
                                    // current production info.
                                    var barInfo = melbevanApi.ReadBarInfo();
                                    var productionInfo = melbevanApi.ReadCurrentProductionInfo();
                                    wsItem.WSSupervisorData.Drawing = productionInfo.Drawing;
                                    wsItem.WSSupervisorData.Bundle = productionInfo.Bundle;
                                    wsItem.WSSupervisorData.Assembly = productionInfo.Assembly;
                                    wsItem.WSSupervisorData.Part = productionInfo.Part;
                                    wsItem.WSSupervisorData.Material = barInfo.Material;
                                    wsItem.WSSupervisorData.Project = productionInfo.Project;
                                    wsItem.WSSupervisorData.BarLength = barInfo.BarLength;
                                    wsItem.WSSupervisorData.Profile = barInfo.Profile;

                                    // Saw data is only read for workstations whose type is Saw.
                                    // For other types, the blade and feed fields keep whatever
                                    // they held before.
                                    if (wsItem.WorkstationViewRow != null &&
                                        wsItem.WorkstationViewRow.WS_TYP.ToInt32(-1) == (int)ValvoNia.Base.WorkstationType.WsType.Saw)
                                    {
                                        var sawInfo = melbevanApi.ReadSawInfo();
                                        wsItem.WSSupervisorData.BladeBladeRotationSpeed = sawInfo.BladeRotationSpeed;
                                        wsItem.WSSupervisorData.FeedrateSpeed = sawInfo.FeedrateSpeed;
                                        wsItem.WSSupervisorData.BladeAlarmLimit = sawInfo.AlarmLimit.ToInt32(0);
                                        wsItem.WSSupervisorData.BladeBladeForwardSpeed = sawInfo.BladeForwardSpeed;
                                        wsItem.WSSupervisorData.BladeLife = sawInfo.Life.ToInt32(0);
                                        wsItem.WSSupervisorData.BladeMaxLife = sawInfo.MaxLife.ToInt32(0);
                                    }

                                    // mise  jour image layout
                                    if (layoutManager.IsBuilt())
                                    {
                                        // The layout image is only written when the layout is
                                        // built and its current workstation is this one.
                                        // WriteImageWws uses the open melbevanApi, so this call
                                        // must stay before the finally block that disposes it.
                                        if (GetSelectedLayout().CurrentWorksation != null &&
                                            GetSelectedLayout().CurrentWorksation.WorkstationItem.WorkstationViewRow.WS_ID.ToInt32(0) ==
                                            wsRow.WS_ID.ToInt32(0))
                                        {
                                            WriteImageWws(wsItem.WorkstationViewRow, melbevanApi);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The failure is logged without rethrowing. The finally block
                                    // still runs, and control then reaches the IsRefreshing reset
                                    // below.
                                    Log.WriteLog(ex, "", "", false);
                                }
                                finally
                                {
                                    // The connection is disposed even when a read throws. The
                                    // exception is logged and the pass goes on with the next
                                    // workstation.
                                    melbevanApi.Dispose();
                                    melbevanApi = null;
                                }
                            }
                            else // test version simulation c2...
                            {
                                // Reached when GetInstance returns null. The item is marked busy
                                // and Offline, then falls through to the cancellation check and
                                // the IsRefreshing reset.
                                wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["busy"];
                                wsItem.WSSupervisorData.Status = WsItemStatus.Offline;
                            }
                        }
                        else if (isRunning && wsRow.IsRensarenOrXBladeCnc())
                        {
                            // The list is created on the first reachable Rensaren or XBlade
                            // machine. Each entry carries id, type, address and name taken from
                            // the workstation row.
                            if (localRensarenWsArgs == null)
                            {
                                localRensarenWsArgs = new List<RensarenSupervisorReaderWsArgs>();
                            }

                            var wsArg = new RensarenSupervisorReaderWsArgs();
                            wsArg.WsId = wsRow.WS_ID.ToInt32(0);
                            wsArg.WsType = wsRow.WS_TYP.ToEnumType<ValvoNia.Base.WorkstationType.WsType>();
                            wsArg.WsIpAddress = wsRow.WS_IP_ADDRESS.ToStringValue(null);
                            wsArg.WsNam = wsRow.WS_NAM.ToString();
                            localRensarenWsArgs.Add(wsArg);
                            Console.WriteLine(string.Format("{0} CNC Rensaren machine.", DateTime.Now));
                            // Rensaren and XBlade machines are only collected here and are read in
                            // one batch after the loop. The continue skips the per-item
                            // IsRefreshing reset, which the batch update below does for each
                            // returned item.
                            continue;
                        }
                        else if (isRunning && wsRow.IsCutliteMachine())
                        {
                            // The Cutlite branch queues the item the same way. Its continue also
                            // skips the per-item IsRefreshing reset, which the Cutlite batch below
                            // does for each returned item. Because of the branch order, a row that
                            // matches an earlier test never gets here.
                            if (localCutliteWsArgs == null)
                            {
                                localCutliteWsArgs = new List<CutliteSupervisorReaderWsArgs>();
                            }

                            var wsArg = new CutliteSupervisorReaderWsArgs();
                            wsArg.WsId = wsRow.WS_ID.ToInt32(0);
                            wsArg.WsType = wsRow.WS_TYP.ToEnumType<ValvoNia.Base.WorkstationType.WsType>();
                            wsArg.WsIpAddress = wsRow.WS_IP_ADDRESS.ToStringValue(null);
                            wsArg.WsNam = wsRow.WS_NAM.ToString();
                            localCutliteWsArgs.Add(wsArg);
                            Console.WriteLine(string.Format("{0} CNC Cutlite machine.", DateTime.Now));
                            continue;
                        }
                        else
                        {
                            // The form and the token are checked again here, because this branch
                            // touches Form.ilBookmarkGrid.
                            if (Form == null || refreshCancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            // Unreachable machines of every family end up here and are marked
                            // offline. The IsRefreshing flag is reset before the continue.
                            if (!isRunning)
                            {
                                wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["offline"];
                                wsItem.WSSupervisorData.Status = WsItemStatus.Offline;
                                InvokeMethod(delegate ()
                                {
                                    wsItem.WSSupervisorData.IsRefreshing = false;
                                });
                                continue;
                            }

                            // Reachable machines outside the three families are not read. A
                            // nonzero WS_BRAND marks them online, and zero marks them busy and
                            // Offline.
                            if (wsRow.WS_BRAND.ToInt32(0) != 0)
                            {
                                wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["online"];
                                wsItem.WSSupervisorData.Status = WsItemStatus.Online;
                            }
                            else
                            {
                                wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["busy"];
                                wsItem.WSSupervisorData.Status = WsItemStatus.Offline;
                            }
                        }

                        // Returning here leaves this item's IsRefreshing raised and skips both
                        // batch reads.
                        if (refreshCancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        InvokeMethod(delegate ()
                        {
                            wsItem.WSSupervisorData.IsRefreshing = false;
                        });

                        Console.WriteLine($"{DateTime.Now} refresh next workstation");
                    }
                    else
                    {
                        // Only the flag is lowered here, so the item's status and image stay as
                        // they were.
                        InvokeMethod(delegate ()
                        {
                            wsItem.WSSupervisorData.IsRefreshing = false;
                        });
                    }
                }

                // The Rensaren/XBlade batch runs only if at least one machine was queued. The
                // shared bch cache goes with the request, and the using block disposes the reader
                // once the results are applied.
                if (localRensarenWsArgs != null && localRensarenWsArgs.Count > 0)
                {
                    using (var rensarenSupervisorReader = new RensarenSupervisorReader())
                    {
                        Console.WriteLine(String.Format("{0} Get Data monitoring for Rensaren/Xblade Machines...", DateTime.Now));
                        var monitoringArgs = new RensarenSupervisorReaderArgs()
                        {
                            Language = Variables.Langue,
                            DicAlarmMsg = bch,
                            WsArgs = localRensarenWsArgs.ToArray(),
                        };

                        var monitoringResult = rensarenSupervisorReader.Run(monitoringArgs);

                        // On a null or empty result no item is updated, so every queued item keeps
                        // IsRefreshing raised until a later pass.
                        if (monitoringResult != null && monitoringResult.WsItems != null && monitoringResult.WsItems.Length > 0)
                        {
                            foreach (var monitorWsItem in monitoringResult.WsItems)
                            {
                                Console.WriteLine(string.Format("{0} Update Workstation... {1}", DateTime.Now, monitorWsItem.Name));
                                // First throws if no item has the returned WsId. The outer catch
                                // then logs the exception and skips the rest of the pass,
                                // including the Cutlite batch.
                                var wsItem = workstationItems.First(s =>
                                {
                                    return s.WorkstationViewRow.WS_ID.ToInt32(0) == monitorWsItem.WsId;
                                });

                                if (wsItem != null)
                                {
                                    // The alarm image is set when an alarm is reported and
                                    // cleared when the alarm text is blank.
                                    if (!string.IsNullOrWhiteSpace(monitorWsItem.Alarm))
                                    {
                                        wsItem.WSSupervisorData.AlarmImage = Form.ilBookmarkGrid.Images["alarm"];
                                    }
                                    else
                                    {
                                        wsItem.WSSupervisorData.AlarmImage = null;
                                    }
                                    // The status image changes only for Offline or Online. Any
                                    // other status leaves the previous image in place.
                                    if (monitorWsItem.WsItemStatus == WsItemStatus.Offline)
                                    {
                                        wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["offline"];
                                    }
                                    else if (monitorWsItem.WsItemStatus == WsItemStatus.Online)
                                    {
                                        wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["online"];
                                    }

                                    // UpdateWorkstationItem applies the returned data to wsItem
                                    // after the images are set. The flag is lowered only after
                                    // that, so the item shows as refreshing until its data is in
                                    // place.
                                    WorkstationItem.UpdateWorkstationItem(wsItem, monitorWsItem);
                                    InvokeMethod(delegate ()
                                    {
                                        wsItem.WSSupervisorData.IsRefreshing = false;
                                    });
                                }
                            }
                        }

                        Console.WriteLine(String.Format("{0} Put Data monitoring for Rensaren/Xblade Machines ... finish", DateTime.Now));
                    }
                }

                // The Cutlite batch has the same shape and runs after the Rensaren/XBlade batch.
                // If that batch throws, this one does not run in this pass.
                if (localCutliteWsArgs != null && localCutliteWsArgs.Count > 0)
                {
                    using (var cutliteSupervisorReader = new CutliteSupervisorReader())
                    {
                        Console.WriteLine(String.Format("{0} Get Data monitoring for Cutlite Machines...", DateTime.Now));
                        var monitoringArgs = new CutliteSupervisorReaderArgs()
                        {
                            Language = Variables.Langue,
                            DicAlarmMsg = bch,
                            WsArgs = localCutliteWsArgs.ToArray(),
                        };

                        var monitoringResult = cutliteSupervisorReader.Run(monitoringArgs);

                        if (monitoringResult != null && monitoringResult.WsItems != null && monitoringResult.WsItems.Length > 0)
                        {
                            foreach (var monitorWsItem in monitoringResult.WsItems)
                            {
                                Console.WriteLine(string.Format("{0} Update Workstation... {1}", DateTime.Now, monitorWsItem.Name));
                                // As above, First throws when no item has the returned WsId, which
                                // ends the pass through the outer catch.
                                var wsItem = workstationItems.First(s => s.WorkstationViewRow.WS_ID.ToInt32(0) == monitorWsItem.WsId);
                                if (wsItem != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(monitorWsItem.Alarm))
                                    {
                                        wsItem.WSSupervisorData.AlarmImage = Form.ilBookmarkGrid.Images["alarm"];
                                    }
                                    else
                                    {
                                        wsItem.WSSupervisorData.AlarmImage = null;
                                    }

                                    if (monitorWsItem.WsItemStatus == WsItemStatus.Offline)
                                    {
                                        wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["offline"];
                                    }
                                    else if (monitorWsItem.WsItemStatus == WsItemStatus.Online)
                                    {
                                        wsItem.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["online"];
                                    }

                                    WorkstationItem.UpdateWorkstationItem(wsItem, monitorWsItem);
                                    InvokeMethod(delegate ()
                                    {
                                        wsItem.WSSupervisorData.IsRefreshing = false;
                                    });
                                }
                            }
                        }

                        Console.WriteLine(String.Format("{0} Put Data monitoring for Cutlite Machines ... finish", DateTime.Now));
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the caller sees a normal return
                // whether or not the pass completed.
                Log.WriteLog(e, "", "", false);
            }
        }
        #endregion
    }
}

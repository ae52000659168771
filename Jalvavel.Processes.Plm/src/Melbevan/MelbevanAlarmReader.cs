/*
 * Reads the current alarm from one workstation and stores it in the process result. OnRun resolves
 * the workstation from the row in the arguments or by id lookup, takes its name and IP address,
 * and pings it. Only for a pingable machine that passes IsTelsazoMachine does it open a
 * MelbevanApi instance and call ReadAlarm, turning a non-zero key into a WsAlarm. Most failures
 * are logged as errors rather than thrown, and the run ends with OnCompleted or OnAborted.
 */
using System;
using System.Net.NetworkInformation;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin.Plm.Ws;
using Jalvavel.Logic.Services.Melbevan;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.InterfaceService;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Melbevan
{
    public class MelbevanAlarmReader : ApplicationProcess<MelbevanAlarmReaderArgs, MelbevanAlarmReaderResult>
    {
        #region Parameter

        /// <summary>
        /// Set from the parameter at the start of OnRun; later steps read the arguments and write
        /// the result through this field.
        /// </summary>
        protected RunParam<MelbevanAlarmReaderArgs, MelbevanAlarmReaderResult> runParam;
        
        public override string Name => "MelbevanAlarmReader";

        public override string Text => "Sp.Processes.Plm.MelbevanAlarmReader";

        #endregion

        #region Override

        protected override void OnRun(RunParam<MelbevanAlarmReaderArgs, MelbevanAlarmReaderResult> param)
        {
            List<Exception>exceptions=null;
            Ws_Row ws = null;
            string wsIpAddress=null,wsName=null;
            WsAlarm alarm = null;
       
            // This check sits outside the try, so missing arguments throw to the caller before any
            // lifecycle event is raised.
            if (param.Args == null)
                throw new ArgumentNullException("runParam.Args");
            runParam = param;
            OnLog(LogEventType.Message,
                string.Format("{0} - {1} ...",
                    DateTime.Now,
                    Text), "");
            OnStarted(Traduction.TradWord("Boucle principale ..."));
            try
            {
                Initialize();
                OnInitializing(Traduction.TradWord("Initialisation ..."));
                // A supplied row takes precedence. The id is used only when no row is given, and
                // an id of zero or less means no lookup.
                if (runParam.Args.WsRow != null)
                    ws = runParam.Args.WsRow;
                else if (runParam.Args.WsId > 0)
                {
                    ws = Ws_Factory.GetById(runParam.Args.WsId, null).GetFirst();
                }
                // This only logs; the return below ends the run. If an id was given but the lookup
                // found nothing, only the "Workstation not defined" error is logged.
                if (ws == null && runParam.Args.WsId <= 0)
                    OnLog(new ArgumentNullException("WsRow parameter required."), "");
                if (ws == null)
                {
                    OnLog(LogEventType.Error, "Workstation not defined.", "");
                    // This return and the one below skip OnCompleted and leave the result unset.
                    return;
                }

                int wsId = ws.WS_ID.ToInt32();
              
                wsName = ws.WS_NAM.ToStringValue();
                wsIpAddress = ws.WS_IP_ADDRESS.ToStringValue();
                if (string.IsNullOrWhiteSpace(wsIpAddress))
                {
                    OnLog(LogEventType.Error, "IpAddress not defined.", "");
                    return;
                }

                bool ping = false;
                // The ping waits up to 1000 ms. A PingException leaves ping false, so an
                // unreachable host is logged rather than aborting the run.
                using (Ping ping1 = new Ping())
                {
                    try
                    {
                        ping = ping1.Send(wsIpAddress, 1000).Status ==
                               IPStatus.Success;
                    }
                    catch (PingException)
                    {
                    }
                }

                if (ping)
                {
                    if (ws.IsTelsazoMachine())
                    {
                        using (MelbevanApi mtc = MelbevanApi.GetInstance(wsIpAddress, 8500, 2))
                        {
                            if (mtc != null)
                            {
                                 OnLog(LogEventType.Debug, $"{wsName}[{wsIpAddress}] read alarm ...", "");
                                 var alarmValue = mtc.ReadAlarm();
                                 // A key of 0 means no alarm, so alarm stays null.
                                 if (alarmValue.Key != 0)
                                 {
                                     alarm = new WsAlarm() { WsId = wsId, WsName = wsName, Key = alarmValue.Key, Value = alarmValue.Value };
                                     OnLog(LogEventType.Debug, string.Format("Alarm {0} finded from remote computer", alarm), "");
                                 }
                                 else
                                     OnLog(LogEventType.Debug, "No alarm detected", ""); 
                            }
                            else
                            {
                                OnLog(LogEventType.Error, $"{wsName}[{wsIpAddress}] not started or connection failed.", "");
                            }
                        }
                    }
                    else
                    {
                        OnLog(LogEventType.Error, wsName + "[" +
                                                  wsIpAddress +
                                                  "] this workstation is not telsazo machine.", "");
                    }
                }
                else
                {
                    OnLog(LogEventType.Error, $"{wsName}[{wsIpAddress}] not pingable.", "");
                }

                // The alarm stays null when the host is not pingable, is not a telsazo machine, or
                // reports key 0. It is assigned only when this run creates the result.
                if (runParam.Result == null)
                {
                    runParam.Result = new MelbevanAlarmReaderResult();
                    runParam.Result.Alarm = alarm;
                }

                if (exceptions != null && exceptions.Count > 0)
                    runParam.Result.Exceptions = new List<Exception>(exceptions);
                OnLog(LogEventType.Message,
                    string.Format("{0} - {1} finished.",
                        DateTime.Now,
                        Text), "");
                OnCompleted(Traduction.TradWord("Completed"));
            }
            catch (Exception ex)
            {
                // Any failure inside the try, such as the lookup or the API call, is logged and
                // reported through OnAborted instead of propagating.
                OnLog(ex, "Error when " + Text + " processing ...");
                OnAborted(ex);
            }
        }
        
        /// <summary>
        /// When Cancel is set, raises OnCancelled, logs an error and returns true; otherwise it
        /// returns false and does nothing.
        /// </summary>
        protected bool CancelPending()
        {
            if (Cancel)
            {
                OnCancelled("");
                OnLog(LogEventType.Error, Text + " canceled, process aborted ...", "");
                return true;
            }
            return false;
        }
        
        protected override void OnCancel()
        {
            // Base handling runs first; cancellation is then reported only if Cancel is set.
            base.OnCancel();
            CancelPending();
        }
        
        protected void Initialize()
        {
            // Resets the processed counter so each run starts from zero.
            NbProcessed = 0;
        }

        #endregion
    }
}

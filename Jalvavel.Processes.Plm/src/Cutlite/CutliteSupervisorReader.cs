/*
 * Polls CutLite workstations and turns each listed station into a monitoring item. OnRun stores
 * the parameters and the alarm-message dictionary before calling CutliteSpGetPlanPunch, since that
 * method reads both from fields. For each station it connects through CutliteSMPHelper, reads the
 * machine status and fills program and alarm fields. The result is created only when at least one
 * item was built; errors are logged, reported as aborted and rethrown.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.WorkstationType;
using NormeLin;
using Jalvavel.Hmi.CyvoVio;
using Jalvavel.Hmi.CyvoVio.Model;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Cutlite
{
    /// <summary>
    /// Supervisor CutLite is monotored
    /// </summary>
    public class CutliteSupervisorReader : ApplicationProcess<CutliteSupervisorReaderArgs, CutliteSupervisorReaderResult>
    {
        private RunParam<CutliteSupervisorReaderArgs, CutliteSupervisorReaderResult> m_Param;
        /// <summary>
        /// Maps alarm code text to its message; taken from the arguments on each run and replaced
        /// by an empty dictionary when none is given.
        /// </summary>
        private Dictionary<string, string> m_DicAlarmMsg;

        public override string Name
        {
            get
            {
                return @"CutLite Workstation Reader";
            }
        }

        public override string Text
        {
            get
            {
                return "Lecture WorkStation CutLite";
            }
        }

       /// <summary>
       /// Constructor class
       /// </summary>
        public CutliteSupervisorReader()
        {
            this.TradStatus = false;
        }

       /// <summary>
       /// Initialize nb processed
       /// </summary>
        private void ResetNbProcessed()
        {
            this.NbProcessed = 0;
        }

        /// <summary>
        /// Builds one item for each workstation that has a positive id and an address; unreachable
        /// stations are returned as disconnected.
        /// </summary>
        private List<MonitoringWorkstationItem> CutliteSpGetPlanPunch()
        {
            var wsList = new List<MonitoringWorkstationItem>();

            // Add dictonnary for machine alarm code
            if (this.m_DicAlarmMsg == null)
            {
                this.m_DicAlarmMsg = new Dictionary<string, string>();
            }

            // WsArgs is non-null and non-empty here because OnRun checks it before calling this
            // method.
            foreach (var wsArgs in this.m_Param.Args.WsArgs)
            {
                // Entries with a zero or negative id or a blank address are skipped and produce no
                // item, so the result can hold fewer items than WsArgs.
                if (wsArgs.WsId > 0 && !String.IsNullOrWhiteSpace(wsArgs.WsIpAddress))
                {
                    this.OnLog(LogEventType.Error, String.Format("in CncJobV8UpdFile->CutliteSpGetPlanPunch : {0} has not a valid IP address.  No CncJobs will be converted!",wsArgs.WsId),"");

                    var wsItem = new MonitoringWorkstationItem();
                    wsItem.WsId = wsArgs.WsId;
                    // A new helper is created for each station and is not reused between stations.
                    var cutliteSmpWs = new CutliteSMPHelper(wsArgs.WsIpAddress, 1234, 100); 
                    
                        // A false return from Connect marks the item disconnected; only connected
                        // stations are queried for status.
                        if (cutliteSmpWs.Connect())
                        {
                            wsItem.WsItemStatus = WsItemStatus.Connected;

                            // A null status leaves program and alarm fields at their defaults, but
                            // the item is still added to the list.
                            var ret = cutliteSmpWs.GetMachineStatusInfo(); ;

                            if (ret != null)
                            {

                                // flagException covers both an empty program name and any
                                // exception while reading it; either way the text fields and bar
                                // length are cleared.
                                var flagException = false;
                                try
                                {
                                    if (!String.IsNullOrEmpty(ret.CurrentProgram))
                                    {
                                        // Only the program name comes from the machine; project,
                                        // profile and dimensions are reset to empty or zero.
                                        wsItem.Program = ret.CurrentProgram;
                                        wsItem.Project = String.Empty;
                                        wsItem.Profile = String.Empty;
                                        wsItem.BarLength = 0;
                                        wsItem.PlateWidth = 0;
                                        wsItem.PlateThickness = 0;
                                    }
                                    else
                                    {
                                        flagException = true;
                                    }


                                }
                                catch
                                {
                                    flagException = true;
                                }
                                if (flagException)
                                {
                                    wsItem.Program = String.Empty;
                                    wsItem.Profile = String.Empty;
                                    wsItem.Project = String.Empty;
                                    wsItem.BarLength = 0;
                                }

                                // Alarm fields are set only when the status marks its alarm data
                                // valid; otherwise they keep their defaults.
                                if (ret.AlarmCodes.DataValid)
                                {
                                    // The alarm text is the numeric code as a string; its message
                                    // from the dictionary, when found, goes to the tooltip.
                                    wsItem.AlarmNumber = (int)ret.AlarmCodes.AlarmCN;
                                    wsItem.AlarmParameter = 0;
                                    wsItem.Alarm = ret.AlarmCodes.AlarmCN.ToString();
                                    string alarmMsg;
                                    // For example AlarmCN 17 gives AlarmNumber 17 and the key
                                    // "17"; if the dictionary has no such key, AlarmTooltip is
                                    // left unset.
                                    if (this.m_DicAlarmMsg.TryGetValue(wsItem.Alarm, out alarmMsg))
                                        wsItem.AlarmTooltip = alarmMsg;
                                }
                            }
                            // Capacity and Material get these fixed values for every connected
                            // station, whatever the status returned.
                            wsItem.Capacity = Single.MinValue;
                            wsItem.Material = String.Empty;
                            if (!String.IsNullOrWhiteSpace(wsItem.Project))
                            {
                                wsItem.Drawing = String.Empty;
                                wsItem.Assembly = String.Empty;
                                wsItem.Part = String.Empty;
                                wsItem.Bundle = String.Empty;
                            }
                            wsList.Add(wsItem);


                        }
                        else
                        {
                            // The item is added to the list, so a disconnected station is
                            // reported in the result.
                            wsItem.WsItemStatus = WsItemStatus.DisconnectedWithNoError; 
                            wsList.Add(wsItem);
                        }
                    
                }

            }


            return wsList;
        }

       
        /// <summary>
        /// Run the process
        /// </summary>
        /// <param name="param">The parameters and yhe datas returned</param>
        protected override void OnRun(RunParam<CutliteSupervisorReaderArgs, CutliteSupervisorReaderResult> param)
        {
            if (param.Args == null)
            {
                throw new ArgumentNullException(CommonMesssages.ArgsNull);
            }

            this.m_Param = param;
            
            this.OnLog(LogEventType.Debug, this.Text + @" [COMPUTING ON]");
            this.OnStarted("CutLite Workstations reading in progress...");
            try
            {

                // Process
                this.ResetNbProcessed();

                // A null or empty WsArgs skips polling entirely and leaves Result unset.
                if (this.m_Param.Args.WsArgs != null && this.m_Param.Args.WsArgs.Length > 0)
                {
                    List<MonitoringWorkstationItem> cncJobs = null;

                    //** Store dictonnary
                    this.m_DicAlarmMsg = this.m_Param.Args.DicAlarmMsg;

                    cncJobs = this.CutliteSpGetPlanPunch();

                    // Disconnected stations are added too, so any entry with a positive id and an
                    // address is enough to create a result.
                    if (cncJobs != null && cncJobs.Count > 0)
                    {
                        this.m_Param.Result = new CutliteSupervisorReaderResult();
                        // The item list is copied into a new array for WsItems.
                        this.m_Param.Result.WsItems = cncJobs.ToArray();
                    }
                }

                this.OnLog(LogEventType.Debug,  this.Text + @" [COMPUTING OFF]");
                this.OnCompleted(Traduction.TradWord("Lecture des postes terminée"));

            }
            catch (Exception ex)
            {
                this.OnLog(ex, "Error in " + this.Text + " read");
                this.OnAborted(ex);
                // Rethrown after logging and OnAborted so the caller still receives the original
                // exception.
                throw;
            }
        }
    }
}

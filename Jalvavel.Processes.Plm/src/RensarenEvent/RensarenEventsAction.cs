/*
 * Turns one machine event into a Rensaren message export. Run finds the workstation by machine ID
 * and then its link. It takes profiling data either live from the machine HMI or from the event's
 * JSON body, and maps the working area to 1, 2 or 3. ProcessEvent decodes the message step from
 * the suffix of the NC program name. When a step is decoded, the link export runs with
 * RensarenMessageParams. Each missing piece is logged as a warning and ends the run, and
 * exceptions are logged and swallowed, so Run does not throw.
 */
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.RensarenEvent
{
    /// <summary>
    /// Holds no state, so every Run call is independent of any other.
    /// </summary>
    public class RensarenEventsAction
    {
        public RensarenEventsAction() { }
        /// <summary>
        /// When profiling is true, json is not read; when it is false, json must contain every key
        /// read below.
        /// </summary>
        public void Run(RensarenEventsMachine machine, string json, bool profiling)
        {
            try
            {
                var wses = NormeLin.Plm.Ws.Ws_Factory.GetById(machine.ID);
                if (wses != null && wses.Count > 0)
                {
                    // Only the first workstation row is used.
                    var ws = wses[0];
                    // A null or DBNull link id ends the run with a warning.
                    if (ws.LNK_ID.IsNullOrDbNull() == false)
                    {
                        var lnks = Link_Factory.GetById(ws.LNK_ID.ToInt32());
                        if(lnks != null && lnks.Count > 0)
                        {
                            var lnk = lnks[0];
                            ProfilingData profilingData = null;
                            // These are the defaults: the HMI path never sets weight, and the JSON
                            // path leaves RunOffSkip and PointProbeEnable false.
                            int workingArea = 0;
                            double? weight = null;
                            bool isRunOffSkip = false;
                            bool pointProbeEnable = false;
                            if (profiling)
                            {
                                Log.WriteLog(LogEventType.DEBUG, $"{machine.Name} - Récupération du profilage", "", "");
                                // The helper connects to the machine's IP address and is disposed
                                // once the data has been read.
                                using (var hmiHelper = new HmiHelper(machine.IpAddress.ToString()))
                                {
                                    profilingData = hmiHelper.GetProfilingData();
                                    Log.WriteLog(LogEventType.DEBUG, $"{machine.Name} - Données du profilage récupérées", "", "");
                                    // Working maps to 2, Inspection to 1 and Exit to 3; any other
                                    // value leaves workingArea at 0.
                                    switch (profilingData.WorkingArea)
                                    {
                                        case WorkingAreaEnum.Working:
                                            workingArea = 2;
                                            break;
                                        case WorkingAreaEnum.Inspection:
                                            workingArea = 1;
                                            break;
                                        case WorkingAreaEnum.Exit:
                                            workingArea = 3;
                                            break;
                                    }
                                    isRunOffSkip = profilingData.RunOffSkip;
                                    pointProbeEnable = profilingData.PointProbeEnable;
                                }
                            }
                            else
                            {
                                // A blank container built from zeros and nulls, to be filled from
                                // the JSON body.
                                profilingData = new ProfilingData(0, 0, null, 0, null, null, null, null, null, null);
                                // Invalid JSON makes Parse throw; a missing drawing, target or
                                // name key throws on the conversion that follows. Both cases end
                                // in the outer catch.
                                var jBody = JObject.Parse(json);
                                profilingData.Drawing = jBody["drawing"].ToString();
                                int target = (int)jBody["target"];
                                profilingData.Contract = jBody["cap"].ToString();
                                // The nullable cast lets an absent weight key leave weight null.
                                weight = (double?)jBody["weight"];
                                profilingData.Project = jBody["originalProjectName"].ToString();
                                // Targets 0 and 3 map to 3, target 1 to 2 and target 2 to 1; any
                                // other target leaves workingArea at 0.
                                switch (target)
                                {
                                    case 0:
                                    case 3:
                                        workingArea = 3;
                                        break;
                                    case 1:
                                        workingArea = 2;
                                        break;
                                    case 2:
                                        workingArea = 1;
                                        break;
                                }
                                profilingData.Assembly = jBody["currentAssemblyName"].ToString();
                                profilingData.Part = jBody["currentPartName"].ToString();
                                profilingData.ProgramName = jBody["ncProgramName"].ToString();
                            }

                            // Only the HMI path can leave profilingData null here.
                            if (profilingData != null)
                            {
                                Log.WriteLog(LogEventType.DEBUG, $"{machine.Name} - Envoi du message", "", "");
                                Log.WriteLog(LogEventType.TRACE, $"{machine.Name} - Project : {profilingData.Project}", "", "");
                                Log.WriteLog(LogEventType.TRACE, $"{machine.Name} - Part : {profilingData.Part}", "", "");
                                Log.WriteLog(LogEventType.TRACE, $"{machine.Name} - WorkingArea : {workingArea}", "", "");
                                Log.WriteLog(LogEventType.TRACE, $"{machine.Name} - Weight : {weight}", "", "");
                                Log.WriteLog(LogEventType.TRACE, $"{machine.Name} - RunOffSkip : {isRunOffSkip}", "", "");
                                Log.WriteLog(LogEventType.TRACE, $"{machine.Name} - PointProbeEnable : {pointProbeEnable}", "", "");
                                // The message step comes solely from the NC program name.
                                var message = ProcessEvent(profilingData.ProgramName);
                                if (message.HasValue)
                                {
                                    Log.WriteLog(LogEventType.DEBUG, $"{machine.Name} - Message valide : {message}", "", "");
                                    RensarenMessageParams rensarenMessageParams = new RensarenMessageParams(machine.ID, message.Value, profilingData.Project, profilingData.Part, profilingData.Data, workingArea, weight, isRunOffSkip, pointProbeEnable);
                                    // A new ExportThreadingManager is created for each event sent.
                                    LinkHelper.RunLinkExport(new ExportThreadingManager(), lnk, rensarenMessageParams, false);
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.WARNING, $"{machine.Name} - Le message n'a pas pu être décodé.", "", "");
                                }
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.WARNING, $"{machine.Name} - Les données du profilage n'ont pas pu être récupérées.", "", "");
                            }
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.WARNING, $"{machine.Name} - Le link n'a pas été trouvé.", "", "");
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.WARNING, $"{machine.Name} - Le link est à NULL.", "", "");
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.WARNING, $"{machine.Name} - Data non trouvée", "", "");
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller never sees a failure.
                Log.WriteLog(ex, "", "", false);
            }
        }

        /// <summary>
        /// Returns the step whose key ends the trimmed name after a dot, or null. For example,
        /// "P12.BTOC " trims to "P12.BTOC" and returns BtoC, while "P12.btoc" and "BTOC" with no
        /// dot both return null.
        /// </summary>
        private RensarenMessageStep? ProcessEvent(string lastSegmentValue)
        {
            // Null, empty or whitespace-only names return null.
            if (string.IsNullOrEmpty(lastSegmentValue) || string.IsNullOrWhiteSpace(lastSegmentValue))
                return null;

            // Supprimer les espaces au début et à la fin
            lastSegmentValue = lastSegmentValue.Trim();

            // A name shorter than 3 characters returns null; names of 3 or 4 characters also end
            // in null, because a match needs at least 5 characters.
            if (lastSegmentValue.Length < 3)
                return null;

            // Every key is 4 letters long and all keys differ, so at most one can end the name and
            // the loop order does not change the result.
            var segments = new Dictionary<string, RensarenMessageStep>
            {
                {"ATOB", RensarenMessageStep.AtoB},
                {"BTOC", RensarenMessageStep.BtoC},
                {"CTOD", RensarenMessageStep.CtoD},
                {"DTOE", RensarenMessageStep.DtoE},
                {"ETOF", RensarenMessageStep.EtoF},
                {"FTOG", RensarenMessageStep.FtoG},
                {"GTOH", RensarenMessageStep.GtoH },
                {"HTOI", RensarenMessageStep.HtoI },
                {"ITOJ", RensarenMessageStep.ItoJ }
            };

            foreach (var segment in segments)
            {
                // EndsWith with a string argument is case-sensitive, so lowercase suffixes do not
                // match.
                if (lastSegmentValue.EndsWith("." + segment.Key))
                {
                    return segment.Value;
                }
            }

            return null;
        }
    }
}

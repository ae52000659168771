/*
 * Reads the live state of each listed workstation through its HMI endpoint and turns it into
 * monitoring items. OnRun checks the arguments, keeps the run parameter in rp, takes the caller's
 * alarm-message dictionary and then calls _ReadMachineSupervisor, which walks rp.Args.WsArgs. For
 * each usable station it opens an HmiHelper, reads the machine status and current program, and
 * resolves alarm text through a keyed cache. A result is set only when at least one item was
 * built; any exception is logged, reported as aborted and rethrown.
 */
#region Using directives
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Jalvavel.Hmi;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using System;
using System.Collections.Generic;
using System.Linq;
#endregion


namespace Jalvavel.Processes.Plm.Rensaren;

/// <summary>
/// Process d'analyse du superviseuir des machines Rensaren
/// </summary>
public class RensarenSupervisorReader : ApplicationProcess<RensarenSupervisorReaderArgs, RensarenSupervisorReaderResult>
{
    #region attribute(s)
    /// <summary>
    /// Assigned by OnRun before _ReadMachineSupervisor runs; that method reads rp.Args, so it must
    /// not be called before OnRun stores the parameter.
    /// </summary>
    RunParam<RensarenSupervisorReaderArgs, RensarenSupervisorReaderResult> rp = null;
    /// <summary>
    /// Cache of resolved alarm texts keyed by language, station and alarm codes; it holds the same
    /// reference as Args.DicAlarmMsg, so entries outlive a single run when the caller keeps that
    /// dictionary.
    /// </summary>
    Dictionary<string, string> _dicAlarmMessages = null;
    #endregion


    #region property(ies)
    /// <summary>
    /// Nom du process
    /// </summary>
    public override string Name => "Supervisor Machine";
    /// <summary>
    /// Décrit le process en clair
    /// </summary>
    public override string Text => "Lecture du Supervisor Machine";
    #endregion


    #region constructor(s)
    /// <summary>
    /// Constructeur
    /// </summary>
    public RensarenSupervisorReader()
    {
        TradStatus = false;
    }
    #endregion


    #region method(s) privée(s)

    /// <summary>
    /// Initialiser les compteurs
    /// </summary>
    private void _InitCounters()
    {
        NbProcessed = 0;
    }

    /// <summary>
    /// Builds one item per station with a positive WsId and a non-blank address; other entries
    /// yield nothing, so the list can be empty.
    /// </summary>
    private List<MonitoringWorkstationItem> _ReadMachineSupervisor()
    {
        List<MonitoringWorkstationItem> list = new List<MonitoringWorkstationItem>();
        // With no dictionary from the caller, a fresh one is made and alarm texts are cached for
        // this run only.
        if (_dicAlarmMessages == null)
        {
            _dicAlarmMessages = new Dictionary<string, string>();
        }

        foreach (RensarenSupervisorReaderWsArgs wsArg in rp.Args.WsArgs)
        {
            if (wsArg.WsId <= 0 || string.IsNullOrWhiteSpace(wsArg.WsIpAddress))
            {
                continue;
            }

            OnLog(LogEventType.DEBUG, string.Format("[WsId:({0})] READ HMI MACHINE STATUS ", wsArg.WsId));
            using HmiHelper machine = new HmiHelper(wsArg.WsIpAddress, null, null, null, HmiServiceLifecycleStage.PRODUCTION);
            MonitoringWorkstationItem wsItem = new MonitoringWorkstationItem();

            wsItem.WsId = wsArg.WsId;

            // Status may be null; the null-conditional check below still yields an item marked
            // Error.
            var machineStatus = machine.GetMachineStatus();

            // A status without a Rensaren version, or no status at all, marks the machine in error,
            // but an item is still added.
            if (string.IsNullOrWhiteSpace(machineStatus?.RensarenVersion))
                wsItem.WsItemStatus = WsItemStatus.Error;
            else
                wsItem.WsItemStatus = WsItemStatus.Online;

            // Program and alarm fields are filled only when a status was read; otherwise they keep
            // the item's defaults.
            if (machineStatus != null)
            {
                //on cherche les paramètre du programme en cours.
                bool isErr = false;

                // Any exception from the program query is swallowed, so one failing station still
                // appears in the list.
                try
                {
                    var prog = machine.GetProgramCodeInfo();
                    if (prog != null)
                    {
                        // For example, Name "P1" and Pct 40 give "P1:40".
                        wsItem.Program = $"{prog.Name}:{prog.Pct}";
                        wsItem.Profile = prog.ProfileType;
                        wsItem.BarLength = prog.Length;
                        wsItem.PlateWidth = prog.Width;
                        wsItem.Project = string.Empty;
                        wsItem.PlateThickness = prog.Thickness;
                    }
                    else
                        isErr = true;
                }
                catch
                {
                    isErr = true;
                }
                // On failure Program, Project and Profile are emptied and BarLength set to 0;
                // PlateWidth and PlateThickness are left as they were.
                if (isErr)
                {
                    wsItem.Program = string.Empty;
                    wsItem.Project = string.Empty;
                    wsItem.Profile = string.Empty;
                    wsItem.BarLength = 0;
                }

                if (machineStatus.AlarmNumber > 0) // On va chercher l'alarme 
                {
                    wsItem.AlarmNumber = machineStatus.AlarmNumber;
                    wsItem.AlarmParameter = machineStatus.AlarmParameter;
                    // Zero-padded codes: alarm 42 with parameter 7 gives "00042 000007".
                    wsItem.Alarm = string.Format("{0:00000} {1:000000}", machineStatus.AlarmNumber, machineStatus.AlarmParameter);
                    // The tooltip is resolved only when a language is set; the args constructor
                    // defaults it to FRANCAIS, so it is null only if the caller clears it.
                    if (rp.Args.Language.HasValue)
                    {
                        Langue language = rp.Args.Language.Value;

                        // Including WsId keeps station-specific texts apart; language value L,
                        // station 3, alarm 42, parameter 7 give "L-(3)-00042 - 000007".
                        string key = string.Format("{0}-({1})-{2:00000} - {3:000000}", (int)language, wsItem.WsId, machineStatus.AlarmNumber, machineStatus.AlarmParameter);
                        // Each key is looked up only once per dictionary; the result, including
                        // the machine's own message, is kept and reused on later reads. The
                        // dictionary may be the caller's static cache, so it is locked.
                        lock (_dicAlarmMessages)
                        {
                            if (!_dicAlarmMessages.ContainsKey(key))
                            {
                                // Lookup order is the station-specific translation first, then the
                                // generic alarm translation, then the machine's own message.
                                NormeLin.Plm.Trad_Ws_Alr.Trad_Ws_Alr_Row tradWsAlrRow = NormeLin.Plm.Trad_Ws_Alr.Trad_Ws_Alr_Factory.GetAlarmDescription(wsItem.WsId, machineStatus.AlarmNumber, machineStatus.AlarmParameter, language).FirstOrDefault();
                                if (tradWsAlrRow != null)
                                {
                                    _dicAlarmMessages.Add(key, tradWsAlrRow.TWA_DES.ToTrim());
                                }
                                else
                                {
                                    NormeLin.Plm.Trad_Alr.Trad_Alr_Row tradAlrRow = NormeLin.Plm.Trad_Alr.Trad_Alr_Factory.GetAlarmDescription(machineStatus.AlarmNumber, machineStatus.AlarmParameter, language).FirstOrDefault();
                                    if (tradAlrRow != null)
                                    {
                                        _dicAlarmMessages.Add(key, tradAlrRow.TALR_DES.ToTrim());
                                    }
                                    else
                                    {
                                        //Fallback sur le message du Rensaren
                                        _dicAlarmMessages.Add(key, machineStatus.AlarmMessage);
                                    }
                                }
                            }
                            // Read inside the lock, so the key added above is guaranteed present.
                            wsItem.AlarmTooltip = _dicAlarmMessages[key];
                        }
                    }
                }
            }

            // These defaults are applied to every item, whether or not a status was read.
            wsItem.Capacity = float.MinValue;
            wsItem.Material = string.Empty;

            if (!string.IsNullOrWhiteSpace(wsItem.Project))
            {
                wsItem.Drawing = string.Empty;
                wsItem.Assembly = string.Empty;
                wsItem.Part = string.Empty;
                wsItem.Bundle = string.Empty;
            }

            // Saw stations get their blade and feed figures set to zero.
            if (wsArg.WsType == ValvoNia.Base.WorkstationType.WsType.Saw) // on complète les infos de la lame.
            {
                wsItem.BladeLife = 0;
                wsItem.BladeMaxLife = 0;
                wsItem.BladeAlarmLimit = 0;
                wsItem.BladeBladeForwardSpeed = 0;
                wsItem.BladeBladeRotationSpeed = 0;
                wsItem.FeedrateSpeed = 0;
            }

            list.Add(wsItem);
        }
        return list;
    }
    #endregion


    #region method(s) protégée(s)

    /// <summary>
    /// Traitement du process 
    /// </summary>
    /// <param name="param">Paramètres</param>
    /// <exception cref="ArgumentNullException">Paramètres null</exception>
    protected override void OnRun(RunParam<RensarenSupervisorReaderArgs, RensarenSupervisorReaderResult> param)
    {
        // Stays null when no station arguments are given, and then no result is set.
        List<MonitoringWorkstationItem> listOfItems = null;

        if (param.Args == null)
            throw new ArgumentNullException("Error : RensarenSupervisorReaderArgs are null");
        // Stored before the read so _ReadMachineSupervisor can reach the arguments through rp.
        rp = param;
        OnLog(LogEventType.INFO, Text + ": process start at ");
        OnStarted(Traduction.TradWord("Démarrage du process "));
        try
        {
            _InitCounters();

            #region Etape 1 - vérification des paramètres en entrées

            // A null or empty station array skips reading; the run still completes with Result
            // left unset.
            if (rp.Args.WsArgs?.Length > 0)
            {

                #endregion

                #region Etape 2 - Lecture du supervisor des machines

                // Shares the caller's dictionary by reference, so texts added during this run
                // remain available on later runs.
                _dicAlarmMessages = rp.Args.DicAlarmMsg;

                listOfItems = _ReadMachineSupervisor();

                // An empty list leaves rp.Result untouched rather than setting an empty array.
                if (listOfItems != null && listOfItems.Count > 0)
                {
                    this.rp.Result = new RensarenSupervisorReaderResult();
                    this.rp.Result.WsItems = listOfItems.ToArray();
                }


                #endregion
            }

            OnLog(LogEventType.INFO, Text + ": process finished at ");
            OnCompleted(Traduction.TradWord("Opération terminée"));
        }
        catch (Exception ex)
        {
            OnLog(ex, "ERROR IN Process :" + Text + "):");
            OnAborted(ex);
            // The bare throw rethrows the original exception with its stack trace after the abort
            // is reported.
            throw;
        }
    }
    #endregion
}

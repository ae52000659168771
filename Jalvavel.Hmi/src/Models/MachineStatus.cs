/*
 * Holds a snapshot of one machine's identity, software versions, culture settings and current
 * alarm, with -1, empty strings, DateTime.MinValue and null marking values that were never filled.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace Jalvavel.Hmi.Models
{
  public class MachineStatus
  {
    public string RensarenVersion { get; set; }
    // The XBlade CNC and CPS versions that 053's workstation screen shows beside the Rensaren one (another version's members).
    public string XBladeCncVersion { get; set; }
    public string XBladeCPSVersion { get; set; }
    public string MachineName { get; set; } = string.Empty;
    public string PlantName { get; set; } = string.Empty;
    public string DefaultCulture { get; set; } = string.Empty;
    public string MachineStatusKey { get; set; } = string.Empty;
    /// <summary>
    /// A value of -1 marks an unset code, so a real value of 0 stays distinguishable from it.
    /// </summary>
    public int MachineStatusCondition { get; set; } = -1;
    public int AlarmType { get; set; } = -1;
    public int AlarmNumber { get; set; } = -1;
    public int AlarmParameter { get; set; } = -1;
    public DateTime AlarmNotificationDate { get; set; } = DateTime.MinValue;
    public string AlarmNotificationCode { get; set; } = string.Empty;
    public string AlarmLocalizationKey { get; set; } = string.Empty;
    public object AlarmAdditionalInfos { get; set; } = null;
    public string AlarmMessage { get; set; } = string.Empty;
    /// <summary>
    /// This is null, not an empty list, until something assigns it.
    /// </summary>
    public List<MachineCulture> CulturesAvailable { get; set; } = null;

    /// <summary>
    /// Joins five fields as key=value pairs separated by semicolons, and an unassigned version
    /// prints as empty, e.g. MachineName=M1;RensarenVersion=;PlantName=...
    /// </summary>
    public override string ToString()
      => $"MachineName={MachineName};RensarenVersion={RensarenVersion};PlantName={PlantName};DefaultCulture={DefaultCulture};AlarmMessage={AlarmMessage}";
  }
}

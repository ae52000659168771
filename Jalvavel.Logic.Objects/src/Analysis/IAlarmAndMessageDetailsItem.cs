using System;
using ZalneBex.Enums.Analysis;

namespace Jalvavel.Logic.Objects.Analysis;

/// <summary>
/// La classe gerant l'item de description
/// </summary>
public interface IAlarmAndMessageDetailsItem
{
    /// <summary>
    /// One machine alarm or message occurrence between StartDate and EndDate on a workstation.
    /// </summary>
    int Id { get; set; }
    DateTime StartDate { get; set; }
    DateTime EndDate { get; set; }
    int CompanyId { get; set; }
    int WorkstationId { get; set; }
    string WorkstationCnc { get; set; }
    AlarmMessageInfoType FeedbackDataType { get; set; }
    int DataTypeInfo { get; set; }
    int DataTypeNumber { get; set; }
    // The stage of the occurrence that NormeLin.Plm's FeedbackCslAlarmMessageProvider (another version) checks by name.
    int Lifecycle { get; set; }
    /// <summary>
    /// The text shown for this item, possibly a default one.
    /// </summary>
    IAlarmAndMessageItemDescription Description { get; set; }
}

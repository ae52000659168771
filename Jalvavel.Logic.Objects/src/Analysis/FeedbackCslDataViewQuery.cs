namespace Jalvavel.Logic.Objects.Analysis;

public enum FeedbackCslDataViewQuery
{
    /// <summary>
    /// Undefined is 0, the default value of an unset field.
    /// </summary>
    Undefined,
    AlarmMessageSummary, // Nombre de messages et alarmes
    AlarmMessageCountDetail, // Detail de compte pour n'importe quel type
    AlarmMessageCountDetailForType, //SumForType
    /// <summary>
    /// Per-period summary, as opposed to the per-type count detail above.
    /// </summary>
    AlarmMessageTimeDetail, //summary pour un temps (SPMC)
    AlarmMessageItemDetail, // Summary de resultats de requete (messages).
}

namespace ValvoNia.Base.Enums
{
    using System.ComponentModel;
    using Attributes;

    /// <summary>
    /// The TradKeyWord and Description text are the same for each status; keep the two in step when
    /// editing.
    /// </summary>
    public enum TransmittalStatus
    {
        [TradKeyWord("Pret")]
        [Description("Pret")]
        Ready = 0,
        [TradKeyWord("Envoye")]
        [Description("Envoye")]
        Sent = 1,
        [TradKeyWord("Valide")]
        [Description("Valide")]
        ReturnedOk = 2,
        [TradKeyWord("Non valide")]
        [Description("Non valide")]
        ReturnedKo = 3,
        [TradKeyWord("Abandonne")]
        [Description("Abandonne")]
        Aborted = 4,
        // Other-version status of a transmittal or action still being edited (NormeLin.Plm's TransmittalBase_Row and TransmittalActionBase_Row); own value (chosen).
        Edit = 5,
        // Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
        Preparation = 6,
        Received = 7,
        ReceivedWithRemarks = 8
    }
}

namespace NormeLin.Plm.PartPbSuivi
{
    /// <summary>
    /// Kind of a part alarm, as GetProblemText reads it from its errorType (another version's enum that no part
    /// holds). The members are those its cases name; their values are chosen, in the order the cases give them,
    /// with Customized last: every value from Customized upward carries its own message.
    /// </summary>
    public enum PartErrorAlarmMsgType
    {
        BadToolingSpacing = 1,
        OptiBlockError = 2,
        OptiLabelError = 3,
        PartError = 4,
        OptiCutError = 5,
        PartSequenceError = 6,
        DictionnaryMaterialError = 7,
        ProductionPartError = 8,
        CamUnknowPart = 9,
        CamErrorPart = 10,
        CamWarningPart = 11,
        CamWarningUnknowPart = 12,
        BadCornerInPairedMode = 13,
        Customized = 100,
    }
}

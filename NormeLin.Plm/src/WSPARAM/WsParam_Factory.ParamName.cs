namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// The workstation parameter factory under the name that OptimizeCuttingViewTable (another version) calls it by: the keys of
    /// the hole-tooling parameters, those that WsParamGetter holds given as its keys.
    /// </summary>
    public static class WsParam_Factory
    {
        public static class ParamName
        {
            public const string HoleToolingMaxPunchingSheetThickness = WsParamGetter.PunchingMaxThickness;
            public const string HoleToolingOblongProcessing = WsParamGetter.SlotProcess;
            public const string HoleToolingMinPunchingDiameter = WsParamGetter.PunchingMinDiameter;
            public const string HoleToolingMaxPunchingDiameter = WsParamGetter.PunchingMaxDiameter;
            public const string HoleToolingMaxRoughness = WsParamGetter.SlotRoughness;
            public const string HoleToolingMinOxycuttingDiameter = WsParamGetter.OxyMinDiameter;
            public const string HoleToolingOblongProcessingNibble = WsParamGetter.SlotProcessNibble;
            public const string HoleToolingDefaultProcessingParam = WsParamGetter.NormalHoleTooling;
            // nothing shows these keys: each is named after itself (chosen)
            public const string HoleToolingCutToLengthActivation = "HoleToolingCutToLengthActivation";
            public const string HoleToolingBarInTwoActivation = "HoleToolingBarInTwoActivation";
        }
    }
}

using NormeLin.Plm.WSPARAM;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Workstation parameter keys (and the two flag values) that ApplyWorkstation reads under these names. A key that
    /// another part reads for the same bar value (WsAuto, WsParamGetter) is that key; the rest are named after
    /// themselves (chosen: nothing in the tree shows their key).
    /// </summary>
    public static class WSPARAM
    {
        public const string MachineType = "CNC_MACHINE_TYPE";
        public const string CommonCut = "CNC_COMMON_CUT";
        public const string PreferredType = "CNC_WORKSTATION_TECHNO";
        public const string CheckUnloadLength = "CNC_CTRL_LONG_UNLOADING_MACHINE";
        public const string MinimumLengthForUnloadConcideration = "CNC_VALUE_LENGTH_UNLOADING_MACHINE";
        public const string CoefficientCisaillement = WsParamGetter.FirstCut;        // BAR_SC
        public const string SpaceSm = WsParamGetter.EndScrap;                        // BAR_SP
        public const string SpaceFace = WsParamGetter.NotParallelGap;                // BAR_SRS
        public const string MaximumVariation = WsParamGetter.RemnantPosition;        // BAR_TEC
        public const string MinLoosingAfterCutting = WsParamGetter.AddSawThickness;  // BAR_ASL
        public const string WITHOUT_TOOL_CHANGE = "CNC_NOTCH";                        // BAR_NOTCH
        public const string CutMacro = "CNC_SAWING_MACO";                            // BAR_SAWING_MACRO
        // the standard sawing macro flag that 116's Telsazo export reads beside CutMacro (chosen: named after itself)
        public const string CutMacroStandard = "CutMacroStandard";
        public const string MachineWithoutNotchValue = "CNC_SLN";                    // BAR_SLN
        public const string DeleteValue = "CNC_NOTCH_RUB";                           // BAR_RUB
        public const string DeleteMinimumMaterialDistance = "CNC_NOTCH_SBUT";        // BAR_SBUT
        public const string DeletePartLength = "CNC_NOTCH_LUR";                      // BAR_LUR
        public const string RestrainingDiameter = "CNC_NOTCH_DMINSTZ";               // BAR_DMINSTZ
        public const string CNC_DIST_MACRO_MILLING = "CNC_DIST_MACRO_MILLING";

        // chosen: each named after itself
        public const string ChangementOutil = "ChangementOutil";
        public const string SawingType = "SawingType";
        public const string SpaceBetweenCut = "SpaceBetweenCut";
        public const string CommonCutOnLoopUnloadIfBlocInside = "CommonCutOnLoopUnloadIfBlocInside";
        public const string ComparingAngle = "ComparingAngle";
        public const string MIN_SETUP_TIME_WORKSTATION = "MIN_SETUP_TIME_WORKSTATION";
        public const string RestrainingMaterial = "RestrainingMaterial";
        public const string MinSetupTimeManualSettingOfRetaining = "MinSetupTimeManualSettingOfRetaining";
        public const string DeleteDistanceParToBar = "DeleteDistanceParToBar";
        public const string OffsetAxeY = "OffsetAxeY";
        public const string FixedChangeTimeOfTheRetainingElement = "FixedChangeTimeOfTheRetainingElement";
        public const string DistanceAxeZ = "DistanceAxeZ";
        public const string DeleteBeginBarOffsetY = "DeleteBeginBarOffsetY";
        public const string DeltaAngleMotor = "DeltaAngleMotor";
        public const string RetainingDontNeedFlipping = "RetainingDontNeedFlipping";
        public const string ConsiderLoadingUnloadingMachineForDelete = "ConsiderLoadingUnloadingMachineForDelete";

        // flag values written to BAR_ALLOW_BOTH_CUT and compared with a sawing type's number (chosen: 1 yes, 0 no)
        public const string YES = "1";
        public const string WsNbNoValue = "0";
    }
}

/*
 * Loads one workstation's configuration into this cutting-optimization row. Each setting is looked
 * up in the parameter table of the owning view table, using the workstation id of the nest bar
 * row. It is then converted to a bool, int, double or enum with a fixed fallback, and stored
 * either in a row field or in linearNestingParameters. Several settings act as switches that
 * decide whether a dependent group is read at all, so a group keeps its earlier values when its
 * switch is off. After the packet settings are in place, ComputeBarsPerPacket is called and the
 * hole-technology list is rebuilt from a comma-separated parameter. Property-change notifications
 * come last, so listeners see the finished state.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.WSPARAM;
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Reads each setting through WsParamTable.GetParameterValue with the row's workstation id
        /// and a key, then converts it with an ObjectExtensions call whose last argument is the
        /// fallback used when conversion fails. The id comes from ToInt32(nestBarRow.WS_ID, 0), so
        /// an id that cannot be converted makes every lookup use id 0. OptimizeCuttingViewTable and
        /// nestBarRow must be set before the call. Running it again on the same row does not reset
        /// fields inside a gate that is off.
        /// </summary>
        private void LoadWorkstationParameters()
        {
            // The non-generic ToEnumType takes the target type and a boxed default and returns an
            // object, hence the cast back to WksCuttingTechno; a value that cannot be converted
            // yields the enum's zero value.
            this.cuttingTechno = (WksCuttingTechno)ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377234), NormeLin.Plm.WSPARAM.WsParamType.Numeric), typeof(WksCuttingTechno), (object)default(WksCuttingTechno));
            // Boolean settings fall back to false, so a stored value that cannot be converted
            // switches the option off.
            this.flag11 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377178), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag02 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377130), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // Same conversion as cuttingTechno but through the generic ToEnumType overload, which
            // needs no cast.
            this.cncMillingMacroChecking = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<MillingMacoChecking>(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377151), NormeLin.Plm.WSPARAM.WsParamType.Numeric), default(MillingMacoChecking));
            // flag03 is assigned before its dependent group, so the gate below tests the value
            // just loaded rather than one left from an earlier call.
            this.flag03 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377114), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // The five values below are read only when flag03 is on.
            if (this.flag03)
            {
                // When flag03 is off, flag04, intValue01 to intValue04 and doubleValue03 keep
                // whatever they held before this call; nothing resets them to their fallbacks.
                this.flag04 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377106), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                // Integer settings fall back to 0 when the stored value cannot be converted.
                this.intValue01 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377067), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.intValue02 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377060), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.intValue03 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377085), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.intValue04 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377078), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.doubleValue03 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377039), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
            }

            // flag05 follows the same pattern as flag03: it is loaded first and then used as the
            // gate.
            this.flag05 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377048), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // The four values below are read only when flag05 is on.
            if (this.flag05)
            {
                // intValue05 to intValue08 are likewise left untouched when flag05 is off.
                this.intValue05 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377040), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.intValue06 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377001), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.intValue07 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376994), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
                this.intValue08 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377019), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
            }

            // As with the other gates, intValue09 below is left as it was when flag06 is off.
            this.flag06 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377012), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // gee is read only when flag06 is on.
            if (this.flag06)
            {
                this.intValue09 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376972), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
            }

            // The integer is cast straight to CncHolesFace, and C# accepts any int in an enum
            // cast. A stored 7 becomes (CncHolesFace)7 even if no member has that value, and an
            // unconvertible value gives 0.
            this.cncHolesFace = (Enums.CncHolesFace)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.optimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376964), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
            // flag07 and flag08 are loaded only for a non-default hole face.
            if (this.cncHolesFace != default(Enums.CncHolesFace))
            {
                // The gate compares with default(CncHolesFace), so 0, which is also the conversion
                // fallback, skips both flags. Any other value, named or not, loads them.
                this.flag07 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376979), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                this.flag08 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376955), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            }

            // barUnit is one of the values announced at the end of the method, and its key is used
            // again there for the notification.
            this.barUnit = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376920), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag09 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377768), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag10 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376880), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // doubleValue04, gej and doubleValue05 fall back to 99999 and doubleValue06 to 400, so
            // a value that cannot be converted gives these large numbers rather than 0.
            this.doubleValue04 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376876), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 99999d);
            this.gej = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376843), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 99999d);
            this.doubleValue05 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376807), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 99999d);
            this.doubleValue06 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376852), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 400d);
            // doubleValue07 falls back to 0, unlike the four double settings just above.
            this.doubleValue07 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376782), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
            // splitT gets the same unchecked int-to-enum cast as cncHolesFace. It is copied into
            // linearNestingParameters further down, so it has to be assigned before that block.
            this.splitT = (SplitT)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.optimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376912), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
            // A zero splitT, the same as the conversion fallback, skips ggz, gha, ghb, ghc and
            // ghd, which then keep their earlier values.
            if (this.splitT != default(SplitT))
            {
                // The four doubles in this block fall back to 0 and ghd falls back to false.
                this.ggz = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377764), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.gha = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377779), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.ghb = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377730), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.ghc = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377745), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.ghd = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377696), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            }

            this.flag28 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377715), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // flag22 gates the packet block. When it is off, ComputeBarsPerPacket is not called
            // from here and the packet fields keep their earlier values.
            this.flag22 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377632), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            // The packet size and packet options below are read only when flag22 is on. Width, height
            // and doubleValue19 fall back to 99999.
            if (this.flag22)
            {
                // If the stored width cannot be converted, CncPacketWidth becomes 99999, and that
                // number is what ComputeBarsPerPacket works with.
                this.CncPacketWidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377427), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 99999d);
                this.CncPacketHeight = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377387), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 99999d);
                // flag23 and cncPacketRect fall back to false.
                this.flag23 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377379), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                this.cncPacketRect = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1377396), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                this.doubleValue19 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1379101), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 99999d);
                // ComputeBarsPerPacket runs only after CncPacketWidth, CncPacketHeight, flag23, cncPacketRect and doubleValue19 are
                // assigned. Moving it above them would make it see the previous values.
                this.ComputeBarsPerPacket();
            }

            // With no linearNestingParameters, none of the nesting cut angles, lengths, common-cut or unload settings
            // are read at all.
            if (this.linearNestingParameters != null)
            {
                // SplitT is pushed into the nesting parameters here rather than where splitT is
                // read, so the copy happens only when linearNestingParameters exists. With it
                // null, the split type lives on the row field alone.
                this.linearNestingParameters.SplitT = this.splitT;
                // The oxy and plasma cut angles, the maximum cut length and the common-cut width
                // all fall back to 0 when unconvertible.
                this.linearNestingParameters.MinCutAngleOxy = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1378978), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.linearNestingParameters.MaxCutAngleOxy = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1379017), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.linearNestingParameters.MinCutAnglePlasma = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382574), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.linearNestingParameters.MaxCutAnglePlasma = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382112), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.linearNestingParameters.MaxCutLength = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382418), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                // CommonCut, CommonCutAlways and SawingMacroPincherSide are separate reads;
                // nothing here makes CommonCutAlways depend on CommonCut being on.
                this.linearNestingParameters.CommonCut = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382403), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                this.linearNestingParameters.SawingMacroPincherSide = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1379051), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                this.linearNestingParameters.CommonCutWidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1379013), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                this.linearNestingParameters.CommonCutAlways = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382500), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                // Uses the same key as doubleValue07 above, so one workstation setting is read
                // twice: once for the row field and once for the nesting parameters.
                this.linearNestingParameters.MillingMacroLengthGroup = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1376782), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                // CheckUnloadLength and CheckUnloadLengthValue are read independently, so the
                // value is loaded even when the check is off.
                this.linearNestingParameters.CheckUnloadLength = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382040), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                this.linearNestingParameters.CheckUnloadLengthValue = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1382053), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                // Without wsRow the brand is left as it was, not set to Undefined. Undefined is only
                // the fallback when WS_BRAND cannot be converted.
                if (this.wsRow != null)
                {
                    // WS_BRAND comes from the wsRow column rather than from the parameter table,
                    // and is converted to the enum directly from that column value.
                    this.linearNestingParameters.Brand = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<Enums.WorkstationBrand>(this.wsRow.WS_BRAND, Enums.WorkstationBrand.Undefined);
                }

                // CncSirio is stored before it is tested, so the gate reads the value just loaded.
                this.linearNestingParameters.CncSirio = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1383145), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
                if (this.linearNestingParameters.CncSirio)
                {
                    // When CncSirio is false, Gen1349 and Gen1350 keep their earlier values; both
                    // fall back to 0 when read.
                    this.linearNestingParameters.Gen1349 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1384662), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                    this.linearNestingParameters.Gen1350 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1387675), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0d);
                }
            }

            // smallPartPosition uses the same unchecked int-to-enum cast as cncHolesFace, with 0
            // as the fallback.
            this.smallPartPosition = (SmallPartPosition)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.optimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388448), NormeLin.Plm.WSPARAM.WsParamType.Numeric), 0);
            // These five flags are read with no gate. flag24 and flag26 are also combined into the
            // two enable properties below.
            this.flag12 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388908), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag24 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388806), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag26 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388798), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag19 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388942), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);
            this.flag13 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388882), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false);

            // flag25 and flag27 are not read in this method. The two flags therefore combine the
            // settings just loaded with values already held by the row.
            this.CheckStateEnabled = this.flag24 || this.flag25;
            // Example: flag26 false and flag27 true still gives TimeCalcEnable true, so this
            // workstation setting cannot clear the property while flag27 holds.
            this.TimeCalcEnable = this.flag26 || this.flag27;
            // The list is cleared before the switch is tested. With the switch off, or with no
            // usable entries, it ends up empty instead of holding the technologies from a previous
            // call.
            this.cncHoleTechnologies.Clear();
            // This switch is read inline and not kept in a field; only its effect on
            // cncHoleTechnologies remains.
            if (ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestBarRow.WS_ID, 0), lm.iwe(1388687), NormeLin.Plm.WSPARAM.WsParamType.Numeric), false))
            {
                // This list is keyed by NestBarRow.WS_ID, while every other lookup here uses
                // nestBarRow.WS_ID. Both ids must point to the same workstation for the list to match the
                // switch read just above.
                string[] values = this.optimizeCuttingViewTable.WsParamTable.GetParameterValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.NestBarRow.WS_ID, 0), lm.iwe(1388679), NormeLin.Plm.WSPARAM.WsParamType.Multi).ToString().Split(new char[]
                {
                    ',',
                });
                // Example: a stored value of "2,,5," splits into "2", "", "5" and "", and the loop
                // adds (CncHoleTechnologies)2 and (CncHoleTechnologies)5 in that order.
                for (var id = 0; id < values.Length; id++)
                {
                    string str = values[id];
                    // Empty pieces from doubled or trailing commas are skipped. Any other piece is
                    // added, and one that cannot be converted becomes 0 through the fallback and
                    // is added as (CncHoleTechnologies)0.
                    if (str != string.Empty)
                    {
                        this.cncHoleTechnologies.Add((Enums.CncHoleTechnologies)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(str, 0));
                    }
                }
            }

            // Notifications are raised only after every field and the hole list are set, so
            // handlers see the finished state. Properties not named in these four calls are not
            // announced by them.
            this.OnPropertyChanged(lm.iwe(1388611));
            // Uses the same lm.iwe argument as the barUnit lookup above.
            this.OnPropertyChanged(lm.iwe(1376920));
            // Uses the same lm.iwe argument as the splitT lookup above.
            this.OnPropertyChanged(lm.iwe(1376912));
            this.OnPropertyChanged(lm.iwe(1388635));
        }
    }
}

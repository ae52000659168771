/*
 * Applies a chosen workstation to the current nesting bar row. A null or DBNull value clears the
 * bar's workstation. Any other value stores the id, reloads cutting workstations and machining
 * data when the id changed, and copies that workstation's parameters from WsParamTable into
 * nestBarRow and the linear nesting parameters. The copying runs inside a suspendManager scope.
 * Nomenclature, price and length are recomputed after the scope is released, and only when no
 * suspend was active before the call. Cut-to-length bars get their spacing, angle and notch values
 * zeroed, while other bars take them from the profile row, the workstation or forced settings.
 */
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cn;
using ValvoNia.Services.Cad;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.WSPARAM;
using System;
namespace NormeLin.Plm.OptimizeCuttingView
{
  public partial class OptimizeCutting
  {
    /// <summary>
    /// Returns at once when DeleteBaseRowOnDispose is set, before the tables are checked, so a row
    /// being discarded is never updated.
    /// </summary>
    private void ApplyWorkstation(object value)
    {
      if (this.DeleteBaseRowOnDispose)
        return;
      // Every later step reads parameters from WsParamTable and writes to nestBarRow, so a missing one
      // throws instead of leaving the bar half updated.
      if (this.OptimizeCuttingViewTable == null || this.OptimizeCuttingViewTable.WsParamTable == null || this.nestBarRow == null)
        throw new InvalidOperationException();

      // With null or DBNull the workstation is cleared, nothing is reloaded and
      // RefreshWorkstationState is not called. The bar is marked invalid only when BAR_CTL is not
      // 1 and childRows has entries.
      if (CompareFunctions.NullOrDbNull(value))
      {
        // The objectValue01 message is set only together with BAR_NO_VALID, so a bar with no
        // children or with BAR_CTL 1 loses its workstation silently.
        this.nestBarRow.WS_ID = DBNull.Value;
        if (this.nestBarRow.BAR_CTL.ToInt32() != 1 && this.childRows.Count > 0)
        {
          this.nestBarRow.BAR_NO_VALID = 1;
          this.objectValue01 = Traduction.TradWord("Cet article n'a pas de poste intégré");
        }
      }
      else
      {
        // flag is true only when a previous id existed and differs from the new one. Example:
        // WS_ID 5 and value 7 gives true, so dependent data reloads; WS_ID DBNull and value 7
        // gives false, so a first assignment reloads nothing.
        bool flag = this.nestBarRow.WS_ID != DBNull.Value && this.nestBarRow.WS_ID.ToInt32() != value.ToInt32();
        this.nestBarRow.WS_ID = value;
        // wsId is the integer key for most of the parameter lookups below.
        int wsId = value.ToInt32(-1);
        if (flag)
        {
          // When the secondary workstation equals the newly selected primary one, it is reset
          // before the reloads run.
          if (this.WS_ID_SEC != DBNull.Value && this.WS_ID_SEC.ToInt32() == wsId)
            this.ResetWsIdSec(false);
          this.ReloadCuttingWorkstations();
          this.ReloadUsinages();
        }
        this.CheckCommon(false);
        // notSuspended is captured before StartSuspend, so a call nested inside an active suspend
        // skips the recompute block at the end but still refreshes the workstation state.
        bool notSuspended = !this.suspendManager.IsSuspend;
        var suspend = this.suspendManager.StartSuspend();
        // Brand and CNC type fall back to Undefined and are read again at the BAR_ALLOW_BOTH_CUT
        // choice below.
        this.workstationBrand = this.wsRow.WS_BRAND.ToEnumType<Enums.WorkstationBrand>(Enums.WorkstationBrand.Undefined);
        this.workstationCnc = this.wsRow.WS_TYP_CNC.ToEnumType<Enums.WorkstationCnc>(Enums.WorkstationCnc.Undefined);
        this.flag18 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.ChangementOutil, WsParamType.Numeric).ToBoolean();
        // ChangementOutil on a numeric-control workstation with an Equerre profile forces BAR_R90
        // to 1. Otherwise BAR_R90 is cleared only for a matching sawing type or a robot, and any
        // other case keeps its existing value.
        if (this.flag18 && this.wsType == WsType.CommandeNumerique && this.ProfileCategorie == Profile_Category.Equerre)
        {
          this.nestBarRow.BAR_R90 = 1;
        }
        else
        {
          this.sawingType = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.SawingType, WsParamType.Numeric).ToInt32();
          if (this.sawingType.ToString() == Enums.WSPARAM.YES || this.wsType == WsType.Robot)
            this.nestBarRow.BAR_R90 = 0;
        }
        if (this.LinearNestingParameters != null)
        {
          // The same MachineType read is stored both in the machineType field and in the nesting
          // parameters.
          this.LinearNestingParameters.MachineType = this.machineType = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.MachineType, WsParamType.Numeric).ToEnumType<MachineType>();
          this.LinearNestingParameters.CommonCut = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.CommonCut, WsParamType.Numeric).ToBoolean();
          this.LinearNestingParameters.CommonCutWidth = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(), Enums.WSPARAM.SpaceBetweenCut, WsParamType.Numeric).ToDouble();
          this.LinearNestingParameters.CommonCutAlways = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.CommonCutOnLoopUnloadIfBlocInside, WsParamType.Numeric).ToBoolean();
          // For a cut-to-length bar, or a regular bar with BAR_FORC_PRM 0, this value is
          // overwritten below when flag21 is false.
          this.CanChangeTechno = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(), Enums.WSPARAM.PreferredType, WsParamType.Numeric).ToEnumType<WksCuttingTechno>(WksCuttingTechno.Oxycutting) == WksCuttingTechno.Plasma;
          this.linearNestingParameters.CheckUnloadLength = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(), Enums.WSPARAM.CheckUnloadLength, WsParamType.Numeric).ToBoolean();
          this.linearNestingParameters.CheckUnloadLengthValue = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(), Enums.WSPARAM.MinimumLengthForUnloadConcideration, WsParamType.Numeric).ToDouble();
        }
        if (!this.IsCutToLength)
        {
          // && binds tighter than ||, so a robot alone is enough, while a numeric-control
          // workstation also needs the XBlade CNC and the Esab brand. Every other workstation
          // allows both cuts.
          if (this.wsType == WsType.Robot || this.wsType == WsType.CommandeNumerique && this.workstationCnc == Enums.WorkstationCnc.XBlade && this.workstationBrand == Enums.WorkstationBrand.Esab)
            this.nestBarRow.BAR_ALLOW_BOTH_CUT = Enums.WSPARAM.WsNbNoValue;
          else
            this.nestBarRow.BAR_ALLOW_BOTH_CUT = Enums.WSPARAM.YES;
          // When the profile table is null or empty, wsParamProfileRow is not reassigned and keeps
          // the value it already held.
          if (this.optimizeCuttingViewTable.WsParamProfileTable != null && this.optimizeCuttingViewTable.WsParamProfileTable.Count > 0)
            this.wsParamProfileRow = this.optimizeCuttingViewTable.WsParamProfileTable.GetWsParamProfileRowForProfileRow(this.ProfileRow, wsId);
          // BAR_FORC_PRM 0 means the values come from the profile or workstation parameters; any
          // other value applies the forced parameters instead.
          if (this.nestBarRow.BAR_FORC_PRM.ToInt32() == 0)
          {
            if (this.wsParamProfileRow != null)
            {
              // Profile-specific values take precedence over the workstation-wide parameters in
              // the else branch.
              this.nestBarRow.BAR_SL = this.wsParamProfileRow.WSPR_SL.ToDouble();
              this.nestBarRow.BAR_SC = this.wsParamProfileRow.WSPR_SC.ToDouble();
              this.nestBarRow.BAR_SP = this.wsParamProfileRow.WSPR_SP.ToDouble();
              this.nestBarRow.BAR_SRS = this.wsParamProfileRow.WSPR_SRS.ToDouble();
              this.nestBarRow.BAR_TEC = this.wsParamProfileRow.WSPR_TEC.ToDouble();
            }
            else
            {
              GetWsParamProfileDefaultValue();
              this.nestBarRow.BAR_SC = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.CoefficientCisaillement, WsParamType.Numeric);
              this.nestBarRow.BAR_SP = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.SpaceSm, WsParamType.Numeric);
              this.nestBarRow.BAR_SRS = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.SpaceFace, WsParamType.Numeric);
              this.nestBarRow.BAR_TEC = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.MaximumVariation, WsParamType.Numeric);
            }
            // With flag21 false, the preferred technology drives BAR_PRC: Plasma or Undefined
            // gives 1, any other technology stores its enum value, and a null or DBNull parameter
            // is stored as is.
            if (!this.flag21)
            {
              object preferredType = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.PreferredType, WsParamType.Numeric);
              if (!preferredType.IsNullOrDbNull())
              {
                WksCuttingTechno enumType = preferredType.ToEnumType<WksCuttingTechno>();
                this.CanChangeTechno = enumType == WksCuttingTechno.Plasma;
                if (enumType == WksCuttingTechno.Plasma || enumType == WksCuttingTechno.Undefined)
                  this.nestBarRow.BAR_PRC = 1;
                else
                  this.nestBarRow.BAR_PRC = (int) enumType;
              }
              else
                this.nestBarRow.BAR_PRC = preferredType;
            }
          }
          else
          {
            ApplyForcedParameters();
            GetWsParamProfileDefaultValue();
          }
          // BAR_ASL is refreshed for every BAR_FORC_PRM value except 1, so a forced value of 1
          // keeps its own.
          if (this.nestBarRow.BAR_FORC_PRM.ToInt32() != 1)
            this.nestBarRow.BAR_ASL = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.MinLoosingAfterCutting, WsParamType.Numeric);
          this.nestBarRow.BAR_CHK_ANG = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.ComparingAngle, WsParamType.Numeric);
          // After CheckCalcAngle, the bounds are swapped when they are out of order. Example: MAX
          // 30 and MIN 45 become MIN 30 and MAX 45.
          this.CheckCalcAngle(wsId);
          if (this.nestBarRow.BAR_ANG_MAX.ToDouble() < this.nestBarRow.BAR_ANG_MIN.ToDouble())
          {
            double num = this.nestBarRow.BAR_ANG_MAX.ToDouble();
            this.nestBarRow.BAR_ANG_MAX = this.nestBarRow.BAR_ANG_MIN.ToDouble();
            this.nestBarRow.BAR_ANG_MIN = num;
          }
          // notchSetupWorkstations is cleared on every call and refilled only in notch mode 3, so other modes leave
          // it empty.
          this.notchSetupWorkstations.Clear();
          this.doubleValue07 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(), Enums.WSPARAM.MIN_SETUP_TIME_WORKSTATION, WsParamType.Numeric).ToDouble();
          // BAR_NOTCH is written before the child rows call UpdateNotch, so they see the new mode.
          // The mode then selects one of the branches below.
          this.nestBarRow.BAR_NOTCH = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.WITHOUT_TOOL_CHANGE, WsParamType.Numeric);
          this.nestBarRow.BAR_SAWING_MACRO = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.CutMacro, WsParamType.Numeric);
          for (int index = 0; index < this.childRows.Count; ++index)
            this.childRows[index].UpdateNotch();
          // Reads as (macro > 0 and an NST program) or common cut enabled. When true, the
          // mode-specific branches are skipped, including the mode 3 restraining parameters.
          if (this.nestBarRow.BAR_SAWING_MACRO.ToInt32() > 0 && this.CheckIsNstProgram() || this.linearNestingParameters != null && this.linearNestingParameters.CommonCut)
          {
            this.DoCommonCuttingOperations(this.nestBarRow.BAR_NOTCH.ToInt32(), this.nestBarRow.BAR_SAWING_MACRO.ToInt32());
          }
          else if (this.nestBarRow.BAR_NOTCH.ToInt32() == 1)
          {
            // Notch mode 1 only sets the machine-without-notch value.
            this.nestBarRow.BAR_SLN = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.MachineWithoutNotchValue, WsParamType.Numeric);
          }
          else if (this.nestBarRow.BAR_NOTCH.ToInt32() == 3)
          {
            // Notch mode 3 loads the deletion and restraining parameters used by the
            // retaining-time computation.
            this.nestBarRow.BAR_RUB = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DeleteValue, WsParamType.Numeric);
            this.nestBarRow.BAR_SBUT = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DeleteMinimumMaterialDistance, WsParamType.Numeric);
            this.nestBarRow.BAR_LUR = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DeletePartLength, WsParamType.Numeric);
            this.nestBarRow.BAR_DMINSTZ = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.RestrainingDiameter, WsParamType.Numeric);
            // The multi-valued parameter is split on commas and each entry is cast to a setup
            // workstation. Example: "2,5" adds two entries.
            foreach (string str in this.optimizeCuttingViewTable.WsParamTable.GetParameterValue(this.NestBarRow.WS_ID.ToInt32(), Enums.WSPARAM.RestrainingMaterial, WsParamType.Multi).ToString().Split(','))
              this.notchSetupWorkstations.Add((ValvoNia.Base.Enums.SetupWorkstation) str.ToInt32());
            this.doubleValue08 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.MinSetupTimeManualSettingOfRetaining, WsParamType.Numeric).ToDouble();
            this.doubleValue09 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DeleteDistanceParToBar, WsParamType.Numeric).ToDouble();
            this.doubleValue10 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.OffsetAxeY, WsParamType.Numeric).ToDouble();
            this.doubleValue11 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.FixedChangeTimeOfTheRetainingElement, WsParamType.Numeric).ToDouble();
            this.doubleValue12 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DistanceAxeZ, WsParamType.Numeric).ToDouble();
            this.doubleValue13 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DeleteBeginBarOffsetY, WsParamType.Numeric).ToDouble();
            this.doubleValue14 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.DeltaAngleMotor, WsParamType.Numeric).ToDouble();
            this.flag17 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.RetainingDontNeedFlipping, WsParamType.Numeric).ToBoolean();
            this.flag14 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.ConsiderLoadingUnloadingMachineForDelete, WsParamType.Numeric).ToBoolean();
            // In mode 3, common cutting runs with macro 0 and only for an NST program.
            if (this.CheckIsNstProgram())
              this.DoCommonCuttingOperations(this.nestBarRow.BAR_NOTCH.ToInt32(), 0);
          }
          else if (this.nestBarRow.BAR_NOTCH.ToInt32() == 2 && this.CheckIsNstProgram())
            this.DoCommonCuttingOperations(this.nestBarRow.BAR_NOTCH.ToInt32(), 0);
          // The milling macro distance is read for every mode except 3, including after the
          // common-cutting branch.
          if (this.nestBarRow.BAR_NOTCH.ToInt32() != 3)
            this.CNC_DIST_MACRO_MILLING = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.CNC_DIST_MACRO_MILLING, WsParamType.Numeric).ToDouble();
        }
        else
        {
          // A cut-to-length bar has its spacing, angle and notch values zeroed. BAR_R90 and
          // BAR_ALLOW_BOTH_CUT keep what was set earlier.
          this.nestBarRow.BAR_SL = 0;
          this.nestBarRow.BAR_SC = 0;
          this.nestBarRow.BAR_SP = 0;
          this.nestBarRow.BAR_SRS = 0;
          this.nestBarRow.BAR_ASL = 0;
          this.nestBarRow.BAR_TEC = 0;
          this.nestBarRow.BAR_CHK_ANG = 0;
          this.nestBarRow.BAR_ANG_MIN = 0;
          this.nestBarRow.BAR_ANG_MAX = 0;
          this.nestBarRow.BAR_NOTCH = 0;
          this.nestBarRow.BAR_SAWING_MACRO = 0;
          this.nestBarRow.BAR_SLN = 0;
          this.nestBarRow.BAR_DMINSTZ = 0;
          // Same preferred-technology rule as the regular bar path, applied after the zeroing.
          if (!this.flag21)
          {
            object preferredType = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, Enums.WSPARAM.PreferredType, WsParamType.Numeric);
            if (!preferredType.IsNullOrDbNull())
            {
              WksCuttingTechno enumType = preferredType.ToEnumType<WksCuttingTechno>();
              this.CanChangeTechno = enumType == WksCuttingTechno.Plasma;
              if (enumType == WksCuttingTechno.Plasma || enumType == WksCuttingTechno.Undefined)
                this.nestBarRow.BAR_PRC = 1;
              else
                this.nestBarRow.BAR_PRC = (int) enumType;
            }
            else
              this.nestBarRow.BAR_PRC = preferredType;
          }
        }
        // Runs on both paths while the suspend scope is still open.
        this.ComputeRetainingTime();
        // Releases the scope with the token returned by StartSuspend, before any recompute.
        this.suspendManager.ResetSuspend(suspend);
        if (notSuspended)
        {
          if (this.optimizeCuttingViewTable.CheckBar)
            this.ComputeNomenclatureAndPrice();
          // Length is recomputed unless the bar is a plain Barre with splitT No. Example:
          // BAR_STATE Barre with splitT No marks the bar invalid with a message instead of
          // computing its length.
          if (this.BAR_STATE == BarState.Barre && this.splitT != SplitT.No || this.BAR_STATE != BarState.Barre)
          {
            this.ComputeLength(false, false);
          }
          else
          {
            this.objectValue01 = Traduction.TradWord("Cette barre ne peut etre debitée seul");
            this.nestBarRow.BAR_NO_VALID = 1;
          }
        }
        // Runs on every non-null call, whether or not the recompute block ran.
        this.RefreshWorkstationState();
      }
    }
  }
}

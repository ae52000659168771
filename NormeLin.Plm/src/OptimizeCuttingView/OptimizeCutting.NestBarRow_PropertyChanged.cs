/*
 * Keeps this row's nesting state in step with two data rows it listens to: the nest bar row and
 * the NestDorrevikRow. The bar handler copies changed columns into linearNestingParameters, sets
 * BAR_FORC_PRM to 1 after most such edits unless suspendManager is set, and re-raises most change
 * names on this row. The NestDorrevikRow handler looks up profile, material and treatment rows by
 * key in the lookup tables of optimizeCuttingViewTable. It then calls ComputeBarsPerPacket, which
 * reads profileRow and materialRow, so those fields must be set before the call.
 */
using DevComponents.DotNetBar.Schedule;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using System;
using System.ComponentModel;

namespace NormeLin.Plm.OptimizeCuttingView
{
  public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
  {
    /// <summary>
    /// Handles property changes on the nest bar row; mirrors each value into linearNestingParameters, the nesting
    /// parameter object, and re-raises the change on this row. While SuspendNestBarRowChanged is
    /// set, nothing is mirrored or re-raised.
    /// </summary>
    private void NestBarRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this.SuspendNestBarRowChanged)
        return;
      string propertyName = e.PropertyName;
      // BAR_U_MGT is handled twice: here it updates the parameter object, and the switch below
      // also calls UpdateManager for it. Centre is the fallback when the stored value does not
      // convert to UManagement.
      if (propertyName == "BAR_U_MGT")
      {
        if (this.linearNestingParameters != null)
        {
          this.linearNestingParameters.UManagement = this.nestBarRow.BAR_U_MGT.ToEnumType<UManagement>(ValvoNia.Base.Enums.UManagement.Centre);
          // suspendManager is cast to bool, so it must hold a boolean. Unless it is set, any edit to a
          // nesting parameter sets BAR_FORC_PRM to 1. Most cases below follow the same pattern.
          if (!(bool) this.suspendManager)
            this.BAR_FORC_PRM = (object) 1;
        }
      }
      else if (propertyName == "GESTION_NOTCH")
      {
        if (this.linearNestingParameters != null)
        {
          // The kerf list is rebuilt before InitBarAngles runs. The workstation id falls back to 0
          // if it does not convert.
          this.UpdateKerfList();
          this.InitBarAngles(this.nestBarRow.WS_ID.ToInt32(0));
          if (!(bool) this.suspendManager)
            this.BAR_FORC_PRM = (object) 1;
        }
      }
      // A WS_ID change is announced on this row as GESTION_NOTCH, and the filter below keeps WS_ID
      // itself from being re-raised.
      if (e.PropertyName == "WS_ID")
        this.OnPropertyChanged("GESTION_NOTCH");
      // BAR_U_MGT is raised under both names: UManagement here and BAR_U_MGT itself by the next
      // statement.
      if (e.PropertyName == "BAR_U_MGT")
        this.OnPropertyChanged("UManagement");
      // Every name in this list except WS_ID is not re-raised at all. Any other name, ANG_MIN and
      // ANG_MAX included, is forwarded unchanged.
      if (e.PropertyName != "WS_ID" && e.PropertyName != "GESTION_NOTCH" && e.PropertyName != "SAWING_MACRO" && e.PropertyName != "VALUESAWINGMACRO" && e.PropertyName != "SLN" && e.PropertyName != "RIB_MAX" && e.PropertyName != "ALLOW_BOTH_CUT" && e.PropertyName != "DMINSTZ" && e.PropertyName != "CHK_ANG")
        this.OnPropertyChanged(e.PropertyName);
      switch (e.PropertyName)
      {
        case "BAR_FORC_PRM":
          // Only a return to 0 re-applies the workstation; a value that does not convert also
          // counts as 0. For example, setting 1 breaks here, and setting 0 re-applies the settings
          // of the current WS_ID.
          if (this.nestBarRow.BAR_FORC_PRM.ToInt32(0) != 0)
            break;
          this.ApplyWorkstation(this.nestBarRow.WS_ID);
          break;
        case "WS_ID":
          // A new workstation re-initializes the row through init(false).
          this.init(false);
          break;
        case "SC":
          // Each numeric case follows this shape: it does nothing without a parameter object, and
          // an unconvertible value becomes 0.0.
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.Sc = this.nestBarRow.BAR_SC.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "SL":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.Sl = this.nestBarRow.BAR_SL.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "SP":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.Sp = this.nestBarRow.BAR_SP.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "SRS":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.Srs = this.nestBarRow.BAR_SRS.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "TEC":
          if (this.linearNestingParameters == null)
            break;
          // SwiftWithOptimization is used when BAR_TEC does not convert to LinearNestingTec.
          this.linearNestingParameters.Tec = (LinearNestingTec) this.nestBarRow.BAR_TEC.ToEnumType(typeof (LinearNestingTec), (object) LinearNestingTec.SwiftWithOptimization);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "R90":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.R90 = this.nestBarRow.BAR_R90.ToBoolean(false);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "ASL":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.Asl = this.nestBarRow.BAR_ASL.ToBoolean(false);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        // The angle checks and the notch mode go straight into linearNestingParameters without setting BAR_FORC_PRM.
        case "CHK_ANG":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.CheckCutAngles = this.nestBarRow.BAR_CHK_ANG.ToBoolean(false);
          break;
        case "ANG_MIN":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.MinCutAngle = this.nestBarRow.BAR_ANG_MIN.ToDouble(0.0);
          break;
        case "ANG_MAX":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.MaxCutAngle = this.nestBarRow.BAR_ANG_MAX.ToDouble(0.0);
          break;
        case "GESTION_NOTCH":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.GestionNotch = this.nestBarRow.BAR_NOTCH.ToInt32(0);
          break;
        case "SAWING_MACRO":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.SawingMacro = this.nestBarRow.BAR_SAWING_MACRO.ToInt32(0);
          // With macro 1, the workstation's ENGINE parameter becomes SawingMacroBandSaw. With
          // macro 2, DECALAGE becomes ValueSawingMacro. Any other value leaves both as they were.
          // None of these branches sets BAR_FORC_PRM.
          switch (this.linearNestingParameters.SawingMacro)
          {
            case 1:
              this.linearNestingParameters.SawingMacroBandSaw = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), "ENGINE", WsParamType.Numeric).ToBoolean(false);
              return;
            case 2:
              this.linearNestingParameters.ValueSawingMacro = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), "DECALAGE", WsParamType.Numeric).ToDouble(0.0);
              return;
            default:
              return;
          }
        case "SLN":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.SlNotch = this.nestBarRow.BAR_SLN.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "RIB_MAX":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.MaximumScrapValue = this.nestBarRow.BAR_RIB_MAX.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "ALLOW_BOTH_CUT":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.AllowBothCut = this.nestBarRow.BAR_ALLOW_BOTH_CUT.ToBoolean(false);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "DMINSTZ":
          if (this.linearNestingParameters == null)
            break;
          this.linearNestingParameters.DistMacroMilling = this.nestBarRow.BAR_DMINSTZ.ToDouble(0.0);
          if ((bool) this.suspendManager)
            break;
          this.BAR_FORC_PRM = (object) 1;
          break;
        case "BDL_ID":
          // The break happens only when a database exists and a save is in progress, so bundleRow
          // keeps its old value during a save. With no database, or with no save running, the
          // bundle is looked up again.
          if ((object) this.nestBarRow.Table.Database != null && ((object) this.nestBarRow.Table.Database == null || this.nestBarRow.Table.Database.SaveInProcess))
            break;
          // A DBNull bundle id clears bundleRow instead of looking it up.
          this.bundleRow = this.nestBarRow.BDL_ID == DBNull.Value ? (Bundle_Row) null : this.optimizeCuttingViewTable.BundleTable.FindPrimaryKey(this.nestBarRow.BDL_ID);
          break;
        case "BAR_U_MGT":
          // UpdateManager runs even when linearNestingParameters is null, unlike the first
          // BAR_U_MGT block above.
          this.UpdateManager();
          break;
        case "FORCE_MIN_LEN":
          // The kerf is refreshed before its stored length is reset, so the reset acts on the
          // refreshed kerf.
          this.RefreshKerf();
          // A change to the forced minimum length invalidates kerf's stored length and any earlier
          // check result. The check state is reset only if a check was run.
          if (this.kerf != null)
            this.kerf.ResetMinosseSl();
          if (this.CheckState == NestBarCheckState.UnChecked)
            break;
          this.ClearCheckState();
          break;
      }
    }

    /// <summary>
    /// Reacts to edits on the NestDorrevikRow. For profile, material and treatment ids it resolves
    /// the matching lookup row. For profile, material and length it recomputes the packet data and
    /// raises the names this row exposes. Other names, except QTY_TO_CUT, are ignored.
    /// </summary>
    private void NestDorrevikRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "PRF_ID")
      {
        // FindPrimaryKey can return null. In that case PRF_CAT keeps its old value and
        // Cam3dProfile is cleared.
        this.profileRow = this.optimizeCuttingViewTable.ProfileTable.FindPrimaryKey(this.NestDorrevikRow.PRF_ID);
        // The category is copied from the profile row when one is found.
        if (this.profileRow != null)
          this.NestDorrevikRow.PRF_CAT = this.profileRow.PRF_CAT;
        this.Cam3dProfile = this.profileRow == null ? (ValvoNia.Cad.Cam3D.BaseData.Profile) null : (ValvoNia.Cad.Cam3D.BaseData.Profile) this.profileRow.ToCam3D();
        // The icon and metal name are raised together with PRF_ID, as they are announced together
        // on a profile change.
        this.OnPropertyChanged("CurrentIconName");
        this.OnPropertyChanged("METALNAME");
        this.OnPropertyChanged("PRF_ID");
        // This runs after profileRow is replaced, so the packet count uses the new profile.
        this.ComputeBarsPerPacket();
      }
      else if (e.PropertyName == "MAT_ID")
      {
        if (this.NestDorrevikRow.MAT_ID != DBNull.Value)
        {
          // The material is looked up only for a non-null id, and its Cam3D form is built from the
          // row found.
          this.materialRow = this.optimizeCuttingViewTable.MaterialTable.FindPrimaryKey(this.NestDorrevikRow.MAT_ID);
          this.cam3dMaterial = (Material) this.materialRow.ToCam3D();
        }
        else
        {
          // A DBNull id clears both the material row and its Cam3D form.
          this.materialRow = (Material_Row) null;
          this.cam3dMaterial = (Material) null;
        }
        // The packet count is recomputed after the material row is set, because the weight it uses
        // depends on the material density.
        this.ComputeBarsPerPacket();
        this.OnPropertyChanged("MAT_ID");
      }
      else if (e.PropertyName == "TRT_ID")
      {
        // A DBNull treatment id sets treatmentRow to null without a lookup.
        this.treatmentRow = this.NestDorrevikRow.TRT_ID == DBNull.Value ? (Treatment_Row) null : this.optimizeCuttingViewTable.TreatmentTable.FindPrimaryKey(this.NestDorrevikRow.TRT_ID);
        this.OnPropertyChanged("TRT_ID");
      }
      else if (e.PropertyName == "NST_LEN")
      {
        // RecheckBar runs before ComputeBarsPerPacket, so the packet count is built on the updated length.
        this.RecheckBar();
        this.ComputeBarsPerPacket();
        this.OnPropertyChanged("NST_LEN");
        // A length change also affects price, weight and packet, so those names are raised as
        // well.
        this.OnPropertyChanged("UnitComputedPrice");
        this.OnPropertyChanged("WEIGHT");
        this.OnPropertyChanged("PACKET");
      }
      else
      {
        // Of the remaining names, only QTY_TO_CUT is passed on.
        if (e.PropertyName != "QTY_TO_CUT")
          return;
        this.OnPropertyChanged("QTY_TO_CUT");
      }
    }

    /// <summary>
    /// Recomputes intList, the bars per packet, when flag22 is set. Otherwise it empties the existing
    /// result. The weight is 0 until profile, material and stock row are all present.
    /// </summary>
    private void ComputeBarsPerPacket()
    {
      if (this.flag22)
      {
        // Despite its name, length holds the bar weight that GetWeight returns from NST_LEN and
        // MAT_DENS. It is passed to GetNbBarOnPacket as such.
        double length = 0.0;
        if (this.profileRow != null && this.materialRow != null && this.NestDorrevikRow != null)
          length = this.profileRow.GetWeight(this.NestDorrevikRow.NST_LEN.ToDouble(0.0), 0.0, this.materialRow.MAT_DENS.ToDouble(0.0));
        // Without a profile, intList keeps its previous contents, even when flag22 is set.
        if (this.profileRow != null)
          this.intList = this.profileRow.GetNbBarOnPacket(this.CncPacketWidth, this.CncPacketHeight, this.barUnit, this.flag23, this.cncPacketRect, length, this.doubleValue05);
      }
      else
      {
        // With flag22 off and no list yet, there is nothing to empty.
        if (this.intList == null)
          return;
        // Clear empties the list in place, so any other holder of the same list also sees it
        // empty.
        this.intList.Clear();
      }
    }
  }
}

/*
 * Runs a dialog that edits nesting options for a set of part rows, which arrive in BradavanPart,
 * and shows each option as one value agreed by all the parts. Load removes rows that repeat a part
 * and workstation, then merges each row's symmetry, rotation, edge gap, material and setup values:
 * agreeing values show as they are, and disagreeing ones show as an indeterminate checkbox or an
 * empty box. Load also disables controls that some part does not allow and records the reason. The
 * change handlers mark the dialog as edited, swap the typed edge gaps for standard ones and back,
 * and keep the OK button tied to material and nesting choices. The isLoading flag is held true
 * while Load fills controls so that these handlers stay quiet, and BtnOkOnClick checks forced
 * parts before closing. Load expects BradavanPart, the forced-part list and the saved-gap
 * dictionary to exist before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.EnumTable;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Nesting;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Nesting {
  public partial class FormPropPartImbManager : FormManager<FormPropPartImb> {
    /// <summary>
    /// Grid columns read this table; the setter also pushes it into the workstation column once
    /// that column exists.
    /// </summary>
    private Ws_Table workStationTable;
    /// <summary>
    /// Load removes duplicate part/workstation rows from this list in place, so after Load it holds
    /// one row per pair and is what the grid binds to.
    /// </summary>
    private SortableBindingList<Nestdet_Row> bradavanPart;
    private DbSearchTextBoxColumn wsColumn;
    /// <summary>
    /// True only while Load writes controls; handlers check it so that filling the form neither
    /// enables OK nor re-applies standard gaps.
    /// </summary>
    private bool isLoading;

    private List<NestDetRowDistinctPartWs> bradavanDistinctPartWs;
    private NestingType nestingType;
    /// <summary>
    /// Rows whose symmetry is forced; on OK each of them must keep at least one of its allowed
    /// options not unchecked.
    /// </summary>
    private List<Nestdet_Row> bradavanForcedParts;
    /// <summary>
    /// Holds what a gap box contained before a standard value replaced it; a key present means the
    /// box currently shows a standard value and is read-only.
    /// </summary>
    private Dictionary<TexteBoxMesure, object> savedEdgeGapValues;
    /// <summary>
    /// True between writing standard gaps into the boxes and restoring the saved values.
    /// </summary>
    private bool standardEdgeGapApplied;

    private DataTable standardEdgeGapTable;
    private bool matCodIdSelected;
    private bool matIdSelected;
    private bool flag;
    /// <summary>
    /// Default material code found for the grade picked last, or null when that grade is not
    /// positive.
    /// </summary>
    private int? defaultMatCodId;
    /// <summary>
    /// Set by a key press or by opening the selection form; MaterialCodeOnKeySelected ignores
    /// selections until this is true.
    /// </summary>
    private bool materialCodeEdited;
    /// <summary>
    /// Same role for the material grade box and MaterialGradeOnKeySelected.
    /// </summary>
    private bool materialGradeEdited;
    /// <summary>
    /// Loaded on first need by IsInOtherNesting and reused for every later part.
    /// </summary>
    private DataTable otherNestingTable;
    private Enum_Table enumSetupWorkstation;
    /// <summary>
    /// Rebuilt each time the material code box is entered or a grade is selected, to feed the
    /// material code queries.
    /// </summary>
    private List<NedInfo> bradavanNedInfo;

    /// <summary>
    /// The setter forwards the table to wsColumn only when that column already exists.
    /// </summary>
    public Ws_Table WorkStationTable {
      get { return workStationTable; }
      set {
        workStationTable = value;
        if ((wsColumn != null)) wsColumn.SPTable = workStationTable;
      }
    }

    public SortableBindingList<Nestdet_Row> BradavanPart {
      get { return bradavanPart; }
      set { bradavanPart = value; }
    }

    public List<NestDetRowDistinctPartWs> BradavanDistinctPartWs => bradavanDistinctPartWs;
    /// <summary>
    /// Each gap getter returns null when its box is null or DBNull, which is how Load shows a gap
    /// that differs between parts.
    /// </summary>
    public double? EdgeGapBottom => (form.tbmEdgeGapBottom.ObjectValue.IsNullOrDbNull() ? null : (double?)form.tbmEdgeGapBottom.ObjectValue.ToDouble());
    public double? EdgeGapTop => (form.tbmEdgeGapTop.ObjectValue.IsNullOrDbNull() ? null : (double?)form.tbmEdgeGapTop.ObjectValue.ToDouble());
    public double? EdgeGapRight => (form.tbmEdgeGapRight.ObjectValue.IsNullOrDbNull() ? null : (double?)form.tbmEdgeGapRight.ObjectValue.ToDouble());
    public double? EdgeGapLeft => (form.tbmEdgeGapLeft.ObjectValue.IsNullOrDbNull() ? null : (double?)form.tbmEdgeGapLeft.ObjectValue.ToDouble());

    /// <summary>
    /// Maps the checkbox to 1 for checked and 0 for unchecked, and to 2 for indeterminate, the
    /// state Load uses when parts disagree. The other symmetry and rotation getters follow the same
    /// mapping.
    /// </summary>
    public int NWP_SX {
      get {
        switch (form.chbSymX.CheckState) {
          case CheckState.Checked: {
              return 1;
            }
          case CheckState.Unchecked: {
              return 0;
            }
        }
        return 2;
      }
    }

    public int NWP_SY {
      get {
        switch (form.chbSymY.CheckState) {
          case CheckState.Checked: {
              return 1;
            }
          case CheckState.Unchecked: {
              return 0;
            }
        }
        return 2;
      }
    }

    public int NWP_SXY {
      get {
        switch (form.chbSymXY.CheckState) {
          case CheckState.Checked: {
              return 1;
            }
          case CheckState.Unchecked: {
              return 0;
            }
        }
        return 2;
      }
    }

    /// <summary>
    /// For Cutting nesting this always returns 2, whatever the checkbox holds, because Load hides
    /// chbRot for that type.
    /// </summary>
    public int NWP_ROT {
      get {
        if (nestingType == NestingType.Cutting) {
          return 2;
        }
        switch (form.chbRot.CheckState) {
          case CheckState.Checked: {
              return 1;
            }
          case CheckState.Unchecked: {
              return 0;
            }
        }
        return 2;
      }
    }

    public int NWP_R90 {
      get {
        switch (form.chbRot90.CheckState) {
          case CheckState.Checked: {
              return 1;
            }
          case CheckState.Unchecked: {
              return 0;
            }
        }
        return 2;
      }
    }

    public int NWP_ECA {
      get {
        switch (form.chbStandardEdgeGap.CheckState) {
          case CheckState.Checked: {
              return 1;
            }
          case CheckState.Unchecked: {
              return 0;
            }
        }
        return 2;
      }
    }

    /// <summary>
    /// Unboxes SelectedValue directly; a null selection gives null.
    /// </summary>
    public int? NWP_U_MGT => (int?)form.cbUManagement.SelectedValue;

    public bool MatCodIdSelected => matCodIdSelected;
    public bool MatIdSelected => matIdSelected;
    public int? DefaultMatCodId => defaultMatCodId;

    /// <summary>
    /// A missing or unconvertible key becomes -1, so any non-positive key, 0 included, reads as
    /// null.
    /// </summary>
    public int? MatCodId {
      get {
        var tmp = form.dbstbMaterialCode.ValeurCleInt.ToInt32(-1);
        return tmp > 0 ? tmp : (int?)null;
      }
    }

    public int? MatId {
      get {
        var tmp = form.dbstbMaterialGrade.ValeurCleInt.ToInt32(-1);
        return tmp > 0 ? tmp : (int?)null;
      }
    }

    public Enum_Table EnumSetupWorkstation {
      get { return enumSetupWorkstation; }
      set { enumSetupWorkstation = value; }
    }


    /// <summary>
    /// Reading gives null for non-positive keys. Writing a null or non-positive value clears the
    /// box, because the lifted comparison null &gt; 0 is false.
    /// </summary>
    public int? NestingMaterialId {
      get {
        var tmp = form.dbstbNestingGrade.ValeurCleInt.ToInt32(-1);
        return tmp > 0 ? tmp : (int?)null;
      }
      set {
        if (value > 0) form.dbstbNestingGrade.ValeurCleInt = value.Value;
        else form.dbstbNestingGrade.ValeurCleInt = null;
      }
    }

    public int? NestingProfileId {
      get {
        var tmp = form.dbstbNestingProfile.ValeurCleInt.ToInt32(-1);
        return tmp > 0 ? tmp : (int?)null;
      }
      set {
        if (value > 0) form.dbstbNestingProfile.ValeurCleInt = value.Value;
        else form.dbstbNestingProfile.ValeurCleInt = null;
      }
    }

    /// <summary>
    /// Grade and profile share one PropertyChanged handler, and OptionOnChanged serves every option
    /// control; each subscription here has a matching removal in UnhandleEvents, so the two lists
    /// must change together.
    /// </summary>
    protected override void HandleEvents() {
      base.HandleEvents();
      form.dbstbNestingGrade.PropertyChanged += NestingGradeOnPropertyChanged;
      form.dbstbNestingProfile.PropertyChanged += NestingGradeOnPropertyChanged;
      form.dbstbMaterialGrade.KeyPress += MaterialGradeOnKeyPress;
      form.dbstbMaterialGrade.FrmSelectionBeforeOpen += MaterialGradeOnFrmSelectionBeforeOpen;
      form.dbstbMaterialGrade.KeySelected += MaterialGradeOnKeySelected;
      form.dbstbMaterialGrade.PropertyChanged += MaterialGradeOnPropertyChanged;
      form.btnOK.Click += BtnOkOnClick;
      form.btnCancel.Click += BtnCancelOnClick;
      form.dbstbMaterialCode.KeySelected += MaterialCodeOnKeySelected;
      form.dbstbMaterialCode.PropertyChanged += MaterialCodeOnPropertyChanged;
      form.dbstbMaterialCode.FrmSelectionBeforeOpen += MaterialCodeOnFrmSelectionBeforeOpen;
      form.dgvNestdetRow.CurrentRowChanged += DgvNestdetRowOnCurrentRowChanged;
      form.dbstbMaterialCode.KeyPress += MaterialCodeOnKeyPress;
      form.chbStandardEdgeGap.CheckedChanged += OptionOnChanged;
      form.cbUManagement.SelectedIndexChanged += OptionOnChanged;
      form.chbSymX.CheckedChanged += OptionOnChanged;
      form.chbSymY.CheckedChanged += OptionOnChanged;
      form.chbRot.CheckedChanged += OptionOnChanged;
      form.chbRot90.CheckedChanged += OptionOnChanged;
      form.chbSymXY.CheckedChanged += OptionOnChanged;
      form.tbmEdgeGapBottom.PropertyChanged += EdgeGapOnPropertyChanged;
      form.tbmEdgeGapTop.PropertyChanged += EdgeGapOnPropertyChanged;
      form.tbmEdgeGapLeft.PropertyChanged += EdgeGapOnPropertyChanged;
      form.tbmEdgeGapRight.PropertyChanged += EdgeGapOnPropertyChanged;
      form.KeyDown += FormOnKeyDown;
      form.dbstbMaterialCode.Enter += MaterialCodeOnEnter;
      form.dbstbNestingProfile.KeySelected += NestingProfileOnKeySelected;
    }

    protected override void UnhandleEvents() {
      base.UnhandleEvents();
      form.dbstbNestingGrade.PropertyChanged -= NestingGradeOnPropertyChanged;
      form.dbstbNestingProfile.PropertyChanged -= NestingGradeOnPropertyChanged;
      form.dbstbMaterialGrade.KeyPress -= MaterialGradeOnKeyPress;
      form.dbstbMaterialGrade.FrmSelectionBeforeOpen -= MaterialGradeOnFrmSelectionBeforeOpen;
      form.dbstbMaterialGrade.KeySelected -= MaterialGradeOnKeySelected;
      form.dbstbMaterialGrade.PropertyChanged -= MaterialGradeOnPropertyChanged;
      form.btnOK.Click -= BtnOkOnClick;
      form.btnCancel.Click -= BtnCancelOnClick;
      form.dbstbMaterialCode.KeySelected -= MaterialCodeOnKeySelected;
      form.dbstbMaterialCode.PropertyChanged -= MaterialCodeOnPropertyChanged;
      form.dbstbMaterialCode.FrmSelectionBeforeOpen -= MaterialCodeOnFrmSelectionBeforeOpen;
      form.dgvNestdetRow.CurrentRowChanged -= DgvNestdetRowOnCurrentRowChanged;
      form.dbstbMaterialCode.KeyPress -= MaterialCodeOnKeyPress;
      form.chbStandardEdgeGap.CheckedChanged -= OptionOnChanged;
      form.cbUManagement.SelectedIndexChanged -= OptionOnChanged;
      form.chbSymX.CheckedChanged -= OptionOnChanged;
      form.chbSymY.CheckedChanged -= OptionOnChanged;
      form.chbRot.CheckedChanged -= OptionOnChanged;
      form.chbRot90.CheckedChanged -= OptionOnChanged;
      form.chbSymXY.CheckedChanged -= OptionOnChanged;
      form.tbmEdgeGapBottom.PropertyChanged -= EdgeGapOnPropertyChanged;
      form.tbmEdgeGapTop.PropertyChanged -= EdgeGapOnPropertyChanged;
      form.tbmEdgeGapLeft.PropertyChanged -= EdgeGapOnPropertyChanged;
      form.tbmEdgeGapRight.PropertyChanged -= EdgeGapOnPropertyChanged;
      form.KeyDown -= FormOnKeyDown;
      form.dbstbMaterialCode.Enter -= MaterialCodeOnEnter;
      form.dbstbNestingProfile.KeySelected -= NestingProfileOnKeySelected;
    }

    /// <summary>
    /// Merges the loaded rows into the dialog's controls. The result depends on the order of steps:
    /// the flags stay raised while values are written, binding happens only after duplicates are
    /// gone, and material values are set after isLoading is cleared so their handlers update the
    /// selection flags.
    /// </summary>
    public override void Load() {
      base.Load();
      form.tsMain.SelectedTab = form.tiSymetrieRotation;
      // Null gaps are allowed only when several rows were passed in, because only then can parts
      // disagree and show an empty box. The count is taken before duplicates are removed.
      form.tbmEdgeGapBottom.SupportNullValue = bradavanPart.Count > 1;
      form.tbmEdgeGapLeft.SupportNullValue = bradavanPart.Count > 1;
      form.tbmEdgeGapRight.SupportNullValue = bradavanPart.Count > 1;
      form.tbmEdgeGapTop.SupportNullValue = bradavanPart.Count > 1;
      isLoading = true;

      // -1 means that no part has contributed yet; TriState turns it into 0, 1 or 2.
      int nwp_SX = -1;
      int nwp_SY = -1;
      int nwp_SXY = -1;
      int nwp_ROT = -1;
      int nwp_R90 = -1;

      // Rotation, material code, the edge gap tab and the nesting tab apply only to Plate nesting.
      form.pbRot.Visible = nestingType == NestingType.Plate;
      form.chbRot.Visible = nestingType == NestingType.Plate;
      form.optMaterialCode.Visible = nestingType == NestingType.Plate;
      form.dbstbMaterialCode.Visible = nestingType == NestingType.Plate;
      form.tiEdgeGap.Visible = nestingType == NestingType.Plate;
      form.tiNesting.Visible = nestingType == NestingType.Plate;
      form.dbstbMaterialGrade.Enabled = true;
      form.dbstbMaterialCode.Enabled = true;
      if (nestingType == NestingType.Cutting) form.optMaterialGrade.Visible = false;

      // These gap and flag accumulators become null once two parts disagree.
      double? nwp_ECB = null;
      double? nwp_ECH = null;
      double? nwp_ECG = null;
      double? nwp_ECD = null;
      bool? nwp_ECA = null;
      // Stays -1 when parts disagree or, for Cutting nesting, because it is read only inside the
      // Plate gap block.
      int matCodId = -1;
      int matId = -1;
      // Null when parts disagree about whether a material code is stored; SetMaterialCodeFont
      // turns that into a regular font.
      bool? matCodIdExits = null;
      bool first = true;
      var bradavanSetup = new List<SetupWorkstation>();
      var hasSetup = false;
      UManagementAutorisation? uma = null;
      form.tbmEdgeGapBottom.ObjectValue = DBNull.Value;
      // Calcul of distinct part
      HashSet<int> hNWED = new HashSet<int>();
      // One entry per part/workstation pair kept; the public BradavanDistinctPartWs exposes it
      // after Load.
      bradavanDistinctPartWs = new List<NestDetRowDistinctPartWs>();
      var supportMaterialError = string.Empty;
      // Walks backwards because duplicates are removed from bradavanPart inside the loop, so the
      // indexes still to visit stay valid. For each (PCE_ID, WS_ID) pair the row kept is the one
      // nearest the end of the list.
      for (var i = bradavanPart.Count - 1; i >= 0; i--) {
        var part = bradavanPart[i];
        var distinctPart = new NestDetRowDistinctPartWs(Convert.ToInt32(part.PCE_ID), Convert.ToInt32(part.WS_ID));

        // NED ids are collected before the duplicate check, so removed rows still count toward the
        // standard gap query; a missing id adds -1.
        if (!hNWED.Contains(part.NED_ID.ToInt32(-1))) hNWED.Add(part.NED_ID.ToInt32(-1));

        // Duplicates are decided by IndexOf on the distinct list. Their rows leave bradavanPart, so
        // only one row per part and workstation is edited and bound.
        if (bradavanDistinctPartWs.IndexOf(distinctPart) != -1) {
          bradavanPart.Remove(part);
          continue;
        }
        // A part goes to the forced list when SymetrieNotForced returns false for the current
        // nesting type.
        if (!part.SymetrieNotForced(false, nestingType)) {
          bradavanForcedParts.Add(part);
        }
        distinctPart.AutoSymetrieX = part.AutoSymetrieX();
        distinctPart.AutoSymetrieY = part.AutoSymetrieY();
        distinctPart.AutoSymetrieXY = part.AutoSymetrieXY();
        // Rotation is never allowed for Cutting nesting, whatever the part says.
        distinctPart.AutoRot = part.AutoRotation() && nestingType == NestingType.Plate;
        distinctPart.AutoRot90 = part.AutoRotation90();
        distinctPart.AutoStandardGap = part.AutoStandardGap();
        distinctPart.UManagamentAutorisation = part.UManagementAutorisation();
        bradavanDistinctPartWs.Add(distinctPart);
        // Example for one option: a first part storing 1 gives 1, and a second storing 0 gives 2,
        // so the checkbox will show indeterminate.
        nwp_SX = TriState(part.NWP_SX, nwp_SX, distinctPart.AutoSymetrieX);
        nwp_SY = TriState(part.NWP_SY, nwp_SY, distinctPart.AutoSymetrieY);
        nwp_SXY = TriState(part.NWP_SXY, nwp_SXY, distinctPart.AutoSymetrieXY);
        nwp_ROT = TriState(part.NWP_ROT, nwp_ROT, distinctPart.AutoRot);
        nwp_R90 = TriState(part.NWP_R90, nwp_R90, distinctPart.AutoRot90);
        SetEnabled(form.chbSymX, part.AutoSymetrieX());
        SetEnabled(form.chbSymY, part.AutoSymetrieY());
        SetEnabled(form.chbSymXY, part.AutoSymetrieXY());
        SetEnabled(form.chbRot, distinctPart.AutoRot);
        SetEnabled(form.chbRot90, distinctPart.AutoRot90);
        // The standard gap checkbox is updated only while still enabled, so once a part disables
        // it the remaining parts cannot turn it back on.
        if (nestingType == NestingType.Plate && form.chbStandardEdgeGap.Enabled) SetEnabled(form.chbStandardEdgeGap, distinctPart.AutoStandardGap);
        // The U-management combo is disabled for every part; only its shown value is computed.
        form.cbUManagement.Enabled = false;

        // The authorisation is always asked for with NestingType.Cutting, whatever type the dialog
        // edits.
        var uManagment = part.GetItemAutorisation(false, NestingType.Cutting).UManagementAutorisation;
        if (uManagment != null && uManagment != UManagementAutorisation.None) {
          // The combo's data source is built once, on the first part that has a U-management
          // authorisation other than None.
          if (uma == null && form.cbUManagement.DataSource == null) {
            form.cbUManagement.DisplayMember = "BRADAVAN_UMA_TXT";
            form.cbUManagement.ValueMember = "BRADAVAN_UMA_VAL";
            var bradavanUm = TradComboListHelper.GetAll<UManagementAutorisation>
            (UManagementAutorisation.None);
            bradavanUm.DoTrad();
            form.cbUManagement.DataSource = bradavanUm;
          }
          // While no common value has been settled, a part marked Both shows its own stored
          // choice, defaulting to Both. Otherwise the preferences must agree across parts. Any
          // mismatch drops to None and the combo is emptied.
          if (uma == null && uManagment == UManagementAutorisation.Both) {
            form.cbUManagement.SelectedValue =
                (int)
                part.NWP_U_MGT.ToEnumType(UManagementAutorisation.Both);
          } else {
            if (uma == null) uma = uManagment;
            else {
              if (uma != uManagment)
                uma = UManagementAutorisation.None;
            }
            if (uma != UManagementAutorisation.None)
              form.cbUManagement.SelectedValue = (int)uma.Value;
            else
              form.cbUManagement.DataSource = null;
          }
        }

        // Each call overwrites the reason shown for a disabled control, so the last kept part's
        // text remains.
        SetDisableInfo(form.chbSymX, part.SymXNotEnabled());
        SetDisableInfo(form.chbSymY, part.SymYNotEnabled());
        SetDisableInfo(form.chbSymXY, part.SymXYNotEnabled());
        SetDisableInfo(form.chbRot, part.SymRotNotEnabled());
        SetDisableInfo(form.chbRot90, part.SymR90NotEnabled());
        SetDisableInfo(form.cbUManagement, part.UManagamentAutorisationNotEnabled());
        if (nestingType == NestingType.Plate && form.chbStandardEdgeGap.Enabled) SetDisableInfo(form.chbStandardEdgeGap, part.StandardGapNotEnabled());

        // Cote des jeux
        if (nestingType == NestingType.Plate && form.chbStandardEdgeGap.Enabled) {
          // Gap and material values are gathered only while the standard gap checkbox is enabled.
          // A part with material usage disables it further down, so later parts no longer
          // contribute. Example: bottom gaps of 5, 5 and 8 leave nwp_ECB null, and the box is set
          // to DBNull.
          var _nwp_ECB = part.NWP_ECB.ToDouble();
          var _nwp_ECH = part.NWP_ECH.ToDouble();
          var _nwp_ECG = part.NWP_ECG.ToDouble();
          var _nwp_ECD = part.NWP_ECD.ToDouble();
          // A part with no stored standard gap flag counts as using standard gaps.
          bool _nwp_ECA = part.NWP_ECA.ToBoolean(true);
          if (first) {
            nwp_ECB = _nwp_ECB;
            nwp_ECH = _nwp_ECH;
            nwp_ECD = _nwp_ECD;
            nwp_ECG = _nwp_ECG;
            nwp_ECA = _nwp_ECA;
            matCodId = part.CALC_MAT_COD_ID.ToInt32(-1);
            matId = part.MAT_ID.ToInt32(-1);
            matCodIdExits = !part.MAT_COD_ID.IsNullOrDbNull();
            first = false;
          } else {
            if (nwp_ECB != null) {
              if (nwp_ECB.Value != _nwp_ECB) nwp_ECB = null;
            }
            if (nwp_ECH != null) {
              if (nwp_ECH.Value != _nwp_ECH) nwp_ECH = null;
            }
            if (nwp_ECD != null) {
              if (nwp_ECD.Value != _nwp_ECD) nwp_ECD = null;
            }
            if (nwp_ECG != null) {
              if (nwp_ECG.Value != _nwp_ECG) nwp_ECG = null;
            }
            if (nwp_ECA != null) {
              if (nwp_ECA.Value != _nwp_ECA) nwp_ECA = null;
            }
            if (matCodId != part.CALC_MAT_COD_ID.ToInt32(-1)) matCodId = -1;
            if (matId != part.MAT_ID.ToInt32(-1)) matId = -1;
            var exist = !part.MAT_COD_ID.IsNullOrDbNull();
            if (matCodIdExits != exist) matCodIdExits = null;
          }
        }
        // The grade check runs only while the grade option is still enabled, so only the first
        // part that fails sets the error text there.
        var supState = form.optMaterialGrade.Enabled;
        if (supState) {
          // A part blocks a grade change when material was used for it or when it belongs to
          // another nesting. Only material usage also blocks the nesting substitution further
          // down.
          if (HasMaterialUsage(part) || IsInOtherNesting(part)) {
            form.optMaterialGrade.Enabled = false;
            form.dbstbMaterialGrade.Enabled = false;
            form.errorProvider1.SetError(form.pnlMaterialError,
                $"{part.PCE_NAM.ToString()} : {Traduction.TradWord("@145@")}");
            if (HasMaterialUsage(part))
              supportMaterialError = part.PCE_NAM.ToString();
          }
        }
        if ((nestingType == NestingType.Plate)) {
          // Each part with material usage overwrites these error texts, so the last one found is
          // named.
          if (HasMaterialUsage(part)) {
            form.optMaterialCode.Enabled = false;
            form.dbstbMaterialCode.Enabled = false;
            form.errorProvider1.SetError(form.pnlMaterialError,
                $"{part.PCE_NAM.ToString()} : {Traduction.TradWord("@145@")}");
            form.chbStandardEdgeGap.Enabled = false;
            form.grpEdgeGap.Enabled = false;
            form.errorProvider1.SetError(form.chbStandardEdgeGap,
                $"{part.PCE_NAM.ToString()} : {Traduction.TradWord("@145@")}");
            supportMaterialError = part.PCE_NAM.ToString();
          }
        }
        // Only the first part with disabled rotation is named, because the text is set only while
        // empty.
        if (part.IsAnyRotationDisabled()) {
          if (string.IsNullOrEmpty(this.form.errorProvider1.GetError(this.form.chbRot)))
            this.form.errorProvider1.SetError(this.form.chbRot,
                $"{part.PCE_NAM.ToString()} : {Traduction.TradWord("@146@")}");
        }
        if (part.IsR90RotationDisabled()) {
          if (string.IsNullOrEmpty(this.form.errorProvider1.GetError(this.form.chbRot90)))
            this.form.errorProvider1.SetError(this.form.chbRot90,
                $"{part.PCE_NAM.ToString()} : {Traduction.TradWord("@146@")}");
        }
        // Setups are narrowed to those that every part with setups shares: the first such part
        // seeds the list and later ones remove what they lack. Parts without setups leave it
        // unchanged, and an emptied list is seeded again by the next part with setups.
        if (part.GetSetupWs(false).Count > 0) {
          hasSetup = true;
          // SETUP
          if (bradavanSetup.Count > 0) {
            for (var j = bradavanSetup.Count - 1; j >= 0; j--) {
              if (!part.GetSetupWs(false).Contains(bradavanSetup[j])) {
                bradavanSetup.Remove(bradavanSetup[j]);
              }
            }
          } else {
            foreach (var setup in part.GetSetupWs(false)) {
              bradavanSetup.Add(setup);
            }
          }
        }
      }
      this.form.bteSetup.Visible = hasSetup;
      this.form.lblSetup.Visible = hasSetup;
      // One token is built per enum row, tagged with ENUM_VAL. The selection string joins the
      // sorted setup values with semicolons, for example setups 1 and 3 give "1;3".
      if (hasSetup) {
        if ((enumSetupWorkstation != null)) {
          this.form.bteSetup.Tokens.Clear();
          foreach (Enum_Row enumRow in enumSetupWorkstation)
          {
              EditToken t = new EditToken(Traduction.TradWord(enumRow.ENUM_TXT.ToString()));
              t.Tag = enumRow.ENUM_VAL;
              this.form.bteSetup.Tokens.Add(t);
          }

          var selectid = string.Empty;
          bradavanSetup.Sort();
          foreach (SetupWorkstation setupWs in bradavanSetup)
          {
              if (selectid != string.Empty)
                selectid += ";";
              selectid = selectid + (int)setupWs;
          }

          this.form.bteSetup.SetSelectedValues(selectid);
        }
      }
      // The checkbox is forced to Unchecked and refreshed before its merged state is set, so the
      // boxes start editable with no saved values. Because isLoading is still true, setting the
      // final state does not apply standard gaps; the second UpdateStandardEdgeGap call after
      // loading does that.
      if (this.nestingType == NestingType.Plate && this.form.chbStandardEdgeGap.Enabled) {
        this.standardEdgeGapTable = Nestdet_Factory.GetNestDetStandartEdgeGap(hNWED);
        SetValue(this.form.tbmEdgeGapBottom, nwp_ECB);
        SetValue(this.form.tbmEdgeGapTop, nwp_ECH);
        SetValue(this.form.tbmEdgeGapRight, nwp_ECD);
        SetValue(this.form.tbmEdgeGapLeft, nwp_ECG);
        this.form.chbStandardEdgeGap.CheckState = CheckState.Unchecked;
        UpdateStandardEdgeGap();
        if (nwp_ECA.HasValue) {
          if (nwp_ECA.Value)
            this.form.chbStandardEdgeGap.CheckState = CheckState.Checked;
          else
            this.form.chbStandardEdgeGap.CheckState = CheckState.Unchecked;
        } else {
          this.form.chbStandardEdgeGap.CheckState = CheckState.Indeterminate;
        }
      }

      // The five states are written only now, once every kept part has been merged.
      SetCheckState(this.form.chbSymX, nwp_SX);
      SetCheckState(this.form.chbSymY, nwp_SY);
      SetCheckState(this.form.chbSymXY, nwp_SXY);
      SetCheckState(this.form.chbRot, nwp_ROT);
      SetCheckState(this.form.chbRot90, nwp_R90);

      // Binding
      this.form.bsPart.DataSource = bradavanPart;
      // Cleared before material values are assigned so that their PropertyChanged handlers refresh
      // matCodIdSelected, matIdSelected and the OK button.
      this.isLoading = false;

      // Control material/profile/grade
      if (nestingType == NestingType.Plate) {
        if (matCodId == -1)
          this.form.dbstbMaterialCode.ValeurCleInt = null;
        else {
          this.form.dbstbMaterialCode.ValeurCleInt = matCodId;
          // Agreeing parts with a positive calculated code count as a chosen code for the OK
          // button.
          this.matCodIdSelected = matCodId > 0;
        }
        if (matId == -1)
          this.form.dbstbMaterialGrade.ValeurCleInt = null;
        else this.form.dbstbMaterialGrade.ValeurCleInt = matId;
        // Bold when every part stores a code, italic when none does (the shown code is
        // calculated), regular when they are mixed.
        this.SetMaterialCodeFont(matCodIdExits);
        UpdateStandardEdgeGap();
        // Any part with material usage also locks the nesting grade and profile substitution.
        if (!string.IsNullOrEmpty(supportMaterialError)) {
          this.form.dbstbNestingProfile.Enabled = false;
          this.form.dbstbNestingGrade.Enabled = false;
          this.form.errorProvider1.SetError(this.form.pnlNestingSubstitutionError,
              string.Concat(new[]
                                {
                                    supportMaterialError,
                                    " : ",
                                    Traduction.TradWord("@145@")
                                }));
        }
      }
      UpdateOkButton();
    }

    /// <summary>
    /// Escape acts like Cancel, but only while the Cancel button is enabled.
    /// </summary>
    private void FormOnKeyDown(object sender, KeyEventArgs e) {
      if (e.KeyData != Keys.Escape || !form.btnCancel.Enabled)
        return;
      form.btnCancel.RaiseClick();
    }

    /// <summary>
    /// Clears the previous errors, then checks every forced part: it passes if at least one of its
    /// allowed options is not unchecked, and indeterminate counts as kept. Example: a forced part
    /// whose only allowed option is rotation 90 fails when chbRot90 is unchecked, gets the error on
    /// that box, and the dialog stays open. These errors use errorProvider, apart from the
    /// errorProvider1 that Load fills.
    /// </summary>
    private void BtnOkOnClick(object sender, EventArgs e) {
      form.errorProvider.SetError(form.chbRot, "");
      form.errorProvider.SetError(form.chbRot90, "");
      form.errorProvider.SetError(form.chbSymX, "");
      form.errorProvider.SetError(form.chbSymXY, "");
      form.errorProvider.SetError(form.chbSymY, "");
      form.errorProvider.SetError(form.chbStandardEdgeGap, "");
      form.errorProvider.SetError(form.cbUManagement, "");
      bool hasError = false;
      for (var index1 = 0; index1 < bradavanForcedParts.Count; index1++) {
        var part = bradavanForcedParts[index1];
        var isValid =
            (part.AutoSymetrieX() && this.form.chbSymX.CheckState != CheckState.Unchecked) ||
            (part.AutoSymetrieY() && this.form.chbSymY.CheckState != CheckState.Unchecked) ||
            (part.AutoSymetrieXY() && this.form.chbSymXY.CheckState != CheckState.Unchecked) ||
            (part.AutoRotation() && this.form.chbRot.CheckState != CheckState.Unchecked) ||
            (part.AutoRotation90() && this.form.chbRot90.CheckState != CheckState.Unchecked) ||
            (part.AutoStandardGap() && this.form.chbStandardEdgeGap.CheckState != CheckState.Unchecked &&
             nestingType == NestingType.Plate);
        if (isValid)
          continue;
        hasError = true;
        if (part.AutoSymetrieX())
          form.errorProvider.SetError(form.chbSymX,
              Traduction.TradWord("@43642@"));
        if (part.AutoSymetrieY())
          form.errorProvider.SetError(form.chbSymY,
              Traduction.TradWord("@43642@"));
        if (part.AutoSymetrieXY())
          form.errorProvider.SetError(form.chbSymXY,
              Traduction.TradWord("@43642@"));
        if (part.AutoRotation())
          form.errorProvider.SetError(form.chbRot,
              Traduction.TradWord("@43642@"));
        if (part.AutoRotation90())
          form.errorProvider.SetError(form.chbRot90,
              Traduction.TradWord("@43642@"));
        if (part.AutoStandardGap())
          form.errorProvider.SetError(form.chbStandardEdgeGap,
              Traduction.TradWord("@43642@"));
      }
      if (hasError)
        return;
      // Validate commits pending control edits before DialogResult closes the dialog.
      form.Validate();
      form.DialogResult = DialogResult.OK;
    }

    private void BtnCancelOnClick(object sender, EventArgs e) {
      form.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Toggling the standard gap box re-applies or restores gaps. Any user change enables OK and
    /// turns off three-state, so a checkbox the user touches cannot go back to indeterminate; the
    /// combo is not a CheckBoxX and skips that step.
    /// </summary>
    private void OptionOnChanged(object sender, EventArgs e) {
      if (sender == form.chbStandardEdgeGap && !isLoading)
        UpdateStandardEdgeGap();
      if (isLoading)
        return;
      CheckBoxX checkBoxX = sender as CheckBoxX;
      form.btnOK.Enabled = true;
      if ((checkBoxX != null))
        checkBoxX.ThreeState = false;
    }

    /// <summary>
    /// Checked writes standard gaps: the first time it saves the typed values and locks the boxes,
    /// and later calls, as on a row change, only overwrite them with the current row's standard
    /// values. Unchecked puts back what was saved, or just unlocks. Indeterminate unlocks the boxes
    /// and marks them null.
    /// </summary>
    private void UpdateStandardEdgeGap() {
      if (form.chbStandardEdgeGap.CheckState == CheckState.Checked) {
        form.tbmEdgeGapBottom.isNull = false;
        form.tbmEdgeGapTop.isNull = false;
        form.tbmEdgeGapRight.isNull = false;
        form.tbmEdgeGapLeft.isNull = false;
        GetCurrentStandardEdgeGap(out var bottom, out var top, out var right, out var left,
            out var isStandard);
        if (!standardEdgeGapApplied) {
          ApplyStandardValue(form.tbmEdgeGapBottom, bottom);
          ApplyStandardValue(form.tbmEdgeGapTop, top);
          ApplyStandardValue(form.tbmEdgeGapRight, right);
          ApplyStandardValue(form.tbmEdgeGapLeft, left);
          standardEdgeGapApplied = true;
        } else {
          form.tbmEdgeGapBottom.ObjectValue = bottom;
          form.tbmEdgeGapTop.ObjectValue = top;
          form.tbmEdgeGapRight.ObjectValue = right;
          form.tbmEdgeGapLeft.ObjectValue = left;
        }
        // Bold marks gaps that the current row reports as standard; regular marks any other gaps.
        if (isStandard) {
          var font1 = new Font(
              form.tbmEdgeGapBottom.Font, FontStyle.Bold);
          form.tbmEdgeGapLeft.Font = font1;
          form.tbmEdgeGapRight.Font = font1;
          form.tbmEdgeGapTop.Font = font1;
          form.tbmEdgeGapBottom.Font = font1;
        } else {
          var font2 = new Font(form.tbmEdgeGapBottom.Font,
              FontStyle.Regular);
          form.tbmEdgeGapLeft.Font = font2;
          form.tbmEdgeGapRight.Font = font2;
          form.tbmEdgeGapTop.Font = font2;
          form.tbmEdgeGapBottom.Font = font2;
        }
      } else if (form.chbStandardEdgeGap.CheckState ==
                 CheckState.Unchecked) {
        form.tbmEdgeGapBottom.isNull = false;
        form.tbmEdgeGapTop.isNull = false;
        form.tbmEdgeGapRight.isNull = false;
        form.tbmEdgeGapLeft.isNull = false;
        if (standardEdgeGapApplied) {
          RestoreValue(form.tbmEdgeGapBottom);
          RestoreValue(form.tbmEdgeGapTop);
          RestoreValue(form.tbmEdgeGapRight);
          RestoreValue(form.tbmEdgeGapLeft);
          standardEdgeGapApplied = false;
        } else {
          form.tbmEdgeGapBottom.ReadOnly = false;
          form.tbmEdgeGapTop.ReadOnly = false;
          form.tbmEdgeGapRight.ReadOnly = false;
          form.tbmEdgeGapLeft.ReadOnly = false;
        }
      } else {
        form.tbmEdgeGapBottom.ReadOnly = false;
        form.tbmEdgeGapTop.ReadOnly = false;
        form.tbmEdgeGapRight.ReadOnly = false;
        form.tbmEdgeGapLeft.ReadOnly = false;
        form.tbmEdgeGapBottom.isNull = true;
        form.tbmEdgeGapTop.isNull = true;
        form.tbmEdgeGapRight.isNull = true;
        form.tbmEdgeGapLeft.isNull = true;
      }
    }

    /// <summary>
    /// Reads the standard gaps of the grid's current row and gives zeros with isStandard false when
    /// no row is current.
    /// </summary>
    private void GetCurrentStandardEdgeGap(out double bottom, out double top, out double right, out double left, out bool isStandard) {
      Nestdet_Row nestDetRow;
      if ((form.dgvNestdetRow.CurrentRow != null) && ((nestDetRow =
               form.dgvNestdetRow.CurrentRow.DataBoundItem as
               Nestdet_Row) != null))
        nestDetRow.GetStandardEdgeGapValue(out bottom, out top, out right, out left,
            out isStandard);

      else {
        bottom = 0.0;
        top = 0.0;
        right = 0.0;
        left = 0.0;
        isStandard = false;
      }
    }

    /// <summary>
    /// Saves and replaces a box's value only once; a second call before RestoreValue leaves both
    /// the saved value and the box unchanged.
    /// </summary>
    private void ApplyStandardValue(TexteBoxMesure textBox, double value) {
      if (!savedEdgeGapValues.ContainsKey(textBox)) {
          savedEdgeGapValues.Add(textBox, textBox.ObjectValue);
          textBox.ObjectValue = value;
          textBox.ReadOnly = true;
      }
    }

    /// <summary>
    /// Does nothing for a box that has no saved value; otherwise it restores the value, unlocks the
    /// box and clears the bold style.
    /// </summary>
    private void RestoreValue(TexteBoxMesure textBox) {
      if (this.savedEdgeGapValues.ContainsKey(textBox)) {
        textBox.ObjectValue = this.savedEdgeGapValues[textBox];
        this.savedEdgeGapValues.Remove(textBox);
        textBox.ReadOnly = false;
        textBox.Font = new Font(textBox.Font, FontStyle.Regular);
      }
    }
    
    private void EdgeGapOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
      if (!this.isLoading)
        this.form.btnOK.Enabled = true;
    }

    /// <summary>
    /// Merges one part's stored flag into the running state. DBNull falls back to the part's auto
    /// permission, 1 when allowed and 0 when not. A value different from a state already set gives
    /// 2, so once 2 the state stays 2 against later 0 or 1 values.
    /// </summary>
    private int TriState(object value, int current, bool auto) {
      int num = value != DBNull.Value ? Convert.ToInt32(value) : (auto ? 1 : 0);
      if (current != -1 && current != num)
        return 2;
      else
        return num;
    }

    /// <summary>
    /// For Plate nesting a disabled checkbox is never enabled again, so any part can disable it;
    /// for Cutting the last part processed decides.
    /// </summary>
    private void SetEnabled(CheckBoxX checkBox, bool enabled) {
      if ((nestingType == NestingType.Plate) && !checkBox.Enabled)
        return;
      checkBox.Enabled = enabled;
    }

    /// <summary>
    /// Reasons go to infoDisableProvider, separate from the error providers.
    /// </summary>
    private void SetDisableInfo(Control control, string info) {
      this.form.infoDisableProvider.SetError(control, info);
    }
    
    /// <summary>
    /// Keeps the workstation column in wsColumn so the WorkStationTable setter can update its table
    /// later.
    /// </summary>
    private void AddColumns() {
      this.form.dgvNestdetRow.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aucteF", "FIND;@35788@", true, 150));

      this.form.dgvNestdetRow.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCUND.PCE_CTR", "@35940@", true, 150));

      this.wsColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("WSAU.WS_COD", "WS_COD;@34753@", "@34753@", this.workStationTable);
      form.dgvNestdetRow.Columns.Add(wsColumn);

      this.form.dgvNestdetRow.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PCUND.PCU_FLT", "@35940@"));
    }

    /// <summary>
    /// -1 means no part was merged and shows as Checked. Three-state stays on only for the
    /// indeterminate state 2.
    /// </summary>
    private void SetCheckState(CheckBoxX checkBox, int state) {
      switch (state) {
        case -1: {
            checkBox.CheckState = CheckState.Checked;
            break;
          }
        case 0: {
            checkBox.CheckState = CheckState.Unchecked;
            break;
          }
        case 1: {
            checkBox.CheckState = CheckState.Checked;
            break;
          }
        case 2: {
            checkBox.CheckState = CheckState.Indeterminate;
            break;
          }
      }
      if (state != 2)
        checkBox.ThreeState = false;
    }

    /// <summary>
    /// Standard gaps come from the current row, so moving between rows refreshes them.
    /// </summary>
    private void DgvNestdetRowOnCurrentRowChanged(object sender, EventArgs e) {
      if (!isLoading)
        UpdateStandardEdgeGap();
    }

    /// <summary>
    /// Builds the material code query when the box gains focus. With a profile chosen, each entry's
    /// first value is the profile id instead of the NED id. Without one, entries keep the row's NED
    /// id, and the material id is replaced by the grade chosen in the dialog when there is one.
    /// </summary>
    private void MaterialCodeOnEnter(object sender, EventArgs e) {
      form.dbstbMaterialCode.ModeRequete = true;
      if (NestingProfileId.HasValue) {
        bradavanNedInfo = new List<NedInfo>(bradavanPart.Select(CreateProfileNedInfo));
        form.dbstbMaterialCode.Command =
            Material_Cod_Factory.GetCommandForMaterialCodesAndProfile(
                new HashSet<NedInfo>(bradavanNedInfo));
        return;
      }
      bradavanNedInfo = new List<NedInfo>(
          bradavanPart.Select(nd => new NedInfo(nd.NED_ID.ToInt32(0),
              nd.MAT_ID.ToInt32(0), nd.WS_ID.ToInt32(0),
              nd.PCE_ID.ToInt32(0))));
      if (MatId.HasValue)
        foreach (NedInfo ned in bradavanNedInfo)
          ned.MaterialId = MatId.Value;
      form.dbstbMaterialCode.Command = Material_Cod_Factory.GetCommandForMaterialCodes(new HashSet<NedInfo>(bradavanNedInfo));
    }

    private void MaterialCodeOnFrmSelectionBeforeOpen(object sender, EventArgs e) {
      materialCodeEdited = true;
    }

    private void MaterialCodeOnKeyPress(object sender, KeyPressEventArgs e) {
      materialCodeEdited = true;
    }

    /// <summary>
    /// Acts only after the user has typed in the box or opened its selection form; a non-positive
    /// key deselects and disables OK.
    /// </summary>
    private void MaterialCodeOnKeySelected(object sender, KeySelectedEventArgs e) {
      if (!materialCodeEdited)
        return;
      matCodIdSelected = form.dbstbMaterialCode.ValeurCleInt.ToInt32(0) > 0;
      SetMaterialCodeFont(new bool?(matCodIdSelected));
      form.btnOK.Enabled = matCodIdSelected;
    }

    /// <summary>
    /// Only ObjectValue changes count; a positive key marks a code as chosen.
    /// </summary>
    private void MaterialCodeOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
      if (e.PropertyName != "ObjectValue")
        return;
      if (form.dbstbMaterialCode.ValeurCleInt.ToInt32(0) > 0)
        matCodIdSelected = true;
      else
        matCodIdSelected = false;
      UpdateOkButton();
    }

    private void MaterialGradeOnFrmSelectionBeforeOpen(object sender, EventArgs e) {
      materialGradeEdited = true;
    }

    private void MaterialGradeOnKeyPress(object sender, KeyPressEventArgs e) {
      materialGradeEdited = true;
    }

    /// <summary>
    /// Null gives a regular font; true gives bold and false gives italic.
    /// </summary>
    private void SetMaterialCodeFont(bool? isSelected) {
      if (isSelected.HasValue) {
        form.dbstbMaterialCode.Font = new Font(
            form.dbstbMaterialCode.Font,
            isSelected.Value
                ? FontStyle.Bold
                : FontStyle.Italic);
      } else
        form.dbstbMaterialCode.Font = new Font(
            form.dbstbMaterialCode.Font,
            FontStyle.Regular);
    }

    /// <summary>
    /// Acts only after the user has edited the grade. A positive grade asks for a default material
    /// code for every row under that grade and writes it in when it differs from the current one; a
    /// non-positive grade clears the default.
    /// </summary>
    private void MaterialGradeOnKeySelected(object sender, KeySelectedEventArgs e) {
      if (!materialGradeEdited)
        return;
      var matId = form.dbstbMaterialGrade.ValeurCleInt.ToInt32(0);
      matIdSelected = matId > 0;
      if (matIdSelected) {
        bradavanNedInfo = new List<NedInfo>(
            bradavanPart.Select(nd => new NedInfo(nd.NED_ID.ToInt32(0),
                matId, nd.WS_ID.ToInt32(0),
                nd.PCE_ID.ToInt32(0))));
        defaultMatCodId = Material_Cod_Factory.GetDefaultMaterialCode(
            new HashSet<NedInfo>(bradavanNedInfo));
        if (defaultMatCodId.HasValue &&
            form.dbstbMaterialCode.ValeurCleInt.ToInt32(-1) !=
            defaultMatCodId.Value) {
          form.dbstbMaterialCode.Command =
              Material_Cod_Factory.GetCommandForMaterialCodes(
                  new HashSet<NedInfo>(bradavanNedInfo));
          this.form.dbstbMaterialCode.ValeurCleInt = this.defaultMatCodId.Value;
          this.matCodIdSelected = true;
        }
      } else {
        this.defaultMatCodId = new int?();
      }
      this.SetMaterialCodeFont(new bool?(this.matCodIdSelected));
      this.UpdateOkButton();
    }

    /// <summary>
    /// Changing the grade clears the material code, because codes are queried per grade.
    /// </summary>
    private void MaterialGradeOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
      if (!(e.PropertyName == "ValeurCleInt"))
        return;
      form.dbstbMaterialCode.ValeurCleInt = DBNull.Value;
      matIdSelected = form.dbstbMaterialGrade.ValeurCleInt.ToInt32(0) > 0;
      UpdateOkButton();
    }

    /// <summary>
    /// Queries once, for all distinct part ids of the rows and the nesting id of the first row.
    /// Rows.Find searches the table's primary key, so the result must be keyed on part id.
    /// </summary>
    private bool IsInOtherNesting(Nestdet_Row part) {
      if (otherNestingTable == null) {
        otherNestingTable = Nestdet_Factory.GetOtherNesting(
            bradavanPart.Select(nd => nd.PCE_ID.ToInt32(0)).Distinct().ToArray(),
            bradavanPart[0].NES_ID.ToInt32(0));
      }
      return otherNestingTable != null && (otherNestingTable.Rows.Find(part.PCE_ID.ToInt32(0)) != null);
    }

    /// <summary>
    /// A part counts as used when its used quantity is positive or when any row matched for its
    /// part and workstation has a positive COM_ORD.
    /// </summary>
    private bool HasMaterialUsage(Nestdet_Row part) {
      var supportMaterial = false;
      if (part.QTY_USE.ToInt32(0) > 0) {
        supportMaterial = true;
      }
      if (!supportMaterial) {
        DataRow[] comParts = part.Table.SelectDataRows("WSAU.WS_ID=NestDetRow.WS_ID AND NestDetRow.PCE_ID=" +
            part.PCE_ID);
        foreach (var comPart in comParts)
        {
            if (comPart["COM_ORD"].ToInt32(0) > 0)
            {
                supportMaterial = true;
                break;
            }
        }
      }
      return supportMaterial;
    }

    /// <summary>
    /// OK needs at least one of a material code, a material grade, a nesting grade or a nesting
    /// profile.
    /// </summary>
    private void UpdateOkButton() {
      this.form.btnOK.Enabled = this.matCodIdSelected || this.matIdSelected || this.NestingMaterialId.HasValue || this.NestingProfileId.HasValue;
    }

    private void NestingGradeOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
      if (e.PropertyName != "ObjectValue")
        return;
      UpdateOkButton();
    }

    /// <summary>
    /// Only selections from the profile box apply its default material.
    /// </summary>
    private void NestingProfileOnKeySelected(object sender, KeySelectedEventArgs e) {
      if (sender != this.form.dbstbNestingProfile)
        return;
      this.ApplyProfileDefaultMaterial();

    }

    /// <summary>
    /// With a profile, the default code for the current row's workstation and that profile goes
    /// into the box when positive. Without one, each row gets its workstation's default code stored
    /// in MAT_COD_ID when positive, and the box is cleared.
    /// </summary>
    private void ApplyProfileDefaultMaterial() {
      if (NestingProfileId.HasValue)
      {
          if (!(form.dgvNestdetRow.CurrentRow.DataBoundItem is
             Nestdet_Row nestdetRow))
              return;
          var materialCodeIdForWSAndProfile =
              Nestdet_Factory.GetDefaultMaterialForWSAndProfile(nestdetRow,
                  NestingProfileId.ToInt32(0));
      if (materialCodeIdForWSAndProfile > 0)
      {
            this.matCodIdSelected = true;
        this.form.dbstbMaterialCode.ValeurCleInt =
            (object)materialCodeIdForWSAndProfile;
      }
      }
      else
      {
        foreach (Nestdet_Row nestdetRow in BradavanPart)
        {
            var materialCodeIdForWs =
            Nestdet_Factory.GetDefaultMaterialForWS(nestdetRow, 0, new int?(0));
            if (materialCodeIdForWs <= 0)
                continue;
          nestdetRow.MAT_COD_ID = (object)materialCodeIdForWs;
        }
        this.matCodIdSelected = false;
        this.form.dbstbMaterialCode.ValeurCleInt = (object)null;
      }
    }

    /// <summary>
    /// A null value is written as DBNull so the box shows empty.
    /// </summary>
    private static void SetValue(TexteBoxMesure textBox, double? value) {
      if (value != null) {
        textBox.ObjectValue = value.Value;
      } else {
        textBox.ObjectValue = DBNull.Value;
      }
    }

    /// <summary>
    /// Reads NestingProfileId.Value, so it may be called only while a profile is set, as
    /// MaterialCodeOnEnter checks.
    /// </summary>
    private NedInfo CreateProfileNedInfo(Nestdet_Row part) {
      return new NedInfo(NestingProfileId.Value, part.MAT_ID.ToInt32(0), part.WS_ID.ToInt32(0), part.PCE_ID.ToInt32(0));
    }
  }
}

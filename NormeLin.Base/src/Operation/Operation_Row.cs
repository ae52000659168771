/*
 * Wraps one operation data row and exposes its columns as untyped properties; columns that may be
 * absent from the underlying table are read through ContainProperty guards that fall back to
 * DBNull.Value, and their setters do nothing when the column is missing. Setting the duration or
 * end date can recompute the start date as end minus duration in seconds, when a flag column is
 * true. An INPUT_DONE flag is raised by NotifyPropertyChanged for property names listed in
 * configInputDone and lowered by checkActivateInputDone, and it gates the mandatory-workstation
 * check used by IDataErrorInfo and HasError. Read-only, delete and history rules come from further
 * guarded columns.
 */
namespace NormeLin.Base.Operation
{
  using Project;
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Diagnostics;
  using System.Collections.Generic;
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using ValvoNia.Base.Data;
  using ValvoNia.Base.Extensions;
  using Tbl_Histo_Rev;
  using System.Linq;

  [DebuggerDisplay("INPUT_DONE={this.INPUT_DONE}, OPE_ID={this.OPE_ID}, OTY_ID={this.OTY_ID}, OPE_DAT_STA={this.OPE_DAT_STA}, OPE_DAT_END={this.OPE_DAT_END}, OPE_DUR={this.OPE_DUR}, OPE_VAL={this.OPE_VAL}")]
  public class Operation_Row : Row, IMandatoryPropertyObject, SolveVanDataErrorInfo,
    IReadOnlyPropertyObject, IHistoRow<Operation_Histo_Rev_Table>
  {

    /// <summary>
    /// Backing flag kept outside the data row; only the INPUT_DONE property and the notification
    /// override change it.
    /// </summary>
    private bool _INPUT_DONE;
    public object OPE_ID { get { return this[dat.azm(79971)]; } set { this[dat.azm(80021)] = value; } }
    public object OTY_ID { get { return this[dat.azm(80024)]; } set { this[dat.azm(79970)] = value; } }
    /// <summary>
    /// The old and new ids are compared through ToInt32(0), so assigning an equal id stores nothing
    /// and skips the scheduling lookup entirely.
    /// </summary>
    public object COM_ID
    {
      get
      {
        return this[dat.azm(80064)];
      }
      set
      {
        if (this[dat.azm(80090)].ToInt32(0) != value.ToInt32(0))
        {
          // The scheduling-level lookup is done before the new value is stored. The plan level is
          // copied when the lookup returns a row; otherwise it is cleared.
          var dtComLevel = Project_Factory.GetProjectsWithProductionSchedulingLevel(CurrentCompany.ID,
            value.ToInt32(0));
          // The plan-management level read from the first lookup row replaces COM_PLAN_MGT_LVL,
          // which the validation rules below test against PlanProjectType.ForJobOrProject.
          this[dat.azm(80070)] = value;
          if (dtComLevel.Rows.Count > 0)
            COM_PLAN_MGT_LVL = dtComLevel.Rows[0][dat.azm(80116)];
          else
            COM_PLAN_MGT_LVL = DBNull.Value;
        }
      }
    }
    public object COM_NAM { get { return this[dat.azm(80187)]; } set { this[dat.azm(80196)] = value; } }
    public object EMP_ID { get { return this[dat.azm(80211)]; } set { this[dat.azm(80202)] = value; } }
    public object EMP_NAME { get { return this[dat.azm(80251)]; } set { this[dat.azm(80238)] = value; } }
    public object WS_ID { get { return this[dat.azm(79719)]; } set { this[dat.azm(79717)] = value; } }
    public object WS_NAM { get { return this[dat.azm(79691)]; } set { this[dat.azm(79668)] = value; } }
    /// <summary>
    /// After storing the duration, the start date is recomputed only when the guarded flag column
    /// exists and reads true; checkActivateInputDone then runs and may clear INPUT_DONE, for
    /// example when the new duration converts to 0.
    /// </summary>
    public object OPE_DUR
    {
      get { return this[dat.azm(79612)]; }
      set
      {
        this[dat.azm(79619)] = value;
        if (ContainProperty(dat.azm(79558)) && this[dat.azm(79565)].ToBoolean(false))
          UpdateStartDate();
        checkActivateInputDone();
      }

    }
    /// <summary>
    /// The start date is recomputed only when the same kind of flag is true and the new end
    /// converts to a date later than DateTime.MinValue, so clearing or defaulting the end leaves
    /// the start alone.
    /// </summary>
    public object OPE_DAT_END { get { return this[dat.azm(79829)]; } set { this[dat.azm(79439)] = value; if (ContainProperty(dat.azm(79172)) && this[dat.azm(79179)].ToBoolean(false) && value.ToDateTime() > DateTime.MinValue) UpdateStartDate(); } }
    public object OPE_DAT_STA { get { return this[dat.azm(78671)]; } set { this[dat.azm(79160)] = value; } }
    public object OPE_VAL { get { return this[dat.azm(79109)]; } set { this[dat.azm(79116)] = value; } }
    public object TBH_ID { get { return this[dat.azm(79059)]; } set { this[dat.azm(79145)] = value; } }
    public object FAS_ID { get { return this[dat.azm(79131)]; } set { this[dat.azm(79024)] = value; } }
    public object FAS_NAM { get { return this[dat.azm(79027)]; } set { this[dat.azm(79035)] = value; } }
    public object JOB_ID { get { return this[dat.azm(78979)]; } set { this[dat.azm(78986)] = value; } }
    public object JOB_NAM { get { return this[dat.azm(78999)]; } set { this[dat.azm(78997)] = value; } }
    public object DWG_ID { get { return this[dat.azm(78939)]; } set { this[dat.azm(78946)] = value; } }
    public object DWG_NAM { get { return this[dat.azm(78959)]; } set { this[dat.azm(78962)] = value; } }

    /// <summary>
    /// From here on, each property reads or writes a column only if the table has it; a missing
    /// column reads as DBNull.Value and ignores writes.
    /// </summary>
    public object OTY_PLAN { get { if (ContainProperty(dat.azm(80318))) return this[dat.azm(80318)]; return DBNull.Value; } set { if (ContainProperty(dat.azm(80323))) this[dat.azm(80323)] = value; } }
    public object OTY_NAM { get { if (ContainProperty(dat.azm(80268))) return this[dat.azm(80268)]; return DBNull.Value; } set { if (ContainProperty(dat.azm(80276))) this[dat.azm(80276)] = value; } }
    public object OTY_DES { get { if (ContainProperty(dat.azm(80671))) return this[dat.azm(80671)]; return DBNull.Value; } }
    public object CPY_ID { get { if (ContainProperty(dat.azm(78926))) return this[dat.azm(78926)]; return DBNull.Value; } }
    public object CPY_NAM { get { if (ContainProperty(dat.azm(78882))) return this[dat.azm(78882)]; return DBNull.Value; } }
    public object OPE_ACRD_ATND { get { if (ContainProperty(dat.azm(78890))) return this[dat.azm(78890)]; return DBNull.Value; } }
    public object CAN_EDIT_DUR
    {
      get
      {
        if (ContainProperty(dat.azm(77857)))
          return this[dat.azm(77857)];
        return DBNull.Value;
      }
      set
      {
        if (ContainProperty(dat.azm(77819)))
          this[dat.azm(77819)] = value;
      }
    }
    public object COM_PLAN_MGT_LVL
    {
      get
      {
        if (ContainProperty(dat.azm(78295)))
          return this[dat.azm(78295)];
        return DBNull.Value;
      }
      set
      {
        if (ContainProperty(dat.azm(78250)))
          this[dat.azm(78250)] = value;
      }
    }
    public object DATE_DAY { get { if (ContainProperty(dat.azm(78209))) return this[dat.azm(78209)]; return DBNull.Value; } }
    public object DATE_MONTH { get { if (ContainProperty(dat.azm(78175))) return this[dat.azm(78175)]; return DBNull.Value; } }
    public object DATE_YEAR { get { if (ContainProperty(dat.azm(78185))) return this[dat.azm(78185)]; return DBNull.Value; } }

    /// <summary>
    /// Notification fires only on a real change, which also stops a loop: setting true triggers
    /// NotifyPropertyChanged, whose override may assign true again, and that second assignment is a
    /// no-op.
    /// </summary>
    public bool INPUT_DONE
    {
      get { return this._INPUT_DONE; }
      set
      {
        if (this.INPUT_DONE != value)
        {
          this._INPUT_DONE = value;
          this.NotifyPropertyChanged(dat.azm(78835));
        }
      }
    }

    private int? _editCOM_ID;
    /// <summary>
    /// Edited project id held beside the row; it is compared before notifying, so repeated equal
    /// values raise no event.
    /// </summary>
    public int? editCOM_ID
    {
      get { return this._editCOM_ID; }

      set
      {
        if (this._editCOM_ID == value)
          return;
        this._editCOM_ID = value;
        NotifyPropertyChanged(dat.azm(78688));
      }
    }

    private int? _editWS_ID;
    /// <summary>
    /// When this property's notification name is itself an input-done trigger, the override has
    /// just set INPUT_DONE true, and the clearing check is skipped so it cannot undo that at once.
    /// </summary>
    public int? editWS_ID
    {
      get { return this._editWS_ID; }

      set
      {
        if (this._editWS_ID == value)
          return;
        this._editWS_ID = value;
        NotifyPropertyChanged(dat.azm(78654));
        if (!IsActivateInputDoneField(dat.azm(78654)))
          checkActivateInputDone();
      }
    }


    /// <summary>
    /// Defaults used by the DataRow constructor; the DataTable constructor replaces both lists with
    /// other entries.
    /// </summary>
    private List<string> configMandatory = new List<string>() { dat.azm(81492) };

    private List<string> configInputDone = new List<string>() { dat.azm(78651), dat.azm(78583) };

    private string _CheckingState;
    public string CheckingState
    {
      get { return this._CheckingState; }
      set
      {
        if (value != this._CheckingState)
        {
          this._CheckingState = value;
          this.NotifyPropertyChanged(dat.azm(78662));
        }
      }
    }

    public CheckingState CheckingStateEnum
    {
      get { return (CheckingState)this._CheckingState.ToInt32(0); }
      // The enum is stored as its integer text, e.g. a value of 2 becomes "2", and both the string
      // and the enum property are notified; the getter parses with default 0.
      set { if ((int)value != this._CheckingState.ToInt32(0)) { this._CheckingState = ((int)value).ToString(); this.NotifyPropertyChanged(dat.azm(78662)); this.NotifyPropertyChanged(dat.azm(78595)); } }
    }


    public Operation_Row(DataRow dtRow) : base(dtRow)
    {
    }

    public Operation_Row(DataTable dt) : base(dt)
    {
      this.configMandatory = new List<string>() { dat.azm(78592) };
      this.configInputDone = new List<string>() { dat.azm(78548), dat.azm(78555) };
    }

    /// <summary>
    /// Any notified name found in configInputDone marks input as done, e.g. a name added by
    /// AddActivateInputDoneField sets INPUT_DONE true the first time that property notifies.
    /// </summary>
    protected override void NotifyPropertyChanged(String sProp)
    {
      base.NotifyPropertyChanged(sProp);
      if (this.configInputDone != null && this.configInputDone.Count > 0)
      {
        if (this.configInputDone.Contains(sProp))
          this.INPUT_DONE = true;
      }
    }

    /// <summary>
    /// Seeds seven columns with zeros, the current time twice, the current user id and
    /// DateTime.MinValue.
    /// </summary>
    public override void SetDefaultValue()
    {
      this[dat.azm(81463)] = 0;
      this[dat.azm(81476)] = DateTime.Now;
      this[dat.azm(81485)] = CurrentUser.ID;
      this[dat.azm(81523)] = DateTime.MinValue;
      this[dat.azm(81527)] = 0;
      this[dat.azm(81526)] = 0;
      this[dat.azm(80890)] = DateTime.Now;
    }


    public bool IsMandatoryField(string columnName)
    {
      // A null list, as left by ClearMandatoryFields, makes every field non-mandatory.
      return ((this.configMandatory != null) && this.configMandatory.Contains(columnName));
    }

    public bool IsActivateInputDoneField(string columnName)
    {
      return ((this.configInputDone != null) && this.configInputDone.Contains(columnName));
    }


    /// <summary>
    /// With the edit-rights column present, editing is allowed only when it equals 1. One property
    /// then depends on that alone, three more also need a positive COM_ID, and any other property
    /// stays read-only unless it is listed in readOnlyPropertyPrivilege. Without that column,
    /// exactly one property is read-only.
    /// </summary>
    public bool IsReadOnlyProperty(string propertyName)
    {
      bool canEdit;


      if (ContainProperty(dat.azm(80869)))
      {
        canEdit = this[dat.azm(80869)].ToInt32(0) == 1;
        if (propertyName == dat.azm(80302))
          return !canEdit;
        else if (propertyName == dat.azm(80269) || propertyName == dat.azm(80281) || propertyName == dat.azm(80287))
          return !canEdit || COM_ID.ToInt32(0) <= 0;
        else
          return !canEdit || !readOnlyPropertyPrivilege.Contains(propertyName);
      }

      else return (propertyName == dat.azm(80815));
    }

    public bool CanDeleteObject()
    {
      // Deletion is allowed only when the column exists and equals 1; a missing column denies it.
      if (ContainProperty(dat.azm(81073)))
        return this[dat.azm(81073)].ToInt32(0) == 1;
      return false;
    }

    public Operation_Histo_Rev_Table GetHistoTableForRow()
    {
      return new Operation_Histo_Rev_Table(GetHistoDataTableForRow());
    }

    public void AddMandatoryField(string fieldName)
    {
      if (this.configMandatory == null)
      {
        this.configMandatory = new List<string>();
      }
      // Duplicates are not checked; they are harmless because the list is only queried with
      // Contains.
      this.configMandatory.Add(fieldName);
    }

    public void AddActivateInputDoneField(string fieldName)
    {
      if (this.configInputDone == null)
      {
        this.configInputDone = new List<string>();
      }
      this.configInputDone.Add(fieldName);
    }

    /// <summary>
    /// Setting null rather than emptying the list; AddMandatoryField recreates it on the next call.
    /// </summary>
    public void ClearMandatoryFields()
    {
      this.configMandatory = null;
    }

    public void UpdateStartDate()
    {
      // The duration is taken as seconds and subtracted: an end of 10:00:00 with a duration of 90
      // gives a start of 09:58:30, and a duration converting to 0 gives start equal to end.
      this.OPE_DAT_STA = OPE_DAT_END.ToDateTime().AddSeconds(OPE_DUR.ToLong(0) * -1);
    }

    private void checkActivateInputDone()
    {
      // This method only ever lowers the flag, either when the duration converts to 0 or when the
      // workstation is mandatory and no edited workstation was chosen.
      if ((this.editWS_ID == null && this.IsMandatoryField(dat.azm(80994))) ||
          this.OPE_DUR.ToInt32(0) == 0)
        INPUT_DONE = false;
    }

    #region IDataErrorInfo Membres

    /// <summary>
    /// The plan branch applies only when both guarded columns exist, OTY_PLAN is 1, the level is
    /// ForJobOrProject and DWG_ID is missing or negative. There the column error is used: if it is
    /// null, a message is built from two translated words, since concatenating null yields only the
    /// appended text. A non-null column error is returned only when COM_ID is positive; otherwise
    /// checking continues.
    /// </summary>
    string IDataErrorInfo.Error
    {
      get
      {
        if (ContainProperty(dat.azm(81217)))
        {
          if (ContainProperty(dat.azm(81234)) && OTY_PLAN.ToInt32(0) == 1)
          {
            if (!COM_PLAN_MGT_LVL.IsNullOrDbNull() && COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>() == PlanProjectType.ForJobOrProject && DWG_ID.ToInt32(-1) < 0)
            {
              var error = ((IDataErrorInfo)this)[dat.azm(81283)];

              if (error == null)
              {
                error = error + Traduction.TradWord(dat.azm(81302)) + dat.azm(81341) +
                        Traduction.TradWord(dat.azm(81349));
                return error;
              }

              if (COM_ID.ToInt32(-1) > 0)
                return error;
            }
          }
        }

        // With no project, no workstation and no edited workstation, a general translated error is
        // returned.
        if (COM_ID.IsNullOrDbNull())
        {
          if (WS_ID.IsNullOrDbNull())
          {
            if (!editWS_ID.HasValue)
              return Traduction.TradWord(dat.azm(81401));
          }
        }

        return null;
      }
    }

    string IDataErrorInfo.this[string columnName]
    {
      get
      {
        // The workstation error applies only after input is done and only if the column is
        // mandatory; an edited value of 0 counts as missing.
        if (columnName == dat.azm(81688))
        {
          if (this.INPUT_DONE)
          {
            if (this.IsMandatoryField(columnName))
            {
              if (!editWS_ID.HasValue || editWS_ID.Value == 0)
              {
                return Traduction.TradWord(dat.azm(81269));
              }
            }
          }
        }
        // When the flag column is true, either of two columns reports the same error if neither
        // COM_ID nor WS_ID is positive.
        if (ContainProperty(dat.azm(81174)) && this[dat.azm(81209)].ToBoolean(false))
        {
          if (columnName == dat.azm(81681))
          {
            if (COM_ID.ToInt32(0) <= 0 && WS_ID.ToInt32(0) <= 0)
              return Traduction.TradWord(dat.azm(81074));
          }
          if (columnName == dat.azm(81088))
          {
            if (COM_ID.ToInt32(0) <= 0 && WS_ID.ToInt32(0) <= 0)
              return Traduction.TradWord(dat.azm(81074));
          }
        }

        if (columnName == dat.azm(81681))
        {
          if (OTY_PLAN.ToInt32(0) == 1)
          {
            if (!COM_PLAN_MGT_LVL.IsNullOrDbNull() && COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>() == PlanProjectType.ForJobOrProject)
            {
              // A positive project on a ForJobOrProject plan level with a missing drawing is an
              // error for this column.
              if (COM_ID.ToInt32(-1) > 0 && DWG_ID.ToInt32(-1) < 0)
              {
                return Traduction.TradWord(dat.azm(81269));
              }
            }
          }
        }

        return null;
      }
    }

    public bool AllowSavingIfError
    {
      get
      {
        // Saving with errors is refused only when the flag column exists and is true.
        if (ContainProperty(dat.azm(79998)) && this[dat.azm(79998)].ToBoolean(false))
          return false;
        return true;
      }
    }

    public bool HasError
    {
      get
      {
        // Mirrors the workstation check above: once input is done, a null or 0 edited workstation
        // is an error when the field is mandatory.
        if (INPUT_DONE && this.IsMandatoryField(dat.azm(81688)) && (this.editWS_ID == null || this.editWS_ID.Value == 0))
          return true;
        return false;
      }
    }

    #endregion

    /// <summary>
    /// Explicit interface member that returns the typed history table through the public method.
    /// </summary>
    ITblHisto IHistoRow.GetHistoTableForRow()
    {
      return GetHistoTableForRow();
    }

    Type IHistoRow.RowType { get { return typeof(Operation_Histo_Rev_Row); } }

    /// <summary>
    /// Shared across all instances; membership is what keeps a property editable in
    /// IsReadOnlyProperty once edit rights are granted.
    /// </summary>
    private static List<string> readOnlyPropertyPrivilege = new List<string>() { dat.azm(81457), dat.azm(81444), dat.azm(81458), dat.azm(81461) };

  }
}

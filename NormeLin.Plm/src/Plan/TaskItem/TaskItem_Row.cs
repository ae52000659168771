/*
 * Wraps one task item data row and exposes its columns as properties. Editing and display depend
 * on a progress record kept in a separate table. STATE, DURATION and START find that record by
 * TSI_ID in the owning TaskItem_Table's ProgressStateDataTable and cache it in progressState.
 * TSI_START and the estimated dates read through that state. The TSI_START and TSI_FINISH setters
 * ask IsReadOnlyProperty, which combines the state with the item lock and the plan lock.
 * Validation through IDataErrorInfo requires a resource and a name that is unique within the task
 * list.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace NormeLin.Plm.Plan.TaskItem
{
  public partial class TaskItem_Row : Row, IDataErrorInfo, IMandatoryPropertyObject, IReadOnlyPropertyObject
  {
    /// <summary>
    /// Stays null until a lookup by TSI_ID finds a record, so a missing record is searched for
    /// again on every access.
    /// </summary>
    private DataRow progressState;

    public object TSI_ID { get { return this["TSI_ID"]; } set { this["TSI_ID"] = value; } }

    public object TSI_NAM { get { return this["TSI_NAM"]; } set { this["TSI_NAM"] = value; } }

    public object TSK_ID { get { return this["TSK_ID"]; } set { this["TSK_ID"] = value; } }

    /// <summary>
    /// Null and DBNull assignments are ignored, so the stored load cannot be cleared through this
    /// property.
    /// </summary>
    public object TSI_LOAD { get { return this["TSI_LOAD"]; } set { if (!value.IsNullOrDbNull()) this["TSI_LOAD"] = value; } }

    public object TSI_START
    {
      get
      {
        // States 0 and 1 give the estimated start and states 2 and 3 give the actual START from
        // the progress record. Any other value gives DBNull; the stored TSI_START column is never
        // read here.
        switch (STATE.ToInt32())
        {
          case 0:
          case 1:
            return this["TSI_ESTIMATED_START"];
          case 2:
          case 3:
            return START;
          default:
            return DBNull.Value;
        }
      }
      set
      {
        // A write to a read-only row is dropped without an error; the column name only matters for
        // XmlData.
        if (!((IReadOnlyPropertyObject)this).IsReadOnlyProperty("TSI_START")) this["TSI_START"] = value;
      }
    }

    public object TSI_FINISH
    {
      get { return this["TSI_FINISH"]; }
      set
      {
        if (!((IReadOnlyPropertyObject)this).IsReadOnlyProperty("TSI_FINISH")) this["TSI_FINISH"] = value;
      }
    }

    public object TSI_ESTIMATED_FINISH
    {
      get
      {
        // Estimates are exposed only above state 0, so in state 0 this gives DBNull while
        // TSI_START still returns the estimate.
        if (STATE.ToInt32() > 0)
          return this["TSI_ESTIMATED_FINISH"];
        return DBNull.Value;
      }
    }

    public object TSI_ESTIMATED_START
    {
      get
      {
        if (STATE.ToInt32() > 0)
          return this["TSI_ESTIMATED_START"];
        return DBNull.Value;
      }
    }

    public object RSC_ID { get { return this["RSC_ID"]; } set { this["RSC_ID"] = value; } }

    /// <summary>
    /// As with TSI_LOAD, null values are ignored instead of clearing the column.
    /// </summary>
    public object TSI_RSC_PCT { get { return this["TSI_RSC_PCT"]; } set { if (!value.IsNullOrDbNull()) this["TSI_RSC_PCT"] = value; } }

    #region progress state

    public object STATE
    {
      get
      {
        // The cast lets the row live in a plain table: with no TaskItem_Table owner or no loaded
        // progress table, the lookup is skipped and DBNull is returned. Rows.Find requires a
        // primary key on ProgressStateDataTable.
        if (progressState == null && (Table as TaskItem_Table) is TaskItem_Table tt && tt.ProgressStateDataTable != null)
          progressState = tt.ProgressStateDataTable.Rows.Find(TSI_ID);

        if (progressState != null)
          return progressState["STATE"];

        return DBNull.Value;
      }
    }

    public object DURATION
    {
      get
      {
        if (progressState == null && (Table as TaskItem_Table) is TaskItem_Table tt && tt.ProgressStateDataTable != null)
          progressState = tt.ProgressStateDataTable.Rows.Find(TSI_ID);

        if (progressState != null)
          return progressState["DURATION"];

        return DBNull.Value;
      }
    }

    public object START
    {
      get
      {
        if (progressState == null && (Table as TaskItem_Table) is TaskItem_Table tt && tt.ProgressStateDataTable != null)
          progressState = tt.ProgressStateDataTable.Rows.Find(TSI_ID);

        if (progressState != null)
          return progressState["START"];

        return DBNull.Value;
      }
    }

    #endregion progress state

    public object TSI_LOCK
    {
      get { return this["TSI_LOCK"]; }
      set { this["TSI_LOCK"] = value; }
    }

    /// <summary>
    /// The plan columns exist only when the source query supplied them; otherwise DBNull is
    /// returned.
    /// </summary>
    public object PLP_NAM { get { if (ContainProperty("PLP_NAM")) return this["PLP_NAM"]; return DBNull.Value; } }

    public object PLP_LOCK { get { if (ContainProperty("PLP_LOCK")) return this["PLP_LOCK"]; return DBNull.Value; } }

    /// <summary>
    /// A missing IsVisible column means visible. When it is present, only a value of 1 counts, and
    /// null or values that fall back to -1 mean hidden.
    /// </summary>
    public bool IsVisible { get { if (ContainProperty("IsVisible")) return !this["IsVisible"].IsNullOrDbNull() && this["IsVisible"].ToInt32(-1) == 1; else return true; } }

    public TaskItem_Row(DataRow dtRow) : base(dtRow)
    {
    }

    public TaskItem_Row(DataTable dt) : base(dt)
    {
    }

    public override void SetDefaultValue()
    {
      // New items get TSI_RSC_PCT 100 and TSI_LOCK 0; the optional columns are set only when the
      // table carries them.
      TSI_RSC_PCT = 100;
      TSI_LOCK = 0;
      if (ContainProperty("TSI_HAS_XML"))
        this["TSI_HAS_XML"] = 1;
      if (ContainProperty("creating_dossier_info"))
        this["creating_dossier_info"] = 0;
    }

    #region IDataErrorInfo Members

    string IDataErrorInfo.Error
    {
      get
      {
        // Gathers the message of each checked column and drops repeats. The messages are then
        // joined one per line as "Erreur: <message>."; an empty string means the row is valid.
        List<string> myError = new List<string>();

        foreach (string propertyName in new List<String> { "TSI_NAM", "RSC_ID" })
        {
          string error = ((IDataErrorInfo)this)[propertyName];

          if (string.IsNullOrEmpty(error))
            continue;
          if (!myError.Contains(error))
            myError.Add(error);
        }

        String myErrorMsg = string.Empty;
        foreach (var erreur in myError)
        {
          if (myErrorMsg != string.Empty)
            myErrorMsg += Environment.NewLine;
          myErrorMsg += string.Format("Erreur: {0}.", erreur);
        }
        return myErrorMsg;
      }
    }

    string IDataErrorInfo.this[string columnName]
    {
      get
      {
        if (columnName == "TSI_NAM")
        {
          if (!TSI_NAM.IsNullOrDbNull())
          {
            // A duplicate is another row with the same name, a different TSI_ID and the same
            // TSK_ID. Quotes are doubled for the filter, so O'Brien becomes 'O''Brien'; the ids
            // are inserted without quotes.
            if (Table.SelectDataRows($"TSI_NAM = '{TSI_NAM.ToString().Replace("'", "''")}' AND TSI_ID <> {TSI_ID} AND TSK_ID = {TSK_ID}").Length != 0)
              return Traduction.TradWord("Cette tache existe déjà, il n'est pas possible de créer deux fois la même tache dans une même liste de tache.");
          }
          else
            return Traduction.TradWord("Le nom de la tache ne peut pas être vide");
        }

        if (columnName == "RSC_ID")
        {
          if (RSC_ID.IsNullOrDbNull())
          {
            return Traduction.TradWord("Le nom de la tache ne peut pas être vide");
          }
        }

        // Null tells the binding layer that the column has no error.
        return null;
      }
    }

    #endregion IDataErrorInfo Members

    #region IMandatoryPropertyObject Membres

    bool IMandatoryPropertyObject.IsMandatoryField(string columnName)
    {
      // These are the same two columns checked in validation.
      if (columnName == "TSI_NAM") return true;
      if (columnName == "RSC_ID") return true;

      return false;
    }

    #endregion IMandatoryPropertyObject Membres

    #region IReadOnlyPropertyObject Membres

    bool IReadOnlyPropertyObject.IsReadOnlyProperty(string columnName)
    {
      if (columnName == "XmlData")
        return false;
      // A row is editable only while the state is missing, 0 or 1 and TSI_LOCK is off; then
      // PLP_LOCK decides. For example, state 2 makes it read-only whatever the locks are.
      var state = STATE;
      if ((state.IsNullOrDbNull() || state.ToInt32(0) == 0 || state.ToInt32(0) == 1) && !TSI_LOCK.ToBoolean())
        return PLP_LOCK.ToBoolean();

      return true;
    }

    /// <summary>
    /// Deletion depends only on the plan lock, not on the state or TSI_LOCK.
    /// </summary>
    bool IReadOnlyPropertyObject.CanDeleteObject()
    {
      return !PLP_LOCK.ToBoolean();
    }

    #endregion IReadOnlyPropertyObject Membres
  }
}

/*
 * Holds one day's default capacity for a feedback type and keeps it in sync with a matching row of
 * an FbkTypDefaultCapacity_Table. The constructor looks up that row and loads its duration and
 * enabled flag. A changed Enabled or FbkCapacity value is stored, then Update writes it to the
 * table, and only then is PropertyChanged raised. Update creates the row when it is missing and
 * removes it when capacity becomes zero. IsReadOnlyProperty lets an editor lock the capacity while
 * the day is disabled.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using ZalneBex.Enums;

#nullable enable

namespace NormeLin.Plm.Feedback;

public class FbkDefaultRow : INotifyPropertyChanged, IReadOnlyPropertyObject
{



    private int fbkTypId;
    public object FbkTypId => fbkTypId;

    private double fbkCapacity;

    private bool enabled = true;
    public bool Enabled
    {
        get => enabled;
        set
        {
            if (enabled != value)
            {
                enabled = value;
                // Update runs before the notification, so listeners already see the table row
                // changed.
                Update();
                OnPropertyChanged(nameof(Enabled));
            }
        }
    }


    /// <summary>
    /// In Hours mode the field holds seconds: a stored 28800 reads as 8, and setting 8 stores
    /// 28800. Otherwise the value passes through unchanged.
    /// </summary>
    public double FbkCapacity
    {
        get
            => Param.PlanTimeEntryFormatMode is PlanTimeEntryFormatModeValues.Hours
                ? (fbkCapacity / TimeSpan.FromHours(1).TotalSeconds).ToDouble().Round(0)
                : fbkCapacity;
        set
        {
            if (Param.PlanTimeEntryFormatMode is PlanTimeEntryFormatModeValues.Hours)
            {
                var internalValue = (value.ToDouble() * TimeSpan.FromHours(1).TotalSeconds).ToDouble().Round(0);
                // The comparison is made in seconds, so setting the hours that are already stored
                // skips Update and the notification.
                if (this.fbkCapacity.ToDouble() != internalValue)
                {
                    this.fbkCapacity = internalValue;
                    Update();
                    OnPropertyChanged(nameof(FbkCapacity));
                }
            }
            else if (this.fbkCapacity != value)
            {
                this.fbkCapacity = value.ToDouble();
                Update();
                OnPropertyChanged(nameof(FbkCapacity));
            }
        }
    }
 
    private Enums.SpDayOfWeek day = SpDayOfWeek.None;

    private FbkTypDefaultCapacity_Table? fbkTypDefaultCapacity;
    private FbkTypDefaultCapacity_Row? fbkTyDefDatRow;
    public FbkDefaultRow(int fbkTypId, FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable, SpDayOfWeek dayOfWeek)
    {
        this.fbkTypId = fbkTypId;
        this.fbkTypDefaultCapacity = fbkTypDefaultCapacityTable;
        this.day = dayOfWeek;
        // The lookup filters on the type id and the day passed in.
        this.fbkTyDefDatRow = this.fbkTypDefaultCapacity.SelectFirst("FDB_TYP_ID=" + this.fbkTypId + " AND FBD_DAY=" + (int)this.day);

        if (this.fbkTyDefDatRow is not null)
        {
            // The fields are assigned directly so that loading neither calls Update nor raises
            // PropertyChanged.
            this.fbkCapacity = ObjectExtensions.ToDouble(this.fbkTyDefDatRow.FBD_DUR);
            this.enabled = ObjectExtensions.ToBoolean(this.fbkTyDefDatRow.FBD_ENABLED);
        }
    }

    void Update()
    {
        // Zero capacity deletes the row and returns early, so the enabled flag is not saved for
        // that day.
        if (this.fbkCapacity == 0 && this.fbkTyDefDatRow is not null)
        {
            this.fbkTypDefaultCapacity!.Remove(this.fbkTyDefDatRow);
            this.fbkTyDefDatRow = null;
            return;
        }

        if (this.fbkTyDefDatRow is null && this.fbkTypId > 0)
        {
            // A new row is made only for a positive type id. Its enabled value of true is replaced
            // with the current flag further down.
            this.fbkTyDefDatRow = new FbkTypDefaultCapacity_Row(this.fbkTypDefaultCapacity!.GetDataTable());
            this.fbkTyDefDatRow.FBD_DAY = (int)this.day;
            this.fbkTyDefDatRow.FBD_ENABLED = true;
            this.fbkTyDefDatRow.FDB_TYP_ID = this.fbkTypId;
            this.fbkTypDefaultCapacity.NewRow(this.fbkTyDefDatRow);
        }

        // No row exists when the type id is not positive and no row was found, so nothing is written.
        if (this.fbkTyDefDatRow is null)
            return;

        this.fbkTyDefDatRow.FBD_DUR = this.fbkCapacity;
        this.fbkTyDefDatRow.FBD_ENABLED = this.enabled;
    }

    protected internal virtual void OnPropertyChanged(string PropertyName)
    {
        if (this.PropertyChanged is not null)
            this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
    }

    public bool IsReadOnlyProperty(string propertyName)
    {
        // Capacity is locked while the day is disabled, Enabled can always be edited, and any
        // other property name reads as read-only.
        if (propertyName == nameof(Data.Plm.Feedback.FbkDefaultRow.FbkCapacity))
            return !this.enabled;
        
        if(propertyName == nameof(Data.Plm.Feedback.FbkDefaultRow.Enabled))
            return false;
        
        return true;
    }

    public bool CanDeleteObject()
    {
        // These rows can never be deleted by the caller.
        return false;
    }
    #region Implementation of INotifyPropertyChanged

    public event PropertyChangedEventHandler? PropertyChanged;

    #endregion
}

/*
 * Wraps one employee activity record as a typed row, with in and out dates, manual flags, status
 * and TBH_ID read and written through column constants. Name columns are read only when the
 * underlying data has them. Status checks, a validate step that sets the status to Ok, and
 * IDataErrorInfo reporting for an out date before the in date build on these columns. Editability,
 * deletion and saving with errors are decided by the owning EmployeeActivity_Table when there is
 * one, with fixed defaults otherwise. IHistoRow links the row to an
 * EmployeeActivity_Histo_Rev_Table built from its history data.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using NormeLin.Tbl_Histo_Rev;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.EmployeeActivity
{
    [DebuggerDisplay("EMA_ID={this.EMA_ID}, EMP_ID={this.EMP_ID}, EMP_NAME={this.EMP_NAME}, EMA_DAT_IN={this.EMA_DAT_IN}, EMA_DAT_OUT={this.EMA_DAT_OUT}, EMA_STATUS={this.EMA_STATUS}")]
    public class EmployeeActivity_Row : Row, IReadOnlyPropertyObject, SolveVanDataErrorInfo, System.ComponentModel.IDataErrorInfo, IHistoRow<EmployeeActivity_Histo_Rev_Table>, IHistoRow
    {
        public Object EMA_ID { get { return this[Cst_DorrevikRevBaseTable.EMA_ID]; } set { this[Cst_DorrevikRevBaseTable.EMA_ID] = value; } }
        public Object EMP_ID { get { return this[Cst_DorrevikRevBaseTable.EMP_ID]; } set { this[Cst_DorrevikRevBaseTable.EMP_ID] = value; } }
        public Object EMA_DAT_IN { get { return this[Cst_DorrevikRevBaseTable.EMA_DAT_IN]; } set { this[Cst_DorrevikRevBaseTable.EMA_DAT_IN] = value; } }
        public Object EMA_IN_MANUAL { get { return this[Cst_DorrevikRevBaseTable.EMA_IN_MANUAL]; } set { this[Cst_DorrevikRevBaseTable.EMA_IN_MANUAL] = value; } }
        public Object EMA_DAT_OUT { get { return this[Cst_DorrevikRevBaseTable.EMA_DAT_OUT]; } set { this[Cst_DorrevikRevBaseTable.EMA_DAT_OUT] = value; } }
        public Object EMA_OUT_MANUAL { get { return this[Cst_DorrevikRevBaseTable.EMA_OUT_MANUAL]; } set { this[Cst_DorrevikRevBaseTable.EMA_OUT_MANUAL] = value; } }
        public Object EMA_STATUS { get { return this[Cst_DorrevikRevBaseTable.EMA_STATUS]; } set { this[Cst_DorrevikRevBaseTable.EMA_STATUS] = value; } }
        public Object TBH_ID { get { return this[Cst_DorrevikRevBaseTable.TBH_ID]; } set { this[Cst_DorrevikRevBaseTable.TBH_ID] = value; } }
        /// <summary>
        /// A null or DBNull status reads as 0; any other value goes through Convert.ToInt32, which
        /// throws if it cannot be converted.
        /// </summary>
        public int EMA_STATUSint { get { return this[Cst_DorrevikRevBaseTable.EMA_STATUS] == null || this[Cst_DorrevikRevBaseTable.EMA_STATUS] == System.DBNull.Value ? 0: Convert.ToInt32(this[Cst_DorrevikRevBaseTable.EMA_STATUS]); } set { this[Cst_DorrevikRevBaseTable.EMA_STATUS] = value; } }

        /// <summary>
        /// ContainProperty guards against data without this column, and such rows return
        /// DBNull.Value rather than reading an absent column.
        /// </summary>
        public Object EMP_NAME {
            get {
                if (ContainProperty("EMP_NAME"))
                    return this["EMP_NAME"];
                else
                    return System.DBNull.Value;
            }
         }

        public Object EMP_1ST_NAME
        {
            get
            {
                if (ContainProperty("EMP_1ST_NAME"))
                    return this["EMP_1ST_NAME"];
                else
                    return System.DBNull.Value;
            }
        }

        public Object EMP_FULL_NAME
        {
            get
            {
                if (ContainProperty("EMP_FULL_NAME"))
                    return this["EMP_FULL_NAME"];
                else
                    return System.DBNull.Value;
            }
            // When the column is absent the assignment is silently ignored.
            set
            {
                if (ContainProperty("EMP_FULL_NAME"))
                    this["EMP_FULL_NAME"] = value;
            }
        }
        public bool HasActivityError
        {
            get
            {
                // Error is passed as the extension's default argument, so a status that falls back
                // to the default also counts as an error; HasErrorStatus calls the overload
                // without it.
                if (EMA_STATUS.ToEnumType<ActivityRecordStatus>(ActivityRecordStatus.Error) == ActivityRecordStatus.Error)
                return true;
                return false;
            }
        }

        public EmployeeActivity_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public EmployeeActivity_Row(System.Data.DataTable dt) : base(dt) { }
        
        public bool HasErrorStatus()
        {
            return this.EMA_STATUS.ToEnumType<ActivityRecordStatus>() == ActivityRecordStatus.Error;
        }

        /// <summary>
        /// True only for a row in Error status whose in time is strictly before its out time; in
        /// 08:00 and out 17:00 gives true, equal times give false.
        /// </summary>
        public bool CanValidate()
        {
            bool bValid = false; 
            if (HasErrorStatus())
            {
                if (EMA_DAT_IN.ToDateTime(true) < EMA_DAT_OUT.ToDateTime(true))
                {
                    bValid = true;
                }
            }
            return bValid;

        }

        /// <summary>
        /// The status is set to Ok without calling CanValidate, so a caller that needs that check
        /// must make it first. The notification refreshes bound views, and the result re-reads the
        /// stored value.
        /// </summary>
        public bool Validate()
        {
            EMA_STATUSint = (int)ActivityRecordStatus.Ok;
            NotifyPropertyChanged(Cst_DorrevikRevBaseTable.EMA_STATUS);
            return EMA_STATUS.ToEnumType<ActivityRecordStatus>() == ActivityRecordStatus.Ok;
        }
        /// <summary>
        /// Only these five columns are announced; the manual flags and TBH_ID are not.
        /// </summary>
        public void NotifyActivityChange()
        {
            NotifyPropertyChanged(Cst_DorrevikRevBaseTable.EMA_ID);
            NotifyPropertyChanged(Cst_DorrevikRevBaseTable.EMP_ID);
            NotifyPropertyChanged(Cst_DorrevikRevBaseTable.EMA_DAT_IN);
            NotifyPropertyChanged(Cst_DorrevikRevBaseTable.EMA_DAT_OUT);
            NotifyPropertyChanged(Cst_DorrevikRevBaseTable.EMA_STATUS);
        }

        /// <summary>
        /// After the base defaults, a new row starts as CreationInProgress with both source types
        /// Manual. The in and out datetimes come from two separate DateTime.Now calls, so they can
        /// differ by a few ticks.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this[Cst_DorrevikRevBaseTable.AUT_ID] = 0;
            this[Cst_DorrevikRevBaseTable.OUT_AUT_ID] = string.Empty;
            this[Cst_DorrevikRevBaseTable.OUT_TIME_SOURCE_TYPE_ID] = InformationSourceType.Manual;
            this[Cst_DorrevikRevBaseTable.IN_TIME_SOURCE_TYPE_ID] = InformationSourceType.Manual;
            this[Cst_DorrevikRevBaseTable.EMA_STATUS] = ActivityRecordStatus.CreationInProgress;
           
            this[Cst_DorrevikRevBaseTable.IN_DATETIME] = System.DateTime.Now;
            this[Cst_DorrevikRevBaseTable.OUT_DATETIME] = System.DateTime.Now;
            this[Cst_DorrevikRevBaseTable.IN_AUT_ID] = string.Empty;
        }

        /// <summary>
        /// Every property is read-only unless the owning table allows deletion, and then only
        /// EMP_ID and EMA_STATUS become editable.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            bool bIsReadOnly = true;
            if (CanDeleteObject())
            {
                
                if (propertyName == Cst_DorrevikRevBaseTable.EMP_ID || propertyName == Cst_DorrevikRevBaseTable.EMA_STATUS)
                    bIsReadOnly = false;
            }
            return bIsReadOnly;
        }
        public bool CanDeleteObject()
        {
            bool bCanDelet = false;
            // A row with no table, or owned by another table type, cannot be deleted.
            if (this.Table != null)
            {
                if (this.Table is EmployeeActivity_Table) { 
                    bCanDelet = ((EmployeeActivity_Table)this.Table).CanDeleteRows;
                }
            }
            return bCanDelet;
        }
        private bool HasErrorInData()
        {
            // An error needs both dates present with out strictly earlier; in 10:00 and out 09:00
            // is an error, while a missing date or equal times is not.
            if (EMA_DAT_IN.ToDateTimeNullable().HasValue  && EMA_DAT_OUT.ToDateTimeNullable().HasValue)
                if (EMA_DAT_OUT.ToDateTime(true) < EMA_DAT_IN.ToDateTime(true))
                    return true;
            return false;
        }

        #region IDataErrorInfo Members
        string System.ComponentModel.IDataErrorInfo.Error
        {
            // The row-level error reuses the EMA_DAT_IN message, so it matches the date error
            // exactly.
            get { return ((System.ComponentModel.IDataErrorInfo)this)[Cst_DorrevikRevBaseTable.EMA_DAT_IN]; }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Both date columns report the same translated message, and every other column
                // returns null, meaning no error.
                if (columnName == Cst_DorrevikRevBaseTable.EMA_DAT_IN ||  columnName == Cst_DorrevikRevBaseTable.EMA_DAT_OUT)
                {
                    if (HasErrorInData())
                        return ValvoNia.Base.Traduction.TradWord("Erreur dans la définition du debut et fin de la période");
                }
                return null;
            }
        }

        #endregion


        public bool AllowSavingIfError
        {
            get
            {
                // Unlike CanDeleteObject, the default here is true when the row has no
                // EmployeeActivity_Table owner.
                bool bAllowSavingIfError = true;

                if (this.Table != null)
                {
                    if (this.Table is EmployeeActivity_Table)
                    {
                        bAllowSavingIfError = ((EmployeeActivity_Table)this.Table).AllowSavingIfError;
                    }
                }
                return bAllowSavingIfError;
            }
        }

        /// <summary>
        /// Only the date order is checked here; an Error status alone does not make this true.
        /// </summary>
        public bool HasError { get { return HasErrorInData(); } }

        public EmployeeActivity_Histo_Rev_Table GetHistoTableForRow()
        {
            // Each call builds a new table wrapper over the row's history data.
            return new EmployeeActivity_Histo_Rev_Table(GetHistoDataTableForRow());
        }

        #region IHistoRow Members
        /// <summary>
        /// Return the coresponding EmployeeActivity_Histo_Rev_Table.
        /// </summary>
        /// <returns>ITblHisto</returns>
        Tbl_Histo_Rev.ITblHisto IHistoRow.GetHistoTableForRow()
        {
            // The interface member forwards to the typed method so both views return the same kind
            // of table.
            return GetHistoTableForRow();
        }

        /// <summary>
        /// Return the coresponding EmployeeActivity_Histo_Rev_Row type.
        /// </summary>
        Type IHistoRow.RowType
        {
            get { return typeof(EmployeeActivity_Histo_Rev_Row); }
        }
        #endregion
    }
}

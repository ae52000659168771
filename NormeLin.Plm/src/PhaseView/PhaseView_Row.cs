/*
 * Wraps one DataRow whose columns cover drawing, assembly, piece and job data. Several properties
 * read one column but write another; for example, JOB_NAM reads JOB_NAM and writes JOB_NAM_T.
 * Properties for optional columns return DBNull when the table lacks them instead of failing.
 * Assigning a job fills LAN_QTY from PLAN when no quantity is set yet, and the IDataErrorInfo
 * members flag a row whose LAN_QTY exceeds PLAN.
 */
using Core = ValvoNia;
using System;
using System.Data;
using System.Linq;
using NormeLin;
using NormeLin.Base.Enums;
using ValvoNia.Base.Extensions;
using System.ComponentModel;
namespace NormeLin.Plm.PhaseView
{
    /// <summary>
    /// Description resume de Lib_PhaseSichagePlan_Row.
    /// </summary>
    public class PhaseView_Row : Row , ValvoNia.Base.Data.SolveVanDataErrorInfo,IDataErrorInfo
    {
        #region Property
        public object DWG_NAM
        {
            get { return this["DWG_NAM"]; }
            set { this["DWG_NAM"] = value; }
        }
        public object ASS_NAM
        {
            get
            {
                // Columns.Contains guards tables that do not carry this column; the getters below
                // with the same shape follow this pattern.
                return (DataRow.Table.Columns.Contains("ASS_NAM"))
                    ? this["ASS_NAM"]
                    : System.DBNull.Value;
            }
            set
            {
                // The write is skipped when its target column is absent, so assigning on a
                // narrower table does nothing.
                if (DataRow.Table.Columns.Contains("ASS_ID"))
                    this["ASS_ID"] = value;
            }
        }
        public object PCE_NAM
        {
            get
            {
                return (DataRow.Table.Columns.Contains("PCE_NAM"))
                    ? this["PCE_NAM"]
                    : System.DBNull.Value;
            }
            set
            {
                if (DataRow.Table.Columns.Contains("PCE_NAM_T"))
                    this["PCE_NAM_T"] = value;
            }
        }
        public object QTY
        {
            // Reads PLAN, the value the error checks compare against, while the setter writes the
            // QTY column.
            get { return this["PLAN"]; }
            set { this["QTY"] = value; }
        }
        public object JOB_NAM
        {
            get { return this["JOB_NAM"]; }
            set {
                // Compares against JOB_NAM_T, the column it writes, so assigning the same value
                // again leaves LAN_QTY untouched.
                if (!object.Equals(this["JOB_NAM_T"], value))
                {
                    this["JOB_NAM_T"] = value;
                    // With 0 as the ToInt32 fallback, a quantity of 0 counts as unassigned.
                    // Example: with PLAN 8 and LAN_QTY 0, setting a job name makes LAN_QTY 8, and
                    // clearing it to null sets 0. If LAN_QTY was already 3, it is kept either way.
                    if (LAN_QTY.ToInt32(0) == 0) // si la quantité pour la phase n'a pas été affecté je change
                    {

                        if (value == System.DBNull.Value || value == null)
                            this["LAN_QTY"] = 0;
                        else
                            this["LAN_QTY"] = this["PLAN"];

                        // Raised by name because LAN_QTY is written through the indexer here
                        // rather than through its own setter.
                        NotifyPropertyChanged("LAN_QTY");
                    }
                }
            }
        }
        public object FAS_NAM
        {
            get { return this["FAS_NAM"]; }
            set {
                // Only FAS_NAM_T is written, and no change notification is raised.
                if (!object.Equals(this["FAS_NAM_T"], value))
                {
                    this["FAS_NAM_T"] = value;
                }
            }
        }
        public object LAN_QTY
        {
            get { return this["LAN_QTY"]; }
            set {
                // The equality check keeps an unchanged value from raising a notification.
                if (!object.Equals(this["LAN_QTY"], value))
                {
                    this["LAN_QTY"] = value;
                    NotifyPropertyChanged("LAN_QTY");
                }
            }
        }
        public object PCE_PDS
        {
            get {
                // Weight times quantity. For example, PCEWEIGHT 2.5 and LAN_QTY 4 give 10.0; if
                // either is null or DBNull, the result is DBNull.
                if (this["PCEWEIGHT"] != System.DBNull.Value
                    && this["PCEWEIGHT"] != null && this["LAN_QTY"] != System.DBNull.Value
                    && this["LAN_QTY"] != null)
                {
                    return System.Convert.ToDouble(this["PCEWEIGHT"]) * System.Convert.ToDouble(this["LAN_QTY"]);
                }
                else
                    return System.DBNull.Value;
            }
        }
        public object PCE_PDS_ELEMENT
        {
            get { return this["PCEWEIGHT"]; }
        }

        public object DWG_ID
        {
            get { return this["DWG_ID"]; }
        }

        public object ASS_ID
        {
            get { return this["ASS_ID"]; }
        }

        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
        }
        public object DESCRIPTION
        {
            get { return this["DESCRIPTION"]; }
            // Reads DESCRIPTION but writes DWG_DES.
            set { this["DWG_DES"] = value; }
        }
        public object PRF_NAM
        {
            get {
                return (DataRow.Table.Columns.Contains("PRF_NAM"))
                    ? this["PRF_NAM"]
                    : System.DBNull.Value;
            }
        }
        public object ASS_TYP
        {
            get {
                return (DataRow.Table.Columns.Contains("ASS_TYP"))
                    ? this["ASS_TYP"]
                    : System.DBNull.Value;
            }
        }
        public object ASS_ENC
        {
            get
            {
                return (DataRow.Table.Columns.Contains("ASS_ENC"))
                    ? this["ASS_ENC"]
                    : System.DBNull.Value;
            }
        }

        public object PCE_CMT1
        {
            get
            {
                return (DataRow.Table.Columns.Contains("PCE_CMT1"))
                    ? this["PCE_CMT1"]
                    : System.DBNull.Value;
            }
        }
        public object PCE_CMT2
        {
            get
            {
                return (DataRow.Table.Columns.Contains("PCE_CMT2"))
                    ? this["PCE_CMT2"]
                    : System.DBNull.Value;
            }
        }
        public object PCE_CMT3
        {
            get
            {
                return (DataRow.Table.Columns.Contains("PCE_CMT3"))
                    ? this["PCE_CMT3"]
                    : System.DBNull.Value;
            }
        }

        public object ASS_CMT3
        {
            get
            {
                return (DataRow.Table.Columns.Contains("ASS_CMT3"))
                    ? this["ASS_CMT3"]
                    : System.DBNull.Value;
            }
        }
        public object ASS_LEN
        {
            get
            {
                return (DataRow.Table.Columns.Contains("ASS_LEN"))
                    ? this["ASS_LEN"]
                    : System.DBNull.Value;
            }
        }
        public object ASS_WDT
        {
            get
            {
                return (DataRow.Table.Columns.Contains("ASS_WDT"))
                    ? this["ASS_WDT"]
                    : System.DBNull.Value;
            }
        }
        public object ASS_DEPTH
        {
            get
            {
                return (DataRow.Table.Columns.Contains("ASS_DEPTH"))
                    ? this["ASS_DEPTH"]
                    : System.DBNull.Value;
            }
        }
        public object ASS_CAT_NAM
        {
            get {
                return (DataRow.Table.Columns.Contains("ASS_CAT_NAM"))
                    ? this["ASS_CAT_NAM"]
                    : System.DBNull.Value;
            }
        }
        public object MAT_NAM
        {
            get {
                return (DataRow.Table.Columns.Contains("MAT_NAM"))
                    ? this["MAT_NAM"]
                    : System.DBNull.Value;
            }
        }
        public object TRT_NOM
        {
            get
            {
                return (DataRow.Table.Columns.Contains("TRT_NOM"))
                    ? this["TRT_NOM"]
                    : System.DBNull.Value;
            }
        }
        public object PNT_NOM
        {
            get {
                return (DataRow.Table.Columns.Contains("PNT_NOM"))
                    ? this["PNT_NOM"]
                    : System.DBNull.Value;
            }
        }
        #endregion
        #region Constructor
        public PhaseView_Row(DataRow dtRow)
            : base(dtRow)
        { }

        public PhaseView_Row(DataTable dt)
            : base(dt)
        { }
        #endregion
        #region Method
        /// <summary>
        /// Left empty, so this row type supplies no defaults of its own.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion

        #region SolveVanDataErrorInfo Members
        string IDataErrorInfo.Error
        {
            get
            {
                // Example: PLAN 5 and LAN_QTY 6 return the translated message, while LAN_QTY 5 or
                // less returns null. Both sides use 0 as fallback.
                if (LAN_QTY.ToInt32(0) > QTY.ToInt32(0))
                    return Core.Base.Traduction.TradWord("la quantité affecté doit être inférieur où égal à la quantité prise dans le DIFFCALC"); 
                else
                    return null;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            // No column-level errors are reported; the check exists only in Error and HasError.
            get { return null; }
        }
        public bool AllowSavingIfError
        {
            // Returns true whatever HasError says.
            get { return true; }
        }

        public bool HasError
        {
            get
            {
                // Uses the same comparison as Error, so the two always agree for a given row.
                return LAN_QTY.ToInt32(0) > QTY.ToInt32(0);
            }
        }

        
        #endregion
    }
}

/*
 * Exposes one row of a bar export view as named properties that read and write its data columns
 * through the base Row. It also supplies the editing rules a bound grid asks for: which columns
 * are read-only, which are mandatory and which carry validation errors. Storage and location come
 * from an attached InputValues object when one is set, and from the row otherwise. Validation
 * depends on the row's workstation: when the owning BarViewTable's WsParamTable gives CHK_OVERLAP
 * = 2 for WS_ID_PCS, an empty NST_CST raises an error on PCS_ID and BAR_IDT becomes mandatory.
 * ErrorText, HasError and AllowSavingIfError all derive from that single PCS_ID check.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.WA.Handling.PathSelector;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm;



namespace Jalvavel.Interfaces.WA.Handling.Export
{
    /// <summary>
    /// Values come back untyped as object, and the code below compares WS_ID_PCS against
    /// DBNull.Value, so missing column values surface as DBNull rather than null.
    /// </summary>
    [DebuggerDisplay("MEF_ID={this.MEF_ID}, BDL_ID={this.BDL_ID}, BAR_IDT={this.BAR_IDT}, BAR_ID={this.BAR_ID}, PCS_ID={this.PCS_ID}")]
    public class BarViewRow : Row, IReadOnlyPropertyObject, ISortGroup, SolveVanDataErrorInfo, IDataErrorInfo, IMandatoryPropertyObject
    {
        public object MEF_ID {
            get
            {
                return base.GetPropertyValue("MEF_ID");
            }
        }
        public object BDL_ID {
            get
            {
                return base.GetPropertyValue("BDL_ID");
            }
        }

        public object BDL_ORD {
            get
            {
                return base.GetPropertyValue("BDL_ORD");
            }
        }

        public object LOT_ORD {
            get
            {
                return base.GetPropertyValue("LOT_ORD");
            }
        }

        public object NES_BON {
            get
            {
                return base.GetPropertyValue("NES_BON");
            }
        }

        public object BAR_ID {
            get
            {
                return base.GetPropertyValue("BAR_ID");
            }
        }

        public object BAR_IDT {
            get
            {
                return base.GetPropertyValue("BAR_IDT");
            }
        }

        public object PRF_NAM {
            get
            {
                return base.GetPropertyValue("PRF_NAM");
            }
        }

        public object MAT_NAM {
            get
            {
                return base.GetPropertyValue("MAT_NAM");
            }
        }

        public object TRT_NOM {
            get
            {
                return base.GetPropertyValue("TRT_NOM");
            }
        }

        public object PNT_NOM {
            get
            {
                return base.GetPropertyValue("PNT_NOM");
            }
        }


        /// <summary>
        /// NST_CST is the value the PCS_ID validation tests for emptiness, so writing it through
        /// this setter can clear or raise that error.
        /// </summary>
        public object NST_CST {
            get
            {
                return base.GetPropertyValue("NST_CST");
            }
            set
            {
                base.SetPropertyValue(value, "NST_CST");
            }
        }

        /// <summary>
        /// A non-null InputValues overrides the stored column; setting InputValues back to null
        /// makes this read the NST_STR column again.
        /// </summary>
        public object NST_STR {
            get
            {
                if (this.InputValues != null)
                    return this.InputValues.Storage;
                return base.GetPropertyValue("NST_STR");
            }
        }

        /// <summary>
        /// Same override rule as NST_STR, using InputValues.Location instead of the NST_LOC column.
        /// </summary>
        public object NST_LOC {
            get
            {
                if (this.InputValues != null)
                    return this.InputValues.Location;
                return base.GetPropertyValue("NST_LOC");
            }
        }

        public object BAR_QTY {
            get
            {
                return base.GetPropertyValue("BAR_QTY");
            }
        }

        public object NST_LEN {
            get
            {
                return base.GetPropertyValue("NST_LEN");
            }
            // Writes BAR_LEN rather than NST_LEN, and moves NST_CST_CHU by the change in length:
            // new NST_CST_CHU = BAR_CHU - current BAR_LEN + value.
            set
            {
                double double1 = base.GetPropertyValue("BAR_LEN").ToDouble(0);
                double double2 = value.ToDouble(0);
                // Example: with BAR_CHU 500, BAR_LEN 6000 and value 5800, this gives 500 - 6000 +
                // 5800 = 300, so NST_CST_CHU becomes 300 and BAR_LEN becomes 5800; a value of 5400
                // gives -100 and nothing is written.
                double num2 = this.BAR_CHU.ToDouble(0) - double1 + double2;
                // An unchanged length writes nothing, so NST_CST_CHU is not recomputed.
                if (double2 == double1)
                    return;
                // A zero or negative result drops the edit without any message; the negated
                // comparison also drops a NaN result, since NaN > 0 is false.
                if (!(num2 > 0.0))
                    return;
                // Both columns are written together, and only after both checks have passed.
                base.SetPropertyValue(num2, "NST_CST_CHU");
                base.SetPropertyValue(value, "BAR_LEN");
            }
        }

        public object NST_WDT {
            get
            {
                return base.GetPropertyValue("NST_WDT");
            }
        }

        public object BAR_CHU {
            get
            {
                return base.GetPropertyValue("BAR_CHU");
            }
        }

        public object WS_ID_PCS {
            get
            {
                return base.GetPropertyValue("WS_ID_PCS");
            }
        }

        public object WS_NAM
        {
            get
            {
                return base.GetPropertyValue("WS_NAM");
            }
        }
        public object WS_NAM_NEXT {
            get
            {
                return base.GetPropertyValue("WS_NAM_NEXT");
            }
        }
        public object PCS_ID {
            get
            {
                return base.GetPropertyValue("PCS_ID");
            }
        }

        /// <summary>
        /// Assigned from outside the row; while non-null it supplies the NST_STR and NST_LOC
        /// values.
        /// </summary>
        private Jalvavel.Processes.Base.Link.InputValues inputValues;
        public Jalvavel.Processes.Base.Link.InputValues InputValues
        {
            get
            {
                return this.inputValues;
            }
            set
            {
                this.inputValues = value;
            }
        }
        /// <summary>
        /// Stays -1 until a group is assigned through SortGroup.
        /// </summary>
        private int sortGroup = -1;
        

        public BarViewRow(DataRow dtRow) : base(dtRow)
        {
        }

        public BarViewRow(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Only MEF_ID and BDL_ID are editable; every other name, including an unknown name or
        /// null, is reported read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            if(PropertyName != "MEF_ID")
            {
                if(PropertyName != "BDL_ID")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rows in this view can never be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        public int SortGroup {
            get
            {
                return this.sortGroup;
            }
            set
            {
                this.sortGroup = value;
            }
        }

        string IDataErrorInfo.Error
        {
            get
            {
                return ErrorText;
            }
        }
        /// <summary>
        /// Builds a message headed by the translated BAR_IDT label, and returns null instead of the
        /// bare header when no check failed, so callers can test the result for null or empty.
        /// </summary>
        private string ErrorText {
            get
            {
                string result = string.Format("{0}{1}", Traduction.TradWord("BAR_IDT"), Environment.NewLine);
                int count = 0;
                string prop;
                // Checks PCS_ID. The indexer returns null for every column other than PCS_ID.
                prop = (this as IDataErrorInfo)["PCS_ID"];
                if (prop != null)
                {
                    result += string.Format("{0}{1}", ValvoNia.Base.Traduction.TradWord("ErrorMessage"),
                                                Environment.NewLine);
                    count++;

                }
                if (count > 0)
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Only PCS_ID is validated, and its rule is driven by the workstation in WS_ID_PCS rather
        /// than by the PCS_ID value itself.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                var plmTable = base.Table as BarViewTable;

                if (columnName == "PCS_ID")
                {
                    object value = WS_ID_PCS;
                    {
                        // A row with no workstation has no rule and therefore no error.
                        if (value == DBNull.Value)
                            return null;
                        // CHK_OVERLAP is read for this row's workstation id, and only the value 2
                        // enables the check; without a WsParamTable there is no check at all.
                        if (plmTable.WsParamTable != null && plmTable.WsParamTable.GetParameterValue(value.ToInt32(0), "CHK_OVERLAP", 0).ToInt32(0)==2)
                        {
                            // DBNull prints as an empty string, so both a DBNull NST_CST and empty
                            // text count as missing.
                            if (string.IsNullOrEmpty(NST_CST.ToString()))
                                return Traduction.TradWord("ParameterErrorExportedCod");
                        }

                    }
                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Saving is allowed exactly when the PCS_ID check passes, which matches ErrorText
        /// returning null.
        /// </summary>
        public bool AllowSavingIfError
        {
            get
            {
                string result = ((IDataErrorInfo)this)["PCS_ID"];
                return result == null;
            }
        }

        /// <summary>
        /// Goes through IDataErrorInfo.Error, which returns ErrorText, so here it gives the same
        /// result as HasErrorIgnoreRowState.
        /// </summary>
        public bool HasError
        {
            get
            {
                return !string.IsNullOrEmpty(((IDataErrorInfo)this).Error);
            }
        }

        public bool HasErrorIgnoreRowState
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorText);
            }
        }

        /// <summary>
        /// BAR_IDT becomes mandatory under the same workstation condition (CHK_OVERLAP = 2) that
        /// makes an empty NST_CST an error; every other column, and any row without a workstation,
        /// is optional.
        /// </summary>
        public bool IsMandatoryField(string columnName)
        {
            
            if(columnName == "BAR_IDT")
            {
                var plmTable = base.Table as BarViewTable;

                
                object value = WS_ID_PCS;
                {
                    if (value == DBNull.Value)
                        return false;
                    if (plmTable.WsParamTable != null && plmTable.WsParamTable.GetParameterValue(value.ToInt32(0), "CHK_OVERLAP", 0).ToInt32(0)==2)
                    {
                        return true;
                    }

                }
            }
            return false;
        }
    }
}

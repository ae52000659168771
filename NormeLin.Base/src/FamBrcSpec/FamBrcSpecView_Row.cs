/*
 * Wraps a row of a family-branch specification view as an editable parameter with getters, a tree
 * of sub-parameters and an enabled flag. Reading Val returns LocalValueObject according to the Typ
 * code. Writing Val runs UpdateValue, which may first replace this row with a copy that carries
 * the backup selection. It then pushes the value to deeper-level rows of the same branch and
 * specification, and finally works out which sub-parameters stay enabled. Enabling cascades down
 * the SubParameter tree: a child is enabled only when its parent is enabled and its
 * FAM_SPEC_RAT_VAL matches the parent's value.
 */
namespace NormeLin.Base.FamBrcSpec
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Collections;
    using NormeLin.Base.Filter;
    using NormeLin.Base.Properties;
    using System;
    using System.Data;

    public class FamBrcSpecView_Row : Row, SOLVEVAN_PropertyRow<FamBrcSpecView_Row>
    {
        /// <summary>
        /// Filled by AddChildRow; the enabled state of each child is set by this row in
        /// EnabledToSubItems.
        /// </summary>
        private SortableBindingList<FamBrcSpecView_Row> _SubParam = new SortableBindingList<FamBrcSpecView_Row>();
        private bool _Enabled = true;

        public FamBrcSpecView_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public FamBrcSpecView_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
        }

        #region props
        public object FAM_BRC_ID
        {
            get { return this["FAM_BRC_ID"]; }
            set { this["FAM_BRC_ID"] = value; }
        }
        public object FAM_SPEC_ID
        {
            get { return this["FAM_SPEC_ID"]; }
            set { this["FAM_SPEC_ID"] = value; }
        }
        /// <summary>
        /// Read-only here; UpdateValue uses it as the branch key when it propagates values.
        /// </summary>
        public object FAM_BRC_TID
        {
            get { return this["FAM_BRC_TID"]; }
        }
        public object FAM_BRC_NIV
        {
            get { return this["FAM_BRC_NIV"]; }
            set { this["FAM_BRC_NIV"] = value; }
        }
        public object FAM_SPEC_N
        {
            get { return this["FAM_SPEC_N"]; }
            set { this["FAM_SPEC_N"] = value; }
        }
        public object FAM_SPEC_D
        {
            get { return this["FAM_SPEC_D"]; }
            set { this["FAM_SPEC_D"] = value; }
        }
        public object FAM_SPEC_C
        {
            get { return this["FAM_SPEC_C"]; }
            set { this["FAM_SPEC_C"] = value; }
        }
        public object FAM_SPEC_X
        {
            get { return this["FAM_SPEC_X"]; }
            set { this["FAM_SPEC_X"] = value; }
        }
        public object ENUM_ID
        {
            get { return this["ENUM_ID"]; }
        }
        public object FAM_SPEC_RAT_NAM
        {
            get { return this["FAM_SPEC_RAT_NAM"]; }
        }
        public object FAM_SPEC_RAT_VAL
        {
            get { return this["FAM_SPEC_RAT_VAL"]; }
        }
        #endregion

        #region get
        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // Acts only on a real change, so assigning the current value does not cascade. The
                // children are updated before the flag is stored, and the Enabled setter of each
                // child recurses into its own children.
                if (_Enabled != Convert.ToBoolean(value))
                {
                    EnabledToSubItems(Convert.ToBoolean(value));
                    _Enabled = Convert.ToBoolean(value);
                }
            }
        }
        /// <summary>
        /// FAM_BRC_SPEC_ORD
        /// </summary>
        public int Ord
        {
            get { return this["FAM_BRC_SPEC_ORD"].ToInt32(0); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_NAM
        /// </summary>
        public string Nam
        {
            get { return this["FAM_BRC_SPEC_NAM"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_DES
        /// </summary>
        public string Des
        {
            get { return this["FAM_BRC_SPEC_DES"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_CMT
        /// </summary>
        public string Cmt
        {
            get { return this["FAM_BRC_SPEC_CMT"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_CAT
        /// </summary>
        public string Cat
        {
            get { return this["FAM_BRC_SPEC_CAT"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_DIM
        /// </summary>
        public object Dim
        {
            get { return this["FAM_BRC_SPEC_DIM"]; }
        }
        /// <summary>
        /// FAM_BRC_SPEC_TYP
        /// </summary>
        public string Typ
        {
            get { return this["FAM_BRC_SPEC_TYP"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_VAL_TBL
        /// </summary>
        public string Tbl
        {
            get { return this["FAM_BRC_SPEC_VAL_TBL"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_VAL_CHP_NAM
        /// </summary>
        public string Chp
        {
            get { return this["FAM_BRC_SPEC_VAL_CHP_NAM"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_VAL_CHP_NAM_AFF_MASK_CPY
        /// </summary>
        public string ChpAff
        {
            get { return this["FAM_BRC_SPEC_VAL_CHP_NAM_AFF_MASK_CPY"].ToString(); }
        }
        private ParamEnum m_pEnum;
        public ParamEnum ParamEnum
        {
            get { return m_pEnum; }
        }
        public SortableBindingList<FamBrcSpecView_Row> SubParameter
        {
            get { return _SubParam; }
        }
        /// <summary>
        /// A family branch specification carries no table request; its values come from Tbl.
        /// </summary>
        public string TableRequest => null;
        /// <summary>
        /// Information
        /// </summary>
        public string ValidationRequest
        {
            get { return this["SP_VALIDATION_INFORMATION"].ToString(); }
        }
        /// <summary>
        /// FAM_BRC_SPEC_VAL
        /// </summary>
        public object Val
        {
            get
            {
                switch (this.Typ)
                {
                    case "E":
                    case "C":
                    case "P":
                    case "D":
                    case "F":
                    case "I":
                    case "X":
                    case "G":
                        // These type codes return the stored local value unchanged, with null
                        // turned into DBNull.
                        return this["LocalValueObject"] != null && this["LocalValueObject"] != DBNull.Value ? this["LocalValueObject"] : DBNull.Value;
                    case "B":
                        // Type B returns the local value as an integer, or DBNull when it is
                        // absent.
                        return this["LocalValueObject"] != null && this["LocalValueObject"] != DBNull.Value ? (object)this["LocalValueObject"].ToInt32(0) : DBNull.Value;
                    default:
                        return DBNull.Value;
                }
            }
            set { UpdateValue(value); }
        }
        private object m_object;
        /// <summary>
        /// Holds an untyped object linked to this row; UpdateValue points its FamBrcSpecColumn_Row
        /// property at a replacement row.
        /// </summary>
        public object LinkedNode
        {
            get { return m_object; }
            set { m_object = value; }
        }
        public bool IsLocalValue
        {
            get
            {
                // True when the current selection equals its backup, with both compared as
                // integers; UpdateValue treats the opposite case as the signal to copy the row.
                return this["FAM_SPEC_SEL_VAL_BACKUP"].ToInt32(0) == this["FAM_SPEC_SEL_VAL"].ToInt32(0);
            }
        }
        private int m_MinValue = 0;
        /// <summary>
        /// Both bounds read int fields that start at 0 and are exposed as double.
        /// </summary>
        public double MinValue
        {
            get { return m_MinValue; }
        }
        private int m_MaxValue = 0;
        public double MaxValue
        {
            get { return m_MaxValue; }
        }
        /// <summary>
        /// Fixed answers for this row type: no negatives, no auto-select, always visible and
        /// translated, and CpyId -1.
        /// </summary>
        public bool AllowNegatif
        {
            get { return false; }
        }
        public bool AutoSelectProfileAuto
        {
            get { return false; }
        }
        public bool Visible
        {
            get { return true; }
        }
        public bool Trad
        {
            get { return true; }
        }
        public int CpyId
        {
            get { return -1; }
        }
        #endregion

        #region

        /// <summary>
        /// Ajoute un sous parametre
        /// </summary>
        public void AddChildRow(FamBrcSpecView_Row childRow)
        {
            _SubParam.Add(childRow);
        }

        /// <summary>
        /// Ajoute une valeur d'enum
        /// </summary>
        public void AddEnumItem(ParamEnumItem eItem)
        {
            m_pEnum.Add(eItem);
        }

        private void EnabledToSubItems(bool bEnabled)
        {
            // Walks only the direct children; deeper levels are reached through the Enabled setter
            // of each child.
            for (int i = 0; i < this._SubParam.Count; i++)
            {
                // A disabled parent disables every child, whatever its value.
                if (!bEnabled)
                {
                    this._SubParam[i].Enabled = false;
                    continue;
                }
                // Compares trimmed strings. With a parent Val of "2 ", a child whose
                // FAM_SPEC_RAT_VAL is "2" is enabled and one with "3" is disabled. A DBNull Val
                // reads as an empty string, so then only blank child values match.
                if (this._SubParam[i].FAM_SPEC_RAT_VAL.ToString().Trim() == this.Val.ToString().Trim())
                {
                    this._SubParam[i].Enabled = true;
                    continue;
                }
                this._SubParam[i].Enabled = false;
            }         
        }

        public void UpdateValue(object oValue)
        {
            FamBrcSpecView_Row otherRow = null;

            //----------- warning hack ---
            if (this["FAM_SPEC_SEL_VAL_BACKUP"].ToInt32(0) != this["FAM_SPEC_SEL_VAL"].ToInt32(0))
            {

                // Runs only when the selection differs from its backup and the row belongs to a
                // table. The edit then goes to a new copy, which joins the table and takes this
                // row's place on the linked node, and this row is hidden.
                if (this.Table != null)
                {
                    // The copy is created against this row's table and filled from this row's
                    // DataRow; then its selection is reset to the backup value.
                    FamBrcSpecView_Row trow = new FamBrcSpecView_Row(this.Table.GetTable());
                    trow.UpdateWithDataRow(this.DataRow, true, null);
                    trow["FAM_SPEC_SEL_VAL"] = this["FAM_SPEC_SEL_VAL_BACKUP"].ToInt32(0);
                    (this.Table as FamBrcSpecView_Table).NewRow(trow);

                    // The linked object must expose a public FamBrcSpecColumn_Row property; if it
                    // does not, GetProperty returns null and the call throws a
                    // NullReferenceException.
                    if (this.m_object != null)
                        this.m_object.GetType().GetProperty("FamBrcSpecColumn_Row").SetValue(this.m_object, trow, null);

                    otherRow = trow;

                    (this.Table as FamBrcSpecView_Table).HideRow(this);
                }
            }
            // The branch id comes from this row, while the spec id and level come from otherRow,
            // which is the copy when one was made and this row otherwise.
            int tid = this.FAM_BRC_TID.ToInt32(0);
            otherRow = otherRow ?? this;
            int specid = otherRow.FAM_SPEC_ID.ToInt32(0);
            int niv = otherRow.FAM_BRC_NIV.ToInt32(0);

            if (this.Table != null)
            {
                FamBrcSpecView_Table table = this.Table as FamBrcSpecView_Table;
                for (int i = 0; i < table.Count; i++)
                {
                    // Only rows with the same FAM_BRC_TID and FAM_SPEC_ID at a deeper FAM_BRC_NIV
                    // receive the value. With niv 1, rows at levels 2 and 3 are updated, and rows
                    // at levels 0 and 1 are not.
                    if (table[i].FAM_BRC_TID.ToInt32(0) == tid && table[i].FAM_SPEC_ID.ToInt32(0) == specid && table[i].FAM_BRC_NIV.ToInt32(0) > niv)
                    {
                        Update(table[i], oValue);
                        // Each updated deeper row gets the branch TID as its FAM_BRC_ID, and its
                        // changes are accepted, so it holds the new value without being a pending
                        // change.
                        table[i]["FAM_BRC_ID"] = otherRow.FAM_BRC_TID.ToInt32(0);
                        table[i].DataRow.AcceptChanges();
                    }
                }
            }

            Update(otherRow, oValue);

            // Checks the children again against the new value and keeps the current enabled state;
            // this acts on this row's children even when the value went to the copy.
            EnabledToSubItems(_Enabled);
        }

        private void Update(FamBrcSpecView_Row row, object oValue)
        {
            switch (row.Typ)
            {
                case "E":
                case "C":
                case "P":
                case "D":
                case "X":
                case "G":
                    if (oValue != DBNull.Value && oValue != null)
                        row["FAM_BRC_SPEC_VAL"] = oValue.ToString().Trim();
                    else
                        row["FAM_BRC_SPEC_VAL"] = DBNull.Value;
                    break;
                case "F":
                    if (oValue != DBNull.Value && oValue != null)
                        row["FAM_SPEC_SEL_VAL"] = Convert.ToDouble(oValue);
                    else
                        row["FAM_SPEC_SEL_VAL"] = DBNull.Value;
                    break;
                case "B":
                case "I":
                    if (oValue != DBNull.Value && oValue != null)
                        row["FAM_SPEC_SEL_VAL"] = Convert.ToInt32(oValue);
                    else
                        row["FAM_SPEC_SEL_VAL"] = DBNull.Value;
                    break;
            }
        }

        #endregion
    }
}

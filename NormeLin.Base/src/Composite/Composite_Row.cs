/*
 * Wraps a data row and exposes its fields as untyped Object properties, each reading and writing
 * the base indexer under the field's name. Only the CMP_QTE setter does more: on a row attached to
 * a table, it hands the new quantity to the table's ProcessQtyChange and stores the quantity that
 * method returns. Through IReadOnlyPropertyObject, the row reports every field as read-only except
 * PRD_CODE once CMP_ID has a non-empty text, and it always allows deletion. SetDefaultValue sets
 * only PRD_ID.
 */
using System;
using System.Data;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Composite
{
    public class Composite_Row : Row, IReadOnlyPropertyObject 
    {

        /// <summary>
        /// Getters return whatever the indexer holds, and setters store the value as given, with no
        /// type check or conversion. The string passed to the indexer must match the field name in
        /// the underlying table.
        /// </summary>
        public Object PRD_ID
        {
            get
            {
                return this["PRD_ID"];
            }
            set
            {
                this["PRD_ID"] = value;
            }
        }

        public Object PRD_CODE
        {
            get
            {
                return this["PRD_CODE"];
            }
            set
            {
                this["PRD_CODE"] = value;
            }
        }

        public Object PRD_NAME
        {
            get
            {
                return this["PRD_NAME"];
            }
            set
            {
                this["PRD_NAME"] = value;
            }
        }

        public Object PRD_SPEC1
        {
            get
            {
                return this["PRD_SPEC1"];
            }
            set
            {
                this["PRD_SPEC1"] = value;
            }
        }

        public Object PRD_SPEC2
        {
            get
            {
                return this["PRD_SPEC2"];
            }
            set
            {
                this["PRD_SPEC2"] = value;
            }
        }

        public Object PRD_SPEC3
        {
            get
            {
                return this["PRD_SPEC3"];
            }
            set
            {
                this["PRD_SPEC3"] = value;
            }
        }

        public Object PRD_SPEC4
        {
            get
            {
                return this["PRD_SPEC4"];
            }
            set
            {
                this["PRD_SPEC4"] = value;
            }
        }

        public Object PRD_SPEC5
        {
            get
            {
                return this["PRD_SPEC5"];
            }
            set
            {
                this["PRD_SPEC5"] = value;
            }
        }

        public Object PRD_STATUS
        {
            get
            {
                return this["PRD_STATUS"];
            }
            set
            {
                this["PRD_STATUS"] = value;
            }
        }

        public Object CMP_REV_NUM
        {
            get
            {
                return this["CMP_REV_NUM"];
            }
            set
            {
                this["CMP_REV_NUM"] = value;
            }
        }

        public Object CMP_REV_NAM
        {
            get
            {
                return this["CMP_REV_NAM"];
            }
            set
            {
                this["CMP_REV_NAM"] = value;
            }
        }

        public Object CMP_REV_DAT
        {
            get
            {
                return this["CMP_REV_DAT"];
            }
            set
            {
                this["CMP_REV_DAT"] = value;
            }
        }

        public Object CMP_ID
        {
            get
            {
                return this["CMP_ID"];
            }
            set
            {
                this["CMP_ID"] = value;
            }
        }

        /// <summary>
        /// CMP_REV_START and CMP_REV_END carry the revision window that
        /// Component_Factory.GetByPidRev filters on; in that query, an end of null or 0 means no
        /// upper bound.
        /// </summary>
        public Object CMP_REV_START
        {
            get
            {
                return this["CMP_REV_START"];
            }
            set
            {
                this["CMP_REV_START"] = value;
            }
        }

        public Object CMP_REV_END
        {
            get
            {
                return this["CMP_REV_END"];
            }
            set
            {
                this["CMP_REV_END"] = value;
            }
        }

        public Object CMP_QTE
        {
            get
            {
                return this["CMP_QTE"];
            }
            set
            {
                
                // qty receives, through ref, the quantity decided by ProcessQtyChange.
                var qty = 0;
                // A row not yet in a table stores the value unchanged, with no integer conversion
                // and no table checks.
                if (base.Table == null)
                    this["CMP_QTE"] = value;
                else
                {
                    // An attached row must belong to a Composite_Table, since the as-cast yields
                    // null for any other table. The value goes through ToInt32 with argument 0.
                    // When ProcessQtyChange returns true, the field gets qty rather than the value
                    // passed; when it returns false, the field keeps its old value. For example,
                    // setting 5 when the method answers true with qty 3 stores 3.
                    if ((base.Table as Composite_Table).ProcessQtyChange(this, value.ToInt32(0), ref qty))
                        this["CMP_QTE"] = qty;
                }
            }
        }

        public Object CPR_ID
        {
            get
            {
                return this["CPR_ID"];
            }
            set
            {
                this["CPR_ID"] = value;
            }
        }

        public Object CPR_CODE
        {
            get
            {
                return this["CPR_CODE"];
            }
            set
            {
                this["CPR_CODE"] = value;
            }
        }

        public Object CPR_NAME
        {
            get
            {
                return this["CPR_NAME"];
            }
            set
            {
                this["CPR_NAME"] = value;
            }
        }

        public Object CPR_PRF_ID
        {
            get
            {
                return this["CPR_PRF_ID"];
            }
            set
            {
                this["CPR_PRF_ID"] = value;
            }
        }

        public Object CPR_SPEC1
        {
            get
            {
                return this["CPR_SPEC1"];
            }
            set
            {
                this["CPR_SPEC1"] = value;
            }
        }

        public Object CPR_SPEC2
        {
            get
            {
                return this["CPR_SPEC2"];
            }
            set
            {
                this["CPR_SPEC2"] = value;
            }
        }

        public Object CPR_SPEC3
        {
            get
            {
                return this["CPR_SPEC3"];
            }
            set
            {
                this["CPR_SPEC3"] = value;
            }
        }

        public Object CPR_SPEC4
        {
            get
            {
                return this["CPR_SPEC4"];
            }
            set
            {
                this["CPR_SPEC4"] = value;
            }
        }

        public Object CPR_SPEC5
        {
            get
            {
                return this["CPR_SPEC5"];
            }
            set
            {
                this["CPR_SPEC5"] = value;
            }
        }

        public Object CPR_STATUS
        {
            get
            {
                return this["CPR_STATUS"];
            }
            set
            {
                this["CPR_STATUS"] = value;
            }
        }

        /// <summary>
        /// Both constructors pass straight to the Row base, one with an existing DataRow and one
        /// with a DataTable.
        /// </summary>
        public Composite_Row(DataRow dtRow) : base(dtRow) { }
        public Composite_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Only PRD_ID is given a default, 0; every other field keeps what the base row starts
        /// with.
        /// </summary>
        public override void SetDefaultValue()
        {
            PRD_ID = 0;
        }

        /// <summary>
        /// Every name starts as read-only, and PRD_CODE is the one exception, editable when
        /// CMP_ID's text is not empty. A CMP_ID of 12 gives "12", so PRD_CODE is editable. If the
        /// indexer returns DBNull.Value, its ToString is empty, and PRD_CODE stays read-only.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string sChampName)
        {
            bool result = true;
            if (sChampName == "PRD_CODE" && CMP_ID.ToString() != "")
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Deletion is allowed for every row, with no check on its fields.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return true;
        }

    }
}

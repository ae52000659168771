/*
 * Typed wrapper over one REVISION data row. Each property reads or writes the column whose name is
 * the matching Key value, as an untyped Object. Through IReadOnlyPropertyObject, every property
 * except CRE_DAT reports as read-only, and no row may be deleted.
 */
using System;
using System.Data;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Revision
{
    public class Revision_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// The getter and setter pass values through the row indexer under the key's name, so no
        /// conversion or validation takes place here.
        /// </summary>
        public Object COM_ID
        {
            get { return this[Revision_Table.Key.COM_ID.ToString()]; }
            set { this[Revision_Table.Key.COM_ID.ToString()] = value; }
        }
        public Object REV_NUM
        {
            get { return this[Revision_Table.Key.REV_NUM.ToString()]; }
            set { this[Revision_Table.Key.REV_NUM.ToString()] = value; }
        }
        public Object REV_DAT
        {
            get { return this[Revision_Table.Key.REV_DAT.ToString()]; }
            set { this[Revision_Table.Key.REV_DAT.ToString()] = value; }
        }
        public Object REV_DES
        {
            get { return this[Revision_Table.Key.REV_DES.ToString()]; }
            set { this[Revision_Table.Key.REV_DES.ToString()] = value; }
        }
        public Object REV_WGH
        {
            get { return this[Revision_Table.Key.REV_WGH.ToString()]; }
            set { this[Revision_Table.Key.REV_WGH.ToString()] = value; }
        }
        public Object REV_SUR
        {
            get { return this[Revision_Table.Key.REV_SUR.ToString()]; }
            set { this[Revision_Table.Key.REV_SUR.ToString()] = value; }
        }

        public Revision_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public Revision_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. For example, "REV_DES" returns true, while
        /// "CRE_DAT" returns false and stays editable.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            if (PropertyName == Revision_Table.Key.CRE_DAT.ToString())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false for every row, whatever its contents.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }
}

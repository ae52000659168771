/*
 * Typed row for NESTBAR_TYPE whose properties read and write columns by name through the base Row
 * indexer and return values as object; new rows are stamped with the current company.
 */
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Base.Nestbar_Type
{
    public class Nestbar_Type_Row : Row
    {
        public object BAR_TYP_ID
        {
            get { return this["BAR_TYP_ID"]; }
            set { this["BAR_TYP_ID"] = value; }
        }
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }
        public object BAR_TYP_NAM
        {
            get { return this["BAR_TYP_NAM"]; }
            set { this["BAR_TYP_NAM"] = value; }
        }
        public object BAR_TYP_DES
        {
            get { return this["BAR_TYP_DES"]; }
            set { this["BAR_TYP_DES"] = value; }
        }
        
        #region CONSTRUCTORS
        public Nestbar_Type_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public Nestbar_Type_Row(DataTable dt) : base(dt)
        {
        }
        #endregion CONSTRUCTORS

        /// <summary>
        /// The base defaults run first and CPY_ID is set afterwards, so CurrentCompany.ID wins over
        /// any value the base put there.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();

            this.CPY_ID = CurrentCompany.ID;
        }
    }
}

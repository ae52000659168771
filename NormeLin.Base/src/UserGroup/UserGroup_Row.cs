/*
 * Wraps one user group record, exposing each column that the factory queries select as an untyped
 * property that reads and writes the base Row indexer by column name.
 */
namespace NormeLin.Base.UserGroup
{
    public class UserGroup_Row : Row
    {
        /// <summary>
        /// Only a getter is exposed, so the key cannot be assigned through this property; its name
        /// matches the id column that the table declares.
        /// </summary>
        public object UGR_ID
        {
            get
            {
                return this["UGR_ID"];
            }
        }
        /// <summary>
        /// Values come back as object, so callers must cast them, and the column names are checked
        /// by the indexer rather than the compiler.
        /// </summary>
        public object CPY_ID
        {
            get
            {
                return this["CPY_ID"];
            }
            set
            {
                this["CPY_ID"] = value;
            }
        }
        public object UGR_NAM
        {
            get
            {
                return this["UGR_NAM"];
            }
            set
            {
                this["UGR_NAM"] = value;
            }
        }
        public object UGR_ADM
        {
            get
            {
                return this["UGR_ADM"];
            }
            set
            {
                this["UGR_ADM"] = value;
            }
        }
        public object MFC_ID
        {
            get
            {
                return this["MFC_ID"];
            }
            set
            {
                this["MFC_ID"] = value;
            }
        }

        public object UGR_MAX_AMOUNT
        {
            get
            {
                return this["UGR_MAX_AMOUNT"];
            }
            set
            {
                this["UGR_MAX_AMOUNT"] = value;
            }
        }


        /// <summary>
        /// Both constructors pass their argument unchanged to Row.
        /// </summary>
        public UserGroup_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public UserGroup_Row(System.Data.DataTable dt) : base(dt) { }


        public override void SetDefaultValue() 
        {
            // The default writes the number 0 into the admin flag column and -1 into the project, which
            // means no project is linked.
            this["UGR_ADM"] = 0;
            MFC_ID = -1;
        }
    }
}

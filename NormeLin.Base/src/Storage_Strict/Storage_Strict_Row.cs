/*
 * Typed accessors over one STORAGE_STRICT data row. Each property reads or writes the column of
 * the same name as an untyped object, so callers convert values themselves.
 */
using System.Data;
namespace NormeLin.Base.Storage_Strict
{
    public class Storage_Strict_Row:Row
    {
        #region Colonnes de la table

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
        public object STS_STR_NAM
        {
            get
            {
                return this["STS_STR_NAM"];
            }
            set
            {
                this["STS_STR_NAM"] = value;
            }
        }

        public object STS_LOC_NAM
        {
            get
            {
                return this["STS_LOC_NAM"];
            }
            set
            {
                this["STS_LOC_NAM"] = value;
            }
        }

        /// <summary>
        /// STR_ID and LOC_ID get no default in SetDefaultValue, so they stay as the underlying row
        /// provides them until a caller sets them.
        /// </summary>
        public object STR_ID
        {
            get
            {
                return this["STR_ID"];
            }
            set
            {
                this["STR_ID"] = value;
            }
        }
        public object LOC_ID
        {
            get
            {
                return this["LOC_ID"];
            }
            set
            {
                this["LOC_ID"] = value;
            }
        }
        #endregion

        #region Constructeur

        /// <summary>
        /// Wraps an existing data row, whose current column values are read and written through the
        /// properties above.
        /// </summary>
        public Storage_Strict_Row(DataRow dtRow) : base(dtRow)
        {
        }

    

        public Storage_Strict_Row(DataTable dt) : base(dt)
        {
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Fills the three columns that Storage_Strict_Table uses as its key: the two names become
        /// empty strings and CPY_ID becomes -1. A new row therefore has no null key value before
        /// the caller sets real ones.
        /// </summary>
        public override void SetDefaultValue()
        {
            STS_STR_NAM = string.Empty;
            STS_LOC_NAM = string.Empty;
            CPY_ID = -1;
        }
        #endregion Public Methods
    }
}

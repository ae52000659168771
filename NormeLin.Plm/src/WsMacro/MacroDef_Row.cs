/*
 * Wraps a MACRO_DEF data row so that each column is read and written through a property, indexed
 * by the column-name constants of MacroDef_Table, with values left as untyped objects. Two boolean
 * flags live only on the wrapper instance, outside the column data.
 */
namespace NormeLin.Plm.WsMacro
{
    using System.Data;
    using NormeLin;
    using NormeLin.Plm.WsMacro;
    
    public class MacroDef_Row : Row
    {
        /// <summary>
        /// No setter: MACF_ID is the key column that MacroDef_Table declares with CreateKey.
        /// </summary>
        public object MACF_ID => this[MacroDef_Table.MACF_ID];

        public object MACF_GRP
        {
            get { return this[MacroDef_Table.MACF_GRP]; }
            set {this[MacroDef_Table.MACF_GRP] = value; }
        }

        public object MACF_NUM
        {
            get { return this[MacroDef_Table.MACF_NUM]; }
            set {this[MacroDef_Table.MACF_NUM] = value;}
        }

        public object MACF_NAM
        {
            get { return this[MacroDef_Table.MACF_NAM]; }
            set {this[MacroDef_Table.MACF_NAM] = value; }
        }

        public object MACF_POS_NUM
        {
            get { return this[MacroDef_Table.MACF_POS_NUM]; }
            set {this[MacroDef_Table.MACF_POS_NUM] = value;}
        }

        public MacroDef_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public MacroDef_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// These flags have no column behind them, so they are not saved with the row and start as
        /// false.
        /// </summary>
        private bool mbExistsInDatabase;
        public bool ExistsInDatabase
        {
            get => mbExistsInDatabase;
            set => mbExistsInDatabase = value;
        }

        private bool mbExistsInFile;
        public bool ExistsInFile
        {
            get => mbExistsInFile;
            set => mbExistsInFile = value;
        }
    }
}

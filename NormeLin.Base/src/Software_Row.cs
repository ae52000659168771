/*
 * Software_Row wraps one row of the SOFTWARE table. Each column is an untyped object property that
 * reads and writes through the base Row indexer, keyed by the column-name constants in
 * Software_Table.Description.Fields, so the row and the table share one set of names. The two
 * constructors hand either an existing DataRow or a DataTable to the base Row constructor.
 */
namespace NormeLin.Base {
    using System.Data;
    using System.Runtime.CompilerServices;

    public class Software_Row : Row {

        /// <summary>
        /// SFT_ID is the column Software_Table names as both its id field and its key.
        /// </summary>
        public object SFT_ID
        {
            get { return this[Software_Table.Description.Fields.SFT_ID]; }
            set { this[Software_Table.Description.Fields.SFT_ID] = value; }
        }

        /// <summary>
        /// Every property is typed object, so callers must cast the value they read.
        /// </summary>
        public object SFT_LICENCE_COD
        {
            get { return this[Software_Table.Description.Fields.SFT_LICENCE_COD]; }
            set { this[Software_Table.Description.Fields.SFT_LICENCE_COD] = value; }
        }

        public object SFT_SOFT_NAM
        {
            get { return this[Software_Table.Description.Fields.SFT_SOFT_NAM]; }
            set { this[Software_Table.Description.Fields.SFT_SOFT_NAM] = value; }
        }

        public object SFT_EXE_VERSION
        {
            get { return this[Software_Table.Description.Fields.SFT_EXE_VERSION]; }
            set { this[Software_Table.Description.Fields.SFT_EXE_VERSION] = value; }
        }

        public object SFT_COMPUTER_NAM
        {
            get { return this[Software_Table.Description.Fields.SFT_COMPUTER_NAM]; }
            set { this[Software_Table.Description.Fields.SFT_COMPUTER_NAM] = value; }
        }

        public object SFT_END_DATE
        {
            get { return this[Software_Table.Description.Fields.SFT_END_DATE]; }
            set { this[Software_Table.Description.Fields.SFT_END_DATE] = value; }
        }

        public object SFT_NB_SEATS
        {
            get { return this[Software_Table.Description.Fields.SFT_NB_SEATS]; }
            set { this[Software_Table.Description.Fields.SFT_NB_SEATS] = value; }
        }

        public object SFT_INFOS
        {
            get { return this[Software_Table.Description.Fields.SFT_INFOS]; }
            set { this[Software_Table.Description.Fields.SFT_INFOS] = value; }
        }

        /// <summary>
        /// Wraps a row that already exists, such as one read back from a loaded table.
        /// </summary>
        public Software_Row(System.Data.DataRow dtRow)
            : base(dtRow) {
        }

        /// <summary>
        /// Builds the row against a DataTable instead of an existing DataRow.
        /// </summary>
        public Software_Row(System.Data.DataTable dt)
            : base(dt) {
        }

        /// <summary>
        /// The override has an empty body, so this class gives a new row no default values.
        /// </summary>
        public override void SetDefaultValue() {
        }
    }
}

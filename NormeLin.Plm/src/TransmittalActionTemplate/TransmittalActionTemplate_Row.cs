/*
 * Wraps one transmittal action template data row, with eight columns, each read and written
 * through the Row indexer as an untyped object under its own column name. Applying defaults runs
 * the base Row defaults first and then sets TAT_REQ_RESP to 0.
 */
using System.Data;
using NormeLin;
using ValvoNia.Base;

namespace NormeLin.Plm.TransmittalActionTemplate
{
    //hériter de row permet d'avoir la grande majorité des méthodes d'ouvertures de table
    public class TransmittalActionTemplate_Row : Row
    {
        #region Propriétés

        public object TAT_ID
        {
            get
            {
                return this["TAT_ID"];
            }
            set
            {
                this["TAT_ID"] = value;
            }
        }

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

        public object TAT_NAM
        {
            get
            {
                return this["TAT_NAM"];
            }
            set
            {
                this["TAT_NAM"] = value;
            }
        }

        public object TAT_DES
        {
            get
            {
                return this["TAT_DES"];
            }
            set
            {
                this["TAT_DES"] = value;
            }
        }

        public object TAT_REQ_RESP
        {
            get
            {
                return this["TAT_REQ_RESP"];
            }
            set
            {
                this["TAT_REQ_RESP"] = value;
            }
        }

        public object BST_ID_FROM
        {
            get
            {
                return this["BST_ID_FROM"];
            }
            set
            {
                this["BST_ID_FROM"] = value;
            }
        }

        public object BST_ID_OK
        {
            get
            {
                return this["BST_ID_OK"];
            }
            set
            {
                this["BST_ID_OK"] = value;
            }
        }

        public object BST_ID_KO
        {
            get
            {
                return this["BST_ID_KO"];
            }
            set
            {
                this["BST_ID_KO"] = value;
            }
        }

        #endregion

        #region Fonctions Publiques

        public override void SetDefaultValue()
        {
            // Base defaults run first so that the 0 written next for TAT_REQ_RESP is the value
            // left, whatever the base method sets.
            base.SetDefaultValue();
            this.TAT_REQ_RESP = 0;
        }

        /// <summary>
        /// Both constructors defer entirely to Row: this one wraps an existing DataRow, and the
        /// other is handed a DataTable.
        /// </summary>
        public TransmittalActionTemplate_Row(DataRow dtRow)
            : base(dtRow)
        {

        }

        public TransmittalActionTemplate_Row(DataTable dt)
            : base(dt)
        {

        }

        #endregion

    }
}

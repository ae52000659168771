/*
 * Wraps one record of FEEDBACK_FBK_ERROR as a Row, with one object property per column that
 * Feedback_Error_Table declares, plus PCS_ID. Each property reads and writes the Row indexer by
 * column name, so values come back untyped and may be DBNull. A row is built either around an
 * existing DataRow or for a DataTable; Feedback_Error_Table.OnAddingNew uses the DataTable form.
 */
using System.Data;
using static NormeLin.Plm.Feedback.Feedback_Error_Table;
using ValvoNia.Base;


namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// No SetDefaultValue override is declared here, so the call Feedback_Error_Table makes on each
    /// new row runs the Row version.
    /// </summary>
    public class Feedback_Error_Row : Row
    {

        #region Fields
        /// <summary>
        /// TABLE_ID holds FFE_ID, the column SetDescription makes the key and the sChampId. It
        /// needs no qualifier because no property shares its name.
        /// </summary>
        public object FFE_ID
        {
            get => base[TABLE_ID];
            set => base[TABLE_ID] = value;
        }
        /// <summary>
        /// The constant must be qualified with Feedback_Error_Table because, inside this class, the
        /// bare name CPY_ID binds to this property and not to the column-name string brought in by
        /// the using static directive.
        /// </summary>
        public object CPY_ID
        {
            // This class declares no indexer, so this[...] in the getters and base[...] in the
            // setters reach the same Row indexer.
            get => this[Feedback_Error_Table.CPY_ID];
            set => base[Feedback_Error_Table.CPY_ID] = value;
        }
        public object FFE_COM
        {
            get => this[Feedback_Error_Table.FFE_COM];
            set => base[Feedback_Error_Table.FFE_COM] = value;
        }
        public object FFE_DWG
        {
            get => this[Feedback_Error_Table.FFE_DWG];
            set => base[Feedback_Error_Table.FFE_DWG] = value;
        }
        public object FFE_RP
        {
            get => this[Feedback_Error_Table.FFE_RP];
            set => base[Feedback_Error_Table.FFE_RP] = value;
        }
        public object FFE_RS
        {
            get => this[Feedback_Error_Table.FFE_RS];
            set => base[Feedback_Error_Table.FFE_RS] = value;
        }
        public object FFE_PRF
        {
            get => this[Feedback_Error_Table.FFE_PRF];
            set => base[Feedback_Error_Table.FFE_PRF] = value;
        }
        public object FFE_MAT
        {
            get => this[Feedback_Error_Table.FFE_MAT];
            set => base[Feedback_Error_Table.FFE_MAT] = value;
        }
        public object FFE_TRT
        {
            get => this[Feedback_Error_Table.FFE_TRT];
            set => base[Feedback_Error_Table.FFE_TRT] = value;
        }
        public object FFE_CAT
        {
            get => this[Feedback_Error_Table.FFE_CAT];
            set => base[Feedback_Error_Table.FFE_CAT] = value;
        }
        public object FFE_LEN
        {
            get => this[Feedback_Error_Table.FFE_LEN];
            set => base[Feedback_Error_Table.FFE_LEN] = value;
        }
        public object FFE_WDT
        {
            get => this[Feedback_Error_Table.FFE_WDT];
            set => base[Feedback_Error_Table.FFE_WDT] = value;
        }
        public object FFE_THK
        {
            get => this[Feedback_Error_Table.FFE_THK];
            set => base[Feedback_Error_Table.FFE_THK] = value;
        }
        public object FFE_CNC
        {
            get => this[Feedback_Error_Table.FFE_CNC];
            set => base[Feedback_Error_Table.FFE_CNC] = value;
        }
        public object FFE_MEF
        {
            get => this[Feedback_Error_Table.FFE_MEF];
            set => base[Feedback_Error_Table.FFE_MEF] = value;
        }
        public object FFE_DAT_END
        {
            get => this[Feedback_Error_Table.FFE_DAT_END];
            set => base[Feedback_Error_Table.FFE_DAT_END] = value;
        }
        public object FFE_DUR
        {
            get => this[Feedback_Error_Table.FFE_DUR];
            set => base[Feedback_Error_Table.FFE_DUR] = value;
        }
        public object FFE_TYP
        {
            get => this[Feedback_Error_Table.FFE_TYP];
            set => base[Feedback_Error_Table.FFE_TYP] = value;
        }
        public object FFE_NEST
        {
            get => this[Feedback_Error_Table.FFE_NEST];
            set => base[Feedback_Error_Table.FFE_NEST] = value;
        }
        public object FFE_OPE
        {
            get => this[Feedback_Error_Table.FFE_OPE];
            set => base[Feedback_Error_Table.FFE_OPE] = value;
        }
        public object FFE_DES
        {
            get => this[Feedback_Error_Table.FFE_DES];
            set => base[Feedback_Error_Table.FFE_DES] = value;
        }
        public object FFE_CL
        {
            get => this[Feedback_Error_Table.FFE_CL];
            set => base[Feedback_Error_Table.FFE_CL] = value;
        }
        public object FFE_FO
        {
            get => this[Feedback_Error_Table.FFE_FO];
            set => base[Feedback_Error_Table.FFE_FO] = value;
        }
        /// <summary>
        /// FFE_QTY comes back as object, so callers convert it themselves and must check for DBNull
        /// first.
        /// </summary>
        public object FFE_QTY
        {
            get => this[Feedback_Error_Table.FFE_QTY];
            set => base[Feedback_Error_Table.FFE_QTY] = value;
        }
        public object FFE_CHU
        {
            get => this[Feedback_Error_Table.FFE_CHU];
            set => base[Feedback_Error_Table.FFE_CHU] = value;
        }
        public object FFE_BON
        {
            get => this[Feedback_Error_Table.FFE_BON];
            set => base[Feedback_Error_Table.FFE_BON] = value;
        }
        public object FFE_FLG
        {
            get => this[Feedback_Error_Table.FFE_FLG];
            set => base[Feedback_Error_Table.FFE_FLG] = value;
        }
        /// <summary>
        /// Like every other column property, FFE_GUID returns whatever the column stores, with no
        /// conversion to Guid.
        /// </summary>
        public object FFE_GUID
        {
            get => this[Feedback_Error_Table.FFE_GUID];
            set => base[Feedback_Error_Table.FFE_GUID] = value;
        }
        /// <summary>
        /// TA_PCSID is a Feedback_Error_Table constant that SetDescription does not pass to
        /// CreateColumn, so this property depends on the loaded data carrying a PCS_ID column.
        /// </summary>
        public object PCS_ID
        {
            get => this[TA_PCSID];
            set => base[TA_PCSID] = value;
        }

        #endregion Fields



        #region Constructors

        public Feedback_Error_Row(DataRow dtRow) : base(dtRow)
        {
        }
        /// <summary>
        /// Feedback_Error_Table.OnAddingNew calls this with GetTable() and then passes the result
        /// to NewRow.
        /// </summary>
        public Feedback_Error_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructors
    }
}

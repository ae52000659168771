/*
 * Wraps one bundle-tracking result row and exposes each column as an untyped property that reads
 * and writes the base Row indexer by column name. A row is built either around an existing DataRow
 * or as a new row of a DataTable, and both constructors hand the work to the Row base class.
 * Values come back as object, so callers convert them themselves.
 */
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Analysis.BundleTracking
{
    /// <summary>
    /// Shows the traceability column value when the row is inspected in the debugger.
    /// </summary>
    [DebuggerDisplay("FFI_TRA={this.FFI_TRA}")]
    public class BundleTracking_Row : Row
    {
        #region Attributs
        /// <summary>
        /// Each property uses its own name as the column key, so renaming a property without
        /// renaming the column breaks the mapping.
        /// </summary>
        public object FFC_ID { get { return this["FFC_ID"]; } set { this["FFC_ID"] = value; } }
        public object CHJ_ID { get { return this["CHJ_ID"]; } set { this["CHJ_ID"] = value; } }
        public object FFI_TRA { get { return this["FFI_TRA"]; } set { this["FFI_TRA"] = value; } }
        public object EMP_ID { get { return this["EMP_ID"]; } set { this["EMP_ID"] = value; } }
        public object COM_NAM { get { return this["COM_NAM"]; } set { this["COM_NAM"] = value; } }
        public object DWG_NAM { get { return this["DWG_NAM"]; } set { this["DWG_NAM"] = value; } }
        public object ASS_NAM { get { return this["ASS_NAM"]; } set { this["ASS_NAM"] = value; } }
        public object PCE_NAM { get { return this["PCE_NAM"]; } set { this["PCE_NAM"] = value; } }
        public object PRF_NAM { get { return this["PRF_NAM"]; } set { this["PRF_NAM"] = value; } }
        public object MAT_NAM { get { return this["MAT_NAM"]; } set { this["MAT_NAM"] = value; } }
        public object PCE_LEN { get { return this["PCE_LEN"]; } set { this["PCE_LEN"] = value; } }
        public object PCE_WDT { get { return this["PCE_WDT"]; } set { this["PCE_WDT"] = value; } }
        public object WS_NAM { get { return this["WS_NAM"]; } set { this["WS_NAM"] = value; } }
        public object FFC_DAT_FIN { get { return this["FFC_DAT_FIN"]; } set { this["FFC_DAT_FIN"] = value; } }
        public object EMP_NAME { get { return this["EMP_NAME"]; } set { this["EMP_NAME"] = value; } }
        public object ASS_ID { get { return this["ASS_ID"]; } set { this["ASS_ID"] = value; } }
        public object COM_ID { get { return this["COM_ID"]; } set { this["COM_ID"] = value; } }
        #endregion Fin Attributs
        #region Constructeurs

        /// <summary>
        /// Wraps a row that already exists, such as one returned by a query.
        /// </summary>
        public BundleTracking_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Creates the row against the given table's columns.
        /// </summary>
        public BundleTracking_Row(DataTable dt) : base(dt)
        {
        }
        #endregion Fin Constructeurs
        #region Méthodes
        /// <summary>
        /// Empty, so a new row gets no values set here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion Fin Méthodes
    }
}

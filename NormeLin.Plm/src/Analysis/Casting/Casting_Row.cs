/*
 * Wraps one casting row and exposes its columns as untyped properties read and written by column
 * name through the base Row indexer. It implements IReadOnlyPropertyObject by reporting every
 * property as editable and the object as never deletable. CastNumber and Description have getters
 * only.
 */
using System.Data;
using System.Windows.Forms;

namespace NormeLin.Plm.Analysis.Casting
{
    /// <summary>
    /// Shows name, supplier, certificate and heat number in the debugger.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("CST_NAM={this.CST_NAM}, CST_SUP={this.CST_SUP}, CST_CERTIF={this.CST_CERTIF}, CST_HEAT={this.CST_HEAT}")]
    public class Casting_Row : Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        #region Attributs
        /// <summary>
        /// The setter writes straight into the column of the same name, and the getter returns the
        /// raw value.
        /// </summary>
        public object CST_NAM { get { return this["CST_NAM"]; } set { this["CST_NAM"] = value; } }
        public object CST_SUP { get { return this["CST_SUP"]; } set { this["CST_SUP"] = value; } }
        public object CST_CERTIF { get { return this["CST_CERTIF"]; } set { this["CST_CERTIF"] = value; } }
        public object CST_HEAT { get { return this["CST_HEAT"]; } set { this["CST_HEAT"] = value; } }
        public object TRI_DOC_FLG { get { return this["TRI_DOC_FLG"]; } set { this["TRI_DOC_FLG"] = value; } }
        public object ITM_QTY { get { return this["ITM_QTY"]; } set { this["ITM_QTY"] = value; } }
        public object DOC_ID { get { return this["DOC_ID"]; } set { this["DOC_ID"] = value; } }
        // Another version's column names, which Jalvavel.Processes.Plm's GenerateReportAnalysisTraceability reads through nameof (chosen: each reads the column of its own name).
        public object CastNumber { get { return this["CastNumber"]; } }
        public object Description { get { return this["Description"]; } }
        #endregion Fin Attributs
        #region Constructeurs

        /// <summary>
        /// Wraps an existing DataRow; the other constructor builds a row against a table.
        /// </summary>
        public Casting_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Casting_Row(DataTable dt) : base(dt)
        {
        }
        #endregion Fin Constructeurs
        #region Méthodes


        /// <summary>
        /// Empty, so new rows get no default values here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion Fin Méthodes

        /// <summary>
        /// Returns false for any name, so no property is ever reported read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return false;
        }

        /// <summary>
        /// Returns false unconditionally, so callers asking this interface never get permission to
        /// delete.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }
}

/*
 * Wraps a DataRow holding a MAT_COD_ID and MAT_TYP_ID pair, with each column exposed as an untyped
 * object property that reads and writes through the base Row indexer.
 */
using System.Data;

namespace NormeLin.Base.Material_Cod_Typ
{
    [System.Diagnostics.DebuggerDisplay("MAT_COD_ID={this.MAT_COD_ID}, MAT_TYP_ID={this.MAT_TYP_ID}")]
    public class Material_Cod_Typ_Row : Row
    {
        public object MAT_COD_ID { get { return this["MAT_COD_ID"]; } set { this["MAT_COD_ID"] = value; } }
        public object MAT_TYP_ID { get { return this["MAT_TYP_ID"]; } set { this["MAT_TYP_ID"] = value; } }
        public Material_Cod_Typ_Row(DataRow dtRow) : base(dtRow) { }
        public Material_Cod_Typ_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// No defaults are set, so both columns start as the DataTable defines them.
        /// </summary>
        public override void SetDefaultValue(){}
    }
}

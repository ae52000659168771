/*
 * Wraps one MATERIAL_STRICT record, reading and writing the MAS_NAM and MAT_ID columns by name as
 * untyped objects; its SetDefaultValue assigns nothing.
 */
using System.Data;

namespace NormeLin.Base.Material_Strict
{
    public class Material_Strict_Row : Row
    {
        public object MAS_NAM
        {
            get { return this["MAS_NAM"]; }
            set { this["MAS_NAM"] = value; }
        }
        public object MAT_ID
        {
            get { return this["MAT_ID"]; }
            set { this["MAT_ID"] = value; }
        }

        public Material_Strict_Row(DataRow dtRow) : base(dtRow) { }
        public Material_Strict_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {

        }

    }
}

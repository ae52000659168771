/*
 * Wraps one MATERIAL_TYP data row and exposes each column as an untyped object through the base
 * indexer, with MAT_TYP_ID read-only and MAT_TYP_COD_TYP also available as an int. ToCam3D copies
 * the name, description and code type into a Cam3D MaterialType.
 */
#region

using System.Data;
using System.Diagnostics;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;

#endregion

namespace NormeLin.Base.Material_Typ
{
    [DebuggerDisplay("MAT_TYP_ID={this.MAT_TYP_ID}, MAT_TYP_NAM={this.MAT_TYP_NAM}, MAT_TYP_COD_TYP={this.MAT_TYP_COD_TYP}")]
    public class Material_Typ_Row : Row
    {
        #region MAT_TYP_ID

        public object MAT_TYP_ID => this["MAT_TYP_ID"];

        #endregion

        #region MAT_TYP_NAM

        public object MAT_TYP_NAM
        {
            get => this["MAT_TYP_NAM"];
            set => this["MAT_TYP_NAM"] = value;
        }

        #endregion

        #region MAT_TYP_DES

        public object MAT_TYP_DES
        {
            get => this["MAT_TYP_DES"];
            set => this["MAT_TYP_DES"] = value;
        }

        #endregion

        #region MAT_TYP_COD_TYP

        public object MAT_TYP_COD_TYP
        {
            get => this["MAT_TYP_COD_TYP"];
            set => this["MAT_TYP_COD_TYP"] = value;
        }

        /// <summary>
        /// Reads the column through ToInt32(0) and writes the int back into the same column that
        /// MAT_TYP_COD_TYP exposes.
        /// </summary>
        public int MAT_TYP_COD_TYP_int
        {
            get => this["MAT_TYP_COD_TYP"].ToInt32(0);
            set => this["MAT_TYP_COD_TYP"] = value;
        }

        #endregion

        public Material_Typ_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public Material_Typ_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            // New rows start as steel, stored as the enum's integer value.
            MAT_TYP_COD_TYP = (int)MaterialCodeType.Steel;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            // Type is the integer from MAT_TYP_COD_TYP_int cast to MaterialCodeType, the same enum
            // that SetDefaultValue writes from.
            return new MaterialType
            {
                Name = MAT_TYP_NAM.ToString(),
                Description = MAT_TYP_DES.ToString(),
                Type = ((MaterialCodeType)MAT_TYP_COD_TYP_int)
            };
        }
    }
}

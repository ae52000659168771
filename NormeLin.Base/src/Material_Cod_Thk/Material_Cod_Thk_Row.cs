/*
 * Wraps one data row of a material code to thickness link with typed accessors over its columns.
 * MCTH_ID, MAT_COD_ID and MCTH_THK come from material_cod_thk itself. MAT_COD_NAM and MAT_NAM
 * exist only in results of the joined queries in Material_Cod_Thk_Factory. Their accessors check
 * that the column exists: reads give DBNull.Value when it is missing, and writes are ignored.
 * MAT_ID is present only in the GetWithFirstMaterialByThickness result.
 */
using System.Data;

namespace NormeLin.Base.Material_Cod_Thk
{

    [System.Diagnostics.DebuggerDisplay("MAT_COD_ID={this.MAT_COD_ID}, MAT_COD_NAM={this.MAT_COD_NAM}, MCTH_THK={this.MCTH_THK}")]
    public class Material_Cod_Thk_Row : Row
    {



        public object MCTH_ID
        {
            get
            {
                return this["MCTH_ID"];
            }
            set
            {
                this["MCTH_ID"] = value;
            }
        }




        public object MAT_COD_ID
        {
            get
            {
                return this["MAT_COD_ID"];
            }
            set
            {
                this["MAT_COD_ID"] = value;
            }
        }

  


        public object MCTH_THK
        {
            get
            {
                return this["MCTH_THK"];
            }
            set
            {
                this["MCTH_THK"] = value;
            }
        }




        public object MAT_ID
        {
            get
            {
                return this["MAT_ID"];
            }
            set
            {
                this["MAT_ID"] = value;
            }
        }


        public object MAT_COD_NAM
        {
            get
            {
                if (ContainProperty("MAT_COD_NAM"))
                {
                    return this["MAT_COD_NAM"];
                }
                return System.DBNull.Value;
            }
            set
            {
                if (ContainProperty("MAT_COD_NAM"))
                {
                    this["MAT_COD_NAM"] = value;

                }
            }
        }


        public object MAT_NAM
        {
            get
            {
                if (ContainProperty("MAT_NAM"))
                {
                    return this["MAT_NAM"];
                }
                return System.DBNull.Value;
            }
            set
            {
                if (ContainProperty("MAT_NAM"))
                {
                    this["MAT_NAM"] = value;

                }
            }
        }



        public Material_Cod_Thk_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Material_Cod_Thk_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// New rows start with thickness 0.0; MAT_COD_ID and MCTH_ID are left for the caller or the
        /// database.
        /// </summary>
        public override void SetDefaultValue()
        {
            MCTH_THK = 0.0;
        }

    }

}

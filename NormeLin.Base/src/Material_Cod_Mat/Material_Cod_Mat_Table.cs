/*
 * Describes the MATERIAL_COD_MAT table to the generic Table base, giving its name, key and columns
 * in SetDescription and passing saving to Material_Cod_Mat_Factory.Save.
 */
namespace NormeLin.Base.Material_Cod_Mat
{
    public class Material_Cod_Mat_Table : Table<Material_Cod_Mat_Row>
    {
        public Material_Cod_Mat_Table(SP_DataTable dt) : base(dt)         {        }

        public Material_Cod_Mat_Table() {          }

        protected override void SetDescription()
        {
            nomTable = "MATERIAL_COD_MAT";
            // Both column names are passed together as the key columns, MAT_COD_ID first.
            CreateKey("MAT_COD_ID", "MAT_ID");
            CreateStandardColumn(null);
            CreateColumn();
        }
        
        protected override void GoFactorySave()
        {
            Material_Cod_Mat_Factory.Save(this);
        }

        public static class Description
        {
            /// <summary>
            /// Must stay equal to nomTable in SetDescription so that code using this constant names
            /// the same table.
            /// </summary>
            public const string Name = "MATERIAL_COD_MAT";

            public static class Fields
            {
                public const string MAT_COD_ID = "MAT_COD_ID";
                public const string MAT_ID = "MAT_ID";
            }
        }
    }
}

/*
 * Maps the MATERIAL_COD_TYP link table, whose rows pair a MAT_COD_ID with a MAT_TYP_ID.
 * SetDescription declares that pair as the composite key, and GoFactorySave sends saves to
 * Material_Cod_Typ_Factory.
 */
using NormeLin.Base.Messagerie;
using NormeLin.Base.Properties;

namespace NormeLin.Base.Material_Cod_Typ;
public class Material_Cod_Typ_Table : Table<Material_Cod_Typ_Row>
{
    public Material_Cod_Typ_Table(SP_DataTable dt) : base(dt)
    {
    }

    public Material_Cod_Typ_Table()
    {
    }

    #region Description

    public static class Description
    {
        public const string Name = "MATERIAL_COD_TYP";

        #region Nested type: Fields

        public static class Fields
        {
            public const string MAT_COD_ID = "MAT_COD_ID";
            public const string MAT_TYP_ID = "MAT_TYP_ID";
        }

        #endregion
    }

    #endregion


    protected override void SetDescription()
    {
        nomTable = "MATERIAL_COD_TYP";
        // No column names are passed here; both fields of Description.Fields are declared through
        // CreateKey below.
        CreateColumn();
        CreateKey("MAT_COD_ID", "MAT_TYP_ID");
        CreateAllStandardColumn();
    }


    protected override void GoFactorySave()
    {
        Material_Cod_Typ_Factory.Save(this);
    }
}

/*
 * Describes the MATERIAL_TYP table for the generic Table base. SetDescription names the table, its
 * three data columns, its key and its id field, and GoFactorySave sends saves to
 * Material_Typ_Factory.Save, which uses the adapter from the factory's last fetch.
 */
#region

using System.Runtime.CompilerServices;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Properties;

#endregion

namespace NormeLin.Base.Material_Typ;
public class Material_Typ_Table : Table<Material_Typ_Row>
{
    public Material_Typ_Table(SP_DataTable dt) : base(dt)
    {
    }

    public Material_Typ_Table()
    {
    }

    protected override void SetDescription()
    {
        nomTable = "MATERIAL_TYP";
        CreateColumn("MAT_TYP_NAM", "MAT_TYP_DES", "MAT_TYP_COD_TYP");
        CreateKey("MAT_TYP_ID");
        // sChampId names the id column separately from the key; Material_Cod_Typ_Table, whose key
        // has two columns, sets no such field.
        sChampId = "MAT_TYP_ID";

        CreateAllStandardColumn();
    }


    protected override void GoFactorySave()
    {
        Material_Typ_Factory.Save(this);
    }


    #region Description

    public static class Description
    {
        public const string Name = "MATERIAL_TYP";

        #region Nested type: Fields

        public static class Fields
        {
            public const string MAT_TYP_ID = "MAT_TYP_ID";
            public const string MAT_TYP_NAM = "MAT_TYP_NAM";
            public const string MAT_TYP_DES = "MAT_TYP_DES";
            public const string MAT_TYP_COD_TYP = "MAT_TYP_COD_TYP";
        }

        #endregion
    }

    #endregion
}

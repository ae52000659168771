/*
 * Holds a material type's name and description, fills them from a CCam or a Cam3D MaterialType,
 * and copies both onto a Material_Typ_Row.
 */
namespace Jalvavel.Processes.Plm.Import.Objects
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D.BaseData;
    using NormeLin.Base.Material_Typ;
    using System;

    public class Material_Type_Import : IEquatable<Material_Type_Import>
    {
        public string MAT_TYP_NAM { get; internal set; } = string.Empty;

        public string MAT_TYP_DES { get; internal set; } = string.Empty;


        public Material_Type_Import(string matNam)
        {
            MAT_TYP_NAM = matNam;
        }


        /// <summary>
        /// The CCam path sets the description to empty instead of reading a header value.
        /// </summary>
        public void SetWithCam(CCam cam)
        {
            MAT_TYP_DES = string.Empty;
        }

        public void SetWithCam3D(MaterialType materialType)
        {
            // The description is formatted with the same 31 and false arguments that are used for
            // material descriptions.
            MAT_TYP_DES = materialType.Description.FormatStringName(31, false);
        }

        public void SetInRow(Material_Typ_Row MaterialTyp_row)
        {
            MaterialTyp_row.MAT_TYP_NAM = MAT_TYP_NAM;
            MaterialTyp_row.MAT_TYP_DES = MAT_TYP_DES;
        }

        /// <summary>
        /// Equality uses the name alone, and the description is ignored.
        /// </summary>
        public bool Equals(Material_Type_Import mattypimp)
        {
            return MAT_TYP_NAM == mattypimp.MAT_TYP_NAM;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}

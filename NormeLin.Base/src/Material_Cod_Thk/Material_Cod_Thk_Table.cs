/*
 * Holds material_cod_thk rows in memory and lets callers find, add, rename and remove links by
 * material code id and thickness before saving. SetDescription declares the table name, columns
 * and MCTH_ID key, and GoFactorySave sends changes through Material_Cod_Thk_Factory.Save, which
 * uses the adapter of the most recent factory fetch. Thickness lookups here use exact equality,
 * unlike the tolerance used by the factory's GetByMatIds.
 */
using System.Data;
using System.Globalization;

namespace NormeLin.Base.Material_Cod_Thk
{
    public class Material_Cod_Thk_Table : Table<Material_Cod_Thk_Row>
    {

        public Material_Cod_Thk_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Material_Cod_Thk_Table() : base()
        {
  

        }

        /// <summary>
        /// Trouver la ligne selon l'Id du Material
        /// </summary>
        /// <param name="matCodId"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public Material_Cod_Thk_Row FindMatCodThk(int matCodId, double thickness)
        {
            // Returns a row only when exactly one row matches. For example, matCodId 4 and
            // thickness 2.5 give the filter "MAT_COD_ID = 4 AND MCTH_THK = 2.5". If that pair was
            // added twice, both rows match and null is returned.
            if (SelectDataRows($"MAT_COD_ID = {matCodId} AND MCTH_THK = {thickness.ToString(CultureInfo.InvariantCulture)}").Length == 1)
            {
                return SelectDataRows($"MAT_COD_ID = {matCodId} AND MCTH_THK = {thickness.ToString(CultureInfo.InvariantCulture)}")[0].ToSpRow<Material_Cod_Thk_Row>();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Ajout d'un lien MatCodThk
        /// </summary>
        /// <param name="matCodId"></param>
        /// <param name="thickness"></param>
        public void AddMatCodThk(int matCodId, double thickness)
        {
            // The row takes this table's layout. MCTH_ID stays unset, and no check is made for an
            // existing link with the same pair.
            Material_Cod_Thk_Row matThk = new Material_Cod_Thk_Row(GetTable());
            matThk.MAT_COD_ID = matCodId;
            matThk.MCTH_THK = thickness;
            NewRow(matThk);
        }

        /// <summary>
        /// Sets the name on every row of the material code. Nothing changes if the table has no
        /// MAT_COD_NAM column, because the row setter ignores it.
        /// </summary>
        public void SetName(int matCodId, string matCodNam)
        {
            System.Data.DataRow[] dtRows = SelectDataRows("MAT_COD_ID=" + matCodId.ToString());
            if (dtRows != null)
            {
                foreach (DataRow dr in dtRows)
                {
                    dr.ToSpRow<Material_Cod_Thk_Row>().MAT_COD_NAM = matCodNam;
                }
            }
        }

        /// <summary>
        /// Supprimer un lien MatCodThk
        /// </summary>
        /// <param name="matCodId"></param>
        /// <param name="thickness"></param>
        public void RemoveMatCodThk(int matCodId, double thickness)
        {
            // Removes nothing when the pair matches zero rows or more than one, as FindMatCodThk
            // then returns null.
            var matThk = FindMatCodThk(matCodId, thickness);
            if (matThk != null)
            {
                Remove(matThk);
            }
        }

        /// <summary>
        /// Supprimer tous les liens avec le MaterialCodeId
        /// </summary>
        /// <param name="matCodId"></param>
        public void RemoveMatCod(int matCodId)
        {

            // Removes every row of the material code, whatever its thickness.
            var bradavanDrMatThkToRemove = SelectDataRows("MAT_COD_ID=" + matCodId.ToString());
            if (bradavanDrMatThkToRemove != null)
            {
                foreach (var drMatThkToRemove in bradavanDrMatThkToRemove)
                {
                    Remove(drMatThkToRemove.ToSpRow<Material_Cod_Thk_Row>());
                }
            }


        }

        /// <summary>
        /// Supprimer tous les liens avec la Thickness
        /// </summary>
        /// <param name="thickness"></param>
        public void RemoveThickness(double thickness)
        {
            // The thickness is formatted with the invariant culture, so the filter always reads
            // it as a number.
            var bradavanDrMatThkToRemove = SelectDataRows("MCTH_THK=" + thickness.ToString(CultureInfo.InvariantCulture));
            // Matches this exact thickness across all material codes.
            if (bradavanDrMatThkToRemove != null)
            {
                foreach (var drMatThkToRemove in bradavanDrMatThkToRemove)
                {
                    Remove(drMatThkToRemove.ToSpRow<Material_Cod_Thk_Row>());
                }
            }
        }


        /// <summary>
        /// Sets the table name, declares the mat_cod_id and thickness columns and makes MCTH_ID
        /// both the key and the id field.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "material_cod_thk";
            CreateColumn("mat_cod_id", "MAT_COD_ID");
            CreateStandardColumn("mcth_thk", "Thickness:: ", "MCTH_THK", "Thickness");
            CreateKey("MCTH_ID");
            sChampId = "MCTH_ID";
  
        }


        /// <summary>
        /// Saving depends on the factory's shared adapter, so it should follow the fetch that
        /// produced this table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Material_Cod_Thk_Factory.Save(this);
        }
    }
}

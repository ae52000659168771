using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Logic.Objects.Nesting;
using System.ComponentModel;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Providers.Mappers.Nesting
{
    /// <summary>
    /// Provee métodos estáticos para transformar objetos de la capa de datos a objetos del dominio y
    /// viceversa
    /// </summary>
    [DesignerCategory("Code")]
    internal class PlateOffcutMapper
    {
        //============================================================================
        /// <summary>
        /// Transforma un fila del tipo PlateOffcut_Row en un objeto PlateOffcut, el id de parámetro debe
        /// especificar que la fila existe
        /// </summary>
        internal static PlateOffcut PlateOffcutRowToPlateOffcut(PlateOffcut_Row plateOffcutRow)
        {
            // Stays null when no row is given, so callers must check the result before use.
            PlateOffcut plateOffcut = null;

            if (plateOffcutRow != null)
            {
                // Reuses the logic object already linked to the row when MapperHelper provides
                // one, so the fields below overwrite its values.
                plateOffcut = MapperHelper.GetLogicObjectReference<PlateOffcut>(plateOffcutRow);

                // Width and length become 0 when the column is empty, while weight keeps null, so
                // an unknown weight is not read as zero.
                plateOffcut.Width = plateOffcutRow.PLO_WDT.ToDouble(0);
                plateOffcut.Name = plateOffcutRow.PLO_NAM.ToTrimNullable();
                plateOffcut.Weight = plateOffcutRow.PLO_PDS.ToDoubleNullable();
                plateOffcut.Id = plateOffcutRow.PLO_ID.ToInt32(0);
                plateOffcut.ProfileId = plateOffcutRow.PRF_ID.ToInt32(0);
                // Reusable is held as an integer flag, and an empty column maps to 0.
                plateOffcut.Reusable = plateOffcutRow.PLO_REUSABLE.ToInt32(0);
                plateOffcut.MaterialId = plateOffcutRow.MAT_ID.ToInt32(0);
                // Treatment is optional here, so an empty column stays null instead of becoming id
                // 0.
                plateOffcut.TreatmentId = plateOffcutRow.TRT_ID.ToInt32Nullable();
                plateOffcut.Length = plateOffcutRow.PLO_LEN.ToDouble(0);
                plateOffcut.TrackingNumber = plateOffcutRow.PLO_CST.ToTrimNullable();
            }

            return plateOffcut;
        }

        /// <summary>
        /// Transforma una tabla de tipo PlateOffcut_Table a una lista de objetos de tipo PlateOffcut
        /// </summary>
        internal static PlateOffcutList PlateOffcutTableToPlateOffcutsList(PlateOffcut_Table plateOffcutTable)
        {
            // A null table gives a null list, and an empty table gives an empty list; callers can
            // tell the two apart.
            PlateOffcutList plateOffcuts = null;

            if (plateOffcutTable != null)
            {
                plateOffcuts = new PlateOffcutList();

                if (plateOffcutTable.Count > 0)
                {
                    foreach (PlateOffcut_Row plateOffcutRow in plateOffcutTable)
                    {
                        // Every row is added as is, so the list keeps the order the table gives.
                        plateOffcuts.Add(PlateOffcutRowToPlateOffcut(plateOffcutRow));
                    }
                }
            }

            return plateOffcuts;
        }

        /// <summary>
        /// Transforma un objeto del dominio de tipo PlateOffcut en una fila PlateOffcut_Row
        /// </summary>
        internal static void PlateOffcutToPlateOffcutRow(IPlateOffcut plateOffcut, PlateOffcut_Row plateOffcutRow)
        {
            // Links the row back to the domain object so a later read of this row can return the
            // same instance.
            plateOffcutRow.LogicObject = plateOffcut;

            plateOffcutRow.PLO_WDT = plateOffcut.Width;
            plateOffcutRow.PLO_NAM = plateOffcut.Name;
            plateOffcutRow.PLO_PDS = plateOffcut.Weight;
            // The id is copied as well, so the row takes on whatever id the domain object holds,
            // including 0 for one not yet saved.
            plateOffcutRow.PLO_ID = plateOffcut.Id;
            plateOffcutRow.PRF_ID = plateOffcut.ProfileId;
            plateOffcutRow.PLO_REUSABLE = plateOffcut.Reusable;
            plateOffcutRow.MAT_ID = plateOffcut.MaterialId;
            plateOffcutRow.TRT_ID = plateOffcut.TreatmentId;
            plateOffcutRow.PLO_LEN = plateOffcut.Length;
            plateOffcutRow.PLO_CST = plateOffcut.TrackingNumber;
        }

        /// <summary>
        /// Transforma un objeto del dominio de tipo PlateOffcut en una fila nueva PlateOffcut_Row
        /// </summary>
        internal static PlateOffcut_Row PlateOffcutToNewPlateOffcutRow(IPlateOffcut plateOffcut,
            PlateOffcut_Table plateOffcutTable)
        {
            // The row is built on the table schema but is not added to the table here; the caller
            // has to add it.
            PlateOffcut_Row plateOffcutRow = new PlateOffcut_Row(plateOffcutTable.GetTable());
            PlateOffcutToPlateOffcutRow(plateOffcut, plateOffcutRow);

            return plateOffcutRow;
        }
    }
}

using ValvoNia.Base.Extensions;
using NormeLin.Base.Unit;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    /// <summary>
    /// Maps unit rows to Unit objects, following the same null rules as the tooling mapper.
    /// </summary>
    internal static class UnitMapper
    {
        /// <summary>
        /// Méthode converttissant un Unit_Row en Objet Unit
        /// </summary>
        /// <param name="unitRow">Unit_Row à convertir</param>
        /// <returns>Objet Unit issue de la Unit_Row</returns>
        internal static Jalvavel.Logic.Objects.Base.Unit UnitRowToUnit(Unit_Row unitRow)
        {
            Jalvavel.Logic.Objects.Base.Unit unit = null;
            if (unitRow != null)
            {
                unit = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Base.Unit>(unitRow);

                // The base, metric and system flags all default to false when absent, so a missing
                // value can never mark a unit as the base unit.
                unit.IsBaseUnit = unitRow.UNI_BASE_FLAG.ToBoolean(false);
                unit.Symbol = unitRow.UNI_SYMB.ToTrim();
                unit.Id = unitRow.UNI_ID.ToInt32(0);
                unit.IsMetricUnit = unitRow.UNI_MET_SYS_FLAG.ToBoolean(false);
                unit.Category = unitRow.UNI_CAT.ToTrim();
                // A missing coefficient becomes 0, so any conversion that multiplies by it gives 0
                // and any that divides by it gives infinity or NaN.
                unit.Coefficient = unitRow.UNI_COEF.ToDouble(0);
                unit.Name = unitRow.UNI_NAME.ToTrim();
                unit.IsSystemUnit = unitRow.UNI_SYS.ToBoolean(false);
            }
            return unit;
        }

        /// <summary>
        /// Methode convertissant une Unit_Table en liste d'objet Unit
        /// </summary>
        /// <param name="unitTable">Unit_Table à convertir</param>
        /// <returns>Liste d'objet Unit issue de la Unit_Table</returns>
        internal static List<Jalvavel.Logic.Objects.Base.Unit> UnitTableToUnitsList(Unit_Table unitTable)
        {
            List<Jalvavel.Logic.Objects.Base.Unit> units = null;
            if (unitTable != null)
            {
                // An empty table yields null, not an empty list.
                if (unitTable.Count > 0)
                {
                    units = new List<Jalvavel.Logic.Objects.Base.Unit>();

                    foreach (Unit_Row unitRow in unitTable)
                    {
                        // The list keeps the row order of the table.
                        units.Add(UnitRowToUnit(unitRow));
                    }
                }
            }

            return units;
        }
    }
}

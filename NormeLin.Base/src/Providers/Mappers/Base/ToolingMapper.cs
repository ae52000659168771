/*
 * Converts tooling data rows into ITooling logic objects. The row overload fills an instance
 * obtained from MapperHelper with converted column values, and the table overload applies it to
 * each row. A null row or table gives null, and an empty table also gives null rather than an
 * empty list.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Tooling;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;
using Core = ValvoNia;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class ToolingMapper
    {
        internal static ITooling ToPoco(this Tooling_Row toolingRow)
        {
            ITooling tooling = null;
            if (toolingRow != null)
            {
                tooling = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Base.Tooling>(toolingRow);

                // Missing identifiers default to 0, while PaintingId and TreatmentId below stay
                // nullable.
                tooling.CompanyId = toolingRow.CPY_ID.ToInt32(0);
                tooling.Description = toolingRow.TOL_DES.ToTrimNullable();
                tooling.Id = toolingRow.TOL_ID.ToInt32(0);
                tooling.IsStandard = toolingRow.TOL_STD.ToBoolean(false);
                // Rough is the default value passed for the TOL_COR conversion.
                tooling.Machining = toolingRow.TOL_COR.ToEnumType(Core.Base.Enums.Usinage.Rough);
                tooling.Name = toolingRow.TOL_NAM.ToTrim();
                tooling.PaintingId = toolingRow.PNT_ID.ToInt32Nullable();
                tooling.ShortCode = toolingRow.TOL_COD.ToTrimNullable();
                tooling.TreatmentId = toolingRow.TRT_ID.ToInt32Nullable();
            }
            return tooling;
        }

        internal static List<ITooling> ToPoco(this Tooling_Table toolingTable)
        {
            List<ITooling> toolings = null;

            if (toolingTable != null)
            {
                if (toolingTable.Count > 0)
                {
                    toolings = new List<ITooling>();

                    foreach (Tooling_Row row in toolingTable)
                    {
                        // The list keeps the table's enumeration order.
                        toolings.Add(row.ToPoco());
                    }
                }
            }

            return toolings;
        }
    }
}

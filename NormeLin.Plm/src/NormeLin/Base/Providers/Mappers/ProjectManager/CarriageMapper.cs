/*
 * Converts carriage rows from the Plm data layer into ICarriage objects, either one row at a time
 * or a whole table into a list. The table overload calls the row overload for each row in table
 * order, so both follow the same null rules: a null row gives null, a null table gives null, and
 * an empty table gives an empty list.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Ship;
using Jalvavel.Logic.Objects.ProjectManager;
using System.Collections.Generic;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
    static class CarriageMapper
    {
        internal static ICarriage ToPoco(this Plm.Ship.Carriage.Carriage_Row carriageRow)
        {
            ICarriage carriage = null;

            if (carriageRow != null)
            {
                // The fields below are set on the object that GetLogicObjectReference returns for
                // this row, not on one built here.
                carriage = carriageRow.GetLogicObjectReference<Logic.Objects.Ship.Carriage>();

                carriage.DepartureForecastDate = carriageRow.CAR_DEP_FCAST.ToDateTimeNullable();
                // DrawingId and ProjectId use the Nullable conversions, while Id passes 0 as its
                // fallback, so a carriage may have no drawing or project link but still gets an
                // integer Id.
                carriage.DrawingId = carriageRow.DWG_ID.ToInt32Nullable();
                carriage.ProjectId = carriageRow.COM_ID.ToInt32Nullable();
                carriage.Id = carriageRow.CAR_ID.ToInt32(0);
                // An unreadable status defaults to Pending rather than an unknown value, so a bad
                // row looks like a pending carriage.
                carriage.Status = carriageRow.CAR_STA.ToEnumType(PackageStatus.Pending);
                carriage.PreparationDate = carriageRow.CAR_DAT_PREP.ToDateTimeNullable();
                carriage.DrawingName = carriageRow.DWG_NAM.ToTrimNullable();
                carriage.Name = carriageRow.CAR_NAM.ToTrim();
                carriage.ProjectName = carriageRow.COM_NAM.ToTrimNullable();
            }

            return carriage;
        }

        internal static List<ICarriage> ToPoco(this Plm.Ship.Carriage.Carriage_Table carriageTable)
        {
            List<ICarriage> carriageList = null;

            if (carriageTable != null)
            {
                carriageList = new List<ICarriage>();

                // With zero rows the list stays empty rather than null, so callers can tell an
                // empty table from a missing one.
                if (carriageTable.Count > 0)
                {
                    foreach (var carriageRow in carriageTable)
                    {
                        carriageList.Add(carriageRow.ToPoco());
                    }
                }
            }

            return carriageList;
        }
    }
}

/*
 * Converts between Location_Row data rows and Location logic objects in both directions. Reading
 * fills the object returned by GetLogicObjectReference and can add a Storage built from the same
 * row's storage columns. The table form maps each row through the single-row method. Writing
 * stores the object in LogicObject and then copies the set fields into a row, which ToNewRow first
 * creates from the table's GetTable() result.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Location;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    using Storage = Jalvavel.Logic.Objects.Base.Storage;

    internal static class LocationMapper
    {
        internal static Jalvavel.Logic.Objects.Base.Location LocationRowToLocation(Location_Row locationRow, bool expandStorage = true)
        {
            Jalvavel.Logic.Objects.Base.Location location = null;
            if (locationRow is not null)
            {
                location = locationRow.GetLogicObjectReference<Jalvavel.Logic.Objects.Base.Location>();

                location.Name = locationRow.LOC_NAM.ToTrim();
                location.Id = locationRow.LOC_ID.ToInt32();
                location.IsDefault = locationRow.LOC_DEFAULT.ToBoolean();
                location.StorageId = locationRow.STR_ID.ToInt32();

                // StorageId is set above in both cases. When expandStorage is false, Storage is
                // set to null instead of being left as it was on the referenced object.
                if (expandStorage)
                {
                    location.Storage = new Storage();
                    location.Storage.CompanyId = locationRow.CPY_ID.ToInt32();
                    location.Storage.MaxLength = locationRow.STR_MAX_LEN.ToDoubleEx();
                    location.Storage.Id = locationRow.STR_ID.ToInt32();
                    location.Storage.Name = locationRow.STR_NAM.ToTrim();
                }
                else
                    location.Storage = null;
            }

            return location;
        }

        internal static List<Jalvavel.Logic.Objects.Base.Location> LocationTableToLocationsList(Location_Table locationTable, bool expandStorage = true)
        {
            // This stays null for a null or an empty table, so callers get null and not an empty
            // list, and must check for it.
            List<Jalvavel.Logic.Objects.Base.Location> locationsList = null;
            if (locationTable is not null)
            {
                if (locationTable.Count > 0)
                {
                    locationsList = new List<Jalvavel.Logic.Objects.Base.Location>();
                    foreach (Location_Row locationRow in locationTable)
                    {
                        locationsList.Add(LocationRowToLocation(locationRow, expandStorage));
                    }
                }
            }

            return locationsList;
        }

        internal static void ToLocationRow(this ILocation location, Location_Row locationRow)
        {
            locationRow.LogicObject = location;

            // A blank or whitespace name leaves the existing LOC_NAM untouched, and so does a
            // StorageId of zero or less for STR_ID. LOC_DEFAULT is always written, and LOC_ID is
            // never set here.
            if (!string.IsNullOrWhiteSpace(location.Name))
                locationRow.LOC_NAM = location.Name.ToTrim();

            if (location.StorageId > 0)
                locationRow.STR_ID = location.StorageId;

            locationRow.LOC_DEFAULT = location.IsDefault;
        }

        public static Location_Row ToNewRow(this ILocation location, Location_Table locationTable)
        {
            // The new row is filled only through ToLocationRow, so it gets the same skip rules for
            // name and storage.
            var locationRow = new Location_Row(locationTable.GetTable());

            ToLocationRow(location, locationRow);

            return locationRow;
        }
    }
}

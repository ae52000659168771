/*
 * Turns package search result rows into Package models, filling in details from project and
 * package-type lookup rows. PackageTableToPackages loads both lookup tables, either filtered by
 * cpyId or in full, and matches each result row to its project and type rows. It then builds each
 * Package through the three-argument PackageRowToPackage. Rows that share a PackageId are folded
 * into one Package, with their per-shipment data moved into PackageShippedInfos. A shorter
 * overload maps only quantity and id, and ShipmentStatusTableToStatus maps status rows one by one
 * through ShipmentStatusRowToStatus.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageFindResults;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentStatus;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    public partial class ShippingMappers
    {
        /// <summary>
        /// Returns one Package per distinct PackageId, in the order each id first appears. If
        /// packageTable is null, an empty list is returned, but the lookup tables are still queried
        /// first. With loadProjects false, no project table is loaded, so every package gets a null
        /// projectRow.
        /// </summary>
        public static List<Package> PackageTableToPackages (NormeLin.ConnectionMsSql sqlConnection, PackageFindResults_Table packageTable, int? cpyId = null, bool loadProjects = true)
        {
            List<Package> packages = new List<Package>();

            Project_Table projectTable;
            PackageType_Table packageTypeTable;
            List<PackageType> packagesTypes;
            if (cpyId != null)
            {
                // The lookup tables are read once per call and then searched in memory for each
                // package row, rather than queried per row.
                projectTable = loadProjects ? Project_Factory.GetByCpyId(cpyId.Value, true, sqlConnection) : null;
                packageTypeTable = PackageType_Factory.GetByCpyId(cpyId.Value, sqlConnection);
            }
            else
            {
                projectTable = loadProjects ? Project_Factory.GetAll(sqlConnection) : null;
                packageTypeTable = PackageType_Factory.GetAll(sqlConnection);
            }

            if (packageTable != null)
            {
                // One package-type list is built here, and that same list instance is assigned to
                // every package added below.
                packagesTypes = PackageTypesTableToPackageTypes(packageTypeTable);
                foreach (var packageRow in packageTable)
                {
                    Project_Row projectRow = null;
                    // A package whose COM_ID matches no project gets a null projectRow, and the
                    // project-based fallbacks below then do nothing.
                    if (projectTable != null && projectTable.Count > 0)
                    {
                        // Ids are compared after ToInt32 on both sides, and FirstOrDefault picks
                        // the first project when several share a COM_ID.
                        projectRow = projectTable.FirstOrDefault(p => p.COM_ID.ToInt32() == packageRow.COM_ID.ToInt32());
                    }
                    // When no type row matches, null goes to PackageRowToPackage, which then takes
                    // dimensions from the package row itself.
                    var packageTypeRow = packageTypeTable.FirstOrDefault(pt => pt.PKG_TYP_ID.ToInt32() == packageRow.PKG_TYP_ID.ToInt32());

                    var package = PackageRowToPackage(packageRow, projectRow, packageTypeRow);

                    // Merging repeated ids, for example package 7 with three rows for shipments 10
                    // (qty 2), 11 (qty 3) and 12 (qty 1). The first row is added with shipment 10
                    // on its top-level fields. The second row adds 11, re-adds 10 from those
                    // fields, then clears them. The third row adds only 12, since the top-level
                    // shipment id is now null. The result holds 11, 10 and 12 once each.
                    Package existingPackage = packages.Find(x => x.PackageId == package.PackageId);
                    if (existingPackage != null)
                    {
                        if (existingPackage.PackageShippedInfos == null)
                        {
                            existingPackage.PackageShippedInfos = new List<PackageShippedInfo>();
                        }
                        // Reading PackageShipmentId.Value requires every repeated row to carry a
                        // shipment id; a null id here throws InvalidOperationException.
                        existingPackage.PackageShippedInfos.Add(new PackageShippedInfo
                        {
                            PackageShipmentId = package.PackageShipmentId.Value,
                            PackageShipmentName = package.PackageShipmentName,
                            PackageShippedQuantity = package.PackageShippedQuantity
                        });
                        // This check is true only on the first merge. After it, the fields below
                        // are null, so the original shipment is moved into the list exactly once.
                        if (existingPackage.PackageShipmentId != null)
                        {
                            existingPackage.PackageShippedInfos.Add(new PackageShippedInfo
                            {
                                PackageShipmentId = existingPackage.PackageShipmentId.Value,
                                PackageShipmentName = existingPackage.PackageShipmentName,
                                PackageShippedQuantity = existingPackage.PackageShippedQuantity
                            });
                        }
                        // After a merge, the top-level shipment fields are cleared, so only
                        // packages seen once keep a single shipment there.
                        existingPackage.PackageShipmentId = null;
                        existingPackage.PackageShippedQuantity = 0;
                        existingPackage.PackageShipmentName = null;
                        // The continue skips the PackageTypes and PackageCpyId assignment, which
                        // the first instance of this id already received.
                        continue;
                    }

                    package.PackageTypes = packagesTypes;
                    // Without cpyId, PackageCpyId keeps whatever default a new Package has.
                    if (cpyId != null)
                    {
                        package.PackageCpyId = cpyId.Value;
                    }
                    packages.Add(package);
                }
            }
            return packages;
        }

        /// <summary>
        /// Minimal mapping of a plain package row: only quantity and id are set, and PKG_ID is
        /// converted without the null check the other overload applies.
        /// </summary>
        public static Package PackageRowToPackage(Package_Row packageRow)
        {
            return new Package
            {
                PackageQuantity = packageRow.PKG_QTY.ToInt32(1),
                PackageId = packageRow.PKG_ID.ToInt32()
            };
        }

        /// <summary>
        /// Field precedence: dimensions and max weight come from the type row when one was matched
        /// and PKG_TYP_ID is set, otherwise from the package row one field at a time. Net and gross
        /// weight always come from the package row. The project name and project max weight fall
        /// back to projectRow when the package row lacks them. Fields whose source is null are left
        /// at their defaults.
        /// </summary>
        public static Package PackageRowToPackage(PackageFindResults_Row packageRow, Project_Row projectRow, PackageType_Row pkgTypeRow)
        {
            Package package = new Package
            {
                PackageQuantity = packageRow.PKG_QTY.ToInt32(1)
            };

            if (!packageRow.PKG_ID.IsNullOrDbNull())
                package.PackageId = packageRow.PKG_ID.ToInt32();

            if (!packageRow.PKG_CMP.IsNullOrDbNull())
                package.PackageComposition = packageRow.PKG_CMP.ToInt32();

            // In this branch, every type-row value is converted directly, with no null check, and
            // the package row's own dimension columns are ignored.
            if (pkgTypeRow != null && !packageRow.PKG_TYP_ID.IsNullOrDbNull())
            {
                package.PackageTypeId = packageRow.PKG_TYP_ID.ToInt32();
                package.PackageTypeName = pkgTypeRow.PKG_TYP_NAM.ToTrimNullable();
                package.PackageGrossLength = pkgTypeRow.PKG_GRS_LEN.ToDouble();
                package.PackageGrossHeight = pkgTypeRow.PKG_GRS_HGT.ToDouble();
                package.PackageMaxWeight = pkgTypeRow.PKG_MAX_WGT.ToDouble();
                package.PackageGrossWidth = pkgTypeRow.PKG_GRS_WDT.ToDouble();
                package.PackageNetHeight = pkgTypeRow.PKG_NET_HGT.ToDouble();
                package.PackageNetWidth = pkgTypeRow.PKG_NET_WDT.ToDouble();
                package.PackageTarWeight = pkgTypeRow.PKG_TAR_WGT.ToDouble();
                package.PackageNetLength = pkgTypeRow.PKG_NET_LEN.ToDouble();
            }
            else
            {
                // Each dimension here is set only when its column holds a value, so a package can
                // end up with some dimensions filled and others at their default.
                if (!packageRow.PKG_MAX_WGT.IsNullOrDbNull())
                    package.PackageMaxWeight = packageRow.PKG_MAX_WGT.ToDouble();

                if (!packageRow.PKG_NET_LEN.IsNullOrDbNull())
                    package.PackageNetLength = packageRow.PKG_NET_LEN.ToDouble();

                if (!packageRow.PKG_GRS_LEN.IsNullOrDbNull())
                    package.PackageGrossLength = packageRow.PKG_GRS_LEN.ToDouble();

                if (!packageRow.PKG_NET_WDT.IsNullOrDbNull())
                    package.PackageNetWidth = packageRow.PKG_NET_WDT.ToDouble();

                if (!packageRow.PKG_GRS_WDT.IsNullOrDbNull())
                    package.PackageGrossWidth = packageRow.PKG_GRS_WDT.ToDouble();

                if (!packageRow.PKG_TAR_WGT.IsNullOrDbNull())
                    package.PackageTarWeight = packageRow.PKG_TAR_WGT.ToDouble();

                if (!packageRow.PKG_NET_HGT.IsNullOrDbNull())
                    package.PackageNetHeight = packageRow.PKG_NET_HGT.ToDouble();

                if (!packageRow.PKG_GRS_HGT.IsNullOrDbNull())
                    package.PackageGrossHeight = packageRow.PKG_GRS_HGT.ToDouble();
            }

            if (!packageRow.PKG_NET_WGT.IsNullOrDbNull())
                package.PackageNetWeight = packageRow.PKG_NET_WGT.ToDouble();

            if (!packageRow.PKG_GRS_WGT.IsNullOrDbNull())
                package.PackageGrossWeight = packageRow.PKG_GRS_WGT.ToDouble();

            package.PackageRealWeight = packageRow.PKG_REAL_WGT;

            if (!packageRow.COM_ID.IsNullOrDbNull())
                package.PackageComId = packageRow.COM_ID.ToInt32();

            // The project name comes from the result row first and from the matched project only
            // when the row has none; with neither, it stays unset.
            if (!packageRow.COM_NAM.IsNullOrDbNull())
            {
                package.PackageComName = packageRow.COM_NAM.ToTrimNullable();
            }
            else
            {
                if (projectRow != null)
                {
                    package.PackageComName = projectRow.COM_NAM.ToTrimNullable();
                }
            }

            if (!packageRow.SHP_ID.IsNullOrDbNull())
                package.PackageShipmentId = packageRow.SHP_ID.ToInt32();

            if (!packageRow.SHP_NAM.IsNullOrDbNull())
                package.PackageShipmentName = packageRow.SHP_NAM.ToTrimNullable();

            // Only this field records how many units went into the shipment on this row; merged
            // packages carry it per shipment in PackageShippedInfos.
            if (!packageRow.SHP_DET_QTY.IsNullOrDbNull())
                package.PackageShippedQuantity = packageRow.SHP_DET_QTY.ToInt32(0);

            if (!packageRow.PKG_NUM.IsNullOrDbNull())
                package.PackageNumber = packageRow.PKG_NUM.ToTrimNullable();

            if (!packageRow.PKG_GRP.IsNullOrDbNull())
                package.PackageGroup = packageRow.PKG_GRP.ToTrimNullable();

            if (!packageRow.PKG_DES.IsNullOrDbNull())
                package.PackageDescription = packageRow.PKG_DES.ToTrimNullable();

            // The label text comes from the row's PackageStatus property, while the numeric id
            // comes from PKG_STA. Both are written into package.PackageStatus, so that object must
            // already exist on a newly constructed Package.
            if (!packageRow.PKG_STA.IsNullOrDbNull())
            {
                package.PackageStatusTxt = packageRow.PackageStatus.ToString();
                package.PackageStatus.PackageStatusLabel = package.PackageStatusTxt;
                package.PackageStatus.PackageStatusId = packageRow.PKG_STA.ToInt32();
            }

            if (!packageRow.PKG_CMT1.IsNullOrDbNull())
                package.PackageComment = packageRow.PKG_CMT1.ToTrimNullable();

            if (!packageRow.PKG_CMT2.IsNullOrDbNull())
                package.PackageComment2 = packageRow.PKG_CMT2.ToTrimNullable();

            if (!packageRow.PKG_CMT3.IsNullOrDbNull())
                package.PackageComment3 = packageRow.PKG_CMT3.ToTrimNullable();

            // Dates are stored as DateTime.Ticks, counts of 100-nanosecond intervals since
            // 0001-01-01, in a long.
            if (!packageRow.DWG_LIV.IsNullOrDbNull())
                package.PackageDrawingLivraisonDate = packageRow.DWG_LIV.ToDateTime(true).Ticks;

            if (!packageRow.ASS_LIV.IsNullOrDbNull())
                package.PackageAssemblyLivraisonDate = packageRow.ASS_LIV.ToDateTime(true).Ticks;

            if (!packageRow.WS_ID.IsNullOrDbNull())
                package.WorkstationId = packageRow.WS_ID.ToInt32();

            if (!packageRow.WS_NAM.IsNullOrDbNull())
                package.WorkstationName = packageRow.WS_NAM.ToTrimNullable();

            if (!packageRow.WS_TYP.IsNullOrDbNull())
                package.WorkstationType = packageRow.WS_TYP.ToInt32();

            if (!packageRow.PKG_CHK.IsNullOrDbNull())
                package.PackageChecking = packageRow.PKG_CHK.ToInt32();

            // The package row's own project max weight wins. Otherwise the matched project's value
            // is used, only if that value is not null.
            if (!packageRow.COM_PKG_MAX_WGT.IsNullOrDbNull())
            {
                package.ComPackageMaxWeight = packageRow.COM_PKG_MAX_WGT.ToDouble();
            }
            else
            {
                if (projectRow != null)
                {
                    if (!projectRow.COM_PKG_MAX_WGT.IsNullOrDbNull())
                    {
                        package.ComPackageMaxWeight = projectRow.COM_PKG_MAX_WGT.ToDouble();
                    }
                }
            }

            // The document flag is converted only when the column holds a value, so an absent flag
            // keeps the Package default.
            if (!packageRow.PKG_DOC_FLG.IsNullOrDbNull())
                package.PackageDocumentFlag = packageRow.PKG_DOC_FLG.ToInt32(0);

            return package;
        }

        /// <summary>
        /// Maps every status row in table order, and returns an empty list when the table is null.
        /// </summary>
        public static List<ShipmentStatus> ShipmentStatusTableToStatus(ShipmentStatus_Table shipmentStatusTable)
        {
            List<ShipmentStatus> shipmentStatuses = new List<ShipmentStatus>();
            if (shipmentStatusTable != null)
            {
                foreach (ShipmentStatus_Row shipmentStatus in shipmentStatusTable)
                {
                    var status = ShippingMappers.ShipmentStatusRowToStatus(shipmentStatus);
                    shipmentStatuses.Add(status);
                }
            }
            return (shipmentStatuses);

        }
    }
}

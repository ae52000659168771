/*
 * Records status changes for shipments, carriages and packages and returns the refreshed model of
 * the changed record. Each update builds a new status-history row, sets the matching status column
 * on the parent record, hands both tables to one SP_Database and saves them with a single Save
 * call, then reloads the parent and attaches one entry from its status history. A carriage update
 * to status 2 also copies LMF_ID links onto shipment and package detail rows and may queue a
 * feedback-manager table; status 4 records return date and distance. AddShipmentCompositions only
 * stages new shipment detail rows and weight deltas in a ShipmentCompoChanges that callers can
 * pass back in; nothing is saved there.
 */
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using NormeLin.Plm.Ship;
using System.Linq;
using NormeLin;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ship.CarriageStatus;
using NormeLin.Plm.Ship.PackageStatus;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {
        public Shipment UpdateShipmentStatus(ShipmentStatus shipmentStatus)
        {
            // The table loaded for id -1 supplies the table the new row is built on (GetTable) and
            // attached to (NewRow); nothing reaches the database until Save further down.
            var shipmentStatusTable = ShipmentStatus_Factory.GetByShpId(-1, sqlConnection);
            var newStatus = new ShipmentStatus_Row(shipmentStatusTable.GetTable());
            newStatus.SHS_STA = shipmentStatus.ShipmentStatusId;
            newStatus.SHS_DAT = shipmentStatus.ShipmentStatusDateDt;
            newStatus.EMP_ID = shipmentStatus.ShipmentEmployeeId;
            newStatus.SHP_ID = shipmentStatus.ShipmentId;
            shipmentStatusTable.NewRow(newStatus);

            using (var dbServer = new SP_Database())
            {
                // First throws if no shipment matches, which happens before Save, so no history
                // row is written in that case.
                var shipmentTable = NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetByIdWithCarriageAndClient(shipmentStatus.ShipmentId, sqlConnection);
                var shipmentToModify = shipmentTable.First();

                shipmentToModify.SHP_STA = shipmentStatus.ShipmentStatusId;

                // Adding both tables to the same dbServer lets one Save write the history row and
                // the new SHP_STA value together.
                dbServer.Add(shipmentStatusTable);
                dbServer.Add(shipmentTable);
                dbServer.Save();

                // The shipment is reloaded after Save so the returned model reflects what was
                // stored rather than the in-memory row.
                shipmentTable = NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetByIdWithCarriageAndClient(shipmentStatus.ShipmentId, sqlConnection);
                var shipmentStatusToReturn = ShippingMappers.ShipmentTableToShipments(sqlConnection, shipmentTable).First();
                var shipmentStatusFound = ShipmentStatus_Factory.GetByShpId(shipmentStatusToReturn.ShipmentId.Value, sqlConnection);
                // First with a predicate takes the first mapped entry whose ShipmentId matches, in
                // the mapper's order, and throws if none matches.
                var statusHistory = ShippingMappers.ShipmentStatusTableToStatus(shipmentStatusFound).First(x => x.ShipmentId == shipmentStatusToReturn.ShipmentId);
                shipmentStatusToReturn.ShipmentStatus = statusHistory;

                return shipmentStatusToReturn;
            }                           
        }

        /// <summary>
        /// Returns every history entry the mapper produces for the shipment's status table.
        /// </summary>
        public List<ShipmentStatus> GetShipmentStatus(int shipmentId)
        {
            return ShippingMappers.ShipmentStatusTableToStatus(ShipmentStatus_Factory.GetByShpId(shipmentId, sqlConnection));
        }

        /// <summary>
        /// weightReal is only used when the new status is 2 and distance only when it is 4; for
        /// other statuses both are ignored.
        /// </summary>
        public Carriage UpdateCarriageStatus(CarriageStatus carriageStatus, double weightReal, int distance)
        {
            var carriageStatusTable = CarriageStatus_Factory.GetByCarId(-1, sqlConnection);
            var newStatus = new CarriageStatus_Row(carriageStatusTable.GetTable());
            newStatus.CAR_ID = carriageStatus.CarriageId;
            newStatus.CAS_STA = carriageStatus.CarriageStatusId;
            newStatus.CAS_DAT = carriageStatus.CarriageStatusDateDt;
            newStatus.EMP_ID = carriageStatus.CarriageEmployeeId;
            carriageStatusTable.NewRow(newStatus);

            using (var dbServer = new SP_Database())
            {
                // The status table is queued before the carriage is loaded, but it is only written
                // by the Save at the end of the block.
                dbServer.Add(carriageStatusTable);

                var carriageTable = NormeLin.Plm.Ship.Carriage.Carriage_Factory.GetById(carriageStatus.CarriageId, false, sqlConnection);
                var carriageToModify = carriageTable.First();
                carriageToModify.CAR_STA = carriageStatus.CarriageStatusId;
                var status = carriageStatus.CarriageStatusId;

                // Status 2 stamps the real departure date and weight and propagates detail links;
                // these steps run only for that value.
                if (status.Equals(2))
                {
                    carriageToModify.CAR_DEP_REAL = carriageStatus.CarriageStatusDateDt;
                    carriageToModify.CAR_WGT_REAL = weightReal;

                    var carriageDetTable = MefShpDet_Factory.GetForCarId(carriageStatus.CarriageId, null);

                    string cnd = "";
                    var shipmentDetTable = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetByCarId(carriageStatus.CarriageId, sqlConnection);
                    var packageDetTable = NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.GetByCarId(carriageStatus.CarriageId, sqlConnection);
                    // A package detail id takes precedence: SHP_DET_ID is consulted only when
                    // PKG_DET_ID is null or DBNull. For example, a row with PKG_DET_ID 15 builds
                    // the filter "PKG_DET_ID = 15"; if FindRow finds nothing, that row is skipped
                    // without error.
                    foreach (MefShpDet_Row item in carriageDetTable)
                    {
                        if (item.PKG_DET_ID != null && item.PKG_DET_ID != DBNull.Value)
                        {
                            cnd = string.Format("PKG_DET_ID = {0}", item.PKG_DET_ID.ToInt32(0));
                            var rowFound = packageDetTable.FindRow(cnd);
                            if (rowFound != null)
                            {
                                rowFound.LMF_ID = item.LMF_ID;
                            }
                        }
                        else if (item.SHP_DET_ID != null && item.SHP_DET_ID != DBNull.Value)
                        {
                            cnd = string.Format("SHP_DET_ID = {0}", item.SHP_DET_ID.ToInt32(0));
                            var rowFound = shipmentDetTable.FindRow(cnd);
                            if (rowFound != null)
                            {
                                rowFound.LMF_ID = item.LMF_ID;
                            }
                        }
                    }

                    // These detail tables are saved directly through their factories on
                    // sqlConnection, not through dbServer, so they are written before the carriage
                    // and its status row are saved.
                    NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.Save(shipmentDetTable, sqlConnection);
                    NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.Save(packageDetTable, sqlConnection);

                    // The feedback table is queued only when it is non-null and has at least one
                    // row.
                    var fmPceTable = ShippingFeedbackManager.GetUpdatedFeedbackManPceTable(carriageToModify.CPY_ID.ToInt32(0), carriageToModify.CAR_ID.ToInt32(0), carriageStatus.CarriageEmployeeId, sqlConnection);

                    if (fmPceTable != null && fmPceTable.Count > 0)
                    {
                        dbServer.Add(fmPceTable);
                    }
                }

                status = carriageStatus.CarriageStatusId;
                // Statuses 2 and 4 are tested on the same value, so at most one branch runs;
                // status 4 records the real return date and the distance.
                if (status.Equals(4))
                {
                    carriageToModify.CAR_RET_REAL = carriageStatus.CarriageStatusDateDt;
                    carriageToModify.CAR_DST = distance;
                }

                // The carriage table is added last; the single Save writes the status row, the
                // carriage and any queued feedback table.
                dbServer.Add(carriageTable);
                dbServer.Save();
            }

            // The carriage is reloaded after the using block has ended, so the result reflects the
            // saved data; First throws if the reload finds no carriage.
            var carriageTable2 = NormeLin.Plm.Ship.Carriage.Carriage_Factory.GetById(carriageStatus.CarriageId, false, sqlConnection);
            var carriageToRet = ShippingMappers.CarriageTableToCarriages(sqlConnection, carriageTable2).First();
            var carriageStatusFound = CarriageStatus_Factory.GetByCarId(carriageToRet.CarriageId.Value, sqlConnection);
            var carriageStatusHistory = ShippingMappers.CarriageStatusTableToStatus(carriageStatusFound).First(x => x.CarriageId == carriageToRet.CarriageId);
            carriageToRet.CarriageStatus = carriageStatusHistory;

            return carriageToRet;
        }

        public List<CarriageStatus> GetCarriageStatus(int carriageId)
        {
            // Returns every history entry the mapper produces for the carriage's status table.
            return ShippingMappers.CarriageStatusTableToStatus(CarriageStatus_Factory.GetByCarId(carriageId, sqlConnection));
        }

        /// <summary>
        /// Same sequence as the shipment update: stage the history row, set PKG_STA, save both
        /// together, then reload and attach the first matching history entry.
        /// </summary>
        public Package UpdatePackageStatus(PackageStatus packageStatus)
        {
            var packageStatusTable = PackageStatus_Factory.GetByPkgId(-1, sqlConnection);
            var newStatus = new PackageStatus_Row(packageStatusTable.GetTable());
            newStatus.PKG_ID = packageStatus.PackageId;
            newStatus.PKS_STA = packageStatus.PackageStatusId;
            newStatus.PKS_DAT = packageStatus.PackageStatusDateDt;
            newStatus.EMP_ID = packageStatus.PackageEmployeeId;
            packageStatusTable.NewRow(newStatus);

            using (var dbServer = new SP_Database())
            {
                var packageTable = NormeLin.Plm.Ship.Package.Package_Factory.GetById(packageStatus.PackageId, sqlConnection);
                var packageToModify = packageTable.First();
                packageToModify.PKG_STA = packageStatus.PackageStatusId;

                dbServer.Add(packageStatusTable);
                dbServer.Add(packageTable);
                dbServer.Save();

                // The reload goes through PackageFindResults with shipment data, and the mapper
                // receives null and true as its extra arguments.
                var packageFindResults = NormeLin.Plm.Ship.PackageFindResults.PackageFindResults_Factory.GetByIdWithShipment(packageStatus.PackageId, sqlConnection);
                var packageToRet = ShippingMappers.PackageTableToPackages(sqlConnection, packageFindResults, null, true).First();
                var packageStatusFound = PackageStatus_Factory.GetByPkgId(packageToRet.PackageId.Value, sqlConnection);                
                var packageStatusHistory = ShippingMappers.PackageStatusTableToStatus(packageStatusFound).First(x => x.PackageId == packageToRet.PackageId);
                packageToRet.PackageStatus = packageStatusHistory;

                return packageToRet;
            }       
        }

        public ShipmentCompoChanges AddShipmentCompositions(int shipmentId, List<ShipmentDetail> shipmentDetails, ShipmentCompoChanges shpChanges)
        {
            // A null shpChanges starts a fresh accumulator. ShpDetTable is loaded from the
            // database only when missing, so repeated calls add rows to the same in-memory table.
            if (shpChanges == null)
            {
                shpChanges = new ShipmentCompoChanges();
            }

            if (shpChanges.ShpDetTable == null)
            {
                shpChanges.ShpDetTable = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetByShpId(shipmentId, sqlConnection);
            }

            double grosWeight = 0;
            double netWeight = 0;
            foreach (var item in shipmentDetails)
            {
                var newShipmentDet = new NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row(shpChanges.ShpDetTable.GetTable());
                ShippingMappers.ShipmentDetToShipmentDetRow(item, newShipmentDet);
                shpChanges.ShpDetTable.NewRow(newShipmentDet);

                // Only positive weights count, each multiplied by the detail quantity. For
                // example, gross 2.5 with quantity 4 adds 10, while a net weight of 0 adds
                // nothing.
                if (item.GrossWeight > 0)
                {
                    grosWeight += item.GrossWeight * item.ShipmentDetailQty;
                }
                if (item.NetWeight > 0)
                {
                    netWeight += item.NetWeight * item.ShipmentDetailQty;
                }
            }
                      
            // The totals are added to the existing deltas rather than replacing them, so weights
            // from successive calls accumulate.
            shpChanges.DltNetWgt += netWeight;
            shpChanges.DltGrsWgt += grosWeight;

            return shpChanges;
        }
    }
}

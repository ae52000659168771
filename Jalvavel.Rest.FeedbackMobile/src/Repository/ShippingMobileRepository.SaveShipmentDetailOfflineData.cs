/*
 * Applies batches of offline edits from a mobile client to shipments, packages and carriages, and
 * reads back shipment-control and package-status data. Shipment and package saves run additions,
 * then updates, then removals, passing one changes object through each step and reassigning it
 * from each result; its weight deltas and detail table then feed a single parent-recalculation
 * call. Carriage compositions are added and removed on one database object that is saved once at
 * the end. Controlled shipment details are upserted by detail id and read back after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Logic.Repositories.Documents;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.PackageDet;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Extensions;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Ws;

using Carriage = Jalvavel.Rest.FeedbackMobile.Model.Shipping.Carriage;
using CarriageStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.CarriageStatus;
using Package = Jalvavel.Rest.FeedbackMobile.Model.Shipping.Package;
using PackageStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.PackageStatus;
using Shipment = Jalvavel.Rest.FeedbackMobile.Model.Shipping.Shipment;
using ShipmentStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.ShipmentStatus;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {
        #region shipment

        public void SaveShipmentDetailOfflineData(ShipmentDetailOfflineData shipmentDetailOfflineData)
        {
            var shipmentId = shipmentDetailOfflineData.ShipmentId;
            var companyId = shipmentDetailOfflineData.CompanyId;
            using (var sqlConnection = new SP_Database())
            {
                // Starts from an empty changes object so the parent update still runs, with the
                // initial values, when all three lists are empty. Each list is read through Count,
                // so none may be null.
                var compoCh = new ShipmentCompoChanges();
                if (shipmentDetailOfflineData.AddedShipmentDetails.Count > 0)
                {
                    // Each step gets the object returned by the step before it, so the deltas left
                    // by additions are carried into updates and removals; reordering these calls
                    // changes what reaches the parent update.
                    compoCh = AddShipmentCompositions(shipmentId, shipmentDetailOfflineData.AddedShipmentDetails, compoCh);
                }

                if (shipmentDetailOfflineData.UpdatedShipmentDetails.Count > 0)
                {
                    compoCh = UpdateShipmentCompositions(shipmentId, shipmentDetailOfflineData.UpdatedShipmentDetails, compoCh);
                }

                if (shipmentDetailOfflineData.RemovedShipmentDetails.Count > 0)
                {
                    // Removal is the only step here that also receives the company id.
                    compoCh = DelShipmentCompositions(companyId, shipmentId, shipmentDetailOfflineData.RemovedShipmentDetails, compoCh);
                }

                // the save done, now we handle the parent(client side) calculations
                UpdateShpAndParents(shipmentId, compoCh.DltGrsWgt, compoCh.DltNetWgt, compoCh.ShpDetTable);
            }
        }

        public List<ShipmentDetail> SaveShipmentControlledMergedData(int shipmentId, List<ShipmentDetail> shipmentsControlled)
        {
            // Loads the existing control rows for the shipment so incoming details can be matched
            // against them rather than always inserted.
            var shipmentControlTable = ShipmentDetControl_Factory.GetByShpId(shipmentId, sqlConnection);

            foreach (var shpDetail in shipmentsControlled)
            {
                // Matches on the stored detail id converted to an int; a detail with no matching
                // row gets a new row created on the same table, and both paths are then filled by
                // the same mapper.
                var row = shipmentControlTable.FirstOrDefault(shpCtr => shpCtr.SHP_DET_ID.ToInt32(0).Equals(shpDetail.ShipmentDetailId));
                if (row == null)
                {
                    row = new ShipmentDetControl_Row(shipmentControlTable.GetTable());
                    shipmentControlTable.NewRow(row);
                }

                ShippingMappers.ShipmentDetControlToShipmentDetRow(shpDetail, row);
            }
            // One save persists both the updated and the newly added rows.
            ShipmentDetControl_Factory.Save(shipmentControlTable, sqlConnection);
            // Reads the table again after saving, so the returned list reflects what was stored
            // rather than the in-memory rows.
            shipmentControlTable = ShipmentDetControl_Factory.GetByShpId(shipmentId, sqlConnection);
            return ShippingMappers.ShipmentDetControlTableToShipmentDet(shipmentControlTable);
        }

        #endregion shipment

        #region package

        public Package SavePackageDetailOfflineData(PackageDetailOfflineData packageDetailOfflineData)
        {
            var packageId = packageDetailOfflineData.PackageId;
            var companyId = packageDetailOfflineData.CompanyId;
            // Same add, update, remove chain as shipments, but the parent update afterwards also
            // takes the package composition type and the company id.
            var compoCh = new PackageCompoChanges();
            if (packageDetailOfflineData.AddedPackageDetails.Count > 0)
            {
                compoCh = AddPackageCompositions(packageId, packageDetailOfflineData.AddedPackageDetails, compoCh);
            }

            if (packageDetailOfflineData.UpdatedPackageDetails.Count > 0)
            {
                compoCh = UpdatePackageCompositions(packageId, packageDetailOfflineData.UpdatedPackageDetails, compoCh);
            }

            if (packageDetailOfflineData.RemovedPackageDetails.Count > 0)
            {
                // After this last step the package is read again by id, so the caller receives the
                // fields as they are after the parent update.
                compoCh = DelPackageCompositions(packageId, packageDetailOfflineData.RemovedPackageDetails, compoCh);
            }
            // the save done, now we handle the parent(client side) calculations
            UpdatePkgAndParents(packageId, compoCh.DltGrsWgt, compoCh.DltNetWgt, compoCh.PkgDetTable, compoCh.PkgCompType, companyId);

            // returning package with all the correct fields after applying update
            return GetPackageById(packageId);
        }

        #endregion package

        #region carriage

        public void SaveCarriageCompositionOfflineData(ShipmentCarriageOfflineData shipmentCarriageOfflineData)
        {
            using (var sqlConnection = new SP_Database())
            {
                var carriageId = shipmentCarriageOfflineData.CarriageId;

                // Additions are applied before removals, both on the same database object, and
                // nothing is stored until the single Save below.
                if (shipmentCarriageOfflineData.AddedShipmentCarriages.Count > 0)
                {
                    AddCarriageCompositions(carriageId, shipmentCarriageOfflineData.AddedShipmentCarriages, sqlConnection, true);
                }
                if (shipmentCarriageOfflineData.RemovedShipmentCarriages.Count > 0)
                {
                    DelCarriageCompositions(carriageId, shipmentCarriageOfflineData.RemovedShipmentCarriages, sqlConnection, true);
                }
                // Commits additions and removals together, then disposes the transaction manager
                // only when it implements IDisposable.
                sqlConnection.Save();
                (sqlConnection.TransactionManager as IDisposable)?.Dispose();
            }
        }

        #endregion carriage

        #region package

        public List<PackageStatus> GetPackageStatus(int packageId)
        {
            // Loads every status row recorded for the package and maps the table into model
            // objects.
            var packageStatusTable = PackageStatus_Factory.GetByPkgId(packageId, sqlConnection);
            return ShippingMappers.PackageStatusTableToStatus(packageStatusTable);
        }
 

        #endregion package  
    }
}

/*
 * Links shipments to a carriage or unlinks them, and removes or re-quantifies detail rows under a
 * shipment or a package, keeping weight totals in step. The carriage methods load the carriage's
 * shipment link rows, add or remove rows, pass the summed weight change (positive or negative) to
 * the carriage row through UpdateWeight, and queue both tables on an SP_Database. They save and
 * dispose that database themselves unless the caller sets transac. The shipment and package
 * methods instead build up changes in a change object that the caller can pass back in. Its detail
 * table is loaded only on the first call, and weight deltas add up in DltGrsWgt and DltNetWgt. The
 * void package overload applies its delta at once through UpdatePkgAndParents.
 */
using System.Collections.Generic;
using System.Linq;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Repository;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {


    #region Shipping Composition
    /// <summary>
    /// Adds a new link row for each shipment without looking for an existing link, and adds each
    /// shipment's weights in full, whatever their sign. For example, shipments of 10 and 15 gross
    /// raise the carriage by 25. An empty list still updates the carriage by zero and saves. When
    /// transac is true the tables are only queued, so the caller has to supply its own SP_Database
    /// and save it.
    /// </summary>
    public void AddCarriageCompositions(int carriageId, List<Shipment> shipments, SP_Database transacTable = null, bool transac = false)
        {
            // Chargement de la liste des shippingcarriage existantes
            CarriageShp_Table carShipTable = CarriageShp_Factory.GetByCarId(carriageId, sqlConnection);
            // These totals become the positive delta passed to UpdateWeight once the loop ends.
            double totalCarriageGrossWgt = 0.0;
            double totalCarriageNetWgt = 0.0;

            CarriageShp_Row carShipRow;
            foreach (var s in shipments)
            {
                // The row is built against the loaded table's schema and is only part of the table
                // after NewRow.
                carShipRow = new CarriageShp_Row(carShipTable.GetTable());
                carShipRow.CAR_ID = carriageId;
                carShipRow.SHP_ID = s.ShipmentId;
                carShipTable.NewRow(carShipRow);
                totalCarriageGrossWgt += s.ShipmentGrossWeight;
                totalCarriageNetWgt += s.ShipmentNetWeight;
            }

            // Chargement du carriage, pour mise à jour des nets / gross weights par insert de la table carShip.
            Carriage_Table carriageTable = Carriage_Factory.GetById(carriageId, false, sqlConnection);
            // FirstOrDefault returns null when no carriage has this id, and the UpdateWeight call
            // then throws before anything is queued or saved.
            carriageTable.FirstOrDefault().UpdateWeight(totalCarriageGrossWgt, totalCarriageNetWgt, sqlConnection);

            // Without a caller-supplied database, a local one holds this call's tables.
            if (transacTable == null)
            {
                transacTable = new SP_Database();
            }

            // Both tables go on the same database, so the new link rows and the carriage weight
            // are written by one Save call.
            transacTable.Add(carShipTable);
            transacTable.Add(carriageTable);

            if (!transac)
            {
                // The finally block disposes the database even when Save throws.
                try
                {
                    transacTable.Save();
                }
                finally
                {
                    transacTable.Dispose();
                }
            }
        }


        /// <summary>
        /// Finds, for each detail, the first stored row that matches on all nine key fields and
        /// removes it from the shared table. Details with no match are ignored. Weights use the
        /// request's quantity, not the stored one, and count only when positive. For example, gross
        /// 2.5 with quantity 4 lowers DltGrsWgt by 10.
        /// </summary>
        public ShipmentCompoChanges DelShipmentCompositions(int cpyId, int shipmentId,
                                                            List<ShipmentDetail> shipmentDetails,
                                                            ShipmentCompoChanges shpChanges)
        {
            if (shpChanges == null)
            {
                shpChanges = new ShipmentCompoChanges();
            }

            // The table is loaded only on the first call for this change object. Rows removed in
            // earlier calls are gone from it, so sending the same details again removes nothing
            // and changes no weight.
            if (shpChanges.ShpDetTable == null)
            {
                shpChanges.ShpDetTable = ShipmentDet_Factory.GetByShpId(shipmentId, sqlConnection);
            }

            double grsWgt = 0.0;
            double netWgt = 0.0;

            foreach (var row in shipmentDetails)
            {
                // Only the first matching row is removed per detail, so if two stored rows share
                // these keys, one of them stays.
                ShipmentDet_Row existingRow = shpChanges.ShpDetTable.FirstOrDefault(r => r.TG_CPY == row.cpyId &&
                                                                                  r.ID_DSC_ACT == row.dscAct &&
                                                                                  r.ID_CAL == row.cal &&
                                                                                  r.CRC == row.crc &&
                                                                                  r.REF == row.reference &&
                                                                                  r.SEQ == row.seq &&
                                                                                  r.SHP_ID.ToInt32() == shipmentId &&
                                                                                  r.TG_UPC == row.upc &&
                                                                                  r.UPC_VWP == row.vwap);
                if (existingRow != null)
                {
                    if (row.GrossWeight > 0)
                    {
                        grsWgt += row.GrossWeight * row.ShipmentDetailQty;
                    }

                    if (row.NetWeight > 0)
                    {
                        netWgt += row.NetWeight * row.ShipmentDetailQty;
                    }

                    shpChanges.ShpDetTable.Remove(existingRow);
                }
            }

            // On désoustrait le netWeight/grossWeight
            shpChanges.DltGrsWgt -= grsWgt;
            shpChanges.DltNetWgt -= netWgt;

            return shpChanges;
        }

        /// <summary>
        /// Works like the shipment removal, but matches package detail rows and also clears the
        /// composition type when the package is left with no detail rows.
        /// </summary>
        public PackageCompoChanges DelPackageCompositions(int pkgId, List<PackageDetail> packageDetails,
                                                        PackageCompoChanges pkgChanges)
        {
            if (pkgChanges == null)
            {
                pkgChanges = new PackageCompoChanges();
            }
            if (pkgChanges.PkgDetTable == null)
            {
                pkgChanges.PkgDetTable = PackageDet_Factory.GetByPkgId(pkgId, sqlConnection);
            }

            double grsWgt = 0.0;
            double netWgt = 0.0;

            foreach (var row in packageDetails)
            {
                // COMM_KEY is compared twice against origin, and the second test adds no
                // condition.
                PackageDet_Row existingRow = pkgChanges.PkgDetTable.FirstOrDefault(r => r.TG_CPY == row.cpyId &&
                                                                                  r.ID_DSC_ACT == row.dscAct &&
                                                                                  r.ID_CAL == row.cal &&
                                                                                  r.CRC == row.crc &&
                                                                                  r.COMM_KEY == row.origin &&
                                                                                  r.PKG_ID.ToInt32() == pkgId &&
                                                                                  r.COMM_KEY == row.origin &&
                                                                                  r.REF == row.reference &&
                                                                                  r.SEQ == row.seq &&
                                                                                  r.TG_UPC == row.upc &&
                                                                                  r.UPC_VWP == row.vwap);            

                if (existingRow != null)
                {
                    if (row.GrossWeight > 0)
                    {
                        grsWgt += row.GrossWeight * row.PackageDetailQty;
                    }

                    if (row.NetWeight > 0)
                    {
                        netWgt += row.NetWeight * row.PackageDetailQty;
                    }
                    pkgChanges.PkgDetTable.Remove(existingRow);
                }
            }

            // PkgCompType becomes 0 only once every detail row has been removed. If any rows
            // remain, the value already on the change object is kept.
            if (pkgChanges.PkgDetTable != null && pkgChanges.PkgDetTable.Count == 0)
            {
                pkgChanges.PkgCompType = 0;
            }

            // The sums are subtracted, so DltGrsWgt and DltNetWgt keep a running signed delta
            // across repeated calls with the same object.
            pkgChanges.DltGrsWgt -= grsWgt;
            pkgChanges.DltNetWgt -= netWgt;

            return pkgChanges;
        }


        /// <summary>
        /// Unlike the overload that takes a change object, this one loads a fresh detail table on
        /// each call and applies the weight change at once instead of returning it.
        /// </summary>
        public void DelPackageCompositions(int pkgId, List<PackageDetail> packageDetails)
        {
            PackageDet_Table pkgDetTable = PackageDet_Factory.GetByPkgId(pkgId, sqlConnection);

            double grsWgt = 0.0;
            double netWgt = 0.0;
            // This stays null unless no detail rows remain, in which case 0 is passed to
            // UpdatePkgAndParents.
            int? pkgCompType = null;

            foreach (var row in packageDetails)
            {
                PackageDet_Row existingRow = pkgDetTable.FirstOrDefault(r => r.TG_CPY == row.cpyId &&
                                                                            r.ID_DSC_ACT == row.dscAct &&
                                                                            r.ID_CAL == row.cal &&
                                                                            r.CRC == row.crc &&
                                                                            r.COMM_KEY == row.origin &&
                                                                            r.PKG_ID.ToInt32() == pkgId &&
                                                                            r.COMM_KEY == row.origin &&
                                                                            r.REF == row.reference &&
                                                                            r.SEQ == row.seq &&
                                                                            r.TG_UPC == row.upc &&
                                                                            r.UPC_VWP == row.vwap);

                if (existingRow != null)
                {
                    if (row.GrossWeight > 0)
                    {
                        grsWgt += row.GrossWeight * row.PackageDetailQty;
                    }

                    if (row.NetWeight > 0)
                    {
                        netWgt += row.NetWeight * row.PackageDetailQty;
                    }

                    pkgDetTable.Remove(existingRow);
                }
            }

            if (pkgDetTable != null && pkgDetTable.Count == 0)
            {
                pkgCompType = 0;
            }

            // On appelle la fonction pour désouster le netWgt et le grsWgt sur les parents (package et carpac)
            UpdatePkgAndParents(pkgId, -grsWgt, -netWgt,pkgDetTable, pkgCompType);
        }



        /// <summary>
        /// Unlinks the given shipments from the carriage and lowers its weight by theirs. Only
        /// shipments that actually have a link row count, and only their positive weights, taken
        /// from the request objects rather than the database. For example, linked shipments of 10
        /// and -3 gross lower the carriage by 10. Saving and transac behave as in
        /// AddCarriageCompositions.
        /// </summary>
        public void DelCarriageCompositions(int carriageId, List<Shipment> shipments, SP_Database transacTable = null, bool transac = false)
        {
            // Chargement de la liste des shippingcarriage existantes
            CarriageShp_Table carShipTable = CarriageShp_Factory.GetByCarId(carriageId, sqlConnection);
            double totalCarriageGrsWgt = 0.0;
            double totalCarriageNetWgt = 0.0;

            foreach (var shipment in shipments)
            {
                // Only the first link row for a shipment id is removed.
                CarriageShp_Row existingRow = carShipTable.FirstOrDefault(s => s.SHP_ID.ToInt32() == shipment.ShipmentId);
                if (existingRow != null)
                {
                    if (shipment.ShipmentNetWeight > 0)
                    {
                        totalCarriageNetWgt += shipment.ShipmentNetWeight;
                    }

                    if (shipment.ShipmentGrossWeight > 0)
                    {
                        totalCarriageGrsWgt += shipment.ShipmentGrossWeight;
                    }

                    carShipTable.Remove(existingRow);
                }
            }

            // Chargement du carriage, pour mise à jour des nets / gross weights par suppression de la table carShip.
            Carriage_Table carriageTable = Carriage_Factory.GetById(carriageId, false, sqlConnection);
            // The totals are negated here, so UpdateWeight receives a reduction.
            carriageTable.FirstOrDefault().UpdateWeight(-totalCarriageGrsWgt, -totalCarriageNetWgt, sqlConnection);

            // Without a caller-supplied database, a local one holds this call's tables.
            if (transacTable == null)
            {
                transacTable = new SP_Database();
            }

            transacTable.Add(carShipTable);
            transacTable.Add(carriageTable);

            if (!transac)
            {
                // The finally block disposes the database even when Save throws.
                try
                {
                    transacTable.Save();
                }
                finally
                {
                    transacTable.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets each matched stored row's quantity to the requested one and adds the weight of the
        /// difference. For example, stored 3, new 5 and gross 2 add 4, while a new quantity of 1
        /// subtracts 4. Details with no matching row are ignored, and no row is inserted.
        /// </summary>
        public ShipmentCompoChanges UpdateShipmentCompositions(int shipmentId, List<ShipmentDetail> shipmentDetails,
                                                ShipmentCompoChanges shpChanges)
        {
            if (shpChanges == null)
            {
                shpChanges = new ShipmentCompoChanges();
            }

            if (shpChanges.ShpDetTable == null)
            {
                shpChanges.ShpDetTable = ShipmentDet_Factory.GetByShpId(shipmentId, sqlConnection);
            }

            double grsWgt = 0.0;
            double netWgt = 0.0;

            foreach (var row in shipmentDetails)
            {
                ShipmentDet_Row existingRow = shpChanges.ShpDetTable.FirstOrDefault(r => r.TG_CPY == row.cpyId &&
                                                                                  r.ID_DSC_ACT == row.dscAct &&
                                                                                  r.ID_CAL == row.cal &&
                                                                                  r.CRC == row.crc &&
                                                                                  r.REF == row.reference &&
                                                                                  r.SEQ == row.seq &&
                                                                                  r.SHP_ID.ToInt32() == shipmentId &&
                                                                                  r.TG_UPC == row.upc &&
                                                                                  r.UPC_VWP == row.vwap);
                if(existingRow != null)
                {
                    if (row.GrossWeight > 0)
                    {
                        // The difference is computed from the stored quantity before it is
                        // overwritten.
                        grsWgt += row.GrossWeight * (row.ShipmentDetailQty - existingRow.SHP_DET_QTY.ToInt32(0));
                    }

                    if (row.NetWeight > 0)
                    { 
                        netWgt += row.NetWeight * (row.ShipmentDetailQty - existingRow.SHP_DET_QTY.ToInt32(0));
                    }
                    // The quantity is written only after both weight deltas are computed. Writing
                    // it first would make the difference zero.
                    existingRow.SHP_DET_QTY = row.ShipmentDetailQty;
                }
            }

            // Unlike the removal methods, the sums are added, because each one already carries the
            // sign of its quantity change.
            shpChanges.DltNetWgt += netWgt;
            shpChanges.DltGrsWgt += grsWgt;
            return shpChanges;
        }

        #endregion

    }
}

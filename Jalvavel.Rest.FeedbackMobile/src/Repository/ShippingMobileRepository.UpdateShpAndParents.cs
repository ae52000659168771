/*
 * Records composition lines on a package and carries the resulting weight change up to its
 * shipment and carriage. Incoming details are matched to existing rows by part id and master-item
 * flag: a match has its quantity overwritten, otherwise a mapped row is appended, and net and
 * gross weight times quantity are summed. One AddPackageCompositions overload only accumulates
 * these results into a PackageCompoChanges for its caller. The other passes its totals to
 * UpdatePkgAndParents, which adjusts package, shipment and carriage weights, runs their checks and
 * saves through one SP_Database, while UpdateShpAndParents does the same starting from a shipment.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Base.Trad;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.PackageView;
using ValvoNia.Base;
using NormeLin.Plm.Ship.ShipmentDet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using ValvoNia.Cad;
using NormeLin.Base.Resource;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Ship;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using System.Runtime.CompilerServices;
using NormeLin.Plm;
using NormeLin.Plm.Ship.PackageComponentView;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {
        #region Method
        /// <summary>
        /// Applies the weight deltas to the shipment, checks it against the given detail rows,
        /// applies the same deltas to the first carriage linked to that shipment, and saves all
        /// three tables together. Nothing happens when shipmentDetTable is null or no shipment row
        /// exists for shipmentId.
        /// </summary>
        private void UpdateShpAndParents(int shipmentId, Double dltGrsWgt, Double dltNetWgt, ShipmentDet_Table shipmentDetTable)
        {
            NormeLin.Plm.Ship.Carriage.Carriage_Table carriageTable = null;
            Carriage_Row carriageRow = null;
            if (shipmentDetTable != null)
            {
                NormeLin.Plm.Ship.Shipment.Shipment_Table shipmentTable = NormeLin.Plm.Ship.Shipment.Shipment_Factory
                    .GetById(iIdShipment: shipmentId, cnxObject: sqlConnection);
                NormeLin.Plm.Ship.Shipment.Shipment_Row shipmentRow = shipmentTable.FirstOrDefault();
                if (shipmentRow != null)
                {
                    // The deltas are applied before Check runs, so the check sees the updated
                    // weights.
                    shipmentRow.UpdateWeight(grsWgtDelta: dltGrsWgt, netWgtDelta: dltNetWgt);

                    #region Update shipment grossweight, netweight
                    // The check is forced, with check type 0, against the rows of the detail table
                    // passed in rather than a reloaded copy.
                    shipmentRow.Check(force: true, chkType: 0, shipmentDetRows: shipmentDetTable.ToArray());
                    #endregion

                    #region UPdate carriage grossweight, netweight
                    if (true)
                    {
                        // Carriages are looked up with a set holding just this shipment's id, and
                        // only the first carriage returned receives the deltas.
                        carriageTable = NormeLin.Plm.Ship.Carriage.Carriage_Factory
                            .GetCarriageByShpIds(shpIdsHs: new HashSet<int>() { shipmentRow.SHP_ID.ToInt32() }, cnxObject: sqlConnection);
                        carriageRow = carriageTable.FirstOrDefault();
                        if (carriageRow != null)
                        {
                            // Unlike the shipment's UpdateWeight, the carriage version is given
                            // the shared connection.
                            carriageRow.UpdateWeight(grsWgtDelta: dltGrsWgt, netWgtDelta: dltNetWgt, cnxObject: sqlConnection);
                        }

                    }
                    #endregion

                    #region Updates

                    // The detail, shipment and carriage tables are queued on one SP_Database and
                    // written by a single Save.
                    SP_Database sP_Database = new SP_Database();
                    // The finally block disposes the SP_Database even when Save throws.
                    try
                    {
                        sP_Database.Add(tbl: shipmentDetTable);
                        sP_Database.Add(tbl: shipmentTable);
                        sP_Database.Add(tbl: carriageTable);
                        sP_Database.Save();
                    }
                    finally
                    {
                        if (sP_Database != null)
                            sP_Database.Dispose();
                    }



                    #endregion
                }
            }
        }

        /// <summary>
        /// Accumulating overload: it edits the detail table held by pkgChanges but saves nothing. A
        /// null pkgChanges is replaced by a new one, and the detail table is loaded from the
        /// database only when none is attached yet, so repeated calls with the same object keep
        /// working on the same table.
        /// </summary>
        public PackageCompoChanges AddPackageCompositions(int pkgId, List<PackageDetail> packageDetails, PackageCompoChanges pkgChanges)
        {
            #region Init
            if (!(pkgChanges != null))
            {
                pkgChanges = new PackageCompoChanges();
            }
            if (!(pkgChanges.PkgDetTable != null))
            {
                pkgChanges.PkgDetTable = NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.GetByPkgId(pkgId, sqlConnection);
            }
            Double dltNetWgt = 0;
            Double dltGrsWgt = 0;
            // The composition type comes from the first detail only: an assembly gives 2, anything
            // else 1, and a free product overrides either with 3, so a first detail that is both
            // assembly and free product yields 3.
            Nullable<Int32> pkgCompType = null;
            #endregion
            foreach (PackageDetail packageDetail in packageDetails)
            {
                #region Init
                if (!(pkgCompType != null))
                {
                    if (packageDetail.IsAssembly)
                    {
                        pkgCompType = 2;
                    }
                    else
                    {
                        pkgCompType = 1;
                    }
                    if (packageDetail.IsFreeProduct)
                    {
                        pkgCompType = 3;
                    }
                }
                #endregion
                #region Update Or create PackageDetail row
                // A row matches only when both the part id and the master-item flag are equal, and
                // if several rows match, the first one is used.
                PackageDet_Row pckDetRow = pkgChanges.PkgDetTable.FirstOrDefault(pr =>
                                  pr.PKG_PART_ID.ToInt32() == packageDetail.PackagePartId
                                  && pr.PKG_PART_IS_MSTR_ITEM.ToBoolean() == packageDetail.PackagePartIsMasterItem);
                if (pckDetRow != null)
                {
                    // For an existing row the quantity is replaced, not increased, and its other
                    // fields are left as they were.
                    pckDetRow.PKG_DET_QTY = packageDetail.PackageDetailQty;
                }
                else
                {
                    // A new row is built against the underlying table, filled by the mapper and
                    // then appended to the wrapper.
                    pckDetRow = new PackageDet_Row(dt: pkgChanges.PkgDetTable.GetTable());
                    pckDetRow = ShippingMappers.PackageDetToPackageDetRow(packageDetail, pckDetRow);
                    pkgChanges.PkgDetTable.NewRow(pckDetRow);
                }
                #endregion

                #region Update Weights
                // The delta is the detail's weight times its quantity, whether or not the row
                // already existed: net weight 2.5 with quantity 4 adds 10. Weights of zero or
                // below add nothing.
                if (packageDetail.NetWeight > 0)
                {
                    dltNetWgt += packageDetail.NetWeight * packageDetail.PackageDetailQty;
                }
                if (packageDetail.GrossWeight > 0)
                {
                    dltGrsWgt += packageDetail.GrossWeight * packageDetail.PackageDetailQty;
                }
                #endregion
            }
            // The deltas are added to any already held by pkgChanges, while PkgCompType is
            // replaced, so an empty list leaves it null.
            pkgChanges.PkgCompType = pkgCompType;
            pkgChanges.DltGrsWgt += dltGrsWgt;
            pkgChanges.DltNetWgt += dltNetWgt;
            return pkgChanges;
        }

        /// <summary>
        /// Saving overload: it always loads a fresh detail table and passes no company id onward,
        /// so no package type table is loaded.
        /// </summary>
        public void AddPackageCompositions(int pkgId, List<PackageDetail> packageDetails)
        {
            #region Init
            NormeLin.Plm.Ship.PackageDet.PackageDet_Table pkgDetTable
                = NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.GetByPkgId(pkgId, sqlConnection);
            Double dltNetWgt = 0;
            Double dltGrsWgt = 0;
            Nullable<Int32> pkgCompType = null;
            #endregion

            #region Add package values
            foreach (PackageDetail packageDetail in packageDetails)
            {
                #region Init
                if (!(pkgCompType != null))
                {
                    if (packageDetail.IsAssembly)
                    {
                        pkgCompType = 2;
                    }
                    else
                    {
                        pkgCompType = 1;
                    }
                    if (packageDetail.IsFreeProduct)
                    {
                        pkgCompType = 3;
                    }
                }
                #endregion
                #region Update Or create PackageDetail row
                PackageDet_Row pckDetRow = pkgDetTable.FirstOrDefault(pr =>
                                  pr.PKG_PART_ID.ToInt32() == packageDetail.PackagePartId
                                  && pr.PKG_PART_IS_MSTR_ITEM.ToBoolean() == packageDetail.PackagePartIsMasterItem);
                if (pckDetRow != null)
                {
                    pckDetRow.PKG_DET_QTY = packageDetail.PackageDetailQty;
                }
                else
                {
                    pckDetRow = new PackageDet_Row(dt: pkgDetTable.GetTable());
                    pckDetRow = ShippingMappers.PackageDetToPackageDetRow(packageDetail, pckDetRow);

                    pkgDetTable.NewRow(pckDetRow);
                }
                #endregion

                #region Update Weights
                if (packageDetail.NetWeight > 0)
                {
                    dltNetWgt += packageDetail.NetWeight * packageDetail.PackageDetailQty;
                }
                if (packageDetail.GrossWeight > 0)
                {
                    dltGrsWgt += packageDetail.GrossWeight * packageDetail.PackageDetailQty;
                }
                #endregion
            }
            #endregion
            // For an empty list pkgCompType stays null and the deltas stay 0, so the package's
            // PKG_CMP is left unchanged.
            UpdatePkgAndParents(pkgId: pkgId, dltGrsWgt: dltGrsWgt, dltNetWgt: dltNetWgt,
                pkgDetTable: pkgDetTable, pkgCompType: pkgCompType);
        }

        /// <summary>
        /// Updates the package's weights and composition type, checks it against its detail lines,
        /// then updates the matching shipment detail, the shipment and its first carriage, and
        /// saves everything in one Save. A null pkgDetTable makes the method do nothing.
        /// </summary>
        private void UpdatePkgAndParents(int pkgId, Double dltGrsWgt, Double dltNetWgt,
            NormeLin.Plm.Ship.PackageDet.PackageDet_Table pkgDetTable
            , Nullable<Int32> pkgCompType = null, Nullable<Int32> companyId = null)
        {

            #region Init
            if (pkgDetTable != null)
            {

                #region Init
                NormeLin.Plm.Ship.Package.Package_Table pkgTable = NormeLin.Plm.Ship.Package.Package_Factory
                    .GetById(pkgId: pkgId, cnxObject: sqlConnection);
                if (companyId != null)
                {
                    int cpyId = companyId.Value;
                    pkgTable.PackageTypeTable = NormeLin.Plm.Ship.PackageType.PackageType_Factory.GetByCpyId
                        (cpyId: cpyId);
                }
                pkgTable.DisableBeforeSave = true;
                NormeLin.Plm.Ship.Package.Package_Row pkgRow = pkgTable.FirstOrDefault();
                if (pkgCompType != null)
                {
                    // PKG_CMP is set before the branch below reads it, so a newly given type
                    // decides which lookup table is loaded.
                    pkgRow.PKG_CMP = pkgCompType;
                }
                pkgRow.UpdateWeight(grsWgtDelta: dltGrsWgt, netWgtDelta: dltNetWgt);
                #endregion

                #region Update package part and assembly
                // PKG_CMP 1 loads the parts for the package's COM_ID into PartTable, 2 loads
                // assemblies into AssemblyTable, and other values such as 3 load neither.
                if (1.Equals(pkgRow.PKG_CMP.ToInt32()))
                {
                    pkgDetTable.PartTable = NormeLin.Plm.Ship.Commons.PackageEltMgr.GetParts(comId: pkgRow.COM_ID.ToInt32(),
                    cnxObject: sqlConnection);
                }
                else
                {
                    if (2.Equals(pkgRow.PKG_CMP.ToInt32()))
                    {
                        NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table assmbleTable = NormeLin.Plm.Ship.Commons.PackageEltMgr
                        .GetAssemblies(comId: pkgRow.COM_ID.ToInt32(),
                        cnxObject: sqlConnection);
                        pkgDetTable.AssemblyTable = assmbleTable;
                    }

                }
                #endregion
                #region Update packing max weight
                // The project's maximum package weight is copied only when COM_ID is neither null
                // nor DBNull.
                if (pkgRow.COM_ID != null && pkgRow.COM_ID != DBNull.Value)
                {
                    NormeLin.Base.Project.Project_Row project = NormeLin.Base.Project.Project_Factory
                   .GetById(COM_ID: pkgRow.COM_ID.ToInt32()).FirstOrDefault();
                    #region Updates

                    pkgRow.COM_PKG_MAX_WGT = project.COM_PKG_MAX_WGT;
                    #endregion
                }
                #endregion
                #region Check
                // The check runs after the weights, type and maximum weight are set, using the
                // detail table with its part or assembly lookup attached. Its PKG_CHK result is
                // copied to the shipment detail below.
                pkgRow.Check(force: false,
                    chkType: ValvoNia.Base.Enums.PackageCheckingType.COMPO_LINES, packageDetTable: pkgDetTable,
                    cnxObject: sqlConnection);
                #endregion

                #region Update of shipment

                
                SP_Database sP_Database = new SP_Database();

                try
                {
                    // The detail and package tables are always queued, and the shipment is found
                    // through a set holding only this package id.
                    sP_Database.Add(tbl: pkgDetTable);

                    NormeLin.Plm.Ship.Shipment.Shipment_Table shpTable = NormeLin.Plm.Ship.Shipment.Shipment_Factory
                    .GetShipmentByPkgIds(pkgIdsHs: new HashSet<int>() { pkgId },
                    cnxObject: sqlConnection);

                    sP_Database.Add(tbl: pkgTable);

                    NormeLin.Plm.Ship.Shipment.Shipment_Row shpRow = shpTable.FirstOrDefault();
                    if (shpRow != null)
                    {
                        NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table shipmentDetTable
                            = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory
                            .GetByShpId(shpRow.SHP_ID.ToInt32(), cnxObject: sqlConnection);

                        // DataTable.Select filters the shipment details on CONTAINER_ID equal to
                        // the package id. The detail table is queued only when such a row exists,
                        // though all its rows still feed the shipment check.
                        NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row shipmentDetRow
                            = shipmentDetTable.Select("CONTAINER_ID=" + pkgId)
                            .FirstOrDefault();
                        if (shipmentDetRow != null)
                        {
                            // The shipment detail line takes the package's check status just
                            // computed.
                            shipmentDetRow.SHP_DET_CHK = pkgRow.PKG_CHK;
                            sP_Database.Add(tbl: shipmentDetTable);
                        }
                        // The shipment gets the same deltas as the package before being checked.
                        shpRow.UpdateWeight(grsWgtDelta: dltGrsWgt, netWgtDelta: dltNetWgt);
                        #region Check of shipment
                        if (true)
                        {
                            shpRow.Check(force: false, chkType: 0, shipmentDetRows: shipmentDetTable.ToArray());
                        }

                        #endregion

                        sP_Database.Add(tbl: shpTable);

                        #region Update of Carriage
                        if (true)
                        {
                            // As in UpdateShpAndParents, only the first carriage gets the deltas,
                            // and its table is queued only when a carriage exists.
                            NormeLin.Plm.Ship.Carriage.Carriage_Table carTable = NormeLin.Plm.Ship.Carriage.Carriage_Factory
                                .GetCarriageByShpIds(shpIdsHs: new HashSet<int>() { shpRow.SHP_ID.ToInt32() }, cnxObject: sqlConnection);
                            NormeLin.Plm.Ship.Carriage.Carriage_Row carRow = carTable.FirstOrDefault();
                            if (carRow != null)
                            {
                                carRow.UpdateWeight(grsWgtDelta: dltGrsWgt, netWgtDelta: dltNetWgt, cnxObject: sqlConnection);
                                sP_Database.Add(tbl: carTable);
                            }

                        }
                        #endregion
                    }

                    // Without a shipment, only the detail and package tables are saved; the
                    // finally block disposes the SP_Database either way.
                    sP_Database.Save();
                }
                finally
                {
                    if (sP_Database != null)
                        sP_Database.Dispose();
                }
                #endregion
            }
            #endregion
        }
        #endregion

    }
}

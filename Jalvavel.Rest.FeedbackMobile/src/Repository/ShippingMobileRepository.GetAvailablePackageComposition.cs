/*
 * Builds the mobile shipping models for a given comId and saves package edits. The composition
 * readers merge part rows and assembly rows from component views and map them with
 * ShippingMappers. The "available" readers pass false as the third query argument and the
 * "current" readers pass true. The shipment readers also append rows built from the package view.
 * SavePackage checks a change in package count, copies the model onto the stored row, checks it,
 * and saves header and details together before reading the package back. The referential methods
 * map projects, sites and fabjobs for a company id.
 */
using ValvoNia.Base.Collections;
using NormeLin;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.ShipmentComponentView;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using static ValvoNia.Base.ConfigurationParams;
using NormeLin.Plm.Drawing;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.ShipmentDet;
using System;
using System.Linq;
using ProjectFactory = NormeLin.Base.Project.Project_Factory;
using WsFactory = NormeLin.Plm.Ws.Ws_Factory;
using FabjobFactory = NormeLin.Plm.Fabjob.Fabjob_Factory;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Commons;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// Repository used to manage the shipping mobile process
    /// </summary>
    public partial class ShippingMobileRepository : BaseRepository
    {
        /// <summary>
        /// Gets the available package composition.
        /// </summary>
        /// <param name="comId">The identifier.</param>
        /// <param name="wgtTyp">The weight type</param>
        /// <returns></returns>
        public List<PackageDetail> GetAvailablePackageComposition(int comId, WeightType wgtTyp = WeightType.Net)
        {
            // Both queries take a null wsId and false for the flag that
            // GetCurrentPackageComposition sets to true. Both use the caller's weight type, which
            // defaults to net.
            var assemblies = PackageComponentView_Factory.GetAllAssembliesByComId(comId, null, false, sqlConnection, wgtTyp);
            var parts = PackageComponentView_Factory.GetAllPartsByComId(comId, null, false, sqlConnection, wgtTyp);
            PackageComponentView_Table pcvt;
            // A null parts table means the result holds assemblies only. Otherwise assembly rows
            // are appended into the parts table, so parts come first in the mapped list.
            if (parts == null)
            {
                pcvt = assemblies;
            }
            else
            {
                foreach (var asse in assemblies)
                    parts.Add(asse);
                pcvt = parts;
            }

            return ShippingMappers.PackageComponentTableToPackageDet(pcvt);
        }

        /// <summary>
        /// Gets actual package composition.
        /// It takes packages already present in database.
        /// </summary>
        /// <param name="comId">The identifier.</param>
        /// <param name="wgtTyp">The weight type</param>
        /// <returns></returns>
        public List<PackageDetail> GetCurrentPackageComposition(int comId, WeightType wgtTyp = WeightType.Net)
        {
            // The arguments match GetAvailablePackageComposition except that the third argument is
            // true.
            var assemblies = PackageComponentView_Factory.GetAllAssembliesByComId(comId, null, true, sqlConnection, wgtTyp);
            var parts = PackageComponentView_Factory.GetAllPartsByComId(comId, null, true, sqlConnection, wgtTyp);
            PackageComponentView_Table pcvt;
            if (parts == null)
            {
                pcvt = assemblies;
            }
            else
            {
                foreach(var asse in assemblies) parts.Add(asse);
                pcvt = parts;
            }
            return ShippingMappers.PackageComponentTableToPackageDet(pcvt);
        }

        /// <summary>
        /// Gets the parts informations for packages mobile use
        /// </summary>
        /// <param name="comId">The identifier.</param>
        /// <returns></returns>
        public List<PartInstance> GetPartInstanceInfos(int comId)
        {
            // The factory result is cast to SP_DataTable and wrapped in a PartInstanceTable before
            // mapping.
            PartInstanceTable partsD = new PartInstanceTable((SP_DataTable)Drawing_Factory.GetPartInstancesInfos(comId, sqlConnection));
            return ShippingMappers.PartInstanceTableToPartInstance(partsD);
        }

        /// <summary>
        /// Gets available shipment composition for a predefine comId. The attributs shipId and filterParents are made
        /// for shipping composition updates
        /// </summary>
        /// <param name="comId">The identifier.</param>
        /// <param name="shpId">The ship identifier.</param>
        /// <param name="filterParent">if set to <c>true</c> [filter parent].</param>
        /// <param name="pceAssExclusion">if set to <c>true</c> [pce ass exclusion].</param>
        /// <param name="wgtTyp">The weight type</param>
        /// <returns></returns>
        public List<ShipmentDetail> GetAvailableShipmentComposition(int comId, int? shpId, bool filterParent = false, bool pceAssExclusion = true, WeightType wgtTyp = WeightType.Net)
        {
            // Parts come from the view with joinShp false. Assembly rows are then appended into
            // the same table, so parts come first in the combined table.
            ShipmentComponentView_Table all_parts =
                ShipmentComponentView_Factory.GetAllPartsForComId(
                    comId:comId, 
                    wsId:null,
                    joinShp:false,
                    cnxObject:sqlConnection, wgtTyp:wgtTyp);
            foreach (var asse in ShipmentComponentView_Factory.GetAllAssembliesForComId(
                id:comId, 
                wsId:null,
                joinShp: false,
                cnxObject: sqlConnection, wgtTyp: wgtTyp))
                all_parts.Add(asse);

            ShipmentComponentView_Table rt = all_parts;
            // The shipment id only reaches the mappers when filterParent is true. For example,
            // shpId 12 with filterParent false gives the same result as passing null.
            shpId = filterParent ? shpId : null;
            // Packages of the comId come from the plain package view. They are mapped with filter
            // true and appended after the component rows.
            var pkgs = PackageView_Factory.GetByComId(comId, sqlConnection);

            var toReturn = ShippingMappers.ShipmentComponentTableToShipmentDet(rt, shpId, pceAssExclusion);
            var listPckg = ShippingMappers.ShipmentComponentPkgTableToShipmentDet(
                sqlConnection: sqlConnection,
                pkgTbl: pkgs,
                filter:true,
                shpId: shpId);
            toReturn.AddRange(listPckg);
            return toReturn;

        }


        /// <summary>
        /// Gets the actual shipment composition. Uses the ship folder to determine quantities
        /// </summary>
        /// <param name="comId">The identifier.</param>
        /// <param name="shpId">The ship identifier.</param>
        /// <param name="filterParent">if set to <c>true</c> [filter parent].</param>
        /// <param name="pceAssExclusion">if set to <c>true</c> [pce ass exclusion].</param>
        /// <param name="wgtTyp">The weight type</param>
        /// <returns></returns>
        public List<ShipmentDetail> GetCurrentShipmentComposition(int comId, int? shpId, bool filterParent = false, bool pceAssExclusion = true, WeightType wgtTyp = WeightType.Net)
        {
            // Here joinShp is true for both parts and assemblies. The merge below keeps the same
            // null handling as the package readers.
            var nonExistingParts = ShipmentComponentView_Factory.GetAllPartsForComId(
                                            comId:comId,
                                            wsId:null,
                                            joinShp:true,
                                            cnxObject:sqlConnection, wgtTyp:wgtTyp);
            var assemblies = ShipmentComponentView_Factory.GetAllAssembliesForComId(
                    id:comId,
                    wsId:null,
                    joinShp:true,
                    cnxObject:sqlConnection, wgtTyp:wgtTyp);

            ShipmentComponentView_Table rt;
            if (nonExistingParts == null)
            {
                rt = assemblies;
            }
            else
            {
                foreach (var asse in assemblies)
                    nonExistingParts.Add(asse);
                rt = nonExistingParts;
            }
            shpId = filterParent ? shpId : null;
            // Unlike the available variant, packages are read with their used quantities.
            var pkgs = PackageView_Factory.GetByComIdWithUsedQuantities(comId, sqlConnection);
            
            var  toReturn = ShippingMappers.ShipmentComponentTableToShipmentDet(rt, shpId, pceAssExclusion);
            var listPckg = ShippingMappers.ShipmentComponentPkgTableToShipmentDet(sqlConnection: sqlConnection,
                                                                                    pkgTbl: pkgs, 
                                                                                    filter: true, 
                                                                                    shpId: shpId);
            toReturn.AddRange(listPckg);
            return toReturn;
        }

        /// <summary>
        /// Saves the package. A quantity increase is refused when the remaining components are not sufficient,
        /// a quantity decrease is refused when it goes below the already shipped quantity.
        /// </summary>
        /// <param name="package">The package.</param>
        /// <returns></returns>
        public new Package SavePackage(Package package)
        {
            // package.PackageId must be set, because Value throws InvalidOperationException when
            // it is null. First throws when the id matches no row.
            var packTable = Package_Factory.GetById(package.PackageId.Value, sqlConnection);
            Package_Row pkgRow = packTable.First();
            // PKG_CMP decides which component table is loaded for the increase check below.
            PackageComposition pckgTyp = pkgRow.PKG_CMP.ToEnumType<PackageComposition>();
            // This lookup passes null where the other factory calls pass sqlConnection.
            var pkgDetTable = PackageDet_Factory.GetByPkgId(pkgRow.PKG_ID.ToInt32(),null);

            int pkgQty = pkgRow.PKG_QTY.ToInt32();
            int desQty = package.PackageQuantity;
            // pcgQty is the change in package count. For example, stored 3 and desired 5 gives 2,
            // which is checked against remaining components. Desired 1 gives -2, which is checked
            // against shipped quantity. Desired 3 gives 0, which skips both checks.
            int pcgQty = desQty - pkgQty;
            // The increase check runs only when the package has detail rows. An increase on a
            // package without details goes straight to the save.
            if (pcgQty > 0 && pkgDetTable != null && !pkgDetTable.Count.Equals(0))
            {
                if (pckgTyp == PackageComposition.Parts)
                {
                    // Only one of PartTable or AssemblyTable is loaded, based on the composition
                    // type. Detail rows of the other kind then find no table and are not checked.
                    pkgDetTable.PartTable = (PackageComponentView_Table)PackageEltMgr.GetParts(pkgRow.COM_ID.ToInt32());
                }
                else if (pckgTyp == PackageComposition.Assemblies)
                {
                    pkgDetTable.AssemblyTable = (PackageComponentView_Table)PackageEltMgr.GetAssemblies(pkgRow.COM_ID.ToInt32());
                }

                foreach (PackageDet_Row detRow in pkgDetTable)
                {
                    PackageComponentView_Row pcvRow = null;
                    string filter = null;
                    int intendedQuantity;
                    if (detRow.IsPart())
                    {
                        if (pkgDetTable.PartTable != null)
                        {
                            // Part rows are matched on drawing, assembly and piece ids.
                            filter =
                                $"DWG_ID = {detRow.DWG_ID.ToInt32()} AND ASS_ID = {detRow.ASS_ID.ToInt32()} AND PCE_ID = {detRow.PCE_ID.ToInt32()}";
                            pcvRow = pkgDetTable.PartTable.FindRow(filter);
                        }
                    }

                    if (detRow.IsAssembly())
                    {
                        if (pkgDetTable.AssemblyTable != null)
                        {
                            // An assembly is matched by drawing and assembly id among rows with no
                            // piece id.
                            filter = $"DWG_ID = {detRow.DWG_ID.ToInt32()} AND ASS_ID = {detRow.ASS_ID.ToInt32()} AND PCE_ID IS NULL";
                            pcvRow = pkgDetTable.AssemblyTable.FindRow(filter);
                        }
                    }

                    // A detail row with no matching component row is not checked and does not
                    // block the save.
                    if (pcvRow != null)
                    {
                        // The extra units needed are the added package count times the per-package
                        // detail quantity. For example, 2 added packages at 4 per package need 8,
                        // which is refused when QTY_LFT is 7.
                        intendedQuantity= (pcgQty * detRow.PKG_DET_QTY.ToInt32());
                        if (intendedQuantity > pcvRow.QTY_LFT.ToInt32())
                        {
                            throw new SpFeedbackMobileBusinessException(ERROR_CSTS.CANNOT_INCREASE_QUANTITY);
                        }
                    }
                }
            }
            else if (pcgQty < 0)
            {
                int? pkgId = package.PackageId;
                // The count may drop down to the shipped quantity but not below it. With 3 already
                // shipped, a desired count of 3 is accepted and 2 is refused.
                int qtyShipped = ShipmentDet_Factory.GetPackageShippedQuantity(pkgId.Value, sqlConnection);
                if (desQty < qtyShipped) throw new SpFeedbackMobileBusinessException(ERROR_CSTS.CANNOT_DECREASE_QUANTITY);
            }
            // Property-change raising is on only while the mapper copies model values onto pkgRow.
            // It is turned off again before the row check.
            packTable.bRaisePropertyChanged = true;
            ShippingMappers.PackageToPackageRow(package, pkgRow);
            packTable.bRaisePropertyChanged = false;
            // The check gets the loaded detail table and the connection, and runs before anything
            // is written.
            pkgRow.Check(force: true, 
                        chkType: PackageCheckingType.Default,
                        packageDetTable:pkgDetTable,
                        cnxObject:sqlConnection);
            try
            {
                using (var db = new SP_Database())
                {
                    // Details are added only when present. The header is always added, and both go
                    // through a single Save.
                    if (pkgDetTable != null && pkgDetTable.Count > 0)
                        db.Add(pkgDetTable);
                    db.Add(packTable);
                    db.Save();
                }
            }
            catch (SP_SQLDatabaseException ex)
            {
                // A duplicate name is recognised by comparing the exact SQL error message. It
                // becomes a business exception, and every other database error is rethrown
                // unchanged by the bare throw.
                if (ex.Message.Equals(PackageCONSTS.SQL_ERROR_DUPLICATE_NAME))
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.DUPLICATE_NAME);
                throw;
            }
            // The method returns a fresh read of the package rather than the model it was given.
            return this.GetPackageById(pkgRow.PKG_ID.ToInt32());
        }

        #region REFERENTIALS
        /// <summary>
        /// Returns the list of projects for a given company
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Project> GetProjects(int cpyId)
        {
            // The global DrawingStatus setting is the default. It is replaced by the company's own
            // setting when company parameters exist for cpyId.
            bool withDrwSts =  ValvoNia.Base.Param.DrawingStatus;
            CompanyParam cpyParams = GetCompanyParameters(cpyId);
            if (cpyParams != null)
                    withDrwSts = cpyParams.DrawingStatus;
            return ShippingMappers.ProjectTableToProject(ProjectFactory.GetProjectShipping(cpyId, withDrwSts, sqlConnection,-1));
        }

        /// <summary>
        /// Sites of the company are read through WsFactory and mapped to Site models.
        /// </summary>
        public List<Site> GetSousTraitant(int cpyId)
        {
            return ShippingMappers.WsTableToSites(WsFactory.GetSiteForCpy(cpyId, sqlConnection));
        }

        /// <summary>
        /// Fabjobs of the company are read through FabjobFactory with the repository connection and
        /// mapped to Fabjob models.
        /// </summary>
        public List<Fabjob> GetFabJobs(int cpyId)
        {
            return ShippingMappers.FabjobTableToFabjob(FabjobFactory.GetOnlyNameIdByCpyId(cpyId, cnxObject: sqlConnection));
        }
        #endregion
    }
}

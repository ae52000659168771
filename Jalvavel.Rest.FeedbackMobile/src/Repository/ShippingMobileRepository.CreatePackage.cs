/*
 * Creates packages and carriages from the mobile models, and deletes shipments or packages of a
 * company. Creation fills one new row, generates a number or name when the caller left it blank,
 * and turns a known save error into a duplicate-name business error. Deletion removes the matching
 * rows and subtracts their weights from the parent carriage or shipment. It then saves the parent
 * table and the child table, plus the queued status and detail deletions, through one SP_Database.
 */
using NormeLin.Plm.Ship.Carriage;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Base.Users;
using Jalvavel.Processes.Api.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {
        /// <summary>
        /// Inserts the package only when PackageComId is set. Otherwise the same object comes back
        /// untouched, with no row written and no id assigned.
        /// </summary>
        public Model.Shipping.Package CreatePackage(int cpyId, Model.Shipping.Package package)
        {
            if (package.PackageComId != null)
            {
                Package_Table pacTbl = Package_Factory.GetEmptyTable(sqlConnection);
                Package_Row pacRow = new Package_Row(pacTbl.GetTable());
                pacRow.PKG_DES = package.PackageDescription;
                pacRow.COM_ID = (int)package.PackageComId;
                // A type id of zero or below leaves PKG_TYP_ID unset on the new row.
                if (package.PackageTypeId > 0)
                    pacRow.PKG_TYP_ID = package.PackageTypeId;
                // A blank or whitespace-only number is replaced by the next number for the
                // package's company, so the caller may omit it.
                if (string.IsNullOrWhiteSpace(package.PackageNumber))
                    pacRow.PKG_NUM = Package_Factory.GetPackageNextNum((int)package.PackageComId, sqlConnection);
                else
                    pacRow.PKG_NUM = package.PackageNumber;
                pacRow.PKG_NET_WDT = package.PackageNetWidth;
                pacRow.PKG_NET_HGT = package.PackageNetHeight;
                pacRow.PKG_NET_LEN = package.PackageNetLength;
                pacRow.PKG_GRS_WDT = package.PackageGrossWidth;
                pacRow.PKG_GRS_HGT = package.PackageGrossHeight;
                pacRow.PKG_GRS_LEN = package.PackageGrossLength;
                pacRow.PKG_TAR_WGT = package.PackageTarWeight;
                pacRow.PKG_MAX_WGT = package.PackageMaxWeight;
                pacRow.PKG_GRP = package.PackageGroup;
                pacRow.PKG_CMT1 = package.PackageComment;
                pacRow.PKG_CMT2 = package.PackageComment2;
                pacRow.PKG_CMT3 = package.PackageComment3;
                pacRow.PKG_QTY = package.PackageQuantity;

                // The row must be added to the table before Save, since Save writes the table and
                // not the loose row.
                pacTbl.NewRow(pacRow);

                try
                {
                    Package_Factory.Save(pacTbl, sqlConnection);
                }
                catch (SP_SQLDatabaseException ex)
                {
                    // Only the database error message "22025" becomes a duplicate-name business
                    // error for the client; any other SP_SQLDatabaseException is rethrown.
                    if (ex.Message.Equals("22025"))
                        throw new Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException(ERROR_CSTS.DUPLICATE_NAME);
                    // Rethrowing with a bare throw keeps the original stack trace for any other
                    // database error.
                    throw;
                }

                package.PackageId = pacRow.PKG_ID.ToInt32();
                package.PackageNumber = pacRow.PKG_NUM.ToString();
            }
            return package;
        }

        /// <summary>
        /// Builds one carriage row, auto-names it when no name was given, saves it, and returns the
        /// carriage read back by its new id rather than the input object.
        /// </summary>
        public Model.Shipping.Carriage CreateCarriage(Model.Shipping.Carriage carriage)
        {
            Jalvavel.Processes.Api.Model.Company company = null;
            String carNamePrefix = null;
            Boolean carNameAutoNum = false;
            Int32 currentCpyId = 0;

            // The table loaded for id -1 is only used as the container that the new row is added
            // to and saved through.
            Carriage_Table carTable = Carriage_Factory.GetById(-1,false, sqlConnection);

            Carriage_Row carRow = new Carriage_Row(carTable.GetTable());

            carRow.CAR_DES = carriage.CarriageDescription;
            carRow.VHC_ID = carriage.VehicleId;
            carRow.VHC_CLS_ID = carriage.VehicleClassId;
            carRow.CAR_NAM = carriage.CarriageName;
            carRow.CAR_CMT1 = carriage.CarriageComment;
            carRow.CAR_CMT2 = carriage.CarriageComment2;
            carRow.CAR_CMT3 = carriage.CarriageComment3;
            carRow.CAR_IMM = carriage.CarriageImmatriculation;
            carRow.CAR_IMM2 = carriage.CarriageImmatriculation2;
            carRow.CAR_DRV = carriage.CarriageDriverName;
            carRow.CAR_DEP_FCAST = carriage.CarriageDepartureForecastDateDt;
            carRow.CAR_DUR_FCAST = carriage.CarriageDurationForecast;
            carRow.CPY_ID = carriage.CarriageCpyId;

            // Auto-naming is considered only for a blank name. A supplied name is kept as is, even
            // when auto-numbering is on.
            if (string.IsNullOrWhiteSpace(carriage.CarriageName))
            {
                // The global Param settings are the defaults. The company's own parameters replace
                // them only when the company id is positive, the logged-in employee has that
                // company, and it has parameters.
                currentCpyId = carriage.CarriageCpyId.ToInt32();
                carNameAutoNum = Param.CarriageAutoNum;
                carNamePrefix = Param.CarriageAutoPrefix;
                if (currentCpyId > 0)
                {
                    if (empSession.Employee.HasCompany(currentCpyId))
                    {
                        // First cannot fail here because HasCompany was checked just before.
                        company = empSession.Employee.Companies.First(x => x.Id == currentCpyId);
                        if (company != null)
                        {
                            if (company.HasParameters())
                            {
                                carNameAutoNum = company.Parameters.CarriageAutoNum;
                                carNamePrefix = company.Parameters.CarriageAutoPrefix;
                            }
                        }
                    }
                }
                if (carNameAutoNum)
                {
                    // A null prefix becomes empty so that Trim and ToUpper below do not fail.
                    if (carNamePrefix == null)
                        carNamePrefix = string.Empty;

                    // With no usable company id, currentCpyId stays 0 and that value is passed on.
                    int? num = Carriage_Factory.GetLastNum(currentCpyId, carNamePrefix);

                    // Example: prefix " ab " and number 7 give the name "AB7". When no number is
                    // returned, the name stays as the caller sent it.
                    if (num != null)
                        carRow.CAR_NAM = string.Format("{0}{1}", carNamePrefix.Trim().ToUpper(), num);
                }
            }

            carTable.NewRow(carRow);
            try
            {
                Carriage_Factory.Save(carTable, sqlConnection);
            }
            catch (SP_SQLDatabaseException ex)
            {
                // Error message "10803" is the carriage counterpart of the package code "22025".
                // Both become DUPLICATE_NAME, and any other database error is rethrown.
                if (ex.Message.Equals("10803"))
                    throw new Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException(ERROR_CSTS.DUPLICATE_NAME);
                throw;
            }
            return this.GetCarriageById(carRow.CAR_ID.ToInt32());
        }

        /// <summary>
        /// Only ids found among the company's own shipments are deleted. Other ids are skipped
        /// without error.
        /// </summary>
        public void DeleteShipment(int cpyId, List<int> shpIds)
        {
            HashSet<int> shpIdsHashSet = new HashSet<int>(shpIds);
            List<int> removedShpIds = new List<int>();

            Shipment_Table shpTable = Shipment_Factory.GetByCpyId(cpyId, sqlConnection);
            // The carriages are loaded for all requested ids, so each removed shipment's weight
            // can be taken off its carriage in memory before saving.
            var carTable = Carriage_Factory.GetCarriageByShpIds(shpIds, sqlConnection);

            foreach (int id in shpIds)
            {
                Shipment_Row shpRow = shpTable.FirstOrDefault(x => x.SHP_ID.ToInt32() == id);
                if (shpRow != null)
                {
                    shpTable.Remove(shpRow);
                    removedShpIds.Add(id);
                    // A null or DBNull weight counts as 0, so its carriage keeps that part of its
                    // weight. Example: gross 12.5 and net 10 call UpdateWeight(-12.5, -10).
                    double shpGrsWgt = 0;
                    if (shpRow.SHP_GRS_WGT != null && shpRow.SHP_GRS_WGT != DBNull.Value)
                        shpGrsWgt = (double)shpRow.SHP_GRS_WGT;
                    double shpNetWgt = 0;
                    if (shpRow.SHP_NET_WGT != null && shpRow.SHP_NET_WGT != DBNull.Value)
                        shpNetWgt = (double)shpRow.SHP_NET_WGT;

                    Carriage_Row carRow = (from o in carTable
                                           where o.CAR_ID.ToInt32() == shpRow.CAR_ID.ToInt32()
                                           select o).FirstOrDefault();

                    if (carRow != null)
                        carRow.UpdateWeight(-shpGrsWgt, -shpNetWgt, sqlConnection);
                }
            }

            using (SP_Database sqlDb = new SP_Database())
            {
                // The status and detail deletions are queued only when something was removed. They
                // run before the first table is written, so those rows are gone before the
                // shipment deletions are saved.
                if (removedShpIds.Count > 0)
                {
                    sqlDb.dbcExecBeforeFirstTable.Add(ShipmentStatus_Factory.GetCommandDeleteByShpIds(removedShpIds));
                    sqlDb.dbcExecBeforeFirstTable.Add(ShipmentDet_Factory.GetCommandDeleteByShpIds(removedShpIds));
                }
                // The adjusted carriages and the shipment removals go into the same SP_Database
                // and are written by one Save.
                sqlDb.Add(carTable);
                sqlDb.Add(shpTable);
                sqlDb.Save();
            }
        }
        /// <summary>
        /// Mirrors DeleteShipment one level down. Packages of the company are removed, and their
        /// weights are taken off the owning shipment.
        /// </summary>
        public void DeletePackage(int cpyId, List<int> pkgIds)
        {
            HashSet<int> pkgIdsHashSet = new HashSet<int>(pkgIds);
            List<int> removedPkgIds = new List<int>();

            Package_Table pkgTable = Package_Factory.GetByCpyId(cpyId, sqlConnection);
            // The shipments are looked up by the set of package ids, so the weight of each removed
            // package can be taken off its shipment.
            var shpTable = Shipment_Factory.GetShipmentByPkgIds(pkgIdsHashSet, sqlConnection);

            foreach (int id in pkgIds)
            {
                Package_Row pkgRow = pkgTable.FirstOrDefault(x => x.PKG_ID.ToInt32() == id);
                if (pkgRow != null)
                {
                    pkgTable.Remove(pkgRow);
                    removedPkgIds.Add(id);
                    // As with shipments, missing weights count as 0. Unlike the carriage call,
                    // this UpdateWeight takes no connection.
                    double pkgGrsWgt = 0;
                    if (pkgRow.PKG_GRS_WGT != null && pkgRow.PKG_GRS_WGT != DBNull.Value)
                        pkgGrsWgt = (double)pkgRow.PKG_GRS_WGT;
                    double pkgNetWgt = 0;
                    if (pkgRow.PKG_NET_WGT != null && pkgRow.PKG_NET_WGT != DBNull.Value)
                        pkgNetWgt = (double)pkgRow.PKG_NET_WGT;

                    Shipment_Row shpRow = (from o in shpTable
                                           where o.SHP_ID.ToInt32() == pkgRow.SHP_ID.ToInt32()
                                           select o).FirstOrDefault();

                    if (shpRow != null)
                        shpRow.UpdateWeight(-pkgGrsWgt, -pkgNetWgt);
                }
            }

            using (SP_Database sqlDb = new SP_Database())
            {
                // Package status and detail rows are deleted ahead of the tables, and only when at
                // least one package was removed.
                if (removedPkgIds.Count > 0)
                {
                    sqlDb.dbcExecBeforeFirstTable.Add(PackageStatus_Factory.GetCommandDeleteByPkgIds(removedPkgIds));
                    sqlDb.dbcExecBeforeFirstTable.Add(PackageDet_Factory.GetCommandDeleteByPkgIds(removedPkgIds));
                }
                // The shipment weights and the package removals are saved together in one
                // SP_Database call.
                sqlDb.Add(shpTable);
                sqlDb.Add(pkgTable);
                sqlDb.Save();
            }
        }
    }
}

/*
 * Reads and writes shipping records (carriages, shipments, packages, vehicles, package types and
 * project addresses) for the mobile feedback service by calling table factories over the shared
 * sqlConnection. Read methods load factory tables and hand them to ShippingMappers to produce
 * model objects. Save methods load the existing row by id, copy the model onto it and save,
 * turning a duplicate-name database error into a business exception. DeleteCarriage batches the
 * carriage rows and their status, vehicle and shipment links into one SP_Database save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base.Extensions;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.CarriageStatus;
using NormeLin.Plm.Ship.CarriageVehicle;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ship.PackageFindResults;
using NormeLin.Plm.Ship.PackageType;
using ValvoNia.Base.Enums;
using NormeLin.Base.Project;
using NormeLin.Base.Address;
using NormeLin.Base.Country;
using NormeLin.Base.Project_Address;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {
        /// <summary>
        /// Only ids present in this company's carriage table are handled; others are skipped. A
        /// repeated id is handled once, because its row is removed from the table on the first pass
        /// and not found again. An empty list removes nothing and gives the link deletes empty id
        /// lists.
        /// </summary>
        public void DeleteCarriage(int cpyId, List<int> carIds)
        {
            Carriage_Table table = Carriage_Factory.GetByCpyId(cpyId, null, null, null, false, sqlConnection);

            List<int> deleteIds = new List<int>();
            List<int> forgetIds = new List<int>();
            foreach (int carId in carIds)
            {
                Carriage_Row currentCarriage = table.FirstOrDefault(x => x.CAR_ID.ToInt32() == carId);
                if (currentCarriage != null)
                {
                    // Carriages whose CAR_ASK_CDE_ALZ_ID is 2 or 4 also get the separate
                    // sent-or-delivered delete command. All found rows, whichever list they join,
                    // are removed from the table.
                    if (currentCarriage["CAR_ASK_CDE_ALZ_ID"].ToInt32() == 2 || currentCarriage["CAR_ASK_CDE_ALZ_ID"].ToInt32() == 4)
                    {
                        forgetIds.Add(carId);
                    }
                    else
                    {
                        deleteIds.Add(carId);
                    }
                    table.Remove(currentCarriage);
                }
            }
            using (SP_Database databaseToUpdate = new SP_Database())
            {
                // Commands are queued in the order added: the sent-or-delivered delete first, then
                // the status, vehicle and shipment link deletes, all in dbcExecBeforeFirstTable,
                // with the table of removed rows saved by Save.
                databaseToUpdate.dbcExecBeforeFirstTable.AddRange(Carriage_Factory.GetCommandDeleteByCarIdsSentOrDelivered(forgetIds));
                databaseToUpdate.Add(table);
                // The status, vehicle and shipment link deletes use only the ids found for this
                // company.
                List<int> foundIds = deleteIds.Concat(forgetIds).ToList();
                databaseToUpdate.dbcExecBeforeFirstTable.Add(CarriageStatus_Factory.GetCommandDeleteByCarIds(foundIds));
                databaseToUpdate.dbcExecBeforeFirstTable.Add(CarriageVehicle_Factory.GetCommandDeleteByCarIds(foundIds));
                databaseToUpdate.dbcExecBeforeFirstTable.Add(CarriageShp_Factory.GetCommandDeleteByCarIds(foundIds));
                databaseToUpdate.Save();
            }
        }

        /// <summary>
        /// ShipmentId must have a value, since .Value on an empty nullable throws
        /// InvalidOperationException before any database work.
        /// </summary>
        public void SaveShipment(Shipment shipment)
        {

            Shipment_Table table = Shipment_Factory.GetById(shipment.ShipmentId.Value, true, sqlConnection);
            table.CheckTableDatas();
            Shipment_Row row = table.First();
            // Model values are copied onto the loaded row, and row.Check runs before the save so
            // it sees the mapped values.
            ShippingMappers.ShipmentToShipmentRow(shipment, row);
            row.Check();
            try
            {
                Shipment_Factory.Save(table, sqlConnection);
            }
            catch (SP_SQLDatabaseException e)
            {
                // Only this exact message becomes DUPLICATE_NAME. Any other
                // SP_SQLDatabaseException is rethrown with throw, which keeps its stack trace.
                if (e.Message.Equals("Le code d'expédition existe deja"))
                {
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.DUPLICATE_NAME);
                }
                throw;
            }
        }

        public List<Carriage> GetCarriagesForEmployeeCompany(int cpyId)
        {
            Carriage_Table carriageTable = Carriage_Factory.GetNotDeliveredByCpyId(cpyId, true, sqlConnection);
            return ShippingMappers.CarriageTableToCarriages(sqlConnection, carriageTable, cpyId);
        }

        /// <summary>
        /// The company id passed to the mapper is read from the loaded carriage row itself. Only
        /// the first mapped carriage is returned.
        /// </summary>
        public Carriage GetCarriageById(int crgId)
        {
            Carriage_Table carriageTable = Carriage_Factory.GetById(crgId, true, sqlConnection);
            carriageTable.CheckTableDatas();
            Carriage_Row carriageRow = carriageTable.First();

            return ShippingMappers.CarriageTableToCarriages(sqlConnection, carriageTable, carriageRow.CPY_ID.ToInt32()).First();

        }

        public void SaveCarriage(Carriage carriage)
        {
            // Same load, map and save path as SaveShipment, but without a row.Check call. Here a
            // different duplicate message is matched.
            Carriage_Table table = Carriage_Factory.GetById(carriage.CarriageId.Value, false, sqlConnection);
            table.CheckTableDatas();
            Carriage_Row row = table.First();
            ShippingMappers.CarriageToCarriageRow(carriage, row);
            try
            {
                Carriage_Factory.Save(table, sqlConnection);
            }
            catch (SP_SQLDatabaseException e)
            {
                if (e.Message.Equals("Ce nom existe deja"))
                {
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.DUPLICATE_NAME);
                }
                throw;
            }
        }

        public List<Vehicule> GetVehicles(int cpyId)
        {
            Vehicle_Table vehicleTable = Vehicle_Factory.GetByCpyId(cpyId, sqlConnection);
            // All vehicle classes are loaded, not only those used by the company's vehicles, so
            // the mapper can resolve any vehicle's class.
            VehicleClass_Table vehicleClassTable = VehicleClass_Factory.GetAll(sqlConnection);
            return ShippingMappers.VehiculeTableToVehicules(vehicleTable, vehicleClassTable);
        }

        public List<Model.Shipping.VehiculeClass> GetVehicleClasses()
        {
            return ShippingMappers.VehiculeClassTableToVehiculeClasses(VehicleClass_Factory.GetAll(sqlConnection));
        }

        public List<Model.Shipping.PackageType> GetPackageTypes(int cpyId)
        {
            return ShippingMappers.PackageTypesTableToPackageTypes(PackageType_Factory.GetByCpyId(cpyId, sqlConnection));
        }

        public List<Model.Shipping.Address> GetProjectAddresses(int comId)
        {
            // The view is queried for the single comId and then filtered again with Select on
            // COM_ID. All addresses and countries are loaded for the mapper to look up.
            Project_Address_Table projectAddressTable = Project_Address_Factory.GetAddressViewByComId(new List<int>() { comId }, sqlConnection);
            Address_Table addressTable = Address_Factory.GetAll(sqlConnection);
            Country_Table countryTable = Country_Factory.GetAll(sqlConnection);
            return ShippingMappers.ProjectAddressRowsToAddress(projectAddressTable.Select("COM_ID=" + comId).ToList(), addressTable, countryTable);
        }

        /// <summary>
        /// Calls the same package type factory and mapper as GetPackageTypes.
        /// </summary>
        public List<Model.Shipping.PackageType> GetAdresses(int cpyId)
        {
            return ShippingMappers.PackageTypesTableToPackageTypes(PackageType_Factory.GetByCpyId(cpyId, sqlConnection));
        }

        public List<Model.Shipping.Package> GetPackagesForEmployeeCompany(int cpyId)
        {
            PackageFindResults_Table packageFindTable = PackageFindResults_Factory.GetNotDeliveredByCpyId(cpyId, sqlConnection);

            return ShippingMappers.PackageTableToPackages(sqlConnection, packageFindTable, cpyId, false);
        }

        /// <summary>
        /// The company id is not stored on the package result. It is found by casting the first row
        /// to Package_Row for COM_ID, loading that project, and reading CPY_ID through
        /// Project_Base_Row. The mapper is called with true here, whereas the list method passes
        /// false.
        /// </summary>
        public Model.Shipping.Package GetPackageById(int pkgId)
        {
            PackageFindResults_Table packageFindTable = PackageFindResults_Factory.GetByIdWithShipment(pkgId, sqlConnection);
            packageFindTable.CheckTableDatas();
            Project_Row project = Project_Factory.GetById(((Package_Row)packageFindTable.First()).COM_ID.ToInt32(), sqlConnection).First();
            return ShippingMappers.PackageTableToPackages(sqlConnection, packageFindTable, ((Project_Base_Row)project).CPY_ID.ToInt32(), true).First();
        }

        public (Model.Shipping.Package package, WeightType shipmentWeightType) GetOnlyPackageById(int pkgId)
        {
            // Returns the mapped package together with the weight type parsed from PKG_TYP_WGT on
            // the same row. First throws if no row comes back.
            PackageFindResults_Row packageFindRow = PackageFindResults_Factory.GetById(pkgId, sqlConnection).First();
            return (ShippingMappers.PackageRowToPackage(packageFindRow), packageFindRow.PKG_TYP_WGT.ToEnumType<WeightType>());
        }

        /// <summary>
        /// Returns kg unless shpId is positive and a shipment is found. In that case its
        /// SHP_TYP_WGT is used, so shpId 0 or an unknown id both give kg.
        /// </summary>
        public WeightType GetShipmentWeightType(int shpId)
        {
            Shipment_Table shipmentTable = null;
            WeightType weightShp = WeightType.kg;
            if (shipmentTable == null || shipmentTable.Count <= 0)
            {
                if (shpId > 0)
                {
                    shipmentTable = Shipment_Factory.GetByIds(new List<int>() { shpId }, sqlConnection);
                    if (shipmentTable.Count > 0)
                    {
                        weightShp = shipmentTable.First().SHP_TYP_WGT.ToEnumType<WeightType>();
                    }
                }
            }
            return weightShp;
        }

        public List<Shipment> GetAvailableCarriageComposition(int cpyId)
        {
            // Loads the company's shipments not yet placed in a carriage, so they can be offered
            // for a carriage's composition.
            Shipment_Table shipmentTable = Shipment_Factory.GetNotInCarriageByCpyId(cpyId, true, sqlConnection);
            return ShippingMappers.ShipmentTableToShipments(sqlConnection, shipmentTable);
        }

        internal List<Shipment> GetCurrentCarriageComposition(int carriageId)
        {
            // Loads the shipments already linked to the given carriage. The two boolean flags are
            // passed straight to the factory.
            Shipment_Table shipmentTable = Shipment_Factory.GetByCarId(carriageId, false, true, sqlConnection);
            return ShippingMappers.ShipmentTableToShipments(sqlConnection, shipmentTable);
        }
    }
}

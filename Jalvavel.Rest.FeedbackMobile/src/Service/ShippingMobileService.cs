using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using CarriageStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.CarriageStatus;
using PackageStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.PackageStatus;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Rest.FeedbackMobile.Service
{
    /// <summary>
    /// Thin service over ShippingMobileRepository. Most methods pass straight through; only the
    /// offline-data bundles and single-document deletion add logic of their own.
    /// </summary>
    public class ShippingMobileService
    {
        ShippingMobileRepository shippingMobileRepository;

        /// <summary>
        /// The token is handed unchanged to the repository; null is allowed and is the default.
        /// </summary>
        public ShippingMobileService(string token = null)
        {
            shippingMobileRepository = new ShippingMobileRepository(token);
        }

        /// <summary>
        /// Méthode permettant de retourner les entreprises auxquelles un employé appartient
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        public List<Company> GetCompaniesByEmployeeId(int employeeId)
        {
            return shippingMobileRepository.GetCompaniesByEmployeeId(employeeId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des postes d'expédition auquel un employé a accès pour une entreprise donnée
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Workstation> GetShippingWorkstations(int employeeId, int cpyId)
        {
            return shippingMobileRepository.GetWorkstationShippingByEmployeeIdCompanyId(employeeId, cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner toutes les expéditions par employé et par entreprise
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Shipment> GetShipmentsForEmployeeCompany(int cpyId)
        {
            return shippingMobileRepository.GetShipmentsForEmployeeCompany(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner une expédition en particulier
        /// </summary>
        /// <param name="shpId"></param>
        /// <returns></returns>
        public Shipment GetShipmentById(int shpId)
        {
            return shippingMobileRepository.GetShipmentById(shpId);
        }

        /// <summary>
        /// Méthode permettant de modifier les information principale d'une expédition
        /// </summary>
        /// <param name="shipment"></param>
        public void SaveShipment(Shipment shipment)
        {
            shippingMobileRepository.SaveShipment(shipment);
        }

        /// <summary>
        /// Méthode permettant d'ajouter une expédition
        /// </summary>
        /// <param name="shipment"></param>
        /// <returns></returns>
        public Shipment CreateShipment(Shipment shipment)
        {
            return shippingMobileRepository.CreateShipment(shipment);
        }

        /// <summary>
        /// Méthode permettant de créer une enveloppe pour une compagnie donnée
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="package"></param>
        /// <returns></returns>
        public Package CreatePackage(int cpyId, Package package)
        {
            return shippingMobileRepository.CreatePackage(cpyId, package);
        }

        /// <summary>
        /// Méthode permettant de créer un transport pour une compagnie donnée
        /// </summary>
        /// <param name="carriage"></param>
        /// <returns></returns>
        public Carriage CreateCarriage(Carriage carriage)
        {
            return shippingMobileRepository.CreateCarriage(carriage);
        }

        /// <summary>
        /// Méthode permettant de supprimer une ou plusieurs expéditions en particulier
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="shipmentIds"></param>
        public void DeleteShipment(int cpyId, List<int> shipmentIds)
        {
            shippingMobileRepository.DeleteShipment(cpyId, shipmentIds);
        }

        /// <summary>
        /// Méthode permettant de supprimer une ou plusieurs enveloppe en particulière
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="packageIds"></param>
        public void DeletePackage(int cpyId, List<int> packageIds)
        {
            shippingMobileRepository.DeletePackage(cpyId, packageIds);
        }

        /// <summary>
        /// Méthode permettant de supprimer un ou des transports en particulier
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="carriageIds"></param>
        public void DeleteCarriage(int cpyId, List<int> carriageIds)
        {
            shippingMobileRepository.DeleteCarriage(cpyId, carriageIds);
        }

        /// <summary>
        /// Méthode permettant de retourner les transports par employé et par entreprise
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Carriage> GetCarriagesForEmployeeCompany(int cpyId)
        {
            return shippingMobileRepository.GetCarriagesForEmployeeCompany(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner un transport en particulier
        /// </summary>
        /// <param name="crgId"></param>
        /// <returns></returns>
        public Carriage GetCarriageById(int crgId)
        {
            return shippingMobileRepository.GetCarriageById(crgId);
        }

        /// <summary>
        /// Méthode permettant de modifier les information d'un transport en particulier
        /// </summary>
        /// <param name="carriage"></param>
        public void SaveCarriage(Carriage carriage)
        {
            shippingMobileRepository.SaveCarriage(carriage);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des véhicules pour une compagnie donnée
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Rest.FeedbackMobile.Model.Shipping.Vehicule> GetVehicles(int cpyId)
        {
            return shippingMobileRepository.GetVehicles(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des classes de véhicules disponibles
        /// </summary>
        /// <returns></returns>
        public List<VehiculeClass> GetVehicleClasses()
        {
            return shippingMobileRepository.GetVehicleClasses();
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des types d'emballages disponibles pour une compagnie donnée
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<PackageType> GetPackageTypes(int cpyId)
        {
            return shippingMobileRepository.GetPackageTypes(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des addresse par projet pour une compagnie donnée
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public List<Address> GetProjectAddresses(int comId)
        {
            return shippingMobileRepository.GetProjectAddresses(comId);
        }

        /// <summary>
        /// Méthode permettant de retourner toutes les enveloppes par employé et par entreprise
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Package> GetPackagesForEmployeeCompany(int cpyId)
        {
            return shippingMobileRepository.GetPackagesForEmployeeCompany(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner une enveloppe en particulier ainsi que les informations sur son contenu
        /// </summary>
        /// <param name="pkgId"></param>
        /// <returns></returns>
        public Package GetPackageById(int pkgId)
        {
            return shippingMobileRepository.GetPackageById(pkgId);
        }

        /// <summary>
        /// Méthode permettant de retourner les expéditions disponible pour l'ajout dans une enveloppe
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public List<ShipmentDetail> GetAvailableShipmentComposition(int comId)
        {
            return shippingMobileRepository.GetAvailableShipmentComposition(comId, null);
        }

        /// <summary>
        /// Méthode permettant de retourner la composition en mode hors ligne
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="shpId"></param>
        /// <returns></returns>
        public List<ShipmentDetail> GetAvailableShipmentCompositionByComIdFilteredByShpId(int? shpId, int comId)
        {
            // Passes true as the third repository argument, which the sibling method
            // GetAvailableShipmentCompositionByComId passes as false; the parameter order here is
            // shpId first, then comId, while the repository takes comId first.
            return shippingMobileRepository.GetAvailableShipmentComposition(comId, shpId, true);
        }

        /// <summary>
        /// Méthode permettant de retourner la composition en mode hors ligne
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="shpId"></param>
        /// <returns></returns>
        public ShipmentDetailOfflineData GetAvailableShipmentCompositionByComId(int comId, int? shpId)
        {
            // Theorical is the fallback weight type for a new shipment; a shipment's own weight
            // type is read only when shpId is set and positive, so null, zero and negative ids all
            // keep Theorical.
            WeightType weightType = WeightType.Theorical;
            if (shpId != null && shpId > 0)
            {
                // The cast is safe here because the guard above has already ruled out null.
                weightType = shippingMobileRepository.GetShipmentWeightType((int)shpId);
            }
            ShipmentDetailOfflineData shipmentDetailOfflineData = new ShipmentDetailOfflineData();
            // The available and current lists are both built with the same weight type, so their
            // weights stay comparable on the device.
            List<ShipmentDetail> avaibleShipmentComposition = shippingMobileRepository.GetAvailableShipmentComposition(comId, shpId, false, false, weightType);
            List<ShipmentDetail> currentShipmentComposition = shippingMobileRepository.GetCurrentShipmentComposition(comId, shpId, false, false, weightType);
            // Part instances are loaded for the whole comId, not filtered by shipment.
            List<PartInstance> partInstances = shippingMobileRepository.GetPartInstanceInfos(comId);
            shipmentDetailOfflineData.AvailableShipmentDetails = avaibleShipmentComposition;
            shipmentDetailOfflineData.CurrentShipmentDetails = currentShipmentComposition;
            shipmentDetailOfflineData.PartsInstance = partInstances;
            return shipmentDetailOfflineData;
        }

        /// <summary>
        /// Méthode permettant de retourner la composition en mode hors ligne
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="pkgId"></param>
        /// <returns></returns>
        public PackageDetailOfflineData GetAvailablePackageCompositionByComId(int comId, int pkgId)
        {
            // Item1 is the package and Item2 its weight type. The tuple is dereferenced without a
            // null check, so the repository must always return one, even for pkgId 0.
            var paramsWeightType = shippingMobileRepository.GetOnlyPackageById(pkgId);
            WeightType weightType = paramsWeightType.Item2;
            var package = paramsWeightType.Item1;
            PackageDetailOfflineData packageDetailOfflineData = new PackageDetailOfflineData();
            List<PackageDetail> avaibleShipmentComposition = shippingMobileRepository.GetAvailablePackageComposition(comId, weightType);
            List<PackageDetail> currentShipmentComposition = shippingMobileRepository.GetCurrentPackageComposition(comId, weightType);
            // The package and its weight type are read first because both composition queries
            // below depend on that weight type. Part instances are loaded for the whole comId.
            List<PartInstance> partInstances = shippingMobileRepository.GetPartInstanceInfos(comId);
            // Si c'est une modification
            if (pkgId > 0 && ((avaibleShipmentComposition != null && avaibleShipmentComposition.Count > 0) || (currentShipmentComposition != null && currentShipmentComposition.Count > 0)))
            {
                // The package quantity is copied onto every detail line only when the package is
                // being edited (pkgId > 0), at least one list has entries, and the quantity is
                // above 1. Example: with PackageQuantity 3, every detail in both lists gets 3. At
                // a quantity of 1, the lines keep whatever value the repository gave them.
                if (package != null && package.PackageQuantity > 1)
                {
                    // Each list is checked separately, since either one may be null or empty while
                    // the other has entries.
                    if (avaibleShipmentComposition != null && avaibleShipmentComposition.Count > 0) { avaibleShipmentComposition.ForEach(pd => pd.PackageQuantity = package.PackageQuantity); }
                    if (currentShipmentComposition != null && currentShipmentComposition.Count > 0) { currentShipmentComposition.ForEach(pd => pd.PackageQuantity = package.PackageQuantity); }
                }
            }
            // Null lists go into the bundle unchanged; no empty list is put in their place.
            packageDetailOfflineData.AvailablePackageDetails = avaibleShipmentComposition;
            packageDetailOfflineData.CurrentPackageDetails = currentShipmentComposition;
            packageDetailOfflineData.PartsInstance = partInstances;
            return packageDetailOfflineData;
        }

        /// <summary>
        /// Méthode permettant de modifier les informations sur une enveloppe
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public Package SavePackage(Package package)
        {
            return shippingMobileRepository.SavePackage(package);
        }

        /// <summary>
        /// Méthode permettant de retourner les expéditions disponible pour l'ajout dans un transport
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Shipment> GetAvailableCarriageComposition(int cpyId)
        {
            return shippingMobileRepository.GetAvailableCarriageComposition(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner les enveloppes disponible pour l'ajout dans un transport
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public List<PackageDetail> GetAvailablePackageComposition(int comId)
        {
            return shippingMobileRepository.GetAvailablePackageComposition(comId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des projets à autre que standard pour une entreprise donné
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Project> GetProjects(int cpyId)
        {
            return shippingMobileRepository.GetProjects(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner les sous traitant disponible pour une entreprise donnée
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Site> GetSousTraitant(int cpyId)
        {
            return shippingMobileRepository.GetSousTraitant(cpyId);
        }


        /// <summary>
        /// Méthode permettant de retourner la liste de toutes les fabrications pour une entreprise donnée
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<Fabjob> GetFabJobs(int cpyId)
        {
            return shippingMobileRepository.GetFabJobs(cpyId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des statuts possibles pour une expédition
        /// </summary>
        /// <param name="shipmentId"></param>
        /// <returns></returns>
        public List<ShipmentStatus> GetShipmentStatus(int shipmentId)
        {
            return shippingMobileRepository.GetShipmentStatus(shipmentId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des statuts possibles pour un transport
        /// </summary>
        /// <param name="carriageId"></param>
        /// <returns></returns>
        public List<CarriageStatus> GetCarriageStatus(int carriageId)
        {
            return shippingMobileRepository.GetCarriageStatus(carriageId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des statuts possibles pour une enveloppe
        /// </summary>
        /// <param name="packageId"></param>
        /// <returns></returns>
        public List<PackageStatus> GetPackageStatus(int packageId)
        {
            return shippingMobileRepository.GetPackageStatus(packageId);
        }

        /// <summary>
        /// Méthode permettant de modifier une ou plusieurs expéditions en particulier
        /// </summary>
        /// <param name="shipmentStatus"></param>
        /// <returns></returns>
        public Shipment UpdateShipmentStatus(ShipmentStatus shipmentStatus)
        {
            return shippingMobileRepository.UpdateShipmentStatus(shipmentStatus);
        }

        /// <summary>
        /// Méthode permettant de modifier un ou des transports en particulier
        /// </summary>
        /// <param name="carriageStatus"></param>
        /// <param name="weightReal"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public Carriage UpdateCarriageStatus(CarriageStatus carriageStatus, double weightReal, int distance)
        {
            return shippingMobileRepository.UpdateCarriageStatus(carriageStatus, weightReal, distance);
        }

        /// <summary>
        /// Méthode permettant de modifier une ou plusieurs enveloppes en particulière
        /// </summary>
        /// <param name="packageStatus"></param>
        /// <returns></returns>
        public Package UpdatePackageStatus(PackageStatus packageStatus)
        {
            return shippingMobileRepository.UpdatePackageStatus(packageStatus);
        }


        /// <summary>
        /// Méthode permettant de retourner la liste des expéditions dans la composition en particulier ainsi que les informations sur celle-ci
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="shpId"></param>
        /// <returns></returns>
        public List<ShipmentDetail> GetShipmentComposition(int cpyId, int shpId)
        {
            return shippingMobileRepository.GetShipmentComposition(cpyId, shpId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des enveloppes dans la composition en particulier ainsi que les informations sur celle-ci
        /// </summary>
        /// <param name="pkgId"></param>
        /// <returns></returns>
        public List<PackageDetail> GetPackageComposition(int pkgId)
        {
            return shippingMobileRepository.GetPackageComposition(pkgId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des expéditions dans la composition en particulier ainsi que les informations sur celle-ci
        /// </summary>
        /// <param name="carId"></param>
        /// <returns></returns>
        public List<Shipment> GetCarriageComposition(int carId)
        {
            return shippingMobileRepository.GetCarriageComposition(carId);
        }

        /// <summary>
        /// Méthode permettant de supprimer un ou plusieurs expéditions dans la composition d'un transport en particulier
        /// </summary>
        /// <param name="carriageId"></param>
        /// <param name="shipments"></param>
        public void DelCarriageCompositions(int carriageId, List<Shipment> shipments)
        {
            shippingMobileRepository.DelCarriageCompositions(carriageId, shipments);
        }

        /// <summary>
        /// Méthode permettant de supprimer un ou plusieurs éléments dans la composition d'une enveloppe en particulier
        /// </summary>
        /// <param name="pkdId"></param>
        /// <param name="packageDetails"></param>
        public void DelPackageCompositions(int pkdId, List<PackageDetail> packageDetails)
        {
            shippingMobileRepository.DelPackageCompositions(pkdId, packageDetails);
        }

        /// <summary>
        /// Méthode permettant d'ajouter un ou plusieurs éléments dans la composition d'une enveloppe en particulier
        /// </summary>
        /// <param name="pkdId"></param>
        /// <param name="packageDetails"></param>
        public void AddPackageCompositions(int pkdId, List<PackageDetail> packageDetails)
        {
            shippingMobileRepository.AddPackageCompositions(pkdId, packageDetails);
        }

        /// <summary>
        /// Méthode permettant d'ajouter un ou plusieurs expéditions dans la composition d'un transport en particulier
        /// </summary>
        /// <param name="carriageId"></param>
        /// <param name="shipments"></param>
        public void AddCarriageCompositions(int carriageId, List<Shipment> shipments)
        {
            shippingMobileRepository.AddCarriageCompositions(carriageId, shipments);
        }

        /// <summary>
        /// Méthode permettant de créer un document
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="id"></param>
        /// <param name="cpyId"></param>
        /// <param name="fileName"></param>
        /// <param name="documentStream"></param>
        /// <returns></returns>
        public Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document CreateDocument(string tableName, int id, int cpyId, string fileName, Stream documentStream)
        {
            return shippingMobileRepository.CreateDocument(tableName, id, cpyId, fileName, documentStream);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste de documnet pour une table, une clé primaire et un type possible
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="id"></param>
        /// <param name="cpyId"></param>
        /// <param name="docTypes"></param>
        /// <returns></returns>
        public List<Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document> GetDocument(string tableName, int id, int cpyId, string[] docTypes = null)
        {
            // The service parameter order (tableName, id, cpyId) differs from the repository's
            // (cpyId, tableName, id), so keep the mapping when editing either side. A null
            // docTypes is passed through as is.
            return shippingMobileRepository.GetDocuments(cpyId, tableName, id, docTypes);
        }

        /// <summary>
        /// Méthode permettant de supprimer un document
        /// </summary>
        /// <param name="docId"></param>
        public void DeleteDocument(int docId)
        {
            // Wraps the single id in a list so that one repository method serves both single and
            // batch deletion.
            List<int> bradavanDoc = new List<int>() { docId };
            shippingMobileRepository.DeleteDocuments(bradavanDoc);
        }

        /// <summary>
        /// Méthode permettant de supprimer un ou plusieurs document
        /// </summary>
        /// <param name="docIds"></param>
        public void DeleteDocuments(List<int> docIds)
        {
            shippingMobileRepository.DeleteDocuments(docIds);
        }

        /// <summary>
        /// Méthode permettant de sauvegarder les données de l'expédition en mode hors ligne
        /// </summary>
        /// <param name="shipmentDetailOfflineData"></param>
        public void SaveShipmentDetailOfflineData(ShipmentDetailOfflineData shipmentDetailOfflineData)
        {
            shippingMobileRepository.SaveShipmentDetailOfflineData(shipmentDetailOfflineData);
        }

        /// <summary>
        /// Méthode permettant de sauvegarder les données de l'emballage en mode hors ligne
        /// </summary>
        /// <param name="packageDetailOfflineData"></param>
        public Package SavePackageDetailOfflineData(PackageDetailOfflineData packageDetailOfflineData)
        {
            return shippingMobileRepository.SavePackageDetailOfflineData(packageDetailOfflineData);
        }

        /// <summary>
        /// Méthode permettant de sauvegarder les données du transport en mode hors ligne
        /// </summary>
        /// <param name="shipmentCarriageOfflineData"></param>
        public void SaveCarriageCompositionOfflineData(ShipmentCarriageOfflineData shipmentCarriageOfflineData)
        {
            shippingMobileRepository.SaveCarriageCompositionOfflineData(shipmentCarriageOfflineData);
        }

        /// <summary>
        /// Méthode permettant de fusionner une liste expédition bouchonnées
        /// </summary>
        public List<ShipmentDetail> SaveShipmentControlledMergedData(int shipmentId, List<ShipmentDetail> shipmentsControlled)
        {
            return shippingMobileRepository.SaveShipmentControlledMergedData(shipmentId, shipmentsControlled);
        }

        /// <summary>
        /// Méthode permettant de retourner les données des expéditions en mode hors ligne
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="carriageId"></param>
        /// <returns></returns>
        public ShipmentCarriageOfflineData GetAvailableCarriageCompositionByCpyId(int cpyId, int carriageId)
        {
            // The available shipments come from the whole company, while the current ones come
            // from the carriage alone. Unlike the shipment and package bundles, this one carries
            // no part instances and no weight type.
            ShipmentCarriageOfflineData shipmentCarriageOfflineData = new ShipmentCarriageOfflineData();
            // Both lists go into the bundle exactly as the repository returns them, whether null
            // or empty, with no sorting or filtering.
            List<Shipment> avaibleShipmentCarriages = shippingMobileRepository.GetAvailableCarriageComposition(cpyId);
            List<Shipment> currentShipmentCarriages = shippingMobileRepository.GetCurrentCarriageComposition(carriageId);
            shipmentCarriageOfflineData.AvailableShipmentCarriages = avaibleShipmentCarriages;
            shipmentCarriageOfflineData.CurrentShipmentCarriages = currentShipmentCarriages;

            return shipmentCarriageOfflineData;
        }

        /// <summary>
        /// Méthode permettant de récupérer la configuration de la macro pour une comnpagnie
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public ConfigurationFbk GetConfiguration(int cpyId)
        {
            return shippingMobileRepository.GetCompanyConfiguration(cpyId);
        }
    }
}

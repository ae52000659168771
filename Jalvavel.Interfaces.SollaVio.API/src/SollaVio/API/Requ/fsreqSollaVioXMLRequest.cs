namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlRootAttribute("SollaVioXMLRequest", Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsreqSollaVioXMLRequest {
        private string _connectionGUID;

        private fsreqClose[] _close;

        private fsreqCloseRemote[] _closeRemote;

        private fsreqCNCData[] _cNCData;

        private fsreqConnect[] _connect;

        private fsreqConnectRemote[] _connectRemote;

        private fsreqCreateInventoryLocationSweep[] _createInventoryLocationSweep;

        private fsreqDeleteInspectionTestRecord[] _deleteInspectionTestRecord;

        private fsreqExportJob[] _exportJob;

        private fsreqExportJobStatus[] _exportJobStatus;

        private fsreqExportProjectSchedule[] _exportProjectSchedule;

        private fsreqGetAssemblies[] _getAssemblies;

        private fsreqGetBillOfMaterials[] _getBillOfMaterials;

        private fsreqGetCategories[] _getCategories;

        private fsreqGetCutList[] _getCutList;

        private fsreqGetDocument[] _getDocument;

        private fsreqGetDrawings[] _getDrawings;

        private fsreqGetInspectionTestRecords[] _getInspectionTestRecords;

        private fsreqGetInspectionTestRecordsCondensed[] _getInspectionTestRecordsCondensed;

        private fsreqGetInspectionTestRecordSummary[] _getInspectionTestRecordSummary;

        private fsreqGetInspectionTests[] _getInspectionTests;

        private fsreqGetInspectionTestSubjects[] _getInspectionTestSubjects;

        private fsreqGetInspectionTestTypes[] _getInspectionTestTypes;

        private fsreqGetInventory[] _getInventory;

        private fsreqGetInventoryLocationSweeps[] _getInventoryLocationSweeps;

        private fsreqGetInventorySummary[] _getInventorySummary;

        private fsreqGetInventoryTransactions[] _getInventoryTransactions;

        private fsreqGetLoads[] _getLoads;

        private fsreqGetLots[] _getLots;

        private fsreqGetNestData[] _getNestData;

        private fsreqGetNestImage[] _getNestImage;

        private fsreqGetNestStatus[] _getNestStatus;

        private fsreqGetPricingInformation[] _getPricingInformation;

        private fsreqGetProductionControlJobInformation[] _getProductionControlJobInformation;

        private fsreqGetProductionControlJobInformationTransactions[] _getProductionControlJobInformationTransactions;

        private fsreqGetProductionControlJobs[] _getProductionControlJobs;

        private fsreqGetProductionShippingStatus[] _getProductionShippingStatus;

        private fsreqGetProjectSchedule[] _getProjectSchedule;

        private fsreqGetProjectScheduleBaselinePlans[] _getProjectScheduleBaselinePlans;

        private fsreqGetProjectScheduleSnapshots[] _getProjectScheduleSnapshots;

        private fsreqGetProjectStatus[] _getProjectStatus;

        private fsreqGetPurchaseOrderInformation[] _getPurchaseOrderInformation;

        private fsreqGetPurchaseOrderInformationTransactions[] _getPurchaseOrderInformationTransactions;

        private fsreqGetReportTypes[] _getReportTypes;

        private fsreqGetRouteDetails[] _getRouteDetails;

        private fsreqGetSequences[] _getSequences;

        private fsreqGetStations[] _getStations;

        private fsreqGetTimeTrackingSubjects[] _getTimeTrackingSubjects;

        private fsreqGetTFSDetails[] _getTFSDetails;

        private fsreqInspectionDocumentAdd[] _inspectionDocumentAdd;

        private fsreqIntermediateCompanyCodes[] _intermediateCompanyCodes;

        private fsreqInventoryAdd[] _inventoryAdd;

        private fsreqInventoryAuditSave[] _inventoryAuditSave;

        private fsreqInventoryAuditScan[] _inventoryAuditScan;

        private fsreqInventoryLocationSweepComplete[] _inventoryLocationSweepComplete;

        private fsreqInventoryLocationSweepScan[] _inventoryLocationSweepScan;

        private fsreqInventoryMove[] _inventoryMove;

        private fsreqLoad[] _load;

        private fsreqMakeReport[] _makeReport;

        private fsreqMaxTruck[] _maxTruck;

        private fsreqPing[] _ping;

        private fsreqPrepareReportData[] _prepareReportData;

        private fsreqReceive[] _receive;

        private fsreqReceiveASN[] _receiveASN;

        private fsreqReceiveChecklistScan[] _receiveChecklistScan;

        private fsreqReturn[] _return;

        private fsreqSaveCNCFile[] _saveCNCFile;

        private fsreqSaveInspectionTestRecord[] _saveInspectionTestRecord;

        private fsreqSaveNest[] _saveNest;

        private fsreqSaveTimeTrackingRecord[] _saveTimeTrackingRecord;

        private fsreqSetAssemblyAssociation[] _setAssemblyAssociation;

        private fsreqSetCutListItemNestID[] _setCutListItemNestID;

        private fsreqSetInstanceLocation[] _setInstanceLocation;

        private fsreqShip[] _ship;

        private fsreqShopFloorSave[] _shopFloorSave;

        private fsreqTFSCut[] _tFSCut;

        private fsreqTFSManual[] _tFSManual;

        private fsreqValCutListItem[] _valCutListItem;

        private fsreqValInventory[] _valInventory;

        private fsreqValJob[] _valJob;

        private fsreqValStation[] _valStation;

        private fsreqValTruck[] _valTruck;

        private fsreqValUser[] _valUser;

        private fsreqVersion[] _version;

        private static System.Xml.Serialization.XmlSerializer _serializerXml;


        [System.Xml.Serialization.XmlElement(DataType="token")]
        public string ConnectionGUID {
            get => _connectionGUID;
            set => _connectionGUID = value;
        }

        [System.Xml.Serialization.XmlElement("Close")]
        public fsreqClose[] Close {
            get => _close;
            set => _close = value;
        }

        [System.Xml.Serialization.XmlElement("CloseRemote")]
        public fsreqCloseRemote[] CloseRemote {
            get => _closeRemote;
            set => _closeRemote = value;
        }

        [System.Xml.Serialization.XmlElement("CNCData")]
        public fsreqCNCData[] CNCData {
            get => _cNCData;
            set => _cNCData = value;
        }

        [System.Xml.Serialization.XmlElement("Connect")]
        public fsreqConnect[] Connect {
            get => _connect;
            set => _connect = value;
        }

        [System.Xml.Serialization.XmlElement("ConnectRemote")]
        public fsreqConnectRemote[] ConnectRemote {
            get => _connectRemote;
            set => _connectRemote = value;
        }

        [System.Xml.Serialization.XmlElement("CreateInventoryLocationSweep")]
        public fsreqCreateInventoryLocationSweep[] CreateInventoryLocationSweep {
            get => _createInventoryLocationSweep;
            set => _createInventoryLocationSweep = value;
        }

        [System.Xml.Serialization.XmlElement("DeleteInspectionTestRecord")]
        public fsreqDeleteInspectionTestRecord[] DeleteInspectionTestRecord {
            get => _deleteInspectionTestRecord;
            set => _deleteInspectionTestRecord = value;
        }

        [System.Xml.Serialization.XmlElement("ExportJob")]
        public fsreqExportJob[] ExportJob {
            get => _exportJob;
            set => _exportJob = value;
        }

        [System.Xml.Serialization.XmlElement("ExportJobStatus")]
        public fsreqExportJobStatus[] ExportJobStatus {
            get => _exportJobStatus;
            set => _exportJobStatus = value;
        }

        [System.Xml.Serialization.XmlElement("ExportProjectSchedule")]
        public fsreqExportProjectSchedule[] ExportProjectSchedule {
            get => _exportProjectSchedule;
            set => _exportProjectSchedule = value;
        }

        [System.Xml.Serialization.XmlElement("GetAssemblies")]
        public fsreqGetAssemblies[] GetAssemblies {
            get => _getAssemblies;
            set => _getAssemblies = value;
        }

        [System.Xml.Serialization.XmlElement("GetBillOfMaterials")]
        public fsreqGetBillOfMaterials[] GetBillOfMaterials {
            get => _getBillOfMaterials;
            set => _getBillOfMaterials = value;
        }

        [System.Xml.Serialization.XmlElement("GetCategories")]
        public fsreqGetCategories[] GetCategories {
            get => _getCategories;
            set => _getCategories = value;
        }

        [System.Xml.Serialization.XmlElement("GetCutList")]
        public fsreqGetCutList[] GetCutList {
            get => _getCutList;
            set => _getCutList = value;
        }

        [System.Xml.Serialization.XmlElement("GetDocument")]
        public fsreqGetDocument[] GetDocument {
            get => _getDocument;
            set => _getDocument = value;
        }

        [System.Xml.Serialization.XmlElement("GetDrawings")]
        public fsreqGetDrawings[] GetDrawings {
            get => _getDrawings;
            set => _getDrawings = value;
        }

        [System.Xml.Serialization.XmlElement("GetInspectionTestRecords")]
        public fsreqGetInspectionTestRecords[] GetInspectionTestRecords {
            get => _getInspectionTestRecords;
            set => _getInspectionTestRecords = value;
        }

        [System.Xml.Serialization.XmlElement("GetInspectionTestRecordsCondensed")]
        public fsreqGetInspectionTestRecordsCondensed[] GetInspectionTestRecordsCondensed {
            get => _getInspectionTestRecordsCondensed;
            set => _getInspectionTestRecordsCondensed = value;
        }

        [System.Xml.Serialization.XmlElement("GetInspectionTestRecordSummary")]
        public fsreqGetInspectionTestRecordSummary[] GetInspectionTestRecordSummary {
            get => _getInspectionTestRecordSummary;
            set => _getInspectionTestRecordSummary = value;
        }

        [System.Xml.Serialization.XmlElement("GetInspectionTests")]
        public fsreqGetInspectionTests[] GetInspectionTests {
            get => _getInspectionTests;
            set => _getInspectionTests = value;
        }

        [System.Xml.Serialization.XmlElement("GetInspectionTestSubjects")]
        public fsreqGetInspectionTestSubjects[] GetInspectionTestSubjects {
            get => _getInspectionTestSubjects;
            set => _getInspectionTestSubjects = value;
        }

        [System.Xml.Serialization.XmlElement("GetInspectionTestTypes")]
        public fsreqGetInspectionTestTypes[] GetInspectionTestTypes {
            get => _getInspectionTestTypes;
            set => _getInspectionTestTypes = value;
        }

        [System.Xml.Serialization.XmlElement("GetInventory")]
        public fsreqGetInventory[] GetInventory {
            get => _getInventory;
            set => _getInventory = value;
        }

        [System.Xml.Serialization.XmlElement("GetInventoryLocationSweeps")]
        public fsreqGetInventoryLocationSweeps[] GetInventoryLocationSweeps {
            get => _getInventoryLocationSweeps;
            set => _getInventoryLocationSweeps = value;
        }

        [System.Xml.Serialization.XmlElement("GetInventorySummary")]
        public fsreqGetInventorySummary[] GetInventorySummary {
            get => _getInventorySummary;
            set => _getInventorySummary = value;
        }

        [System.Xml.Serialization.XmlElement("GetInventoryTransactions")]
        public fsreqGetInventoryTransactions[] GetInventoryTransactions {
            get => _getInventoryTransactions;
            set => _getInventoryTransactions = value;
        }

        [System.Xml.Serialization.XmlElement("GetLoads")]
        public fsreqGetLoads[] GetLoads {
            get => _getLoads;
            set => _getLoads = value;
        }

        [System.Xml.Serialization.XmlElement("GetLots")]
        public fsreqGetLots[] GetLots {
            get => _getLots;
            set => _getLots = value;
        }

        [System.Xml.Serialization.XmlElement("GetNestData")]
        public fsreqGetNestData[] GetNestData {
            get => _getNestData;
            set => _getNestData = value;
        }

        [System.Xml.Serialization.XmlElement("GetNestImage")]
        public fsreqGetNestImage[] GetNestImage {
            get => _getNestImage;
            set => _getNestImage = value;
        }

        [System.Xml.Serialization.XmlElement("GetNestStatus")]
        public fsreqGetNestStatus[] GetNestStatus {
            get => _getNestStatus;
            set => _getNestStatus = value;
        }

        [System.Xml.Serialization.XmlElement("GetPricingInformation")]
        public fsreqGetPricingInformation[] GetPricingInformation {
            get => _getPricingInformation;
            set => _getPricingInformation = value;
        }

        [System.Xml.Serialization.XmlElement("GetProductionControlJobInformation")]
        public fsreqGetProductionControlJobInformation[] GetProductionControlJobInformation {
            get => _getProductionControlJobInformation;
            set => _getProductionControlJobInformation = value;
        }

        [System.Xml.Serialization.XmlElement("GetProductionControlJobInformationTransactions")]
        public fsreqGetProductionControlJobInformationTransactions[] GetProductionControlJobInformationTransactions {
            get => _getProductionControlJobInformationTransactions;
            set => _getProductionControlJobInformationTransactions = value;
        }

        [System.Xml.Serialization.XmlElement("GetProductionControlJobs")]
        public fsreqGetProductionControlJobs[] GetProductionControlJobs {
            get => _getProductionControlJobs;
            set => _getProductionControlJobs = value;
        }

        [System.Xml.Serialization.XmlElement("GetProductionShippingStatus")]
        public fsreqGetProductionShippingStatus[] GetProductionShippingStatus {
            get => _getProductionShippingStatus;
            set => _getProductionShippingStatus = value;
        }

        [System.Xml.Serialization.XmlElement("GetProjectSchedule")]
        public fsreqGetProjectSchedule[] GetProjectSchedule {
            get => _getProjectSchedule;
            set => _getProjectSchedule = value;
        }

        [System.Xml.Serialization.XmlElement("GetProjectScheduleBaselinePlans")]
        public fsreqGetProjectScheduleBaselinePlans[] GetProjectScheduleBaselinePlans {
            get => _getProjectScheduleBaselinePlans;
            set => _getProjectScheduleBaselinePlans = value;
        }

        [System.Xml.Serialization.XmlElement("GetProjectScheduleSnapshots")]
        public fsreqGetProjectScheduleSnapshots[] GetProjectScheduleSnapshots {
            get => _getProjectScheduleSnapshots;
            set => _getProjectScheduleSnapshots = value;
        }

        [System.Xml.Serialization.XmlElement("GetProjectStatus")]
        public fsreqGetProjectStatus[] GetProjectStatus {
            get => _getProjectStatus;
            set => _getProjectStatus = value;
        }

        [System.Xml.Serialization.XmlElement("GetPurchaseOrderInformation")]
        public fsreqGetPurchaseOrderInformation[] GetPurchaseOrderInformation {
            get => _getPurchaseOrderInformation;
            set => _getPurchaseOrderInformation = value;
        }

        [System.Xml.Serialization.XmlElement("GetPurchaseOrderInformationTransactions")]
        public fsreqGetPurchaseOrderInformationTransactions[] GetPurchaseOrderInformationTransactions {
            get => _getPurchaseOrderInformationTransactions;
            set => _getPurchaseOrderInformationTransactions = value;
        }

        [System.Xml.Serialization.XmlElement("GetReportTypes")]
        public fsreqGetReportTypes[] GetReportTypes {
            get => _getReportTypes;
            set => _getReportTypes = value;
        }

        [System.Xml.Serialization.XmlElement("GetRouteDetails")]
        public fsreqGetRouteDetails[] GetRouteDetails {
            get => _getRouteDetails;
            set => _getRouteDetails = value;
        }

        [System.Xml.Serialization.XmlElement("GetSequences")]
        public fsreqGetSequences[] GetSequences {
            get => _getSequences;
            set => _getSequences = value;
        }

        [System.Xml.Serialization.XmlElement("GetStations")]
        public fsreqGetStations[] GetStations {
            get => _getStations;
            set => _getStations = value;
        }

        [System.Xml.Serialization.XmlElement("GetTimeTrackingSubjects")]
        public fsreqGetTimeTrackingSubjects[] GetTimeTrackingSubjects {
            get => _getTimeTrackingSubjects;
            set => _getTimeTrackingSubjects = value;
        }

        [System.Xml.Serialization.XmlElement("GetTFSDetails")]
        public fsreqGetTFSDetails[] GetTFSDetails {
            get => _getTFSDetails;
            set => _getTFSDetails = value;
        }

        [System.Xml.Serialization.XmlElement("InspectionDocumentAdd")]
        public fsreqInspectionDocumentAdd[] InspectionDocumentAdd {
            get => _inspectionDocumentAdd;
            set => _inspectionDocumentAdd = value;
        }

        [System.Xml.Serialization.XmlElement("IntermediateCompanyCodes")]
        public fsreqIntermediateCompanyCodes[] IntermediateCompanyCodes {
            get => _intermediateCompanyCodes;
            set => _intermediateCompanyCodes = value;
        }

        [System.Xml.Serialization.XmlElement("InventoryAdd")]
        public fsreqInventoryAdd[] InventoryAdd {
            get => _inventoryAdd;
            set => _inventoryAdd = value;
        }

        [System.Xml.Serialization.XmlElement("InventoryAuditSave")]
        public fsreqInventoryAuditSave[] InventoryAuditSave {
            get => _inventoryAuditSave;
            set => _inventoryAuditSave = value;
        }

        [System.Xml.Serialization.XmlElement("InventoryAuditScan")]
        public fsreqInventoryAuditScan[] InventoryAuditScan {
            get => _inventoryAuditScan;
            set => _inventoryAuditScan = value;
        }

        [System.Xml.Serialization.XmlElement("InventoryLocationSweepComplete")]
        public fsreqInventoryLocationSweepComplete[] InventoryLocationSweepComplete {
            get => _inventoryLocationSweepComplete;
            set => _inventoryLocationSweepComplete = value;
        }

        [System.Xml.Serialization.XmlElement("InventoryLocationSweepScan")]
        public fsreqInventoryLocationSweepScan[] InventoryLocationSweepScan {
            get => _inventoryLocationSweepScan;
            set => _inventoryLocationSweepScan = value;
        }

        [System.Xml.Serialization.XmlElement("InventoryMove")]
        public fsreqInventoryMove[] InventoryMove {
            get => _inventoryMove;
            set => _inventoryMove = value;
        }

        [System.Xml.Serialization.XmlElement("Load")]
        public fsreqLoad[] Load {
            get => _load;
            set => _load = value;
        }

        [System.Xml.Serialization.XmlElement("MakeReport")]
        public fsreqMakeReport[] MakeReport {
            get => _makeReport;
            set => _makeReport = value;
        }

        [System.Xml.Serialization.XmlElement("MaxTruck")]
        public fsreqMaxTruck[] MaxTruck {
            get => _maxTruck;
            set => _maxTruck = value;
        }

        [System.Xml.Serialization.XmlElement("Ping")]
        public fsreqPing[] Ping {
            get => _ping;
            set => _ping = value;
        }

        [System.Xml.Serialization.XmlElement("PrepareReportData")]
        public fsreqPrepareReportData[] PrepareReportData {
            get => _prepareReportData;
            set => _prepareReportData = value;
        }

        [System.Xml.Serialization.XmlElement("Receive")]
        public fsreqReceive[] Receive {
            get => _receive;
            set => _receive = value;
        }

        [System.Xml.Serialization.XmlElement("ReceiveASN")]
        public fsreqReceiveASN[] ReceiveASN {
            get => _receiveASN;
            set => _receiveASN = value;
        }

        [System.Xml.Serialization.XmlElement("ReceiveChecklistScan")]
        public fsreqReceiveChecklistScan[] ReceiveChecklistScan {
            get => _receiveChecklistScan;
            set => _receiveChecklistScan = value;
        }

        [System.Xml.Serialization.XmlElement("Return")]
        public fsreqReturn[] Return {
            get => _return;
            set => _return = value;
        }

        [System.Xml.Serialization.XmlElement("SaveCNCFile")]
        public fsreqSaveCNCFile[] SaveCNCFile {
            get => _saveCNCFile;
            set => _saveCNCFile = value;
        }

        [System.Xml.Serialization.XmlElement("SaveInspectionTestRecord")]
        public fsreqSaveInspectionTestRecord[] SaveInspectionTestRecord {
            get => _saveInspectionTestRecord;
            set => _saveInspectionTestRecord = value;
        }

        [System.Xml.Serialization.XmlElement("SaveNest")]
        public fsreqSaveNest[] SaveNest {
            get => _saveNest;
            set => _saveNest = value;
        }

        [System.Xml.Serialization.XmlElement("SaveTimeTrackingRecord")]
        public fsreqSaveTimeTrackingRecord[] SaveTimeTrackingRecord {
            get => _saveTimeTrackingRecord;
            set => _saveTimeTrackingRecord = value;
        }

        [System.Xml.Serialization.XmlElement("SetAssemblyAssociation")]
        public fsreqSetAssemblyAssociation[] SetAssemblyAssociation {
            get => _setAssemblyAssociation;
            set => _setAssemblyAssociation = value;
        }

        [System.Xml.Serialization.XmlElement("SetCutListItemNestID")]
        public fsreqSetCutListItemNestID[] SetCutListItemNestID {
            get => _setCutListItemNestID;
            set => _setCutListItemNestID = value;
        }

        [System.Xml.Serialization.XmlElement("SetInstanceLocation")]
        public fsreqSetInstanceLocation[] SetInstanceLocation {
            get => _setInstanceLocation;
            set => _setInstanceLocation = value;
        }

        [System.Xml.Serialization.XmlElement("Ship")]
        public fsreqShip[] Ship {
            get => _ship;
            set => _ship = value;
        }

        [System.Xml.Serialization.XmlElement("ShopFloorSave")]
        public fsreqShopFloorSave[] ShopFloorSave {
            get => _shopFloorSave;
            set => _shopFloorSave = value;
        }

        [System.Xml.Serialization.XmlElement("TFSCut")]
        public fsreqTFSCut[] TFSCut {
            get => _tFSCut;
            set => _tFSCut = value;
        }

        [System.Xml.Serialization.XmlElement("TFSManual")]
        public fsreqTFSManual[] TFSManual {
            get => _tFSManual;
            set => _tFSManual = value;
        }

        [System.Xml.Serialization.XmlElement("ValCutListItem")]
        public fsreqValCutListItem[] ValCutListItem {
            get => _valCutListItem;
            set => _valCutListItem = value;
        }

        [System.Xml.Serialization.XmlElement("ValInventory")]
        public fsreqValInventory[] ValInventory {
            get => _valInventory;
            set => _valInventory = value;
        }

        [System.Xml.Serialization.XmlElement("ValJob")]
        public fsreqValJob[] ValJob {
            get => _valJob;
            set => _valJob = value;
        }

        [System.Xml.Serialization.XmlElement("ValStation")]
        public fsreqValStation[] ValStation {
            get => _valStation;
            set => _valStation = value;
        }

        [System.Xml.Serialization.XmlElement("ValTruck")]
        public fsreqValTruck[] ValTruck {
            get => _valTruck;
            set => _valTruck = value;
        }

        [System.Xml.Serialization.XmlElement("ValUser")]
        public fsreqValUser[] ValUser {
            get => _valUser;
            set => _valUser = value;
        }

        [System.Xml.Serialization.XmlElement("Version")]
        public fsreqVersion[] Version {
            get => _version;
            set => _version = value;
        }

        private static System.Xml.Serialization.XmlSerializer XmlSerializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqSollaVioXMLRequest));
                }
                return _serializerXml;
            }
        }


    /// <summary>
        /// Serializes current fsreqSollaVioXMLRequest object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize () {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                XmlSerializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes workflow markup into an fsreqSollaVioXMLRequest object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output fsreqSollaVioXMLRequest object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize (string input, out fsreqSollaVioXMLRequest obj, out System.Exception exception) {
            exception = default;
            obj = default;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize (string input, out fsreqSollaVioXMLRequest obj) {
            System.Exception exception = default;
            return Deserialize(input, out obj, out exception);
        }

        public static fsreqSollaVioXMLRequest Deserialize (string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((fsreqSollaVioXMLRequest)(XmlSerializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }

        public static fsreqSollaVioXMLRequest Deserialize (System.IO.Stream s) {
            return ((fsreqSollaVioXMLRequest)(XmlSerializer.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current fsreqSollaVioXMLRequest object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile (string fileName, out System.Exception exception) {
            exception = default;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }

        public virtual void SaveToFile (string fileName) {
            System.IO.StreamWriter streamWriter = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an fsreqSollaVioXMLRequest object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output fsreqSollaVioXMLRequest object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile (string fileName, out fsreqSollaVioXMLRequest obj, out System.Exception exception) {
            exception = default;
            obj = default;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile (string fileName, out fsreqSollaVioXMLRequest obj) {
            System.Exception exception = default;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static fsreqSollaVioXMLRequest LoadFromFile (string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }

    }

}

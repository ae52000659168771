namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("SollaVioXMLResponse", Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd", IsNullable=false)]
    public class fsresSollaVioXMLResponse {
        
        private string[] _xMLError;
        
        private string[] _xMLWarning;
        
        private fsresClose[] _close;
        
        private fsresCloseRemote[] _closeRemote;
        
        private fsresCNCData[] _cNCData;
        
        private fsresConnect[] _connect;
        
        private fsresConnectRemote[] _connectRemote;
        
        private fsresCreateInventoryLocationSweep[] _createInventoryLocationSweep;
        
        private fsresDeleteInspectionTestRecord[] _deleteInspectionTestRecord;
        
        private fsresExportJob[] _exportJob;
        
        private fsresExportJobStatus[] _exportJobStatus;
        
        private fsresExportProjectSchedule[] _exportProjectSchedule;
        
        private fsresGetAssemblies[] _getAssemblies;
        
        private fsresGetBillOfMaterials[] _getBillOfMaterials;
        
        private fsresGetCategories[] _getCategories;
        
        private fsresGetCutList[] _getCutList;
        
        private fsresGetDocument[] _getDocument;
        
        private fsresGetDrawings[] _getDrawings;
        
        private fsresGetInspectionTestRecords[] _getInspectionTestRecords;
        
        private fsresGetInspectionTestRecordsCondensed[] _getInspectionTestRecordsCondensed;
        
        private fsresGetInspectionTestRecordSummary[] _getInspectionTestRecordSummary;
        
        private fsresGetInspectionTests[] _getInspectionTests;
        
        private fsresGetInspectionTestSubjects[] _getInspectionTestSubjects;
        
        private fsresGetInspectionTestTypes[] _getInspectionTestTypes;
        
        private fsresGetInventory[] _getInventory;
        
        private fsresGetInventoryLocationSweeps[] _getInventoryLocationSweeps;
        
        private fsresGetInventorySummary[] _getInventorySummary;
        
        private fsresGetInventoryTransactions[] _getInventoryTransactions;
        
        private fsresGetLoads[] _getLoads;
        
        private fsresGetLots[] _getLots;
        
        private fsresGetNestData[] _getNestData;
        
        private fsresGetNestImage[] _getNestImage;
        
        private fsresGetNestStatus[] _getNestStatus;
        
        private fsresGetPricingInformation[] _getPricingInformation;
        
        private fsresGetProductionControlJobInformation[] _getProductionControlJobInformation;
        
        private fsresGetProductionControlJobInformationTransactions[] _getProductionControlJobInformationTransactions;
        
        private fsresGetProductionControlJobs[] _getProductionControlJobs;
        
        private fsresGetProductionShippingStatus[] _getProductionShippingStatus;
        
        private fsresGetProjectSchedule[] _getProjectSchedule;
        
        private fsresGetProjectScheduleBaselinePlans[] _getProjectScheduleBaselinePlans;
        
        private fsresGetProjectScheduleSnapshots[] _getProjectScheduleSnapshots;
        
        private fsresGetProjectStatus[] _getProjectStatus;
        
        private fsresGetPurchaseOrderInformation[] _getPurchaseOrderInformation;
        
        private fsresGetPurchaseOrderInformationTransactions[] _getPurchaseOrderInformationTransactions;
        
        private fsresGetReportTypes[] _getReportTypes;
        
        private fsresGetRouteDetails[] _getRouteDetails;
        
        private fsresGetSequences[] _getSequences;
        
        private fsresGetStations[] _getStations;
        
        private fsresGetTimeTrackingSubjects[] _getTimeTrackingSubjects;
        
        private fsresGetTFSDetails[] _getTFSDetails;
        
        private fsresInspectionDocumentAdd[] _inspectionDocumentAdd;
        
        private fsresIntermediateCompanyCodes[] _intermediateCompanyCodes;
        
        private fsresInventoryAdd[] _inventoryAdd;
        
        private fsresInventoryAuditSave[] _inventoryAuditSave;
        
        private fsresInventoryAuditScan[] _inventoryAuditScan;
        
        private fsresInventoryLocationSweepComplete[] _inventoryLocationSweepComplete;
        
        private fsresInventoryLocationSweepScan[] _inventoryLocationSweepScan;
        
        private fsresInventoryMove[] _inventoryMove;
        
        private fsresLoad[] _load;
        
        private fsresMakeReport[] _makeReport;
        
        private fsresMaxTruck[] _maxTruck;
        
        private fsresPing[] _ping;
        
        private fsresPrepareReportData[] _prepareReportData;
        
        private fsresReceive[] _receive;
        
        private fsresReceiveASN[] _receiveASN;
        
        private fsresReceiveChecklistScan[] _receiveChecklistScan;
        
        private fsresReturn[] _return;
        
        private fsresSaveCNCFile[] _saveCNCFile;
        
        private fsresSaveInspectionTestRecord[] _saveInspectionTestRecord;
        
        private fsresSaveNest[] _saveNest;
        
        private fsresSaveTimeTrackingRecord[] _saveTimeTrackingRecord;
        
        private fsresSetAssemblyAssociation[] _setAssemblyAssociation;
        
        private fsresSetCutListItemNestID[] _setCutListItemNestID;
        
        private fsresSetInstanceLocation[] _setInstanceLocation;
        
        private fsresShip[] _ship;
        
        private fsresShopFloorSave[] _shopFloorSave;
        
        private fsresTFSCut[] _tFSCut;
        
        private fsresTFSManual[] _tFSManual;
        
        private fsresValCutListItem[] _valCutListItem;
        
        private fsresValInventory[] _valInventory;
        
        private fsresValJob[] _valJob;
        
        private fsresValStation[] _valStation;
        
        private fsresValTruck[] _valTruck;
        
        private fsresValUser[] _valUser;
        
        private fsresVersion[] _version;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        [System.Xml.Serialization.XmlElementAttribute("XMLError", DataType="token")]
        public string[] XMLError {
            get {
                return this._xMLError;
            }
            set {
                this._xMLError = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("XMLWarning", DataType="token")]
        public string[] XMLWarning {
            get {
                return this._xMLWarning;
            }
            set {
                this._xMLWarning = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Close")]
        public fsresClose[] Close {
            get {
                return this._close;
            }
            set {
                this._close = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CloseRemote")]
        public fsresCloseRemote[] CloseRemote {
            get {
                return this._closeRemote;
            }
            set {
                this._closeRemote = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CNCData")]
        public fsresCNCData[] CNCData {
            get {
                return this._cNCData;
            }
            set {
                this._cNCData = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Connect")]
        public fsresConnect[] Connect {
            get {
                return this._connect;
            }
            set {
                this._connect = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ConnectRemote")]
        public fsresConnectRemote[] ConnectRemote {
            get {
                return this._connectRemote;
            }
            set {
                this._connectRemote = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CreateInventoryLocationSweep")]
        public fsresCreateInventoryLocationSweep[] CreateInventoryLocationSweep {
            get {
                return this._createInventoryLocationSweep;
            }
            set {
                this._createInventoryLocationSweep = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DeleteInspectionTestRecord")]
        public fsresDeleteInspectionTestRecord[] DeleteInspectionTestRecord {
            get {
                return this._deleteInspectionTestRecord;
            }
            set {
                this._deleteInspectionTestRecord = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ExportJob")]
        public fsresExportJob[] ExportJob {
            get {
                return this._exportJob;
            }
            set {
                this._exportJob = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ExportJobStatus")]
        public fsresExportJobStatus[] ExportJobStatus {
            get {
                return this._exportJobStatus;
            }
            set {
                this._exportJobStatus = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ExportProjectSchedule")]
        public fsresExportProjectSchedule[] ExportProjectSchedule {
            get {
                return this._exportProjectSchedule;
            }
            set {
                this._exportProjectSchedule = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetAssemblies")]
        public fsresGetAssemblies[] GetAssemblies {
            get {
                return this._getAssemblies;
            }
            set {
                this._getAssemblies = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetBillOfMaterials")]
        public fsresGetBillOfMaterials[] GetBillOfMaterials {
            get {
                return this._getBillOfMaterials;
            }
            set {
                this._getBillOfMaterials = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetCategories")]
        public fsresGetCategories[] GetCategories {
            get {
                return this._getCategories;
            }
            set {
                this._getCategories = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetCutList")]
        public fsresGetCutList[] GetCutList {
            get {
                return this._getCutList;
            }
            set {
                this._getCutList = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetDocument")]
        public fsresGetDocument[] GetDocument {
            get {
                return this._getDocument;
            }
            set {
                this._getDocument = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetDrawings")]
        public fsresGetDrawings[] GetDrawings {
            get {
                return this._getDrawings;
            }
            set {
                this._getDrawings = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInspectionTestRecords")]
        public fsresGetInspectionTestRecords[] GetInspectionTestRecords {
            get {
                return this._getInspectionTestRecords;
            }
            set {
                this._getInspectionTestRecords = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInspectionTestRecordsCondensed")]
        public fsresGetInspectionTestRecordsCondensed[] GetInspectionTestRecordsCondensed {
            get {
                return this._getInspectionTestRecordsCondensed;
            }
            set {
                this._getInspectionTestRecordsCondensed = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInspectionTestRecordSummary")]
        public fsresGetInspectionTestRecordSummary[] GetInspectionTestRecordSummary {
            get {
                return this._getInspectionTestRecordSummary;
            }
            set {
                this._getInspectionTestRecordSummary = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInspectionTests")]
        public fsresGetInspectionTests[] GetInspectionTests {
            get {
                return this._getInspectionTests;
            }
            set {
                this._getInspectionTests = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInspectionTestSubjects")]
        public fsresGetInspectionTestSubjects[] GetInspectionTestSubjects {
            get {
                return this._getInspectionTestSubjects;
            }
            set {
                this._getInspectionTestSubjects = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInspectionTestTypes")]
        public fsresGetInspectionTestTypes[] GetInspectionTestTypes {
            get {
                return this._getInspectionTestTypes;
            }
            set {
                this._getInspectionTestTypes = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInventory")]
        public fsresGetInventory[] GetInventory {
            get {
                return this._getInventory;
            }
            set {
                this._getInventory = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInventoryLocationSweeps")]
        public fsresGetInventoryLocationSweeps[] GetInventoryLocationSweeps {
            get {
                return this._getInventoryLocationSweeps;
            }
            set {
                this._getInventoryLocationSweeps = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInventorySummary")]
        public fsresGetInventorySummary[] GetInventorySummary {
            get {
                return this._getInventorySummary;
            }
            set {
                this._getInventorySummary = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetInventoryTransactions")]
        public fsresGetInventoryTransactions[] GetInventoryTransactions {
            get {
                return this._getInventoryTransactions;
            }
            set {
                this._getInventoryTransactions = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetLoads")]
        public fsresGetLoads[] GetLoads {
            get {
                return this._getLoads;
            }
            set {
                this._getLoads = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetLots")]
        public fsresGetLots[] GetLots {
            get {
                return this._getLots;
            }
            set {
                this._getLots = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetNestData")]
        public fsresGetNestData[] GetNestData {
            get {
                return this._getNestData;
            }
            set {
                this._getNestData = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetNestImage")]
        public fsresGetNestImage[] GetNestImage {
            get {
                return this._getNestImage;
            }
            set {
                this._getNestImage = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetNestStatus")]
        public fsresGetNestStatus[] GetNestStatus {
            get {
                return this._getNestStatus;
            }
            set {
                this._getNestStatus = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetPricingInformation")]
        public fsresGetPricingInformation[] GetPricingInformation {
            get {
                return this._getPricingInformation;
            }
            set {
                this._getPricingInformation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProductionControlJobInformation")]
        public fsresGetProductionControlJobInformation[] GetProductionControlJobInformation {
            get {
                return this._getProductionControlJobInformation;
            }
            set {
                this._getProductionControlJobInformation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProductionControlJobInformationTransactions")]
        public fsresGetProductionControlJobInformationTransactions[] GetProductionControlJobInformationTransactions {
            get {
                return this._getProductionControlJobInformationTransactions;
            }
            set {
                this._getProductionControlJobInformationTransactions = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProductionControlJobs")]
        public fsresGetProductionControlJobs[] GetProductionControlJobs {
            get {
                return this._getProductionControlJobs;
            }
            set {
                this._getProductionControlJobs = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProductionShippingStatus")]
        public fsresGetProductionShippingStatus[] GetProductionShippingStatus {
            get {
                return this._getProductionShippingStatus;
            }
            set {
                this._getProductionShippingStatus = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProjectSchedule")]
        public fsresGetProjectSchedule[] GetProjectSchedule {
            get {
                return this._getProjectSchedule;
            }
            set {
                this._getProjectSchedule = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProjectScheduleBaselinePlans")]
        public fsresGetProjectScheduleBaselinePlans[] GetProjectScheduleBaselinePlans {
            get {
                return this._getProjectScheduleBaselinePlans;
            }
            set {
                this._getProjectScheduleBaselinePlans = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProjectScheduleSnapshots")]
        public fsresGetProjectScheduleSnapshots[] GetProjectScheduleSnapshots {
            get {
                return this._getProjectScheduleSnapshots;
            }
            set {
                this._getProjectScheduleSnapshots = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetProjectStatus")]
        public fsresGetProjectStatus[] GetProjectStatus {
            get {
                return this._getProjectStatus;
            }
            set {
                this._getProjectStatus = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetPurchaseOrderInformation")]
        public fsresGetPurchaseOrderInformation[] GetPurchaseOrderInformation {
            get {
                return this._getPurchaseOrderInformation;
            }
            set {
                this._getPurchaseOrderInformation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetPurchaseOrderInformationTransactions")]
        public fsresGetPurchaseOrderInformationTransactions[] GetPurchaseOrderInformationTransactions {
            get {
                return this._getPurchaseOrderInformationTransactions;
            }
            set {
                this._getPurchaseOrderInformationTransactions = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetReportTypes")]
        public fsresGetReportTypes[] GetReportTypes {
            get {
                return this._getReportTypes;
            }
            set {
                this._getReportTypes = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetRouteDetails")]
        public fsresGetRouteDetails[] GetRouteDetails {
            get {
                return this._getRouteDetails;
            }
            set {
                this._getRouteDetails = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetSequences")]
        public fsresGetSequences[] GetSequences {
            get {
                return this._getSequences;
            }
            set {
                this._getSequences = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetStations")]
        public fsresGetStations[] GetStations {
            get {
                return this._getStations;
            }
            set {
                this._getStations = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetTimeTrackingSubjects")]
        public fsresGetTimeTrackingSubjects[] GetTimeTrackingSubjects {
            get {
                return this._getTimeTrackingSubjects;
            }
            set {
                this._getTimeTrackingSubjects = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetTFSDetails")]
        public fsresGetTFSDetails[] GetTFSDetails {
            get {
                return this._getTFSDetails;
            }
            set {
                this._getTFSDetails = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionDocumentAdd")]
        public fsresInspectionDocumentAdd[] InspectionDocumentAdd {
            get {
                return this._inspectionDocumentAdd;
            }
            set {
                this._inspectionDocumentAdd = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IntermediateCompanyCodes")]
        public fsresIntermediateCompanyCodes[] IntermediateCompanyCodes {
            get {
                return this._intermediateCompanyCodes;
            }
            set {
                this._intermediateCompanyCodes = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryAdd")]
        public fsresInventoryAdd[] InventoryAdd {
            get {
                return this._inventoryAdd;
            }
            set {
                this._inventoryAdd = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryAuditSave")]
        public fsresInventoryAuditSave[] InventoryAuditSave {
            get {
                return this._inventoryAuditSave;
            }
            set {
                this._inventoryAuditSave = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryAuditScan")]
        public fsresInventoryAuditScan[] InventoryAuditScan {
            get {
                return this._inventoryAuditScan;
            }
            set {
                this._inventoryAuditScan = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryLocationSweepComplete")]
        public fsresInventoryLocationSweepComplete[] InventoryLocationSweepComplete {
            get {
                return this._inventoryLocationSweepComplete;
            }
            set {
                this._inventoryLocationSweepComplete = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryLocationSweepScan")]
        public fsresInventoryLocationSweepScan[] InventoryLocationSweepScan {
            get {
                return this._inventoryLocationSweepScan;
            }
            set {
                this._inventoryLocationSweepScan = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryMove")]
        public fsresInventoryMove[] InventoryMove {
            get {
                return this._inventoryMove;
            }
            set {
                this._inventoryMove = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Load")]
        public fsresLoad[] Load {
            get {
                return this._load;
            }
            set {
                this._load = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MakeReport")]
        public fsresMakeReport[] MakeReport {
            get {
                return this._makeReport;
            }
            set {
                this._makeReport = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MaxTruck")]
        public fsresMaxTruck[] MaxTruck {
            get {
                return this._maxTruck;
            }
            set {
                this._maxTruck = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Ping")]
        public fsresPing[] Ping {
            get {
                return this._ping;
            }
            set {
                this._ping = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PrepareReportData")]
        public fsresPrepareReportData[] PrepareReportData {
            get {
                return this._prepareReportData;
            }
            set {
                this._prepareReportData = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Receive")]
        public fsresReceive[] Receive {
            get {
                return this._receive;
            }
            set {
                this._receive = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReceiveASN")]
        public fsresReceiveASN[] ReceiveASN {
            get {
                return this._receiveASN;
            }
            set {
                this._receiveASN = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReceiveChecklistScan")]
        public fsresReceiveChecklistScan[] ReceiveChecklistScan {
            get {
                return this._receiveChecklistScan;
            }
            set {
                this._receiveChecklistScan = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Return")]
        public fsresReturn[] Return {
            get {
                return this._return;
            }
            set {
                this._return = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SaveCNCFile")]
        public fsresSaveCNCFile[] SaveCNCFile {
            get {
                return this._saveCNCFile;
            }
            set {
                this._saveCNCFile = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SaveInspectionTestRecord")]
        public fsresSaveInspectionTestRecord[] SaveInspectionTestRecord {
            get {
                return this._saveInspectionTestRecord;
            }
            set {
                this._saveInspectionTestRecord = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SaveNest")]
        public fsresSaveNest[] SaveNest {
            get {
                return this._saveNest;
            }
            set {
                this._saveNest = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SaveTimeTrackingRecord")]
        public fsresSaveTimeTrackingRecord[] SaveTimeTrackingRecord {
            get {
                return this._saveTimeTrackingRecord;
            }
            set {
                this._saveTimeTrackingRecord = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SetAssemblyAssociation")]
        public fsresSetAssemblyAssociation[] SetAssemblyAssociation {
            get {
                return this._setAssemblyAssociation;
            }
            set {
                this._setAssemblyAssociation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SetCutListItemNestID")]
        public fsresSetCutListItemNestID[] SetCutListItemNestID {
            get {
                return this._setCutListItemNestID;
            }
            set {
                this._setCutListItemNestID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SetInstanceLocation")]
        public fsresSetInstanceLocation[] SetInstanceLocation {
            get {
                return this._setInstanceLocation;
            }
            set {
                this._setInstanceLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Ship")]
        public fsresShip[] Ship {
            get {
                return this._ship;
            }
            set {
                this._ship = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ShopFloorSave")]
        public fsresShopFloorSave[] ShopFloorSave {
            get {
                return this._shopFloorSave;
            }
            set {
                this._shopFloorSave = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TFSCut")]
        public fsresTFSCut[] TFSCut {
            get {
                return this._tFSCut;
            }
            set {
                this._tFSCut = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TFSManual")]
        public fsresTFSManual[] TFSManual {
            get {
                return this._tFSManual;
            }
            set {
                this._tFSManual = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValCutListItem")]
        public fsresValCutListItem[] ValCutListItem {
            get {
                return this._valCutListItem;
            }
            set {
                this._valCutListItem = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValInventory")]
        public fsresValInventory[] ValInventory {
            get {
                return this._valInventory;
            }
            set {
                this._valInventory = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValJob")]
        public fsresValJob[] ValJob {
            get {
                return this._valJob;
            }
            set {
                this._valJob = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValStation")]
        public fsresValStation[] ValStation {
            get {
                return this._valStation;
            }
            set {
                this._valStation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValTruck")]
        public fsresValTruck[] ValTruck {
            get {
                return this._valTruck;
            }
            set {
                this._valTruck = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValUser")]
        public fsresValUser[] ValUser {
            get {
                return this._valUser;
            }
            set {
                this._valUser = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Version")]
        public fsresVersion[] Version {
            get {
                return this._version;
            }
            set {
                this._version = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsresSollaVioXMLResponse));
                }
                return serializer;
            }
        }
        
        public static fsresSollaVioXMLResponse Deserialize(string input) {
            System.IO.StringReader stringReader = default(System.IO.StringReader);
            try {
                stringReader = new System.IO.StringReader(input);
                return ((fsresSollaVioXMLResponse)(Serializer.Deserialize(new NamespaceOverrideXmlTextReader(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresClose : fsresCommand {
    }
}

namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqGetProjectStatus : fsreqCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private System.Nullable<bool> _includeAssemblies;
        
        private System.Nullable<bool> _includeDrawings;
        
        private System.Nullable<bool> _includeSequences;
        
        private System.Nullable<bool> _includeLots;
        
        private System.Nullable<bool> _includeCategories;
        
        private System.Nullable<bool> _includeSubCategories;
        
        private System.Nullable<bool> _includeTransmittals;
        
        private System.Nullable<bool> _includeRFIs;
        
        private System.Nullable<bool> _includeChangeOrders;
        
        private fsBoolWithBool _includeCutLists;
        
        private System.Nullable<bool> _includeMaterialStatus;
        
        private System.Nullable<bool> _includeProductionStatus;
        
        private System.Nullable<bool> _includeShipStatus;
        
        private fsreqFilters _filters;

        public fsreqGetProjectStatus() {
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }

        public bool IncludeAssemblies {
            get {
                if ((this._includeAssemblies.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeAssemblies.Value;
                }
            }
            set {
                this._includeAssemblies = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeAssembliesSpecified {
            get {
                return this._includeAssemblies.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeAssemblies = null;
                }
            }
        }

        public bool IncludeDrawings {
            get {
                if ((this._includeDrawings.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeDrawings.Value;
                }
            }
            set {
                this._includeDrawings = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeDrawingsSpecified {
            get {
                return this._includeDrawings.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeDrawings = null;
                }
            }
        }

        public bool IncludeSequences {
            get {
                if ((this._includeSequences.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeSequences.Value;
                }
            }
            set {
                this._includeSequences = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSequencesSpecified {
            get {
                return this._includeSequences.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeSequences = null;
                }
            }
        }

        public bool IncludeLots {
            get {
                if ((this._includeLots.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeLots.Value;
                }
            }
            set {
                this._includeLots = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeLotsSpecified {
            get {
                return this._includeLots.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeLots = null;
                }
            }
        }

        public bool IncludeCategories {
            get {
                if ((this._includeCategories.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeCategories.Value;
                }
            }
            set {
                this._includeCategories = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeCategoriesSpecified {
            get {
                return this._includeCategories.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeCategories = null;
                }
            }
        }

        public bool IncludeSubCategories {
            get {
                if ((this._includeSubCategories.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeSubCategories.Value;
                }
            }
            set {
                this._includeSubCategories = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSubCategoriesSpecified {
            get {
                return this._includeSubCategories.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeSubCategories = null;
                }
            }
        }

        public bool IncludeTransmittals {
            get {
                if ((this._includeTransmittals.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeTransmittals.Value;
                }
            }
            set {
                this._includeTransmittals = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeTransmittalsSpecified {
            get {
                return this._includeTransmittals.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeTransmittals = null;
                }
            }
        }

        public bool IncludeRFIs {
            get {
                if ((this._includeRFIs.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeRFIs.Value;
                }
            }
            set {
                this._includeRFIs = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeRFIsSpecified {
            get {
                return this._includeRFIs.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeRFIs = null;
                }
            }
        }

        public bool IncludeChangeOrders {
            get {
                if ((this._includeChangeOrders.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeChangeOrders.Value;
                }
            }
            set {
                this._includeChangeOrders = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeChangeOrdersSpecified {
            get {
                return this._includeChangeOrders.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeChangeOrders = null;
                }
            }
        }

        public fsBoolWithBool IncludeCutLists {
            get {
                return this._includeCutLists;
            }
            set {
                this._includeCutLists = value;
            }
        }

        public bool IncludeMaterialStatus {
            get {
                if ((this._includeMaterialStatus.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeMaterialStatus.Value;
                }
            }
            set {
                this._includeMaterialStatus = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeMaterialStatusSpecified {
            get {
                return this._includeMaterialStatus.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeMaterialStatus = null;
                }
            }
        }

        public bool IncludeProductionStatus {
            get {
                if ((this._includeProductionStatus.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeProductionStatus.Value;
                }
            }
            set {
                this._includeProductionStatus = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeProductionStatusSpecified {
            get {
                return this._includeProductionStatus.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeProductionStatus = null;
                }
            }
        }

        public bool IncludeShipStatus {
            get {
                if ((this._includeShipStatus.HasValue == false)) {
                    return false;
                }
                else {
                    return this._includeShipStatus.Value;
                }
            }
            set {
                this._includeShipStatus = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeShipStatusSpecified {
            get {
                return this._includeShipStatus.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeShipStatus = null;
                }
            }
        }

        public fsreqFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        private static System.Xml.Serialization.XmlSerializer serializerXml {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetProjectStatus));
                }
                return _serializerXml;
            }
        }

        
        public virtual string Serialize() {
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                serializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream)) {
                    return streamReader.ReadToEnd();
                }
            }
            finally {
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out fsreqGetProjectStatus obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out fsreqGetProjectStatus obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqGetProjectStatus Deserialize(string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((fsreqGetProjectStatus)(serializerXml.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static fsreqGetProjectStatus Deserialize(System.IO.Stream s) {
            return ((fsreqGetProjectStatus)(serializerXml.Deserialize(s)));
        }

        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqGetProjectStatus obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqGetProjectStatus obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqGetProjectStatus LoadFromFile(string fileName) {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqGetProjectScheduleSnapshots : fsreqCommand {
        
        private string _scheduleBaselineID;
        
        private System.Nullable<bool> _onlySavepoints;
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        public fsreqGetProjectScheduleSnapshots() {
        }
        
        private static System.Xml.Serialization.XmlSerializer serializerXml {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetProjectScheduleSnapshots));
                }
                return _serializerXml;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBaselineID {
            get {
                return this._scheduleBaselineID;
            }
            set {
                this._scheduleBaselineID = value;
            }
        }

        public bool OnlySavepoints {
            get {
                if ((this._onlySavepoints.HasValue == false)) {
                    return false;
                }
                else {
                    return this._onlySavepoints.Value;
                }
            }
            set {
                this._onlySavepoints = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnlySavepointsSpecified {
            get {
                return this._onlySavepoints.HasValue;
            }
            set {
                if ((value == false)) {
                    this._onlySavepoints = null;
                }
            }
        }
        
        public virtual string Serialize() {
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                serializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream)) {
                    return streamReader.ReadToEnd();
                }
            }
            finally {
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out fsreqGetProjectScheduleSnapshots obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out fsreqGetProjectScheduleSnapshots obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqGetProjectScheduleSnapshots Deserialize(string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((fsreqGetProjectScheduleSnapshots)(serializerXml.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static fsreqGetProjectScheduleSnapshots Deserialize(System.IO.Stream s) {
            return ((fsreqGetProjectScheduleSnapshots)(serializerXml.Deserialize(s)));
        }

        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqGetProjectScheduleSnapshots obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqGetProjectScheduleSnapshots obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqGetProjectScheduleSnapshots LoadFromFile(string fileName) {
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

namespace VelviLor.RMS.Responses.LicenseParseInfo
{
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System;
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using System.Xml;
	using System.ComponentModel;
    using System.IO;

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class licenseFeature {
        
        private List<string> _featureName;
        
        private string _featureVersion;
        
        private int _licenseVersion;
        
        private int _codeType;
        
        private int _isStandalone;
        
        private int _licType;
        
        private string _birthTime;
        
        private string _deathTime;
        
        private string _numLicenses;
        
        private string _softNumLicenses;
        
        private int _isAdditive;
        
        private int _vmDetection;
        
        private int _checkTimeTamper;
        
        private string _keyLifeTime;
        
        private int _logEncryptLevel;
        
        private int _licenseOutputFormat;
        
        private string _vendorInfo;
        
        private string _plainVendorInfo;
        
        private int _sharingCrit;
        
        private string _sharingLimit;
        
        private int _holdingCrit;
        
        private string _holdTime;
        
        private List<string> _subNetInfo;
        
        private List<licenseFeatureNode> _clientLockingInfo;
        
        private int _isRedundant;
        
        private int _majorityRule;
        
        private licenseFeatureServerLockingInfo _serverLockingInfo;
        
        private string _trialDays;
        
        private string _trialSeconds;
        
        private int _isCommuter;
        
        private string _commuterMaxCheckoutDays;
        
        private int _gracePeriodFlag;
        
        private int _gracePeriodCalendarDays;
        
        private int _gracePeriodElapsedHours;
        
        private int _localRequestLockCritFlag;
        
        private int _localRequestLockcritMinNum;
        
        private int _localRequestLockCritRequired;
        
        private int _localRequestLockCritFloat;
        
        private int _licSource;
        
        private string _eid;
        
        private int _pid;
        
        private int _fid;
        
        private string _aid;
        
        private int _cloudUsageFlag;
        
        private string _activationBirthTime;
        
        private string _activationExpiryTime;
        
        public licenseFeature() {
            this._serverLockingInfo = new licenseFeatureServerLockingInfo();
            this._clientLockingInfo = new List<licenseFeatureNode>();
            this._featureName = new List<string>();
            this._subNetInfo = new List<string>();
        }
        [XmlElementAttribute("featureName", Form=XmlSchemaForm.Unqualified)]
        public List<string> featureName {
            get {
                return this._featureName;
            }
            set {
                this._featureName = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string featureVersion {
            get {
                return this._featureVersion;
            }
            set {
                this._featureVersion = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int licenseVersion {
            get {
                return this._licenseVersion;
            }
            set {
                this._licenseVersion = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int codeType {
            get {
                return this._codeType;
            }
            set {
                this._codeType = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int isStandalone {
            get {
                return this._isStandalone;
            }
            set {
                this._isStandalone = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int licType {
            get {
                return this._licType;
            }
            set {
                this._licType = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string birthTime {
            get {
                return this._birthTime;
            }
            set {
                this._birthTime = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string deathTime {
            get {
                return this._deathTime;
            }
            set {
                this._deathTime = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string numLicenses {
            get {
                return this._numLicenses;
            }
            set {
                this._numLicenses = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string softNumLicenses {
            get {
                return this._softNumLicenses;
            }
            set {
                this._softNumLicenses = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int isAdditive {
            get {
                return this._isAdditive;
            }
            set {
                this._isAdditive = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int vmDetection {
            get {
                return this._vmDetection;
            }
            set {
                this._vmDetection = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int checkTimeTamper {
            get {
                return this._checkTimeTamper;
            }
            set {
                this._checkTimeTamper = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string keyLifeTime {
            get {
                return this._keyLifeTime;
            }
            set {
                this._keyLifeTime = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int logEncryptLevel {
            get {
                return this._logEncryptLevel;
            }
            set {
                this._logEncryptLevel = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int licenseOutputFormat {
            get {
                return this._licenseOutputFormat;
            }
            set {
                this._licenseOutputFormat = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string vendorInfo {
            get {
                return this._vendorInfo;
            }
            set {
                this._vendorInfo = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string plainVendorInfo {
            get {
                return this._plainVendorInfo;
            }
            set {
                this._plainVendorInfo = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int sharingCrit {
            get {
                return this._sharingCrit;
            }
            set {
                this._sharingCrit = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string sharingLimit {
            get {
                return this._sharingLimit;
            }
            set {
                this._sharingLimit = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int holdingCrit {
            get {
                return this._holdingCrit;
            }
            set {
                this._holdingCrit = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string holdTime {
            get {
                return this._holdTime;
            }
            set {
                this._holdTime = value;
            }
        }
        
        [XmlArrayAttribute(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("subNet", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public List<string> subNetInfo {
            get {
                return this._subNetInfo;
            }
            set {
                this._subNetInfo = value;
            }
        }
        
        [XmlArrayAttribute(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("node", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public List<licenseFeatureNode> clientLockingInfo {
            get {
                return this._clientLockingInfo;
            }
            set {
                this._clientLockingInfo = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int isRedundant {
            get {
                return this._isRedundant;
            }
            set {
                this._isRedundant = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int majorityRule {
            get {
                return this._majorityRule;
            }
            set {
                this._majorityRule = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public licenseFeatureServerLockingInfo serverLockingInfo {
            get {
                return this._serverLockingInfo;
            }
            set {
                this._serverLockingInfo = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string trialDays {
            get {
                return this._trialDays;
            }
            set {
                this._trialDays = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string trialSeconds {
            get {
                return this._trialSeconds;
            }
            set {
                this._trialSeconds = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int isCommuter {
            get {
                return this._isCommuter;
            }
            set {
                this._isCommuter = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string commuterMaxCheckoutDays {
            get {
                return this._commuterMaxCheckoutDays;
            }
            set {
                this._commuterMaxCheckoutDays = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int gracePeriodFlag {
            get {
                return this._gracePeriodFlag;
            }
            set {
                this._gracePeriodFlag = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int gracePeriodCalendarDays {
            get {
                return this._gracePeriodCalendarDays;
            }
            set {
                this._gracePeriodCalendarDays = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int gracePeriodElapsedHours {
            get {
                return this._gracePeriodElapsedHours;
            }
            set {
                this._gracePeriodElapsedHours = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int localRequestLockCritFlag {
            get {
                return this._localRequestLockCritFlag;
            }
            set {
                this._localRequestLockCritFlag = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int localRequestLockcritMinNum {
            get {
                return this._localRequestLockcritMinNum;
            }
            set {
                this._localRequestLockcritMinNum = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int localRequestLockCritRequired {
            get {
                return this._localRequestLockCritRequired;
            }
            set {
                this._localRequestLockCritRequired = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int localRequestLockCritFloat {
            get {
                return this._localRequestLockCritFloat;
            }
            set {
                this._localRequestLockCritFloat = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int licSource {
            get {
                return this._licSource;
            }
            set {
                this._licSource = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string eid {
            get {
                return this._eid;
            }
            set {
                this._eid = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int pid {
            get {
                return this._pid;
            }
            set {
                this._pid = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int fid {
            get {
                return this._fid;
            }
            set {
                this._fid = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string aid {
            get {
                return this._aid;
            }
            set {
                this._aid = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public int cloudUsageFlag {
            get {
                return this._cloudUsageFlag;
            }
            set {
                this._cloudUsageFlag = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string activationBirthTime {
            get {
                return this._activationBirthTime;
            }
            set {
                this._activationBirthTime = value;
            }
        }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string activationExpiryTime {
            get {
                return this._activationExpiryTime;
            }
            set {
                this._activationExpiryTime = value;
            }
        }

        private static XmlSerializer _serializer;

        private static XmlSerializer Serializer {
            get {
                if ((_serializer == null)) {
                    _serializer = new XmlSerializerFactory().CreateSerializer(typeof(licenseFeature));
                }
                return _serializer;
            }
        }

        public virtual string Serialize() {
            System.Xml.XmlWriter writer = default(System.Xml.XmlWriter);
            System.Xml.XmlWriterSettings settings = default(System.Xml.XmlWriterSettings);
            StreamReader sr = null;
            MemoryStream ms = null;
            string xml;
            try {
                ms = new MemoryStream();
                settings = new System.Xml.XmlWriterSettings();
                writer = System.Xml.XmlWriter.Create(ms, settings);
                Serializer.Serialize(writer, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new StreamReader(ms);
                xml = sr.ReadToEnd();
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                    sr = null;
                }
                if ((ms != null)) {
                    ms.Dispose();
                    ms = null;
                }
            }
            return xml;
        }

        public static bool Deserialize(string input, out licenseFeature obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out licenseFeature obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static licenseFeature Deserialize(string input) {
            System.Xml.XmlReader reader = null;
            StringReader sr = null;
            try {
                sr = new StringReader(input);
                reader = System.Xml.XmlReader.Create(sr);
                return ((licenseFeature)(Serializer.Deserialize(reader)));
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                    sr = null;
                }
            }
        }

        public static licenseFeature Deserialize(Stream s) {
            return ((licenseFeature)(Serializer.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName) {
            StreamWriter sw = null;
            try {
                string xml = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xml);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                    sw = null;
                }
            }
        }

        public static bool LoadFromFile(string fileName, out licenseFeature obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out licenseFeature obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static licenseFeature LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            licenseFeature result;
            try {
                file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                result = Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                    file = null;
                }
                if ((sr != null)) {
                    sr.Dispose();
                    sr = null;
                }
            }
            return result;
        }
    }
}

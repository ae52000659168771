using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text;
using VelviLor.Enforcers.Model;
using VelviLor.RMS.Responses.FeatureInfo;


namespace VelviLor.RMS.Responses.LicenseInfo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class sentinelInfoFeature
    {
        private VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature mFeatureInfo;

        [XmlIgnore]
        public VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature FeatureInfo
        { get { return mFeatureInfo; } private set { mFeatureInfo = value; } }
        [XmlIgnore]
        public long SeatCount { get { return numLicenses; } }
        [XmlIgnore]
        public DateTime? Expiry { get { return deathTime <= 0 ? (DateTime?)null : new DateTime(1970, 1, 1).AddSeconds(deathTime); } }
        [XmlIgnore]
        public bool IsActive { get { return licenseState > 0; } }

        [XmlIgnore]
        public string CustomerName
        {
            get
            {
                string customerName = null;

                if (!string.IsNullOrWhiteSpace(plainVendorInfo))
                {
                    try
                    {
                        customerName = Encoding.UTF8.GetString(Convert.FromBase64String(plainVendorInfo));
                    }
                    catch
                    {
                        customerName = $"[{plainVendorInfo}]";
                    }
                }

                return customerName;
            }
        }

        [XmlIgnore]
        public bool IsDebug { get { return (vendorInfo ?? "").ToUpperInvariant().Contains(LicConst.DEBUG_LICENSE_MARKER); } }

        public void AddToFeatureLicenses(VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature parent)
        {
            FeatureInfo = parent;
            parent.LicenceInfoList.Add(this);
        }

        internal VelviLor.Enforcers.Model.LicenseInfo ToLicenseInfo()
        {
            return new VelviLor.Enforcers.Model.LicenseInfo
            {
                IsActive = IsActive,
                IsDebug = IsDebug,
                LicenseHash = licenseHash,
                CustomerName = CustomerName,
                SeatCount = SeatCount,
                Expiry = Expiry
            };
        }

        internal static sentinelInfoFeature MakeRMS(VelviLor.Enforcers.Model.LicenseInfo licenseInfo)
        {
            sentinelInfoFeature resultLicenseInfo = new sentinelInfoFeature
            {
                licenseHash = licenseInfo.LicenseHash
            };
            return resultLicenseInfo;
        }

        private string _featureName;
        private string _featureVersion;
        private int _licType;
        private int _trialDaysCount;
        private long _numLicenses;
        private int _isNodeLocked;
        private int _sharingCrit;
        private int _lockingCrit;
        private int _holdingCrit;
        private int _numSubnets;
        private string _siteLicenseInfo;
        private long _holdTime;
        private string _vendorInfo;
        private string _clLockInfo;
        private long _keyLifeTime;
        private int _sharingLimit;
        private long _softNumLicenses;
        private int _isStandalone;
        private int _checkTimeTamper;
        private int _isAdditive;
        private int _numServers;
        private int _isRedundant;
        private int _majorityRule;
        private int _logEncryptLevel;
        private string _serverLockingInfo;
        private int _isCommuter;
        private long _commuterMaxCheckoutDays;
        private string _commutedFromServer;
        private long _gracePeriodFlag;
        private long _gracePeriodCalendarDays;
        private long _gracePeriodElapsedHours;
        private int _localRequestLockCritFlag;
        private int _localRequestLockCritRequired;
        private int _localRequestLockCritFloat;
        private int _localRequestLockCritMinNum;
        private int _licenseVersion;
        private string _plainVendorInfo;
        private int _trialElapsedHours;
        private int _trialExecutionCount;
        private int _trialCalendarPeriodLeft;
        private int _trialElapsedPeriodLeft;
        private int _trialExecutionsLeft;
        private int _trialCurrentStatus;
        private string _licenseHash;
        private string _licenseStorage;
        private int _licenseState;
        private int _licensePrecedence;
        private int _vmDetection;
        private long _deferredRevocationTime;
        private long _birthTime;
        private long _deathTime;
        private string _eid;
        private int _pid;
        private int _fid;
        private string _aid;
        private int _cloudUsageFlag;
        private int _licSource;
        private int _trialDays;
        private int _trialSeconds;
        private int _trialDaysLeft;
        private int _trialSecondsLeft;
        private long _activationBirthTime;
        private long _activationExpiryTime;
        private string _licenseVendorInfo;


        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string featureName
        {
            get { return _featureName; }
            set { _featureName = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string featureVersion
        {
            get { return _featureVersion; }
            set { _featureVersion = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licType
        {
            get { return _licType; }
            set { _licType = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialDaysCount
        {
            get { return _trialDaysCount; }
            set { _trialDaysCount = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long numLicenses
        {
            get { return _numLicenses; }
            set { _numLicenses = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isNodeLocked
        {
            get { return _isNodeLocked; }
            set { _isNodeLocked = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sharingCrit
        {
            get { return _sharingCrit; }
            set { _sharingCrit = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int lockingCrit
        {
            get { return _lockingCrit; }
            set { _lockingCrit = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int holdingCrit
        {
            get { return _holdingCrit; }
            set { _holdingCrit = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numSubnets
        {
            get { return _numSubnets; }
            set { _numSubnets = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string siteLicenseInfo
        {
            get { return _siteLicenseInfo; }
            set { _siteLicenseInfo = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long holdTime
        {
            get { return _holdTime; }
            set { _holdTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vendorInfo
        {
            get { return _vendorInfo; }
            set { _vendorInfo = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clLockInfo
        {
            get { return _clLockInfo; }
            set { _clLockInfo = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long keyLifeTime
        {
            get { return _keyLifeTime; }
            set { _keyLifeTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sharingLimit
        {
            get { return _sharingLimit; }
            set { _sharingLimit = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long softNumLicenses
        {
            get { return _softNumLicenses; }
            set { _softNumLicenses = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isStandalone
        {
            get { return _isStandalone; }
            set { _isStandalone = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int checkTimeTamper
        {
            get { return _checkTimeTamper; }
            set { _checkTimeTamper = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isAdditive
        {
            get { return _isAdditive; }
            set { _isAdditive = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numServers
        {
            get { return _numServers; }
            set { _numServers = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isRedundant
        {
            get { return _isRedundant; }
            set { _isRedundant = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int majorityRule
        {
            get { return _majorityRule; }
            set { _majorityRule = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int logEncryptLevel
        {
            get { return _logEncryptLevel; }
            set { _logEncryptLevel = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serverLockingInfo
        {
            get { return _serverLockingInfo; }
            set { _serverLockingInfo = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isCommuter
        {
            get { return _isCommuter; }
            set { _isCommuter = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long commuterMaxCheckoutDays
        {
            get { return _commuterMaxCheckoutDays; }
            set { _commuterMaxCheckoutDays = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string commutedFromServer
        {
            get { return _commutedFromServer; }
            set { _commutedFromServer = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long gracePeriodFlag
        {
            get { return _gracePeriodFlag; }
            set { _gracePeriodFlag = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long gracePeriodCalendarDays
        {
            get { return _gracePeriodCalendarDays; }
            set { _gracePeriodCalendarDays = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long gracePeriodElapsedHours
        {
            get { return _gracePeriodElapsedHours; }
            set { _gracePeriodElapsedHours = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritFlag
        {
            get { return _localRequestLockCritFlag; }
            set { _localRequestLockCritFlag = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritRequired
        {
            get { return _localRequestLockCritRequired; }
            set { _localRequestLockCritRequired = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritFloat
        {
            get { return _localRequestLockCritFloat; }
            set { _localRequestLockCritFloat = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritMinNum
        {
            get { return _localRequestLockCritMinNum; }
            set { _localRequestLockCritMinNum = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licenseVersion
        {
            get { return _licenseVersion; }
            set { _licenseVersion = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plainVendorInfo
        {
            get { return _plainVendorInfo; }
            set { _plainVendorInfo = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialElapsedHours
        {
            get { return _trialElapsedHours; }
            set { _trialElapsedHours = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialExecutionCount
        {
            get { return _trialExecutionCount; }
            set { _trialExecutionCount = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialCalendarPeriodLeft
        {
            get { return _trialCalendarPeriodLeft; }
            set { _trialCalendarPeriodLeft = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialElapsedPeriodLeft
        {
            get { return _trialElapsedPeriodLeft; }
            set { _trialElapsedPeriodLeft = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialExecutionsLeft
        {
            get { return _trialExecutionsLeft; }
            set { _trialExecutionsLeft = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialCurrentStatus
        {
            get { return _trialCurrentStatus; }
            set { _trialCurrentStatus = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string licenseHash
        {
            get { return _licenseHash; }
            set { _licenseHash = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string licenseStorage
        {
            get { return _licenseStorage; }
            set { _licenseStorage = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licenseState
        {
            get { return _licenseState; }
            set { _licenseState = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licensePrecedence
        {
            get { return _licensePrecedence; }
            set { _licensePrecedence = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int vmDetection
        {
            get { return _vmDetection; }
            set { _vmDetection = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long deferredRevocationTime
        {
            get { return _deferredRevocationTime; }
            set { _deferredRevocationTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long birthTime
        {
            get { return _birthTime; }
            set { _birthTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long deathTime
        {
            get { return _deathTime; }
            set { _deathTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eid
        {
            get { return _eid; }
            set { _eid = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int fid
        {
            get { return _fid; }
            set { _fid = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aid
        {
            get { return _aid; }
            set { _aid = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int cloudUsageFlag
        {
            get { return _cloudUsageFlag; }
            set { _cloudUsageFlag = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licSource
        {
            get { return _licSource; }
            set { _licSource = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialDays
        {
            get { return _trialDays; }
            set { _trialDays = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialSeconds
        {
            get { return _trialSeconds; }
            set { _trialSeconds = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialDaysLeft
        {
            get { return _trialDaysLeft; }
            set { _trialDaysLeft = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialSecondsLeft
        {
            get { return _trialSecondsLeft; }
            set { _trialSecondsLeft = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long activationBirthTime
        {
            get { return _activationBirthTime; }
            set { _activationBirthTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long activationExpiryTime
        {
            get { return _activationExpiryTime; }
            set { _activationExpiryTime = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string licenseVendorInfo
        {
            get { return _licenseVendorInfo; }
            set { _licenseVendorInfo = value; }
        }

        #region Serialize/Deserialize

        private static System.Xml.Serialization.XmlSerializer _serializer;
        private static System.Xml.Serialization.XmlSerializer serializer
        {
            get
            {
                if (_serializer == null)
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(sentinelInfoFeature));
                }
                return _serializer;
            }
        }

        /// <summary>
        /// Serializes current instance of the object.
        /// </summary>
        /// <returns name="output">((string | null))</returns>
        public virtual string Serialize()
        {
            System.Xml.XmlWriterSettings settings = default(System.Xml.XmlWriterSettings);
            System.Xml.XmlWriter xmlWriter = default(System.Xml.XmlWriter);
            string output = default(string);

            System.IO.MemoryStream memoryStream = null;
            System.IO.StreamReader streamReader = null;

            try
            {
                memoryStream = new System.IO.MemoryStream();
                settings = new System.Xml.XmlWriterSettings();
                xmlWriter = System.Xml.XmlWriter.Create(memoryStream, settings);
                serializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                output = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null) streamReader.Dispose();
                if (memoryStream != null) memoryStream.Dispose();
            }

            return output;
        }

        /// <summary>
        /// Deserializes workflow markup into an sentinelInfoFeature instance.
        /// </summary>
        /// <param name="input">(System.String)         Serialized object.</param>
        /// <param name="obj">(sentinelInfoFeature)  Output sentinelInfoFeature object.</param>
        /// <param name="exception">((System.Exception | null))  Exception that occurred during deserialization.</param>
        /// <returns name="output">(bool)  Whether this was a success or not.</returns>
        public static bool Deserialize(string input, out sentinelInfoFeature obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        #pragma warning disable 1591
        public static bool Deserialize(string input, out sentinelInfoFeature obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static sentinelInfoFeature Deserialize(string input)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                stringReader = new System.IO.StringReader(input);
                return ((sentinelInfoFeature)(serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }

        public static sentinelInfoFeature Deserialize(System.IO.Stream s)
        {
            return ((sentinelInfoFeature)(serializer.Deserialize(s)));
        }

        #pragma warning restore 1591

        /// <summary>
        /// Serializes current instance of the object and writes it to the file with the given name.
        /// </summary>
        /// <param name="fileName">(System.String)                               Name of the file where to save the object.</param>
        /// <param name="exception">((System.Exception | null))  Exception if serialization failed.</param>
        /// <returns name="output">((System.Boolean | null))</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;

            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Serializes current instance of the object and writes it to the file with the given name.
        /// </summary>
        /// <param name="fileName">(System.String)                               Name of the file where to save the object.</param>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                streamWriter = file.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes workflow markup from a file into an sentinelInfoFeature instance.
        /// </summary>
        /// <param name="fileName">(System.String)                               Name of the file where to load the object from.</param>
        /// <param name="obj">(sentinelInfoFeature)  Output sentinelInfoFeature object.</param>
        /// <param name="exception">((System.Exception | null))  Exception that occurred during deserialization.</param>
        /// <returns name="output">(bool)  Whether this was a success or not.</returns>
        public static bool LoadFromFile(string fileName, out sentinelInfoFeature obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        #pragma warning disable 1591
        public static bool LoadFromFile(string fileName, out sentinelInfoFeature obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static sentinelInfoFeature LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }
        #pragma warning restore 1591

        #endregion
    }
}

namespace VelviLor.RMS.Responses.FeatureInfo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Diagnostics.DebuggerDisplayAttribute("Feature={this.Feature.ID}")]
    public class sentinelInfoFeature
    {
        private string _featureName;
        private string _featureVersion;
        private int _licType;
        private int _trialDaysCount;
        private long _numLicenses;
        private long _totalResv;
        private long _licFromResv;
        private int _qlicFromResv;
        private long _licFromFreePool;
        private int _qlicFromFreePool;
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
        private int _isRedundant;
        private int _majorityRule;
        private int _numServers;
        private int _isCommuter;
        private int _logEncryptLevel;
        private long _avgQueueTime;
        private long _queueLength;
        private int _totLicReqd;
        private long _commutedKeys;
        private long _commuterKeysLeft;
        private string _serverLockingInfo;
        private long _commuterMaxCheckoutDays;
        private string _commutedFromServer;
        private long _gracePeriodFlag;
        private long _gracePeriodCalendarDays;
        private long _gracePeriodElapsedHours;
        private int _localRequestLockCritFlag;
        private int _localRequestLockCritRequired;
        private int _localRequestLockCritFloat;
        private int _localRequestLockCritMinNum;
        private int _isGraceLicense;
        private int _licenseVersion;
        private string _plainVendorInfo;
        private int _trialElapsedHours;
        private int _trialExecutionCount;
        private int _trialCalendarPeriodLeft;
        private int _trialElapsedPeriodLeft;
        private int _trialExecutionsLeft;
        private int _trialCurrentStatus;
        private int _vmDetection;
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string featureName
        {
            get
            {
                return this._featureName;
            }
            set
            {
                this._featureName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string featureVersion
        {
            get
            {
                return this._featureVersion;
            }
            set
            {
                this._featureVersion = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licType
        {
            get
            {
                return this._licType;
            }
            set
            {
                this._licType = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialDaysCount
        {
            get
            {
                return this._trialDaysCount;
            }
            set
            {
                this._trialDaysCount = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long numLicenses
        {
            get
            {
                return this._numLicenses;
            }
            set
            {
                this._numLicenses = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long totalResv
        {
            get
            {
                return this._totalResv;
            }
            set
            {
                this._totalResv = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long licFromResv
        {
            get
            {
                return this._licFromResv;
            }
            set
            {
                this._licFromResv = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int qlicFromResv
        {
            get
            {
                return this._qlicFromResv;
            }
            set
            {
                this._qlicFromResv = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long licFromFreePool
        {
            get
            {
                return this._licFromFreePool;
            }
            set
            {
                this._licFromFreePool = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int qlicFromFreePool
        {
            get
            {
                return this._qlicFromFreePool;
            }
            set
            {
                this._qlicFromFreePool = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isNodeLocked
        {
            get
            {
                return this._isNodeLocked;
            }
            set
            {
                this._isNodeLocked = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sharingCrit
        {
            get
            {
                return this._sharingCrit;
            }
            set
            {
                this._sharingCrit = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int lockingCrit
        {
            get
            {
                return this._lockingCrit;
            }
            set
            {
                this._lockingCrit = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int holdingCrit
        {
            get
            {
                return this._holdingCrit;
            }
            set
            {
                this._holdingCrit = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numSubnets
        {
            get
            {
                return this._numSubnets;
            }
            set
            {
                this._numSubnets = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string siteLicenseInfo
        {
            get
            {
                return this._siteLicenseInfo;
            }
            set
            {
                this._siteLicenseInfo = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long holdTime
        {
            get
            {
                return this._holdTime;
            }
            set
            {
                this._holdTime = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vendorInfo
        {
            get
            {
                return this._vendorInfo;
            }
            set
            {
                this._vendorInfo = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clLockInfo
        {
            get
            {
                return this._clLockInfo;
            }
            set
            {
                this._clLockInfo = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long keyLifeTime
        {
            get
            {
                return this._keyLifeTime;
            }
            set
            {
                this._keyLifeTime = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sharingLimit
        {
            get
            {
                return this._sharingLimit;
            }
            set
            {
                this._sharingLimit = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long softNumLicenses
        {
            get
            {
                return this._softNumLicenses;
            }
            set
            {
                this._softNumLicenses = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isStandalone
        {
            get
            {
                return this._isStandalone;
            }
            set
            {
                this._isStandalone = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int checkTimeTamper
        {
            get
            {
                return this._checkTimeTamper;
            }
            set
            {
                this._checkTimeTamper = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isAdditive
        {
            get
            {
                return this._isAdditive;
            }
            set
            {
                this._isAdditive = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isRedundant
        {
            get
            {
                return this._isRedundant;
            }
            set
            {
                this._isRedundant = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int majorityRule
        {
            get
            {
                return this._majorityRule;
            }
            set
            {
                this._majorityRule = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numServers
        {
            get
            {
                return this._numServers;
            }
            set
            {
                this._numServers = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isCommuter
        {
            get
            {
                return this._isCommuter;
            }
            set
            {
                this._isCommuter = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int logEncryptLevel
        {
            get
            {
                return this._logEncryptLevel;
            }
            set
            {
                this._logEncryptLevel = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long avgQueueTime
        {
            get
            {
                return this._avgQueueTime;
            }
            set
            {
                this._avgQueueTime = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long queueLength
        {
            get
            {
                return this._queueLength;
            }
            set
            {
                this._queueLength = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totLicReqd
        {
            get
            {
                return this._totLicReqd;
            }
            set
            {
                this._totLicReqd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long commutedKeys
        {
            get
            {
                return this._commutedKeys;
            }
            set
            {
                this._commutedKeys = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long commuterKeysLeft
        {
            get
            {
                return this._commuterKeysLeft;
            }
            set
            {
                this._commuterKeysLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serverLockingInfo
        {
            get
            {
                return this._serverLockingInfo;
            }
            set
            {
                this._serverLockingInfo = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long commuterMaxCheckoutDays
        {
            get
            {
                return this._commuterMaxCheckoutDays;
            }
            set
            {
                this._commuterMaxCheckoutDays = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string commutedFromServer
        {
            get
            {
                return this._commutedFromServer;
            }
            set
            {
                this._commutedFromServer = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long gracePeriodFlag
        {
            get
            {
                return this._gracePeriodFlag;
            }
            set
            {
                this._gracePeriodFlag = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long gracePeriodCalendarDays
        {
            get
            {
                return this._gracePeriodCalendarDays;
            }
            set
            {
                this._gracePeriodCalendarDays = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long gracePeriodElapsedHours
        {
            get
            {
                return this._gracePeriodElapsedHours;
            }
            set
            {
                this._gracePeriodElapsedHours = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritFlag
        {
            get
            {
                return this._localRequestLockCritFlag;
            }
            set
            {
                this._localRequestLockCritFlag = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritRequired
        {
            get
            {
                return this._localRequestLockCritRequired;
            }
            set
            {
                this._localRequestLockCritRequired = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritFloat
        {
            get
            {
                return this._localRequestLockCritFloat;
            }
            set
            {
                this._localRequestLockCritFloat = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localRequestLockCritMinNum
        {
            get
            {
                return this._localRequestLockCritMinNum;
            }
            set
            {
                this._localRequestLockCritMinNum = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isGraceLicense
        {
            get
            {
                return this._isGraceLicense;
            }
            set
            {
                this._isGraceLicense = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licenseVersion
        {
            get
            {
                return this._licenseVersion;
            }
            set
            {
                this._licenseVersion = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plainVendorInfo
        {
            get
            {
                return this._plainVendorInfo;
            }
            set
            {
                this._plainVendorInfo = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialElapsedHours
        {
            get
            {
                return this._trialElapsedHours;
            }
            set
            {
                this._trialElapsedHours = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialExecutionCount
        {
            get
            {
                return this._trialExecutionCount;
            }
            set
            {
                this._trialExecutionCount = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialCalendarPeriodLeft
        {
            get
            {
                return this._trialCalendarPeriodLeft;
            }
            set
            {
                this._trialCalendarPeriodLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialElapsedPeriodLeft
        {
            get
            {
                return this._trialElapsedPeriodLeft;
            }
            set
            {
                this._trialElapsedPeriodLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialExecutionsLeft
        {
            get
            {
                return this._trialExecutionsLeft;
            }
            set
            {
                this._trialExecutionsLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialCurrentStatus
        {
            get
            {
                return this._trialCurrentStatus;
            }
            set
            {
                this._trialCurrentStatus = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int vmDetection
        {
            get
            {
                return this._vmDetection;
            }
            set
            {
                this._vmDetection = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long birthTime
        {
            get
            {
                return this._birthTime;
            }
            set
            {
                this._birthTime = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long deathTime
        {
            get
            {
                return this._deathTime;
            }
            set
            {
                this._deathTime = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eid
        {
            get
            {
                return this._eid;
            }
            set
            {
                this._eid = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int pid
        {
            get
            {
                return this._pid;
            }
            set
            {
                this._pid = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int fid
        {
            get
            {
                return this._fid;
            }
            set
            {
                this._fid = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aid
        {
            get
            {
                return this._aid;
            }
            set
            {
                this._aid = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int cloudUsageFlag
        {
            get
            {
                return this._cloudUsageFlag;
            }
            set
            {
                this._cloudUsageFlag = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int licSource
        {
            get
            {
                return this._licSource;
            }
            set
            {
                this._licSource = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialDays
        {
            get
            {
                return this._trialDays;
            }
            set
            {
                this._trialDays = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialSeconds
        {
            get
            {
                return this._trialSeconds;
            }
            set
            {
                this._trialSeconds = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialDaysLeft
        {
            get
            {
                return this._trialDaysLeft;
            }
            set
            {
                this._trialDaysLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int trialSecondsLeft
        {
            get
            {
                return this._trialSecondsLeft;
            }
            set
            {
                this._trialSecondsLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long activationBirthTime
        {
            get
            {
                return this._activationBirthTime;
            }
            set
            {
                this._activationBirthTime = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long activationExpiryTime
        {
            get
            {
                return this._activationExpiryTime;
            }
            set
            {
                this._activationExpiryTime = value;
            }
        }

        private ValvoNia.Base.Feature feature = ValvoNia.Base.Features.NoFeature;
        public ValvoNia.Base.Feature Feature
        {
            get
            {
                if (this.feature == ValvoNia.Base.Features.NoFeature)
                {
                    this.feature = ValvoNia.Base.Features.GetFeatureFromID(this.featureName);
                }


                if (this.feature == ValvoNia.Base.Features.NoFeature)
                {
                    if (this.featureVersion.StartsWith("Act"))
                        this.feature = ValvoNia.Base.Features.GetActCutFeatureFromID(this.featureName);
                    else if (this.featureVersion.StartsWith("Solrozo"))
                        this.feature = ValvoNia.Base.Features.GetSolrozoCamFeatureFromID(this.featureName);
                }

                return this.feature;
            }
        }

        public long SeatCount
        {
            get
            {
                return this.numLicenses;
            }
        }
        public long SeatsInUse
        {
            get
            {
                return this.licFromFreePool;
            }
        }
        public bool IsUnlimited
        {
            get
            {
                return this.Feature.Unlimited;
            }
        }
        private System.Collections.Generic.List<VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature> licenceInfoList = new System.Collections.Generic.List<VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature>();
        public System.Collections.Generic.List<VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature> LicenceInfoList
        {
            get
            {
                return this.licenceInfoList;
            }
            set
            {
                licenceInfoList = value;
            }
        }

        internal VelviLor.Enforcers.Model.FeatureInfo ToFeatureInfo()
        {
            VelviLor.Enforcers.Model.FeatureInfo featureInfo = new VelviLor.Enforcers.Model.FeatureInfo();
            featureInfo.SeatsInUse = this.licFromFreePool;
            featureInfo.Feature = this.Feature;
            if (System.Version.TryParse(this.featureVersion, out var v))
                featureInfo.featureVersion = v;
            featureInfo.featureName = this.featureName;
            featureInfo.SeatCount = this.numLicenses;
            featureInfo.IsUnlimited = this.IsUnlimited;
            if (this.LicenceInfoList.Count > 0)
            {
                foreach (var item in this.LicenceInfoList)
                {
                    item.ToLicenseInfo().AddToFeatureInfo(featureInfo);
                }
            }
            return featureInfo;
        }

        private static System.Xml.Serialization.XmlSerializer _serializer;

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((_serializer == null))
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(sentinelInfoFeature));
                }
                return _serializer;
            }
        }



        public virtual string Serialize()
        {
            System.IO.MemoryStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(stream, settings);
                Serializer.Serialize(xmlWriter, this);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                reader = new System.IO.StreamReader(stream);
                return reader.ReadToEnd();
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((stream != null))
                {
                    stream.Dispose();
                }
            }
        }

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
                return ((sentinelInfoFeature)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }

        public static sentinelInfoFeature Deserialize(System.IO.Stream s)
        {
            return ((sentinelInfoFeature)(Serializer.Deserialize(s)));
        }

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

        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if ((streamWriter != null))
                {
                    streamWriter.Dispose();
                }
            }
        }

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
                if ((file != null))
                {
                    file.Dispose();
                }
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
    }
}

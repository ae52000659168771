/*
 * Holds the settings for the CNC service as an object that can be saved as XML or as a data
 * contract, built on BaseServiceParams. The constructor fills in defaults, and the serializers
 * then overwrite only the values they find. Set first lets the base class copy its own fields,
 * then copies this type's fields from another CncServiceParams. Log writes the base values first,
 * then a subset of these settings at info level.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using TeldaRia.ServiceContracts;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace TeldaRia.ServiceParams
{
    /// <summary>
    /// Structure contenant les paramètres du service CNC.
    /// </summary>
    [DataContract]
    public class CncServiceParams : BaseServiceParams
    {
        /// <summary>
        /// Backing field that starts at the loopback address, so IpAddress has a value even when
        /// neither deserialization nor Set supplies one.
        /// </summary>
        private string ipAddress = "127.0.0.1";

        [XmlElement("RabbitMQServer")]
        [DataMember]
        public string RabbitMQServer { get; set; }

        [XmlElement("WsId")]
        [DataMember]
        public int WsId { get; set; }

        [XmlElement("EmpId")]
        [DataMember]
        public int EmpId { get; set; }

        [XmlElement("CncFolder")]
        [DataMember]
        public string CncFolder { get; set; }

        [XmlElement("PrintTag")]
        [DataMember]
        public bool PrintTag { get; set; }

        [XmlElement("PrintAllOnStart")]
        [DataMember]
        public bool PrintAllOnStart { get; set; }

        /// <summary>
        /// LastBar and LastLength are neither copied by Set nor written by Log, so after Set they
        /// keep the receiver's own values.
        /// </summary>
        [XmlElement("LastBar")]
        [DataMember]
        public string LastBar { get; set; }

        [XmlElement("LastLength")]
        [DataMember]
        public float LastLength { get; set; }

        [XmlElement("Sec_Pos")]
        [DataMember]
        public int SecPos { get; set; }

        [XmlElement("Prefix_Pack")]
        [DataMember]
        public string PrefixPack { get; set; }

        [XmlElement("IpAddress")]
        [DataMember]
        public string IpAddress { get => ipAddress; set => ipAddress = value; }

        [XmlElement("NumDB")]
        [DataMember]
        public int NumDB { get; set; }

        [XmlElement("WsType")]
        [DataMember]
        public int WsType { get; set; }

        [XmlElement("LogLevel")]
        [DataMember]
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// These defaults make the service recur every minute, with tag printing and
        /// print-all-on-start turned off.
        /// </summary>
        public CncServiceParams()
        {
            RecurrenceInterval = 1;
            RecurrenceType = RecurrenceType.Minutes;
            ProtectionKeyServer = "192.168.0.106";
            PrintTag = false;
            PrintAllOnStart = false;
            PrefixPack = "";
            SecPos = 0;
        }

        /// <summary>
        /// PrintAllOnStart, SecPos, PrefixPack, LastBar and LastLength do not appear in this
        /// output.
        /// </summary>
        public override void Log()
        {
            base.Log();
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"WsType : {WsType}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"NumDB : {NumDB}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"Log Level : {LogLevel}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"Chemin CNCComponent : {CncFolder}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"Impression etiquette : {PrintTag}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"WsId : {WsId}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"Ip du serveur base de données : {IpAddress}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"RabbitMqServeur : {RabbitMQServer}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"EmpId : {EmpId}");

        }

        /// <summary>
        /// When the argument is not a CncServiceParams, only the base fields change and no
        /// exception is thrown from here.
        /// </summary>
        public override void Set(object newPrmO)
        {
            base.Set(newPrmO);
            if (newPrmO is CncServiceParams params2)
            {
                WsId = params2.WsId;
                WsType = params2.WsType;
                IpAddress = params2.IpAddress;
                LogLevel = params2.LogLevel;
                CncFolder = params2.CncFolder;
                EmpId = params2.EmpId;
                NumDB = params2.NumDB;
                PrintTag = params2.PrintTag;
                RabbitMQServer = params2.RabbitMQServer;
                PrintAllOnStart = params2.PrintAllOnStart;
                SecPos = params2.SecPos;
                PrefixPack = params2.PrefixPack;
            }
        }
    }
}

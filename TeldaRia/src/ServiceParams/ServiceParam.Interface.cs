/*
 * Holds the settings for the Interface service: lists of integer ids, a per-id table of automatic
 * nesting options, and a port number, all serializable as XML or as a data contract. The
 * constructor creates empty collections, Set replaces them with the other instance's references,
 * and Log joins two of the lists into info messages.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TeldaRia.ServiceParams
{
    /// <summary>
    /// Structure contenant les paramètres du service Interface.
    /// </summary>
    [DataContract]
    public class InterfaceServiceParams : BaseServiceParams
    {
        [XmlElement("LinkIds")]
        [DataMember]
        public List<int> LinkIds { get; set; }

        [XmlElement("SendToProductionIds")]
        [DataMember]
        public List<int> SendToProductionIds { get; set; }

        /// <summary>
        /// Keyed by an int id, each value holds the authorized time and the priority list for that
        /// id.
        /// </summary>
        [XmlElement("AutoNestingIds")]
        [DataMember]
        public SerializableDictionary<int, NestingAutoParams> AutoNestingIds { get; set; }

        [XmlElement("SignalRPort")]
        [DataMember]
        public int SignalRPort { get; set; }

        /// <summary>
        /// The collections start empty rather than null, so string.Join in Log has something to
        /// enumerate until Set or deserialization replaces them.
        /// </summary>
        public InterfaceServiceParams()
        {
            RecurrenceInterval = 2;
            RecurrenceType = RecurrenceType.Minutes;
            ProtectionKeyServer = "192.168.0.106";
            LinkIds = new List<int>();
            AutoNestingIds = new SerializableDictionary<int, NestingAutoParams>();
            SignalRPort = 7001;
            SendToProductionIds = new List<int>();
        }

        public override void Set(object newPrmO)
        {
            base.Set(newPrmO);
            if (newPrmO is InterfaceServiceParams params2)
            {
                // The lists and the dictionary are assigned by reference, so afterwards both
                // objects share the same instances and a change made through one shows in the
                // other.
                SendToProductionIds = params2.SendToProductionIds;
                LinkIds = params2.LinkIds;
                AutoNestingIds = params2.AutoNestingIds;
                SignalRPort = params2.SignalRPort;
            }
        }

        public override void Log()
        {
            base.Log();
            // string.Join throws ArgumentNullException if either list has been set to null.
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Register links {string.Join(",", SendToProductionIds)}");
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Used links for to production IA {string.Join(",", LinkIds)}");
        }
    }

    /// <summary>
    /// Carries both Serializable and DataContract, and the XML element "Time" maps to
    /// AuthorizedTime.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NestingAutoParams
    {
        [XmlElement("Time")]
        [DataMember]
        public int AuthorizedTime { get; set; }

        [XmlElement("Priorities")]
        [DataMember]
        public List<int> Priorities { get; set; }
    }
}

/*
 * Extends Bar with two serialized lists of WsNextPrev entries, one for next and one for previous
 * workstations. Nothing initializes these lists, so either is null until it is assigned or
 * deserialized.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Processes;
using System.Runtime.Caching;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// The data-contract name is BarOffline while the Description attribute says Bar; only the
    /// contract name affects what the serializer writes.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "BarOffline")]
    [Description("Bar")]
    public class BarOffline : Bar
    {
        private List<WsNextPrev> _nexWorkStations;
        [DataMember]
        [Description("NextWorkstations")]
        public List<WsNextPrev> NextWorkstations
        {
            get { return _nexWorkStations; }
            set { _nexWorkStations = value; }
        }

        private List<WsNextPrev> _previousWorkStations;
        [DataMember]
        [Description("PreviousWorkstations")]
        public List<WsNextPrev> PreviousWorkstations
        {
            get { return _previousWorkStations; }
            set { _previousWorkStations = value; }
        }
    }
}

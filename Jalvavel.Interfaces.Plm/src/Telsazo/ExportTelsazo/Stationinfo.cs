/*
 * Holds one station X coordinate, which XML serialization writes as the StationX attribute.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Telsazo.ExportTelsazo
{
    [Serializable]
    public class StationInfo
    {
        #region Additional XML properties

        [XmlAttribute("StationX")]
        public double StationX { get; set; }
        #endregion
    }
}

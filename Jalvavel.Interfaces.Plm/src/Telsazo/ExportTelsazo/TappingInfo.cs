/*
 * Describes a tapping with three numbers, the tapping diameter, the tool diameter and OffsetEC,
 * each written as an XML attribute of the same name.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Telsazo.ExportTelsazo
{
    [Serializable]
    public class TappingInfo
    {
        #region Additional XML properties

        [XmlAttribute("TappingDiameter")]
        public double TappingDiameter { get; set; }

        [XmlAttribute("ToolDiameter")] public double ToolDiameter { get; set; }

        [XmlAttribute("OffsetEC")] public double OffsetEC { get; set; }
        #endregion
    }
}

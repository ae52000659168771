/*
 * Holds the XML-serializable cutting-zone settings: each zone keeps its bounds as unparsed
 * strings, and a hole setup pairs one default zone with an optional list of zones keyed by
 * drilling type.
 */
using ValvoNia.Base.TradCombos;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.CutChecking.Config
{
    #region Zone

    [System.Serializable]
    [DebuggerDisplay("[{" + nameof(Min) + "}, {" + nameof(Max) + "}]")]
    public class CuttingZone
    {
        [XmlAttribute] public string Min { get; set; }

        [XmlAttribute] public string Max { get; set; }
    }

    #endregion

    #region Hole

    [System.Serializable]
    public class CuttingZoneHole
    {
        public const string DefaultMin = "Hx-0";
        public const string DefaultMax = "Hx+0";

        public CuttingZone DefaultZone { get; set; }

        public List<CuttingZoneHoleType> Types { get; set; }

        public CuttingZoneHole()
        {
            // A freshly constructed or deserialized instance starts with the default bounds, so
            // DefaultZone is non-null unless the serialized data sets it otherwise.
            DefaultZone = GetDefaultCuttingZone();
        }

        public static CuttingZone GetDefaultCuttingZone()
        {
            return new CuttingZone { Min = DefaultMin, Max = DefaultMax };
        }
    }


    public class CuttingZoneHoleType
    {
        [XmlAttribute] public DrillingTypeValue DrillingType { get; set; }
        public CuttingZone Zone { get; set; }


    }

    #endregion
}

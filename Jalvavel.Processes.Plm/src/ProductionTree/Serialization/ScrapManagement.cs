/*
 * Holds threshold, manual and bridge-crane scrap settings as strings written as XML attributes.
 * IsEmpty is true only while all three still equal "", so null or any other text counts as set.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("ScrapManagement")]
    [Serializable]
    public class ScrapManagement
    {
        private string threshold = "";
        private string manually = "";
        private string bridgeCrane = "";

        [XmlAttribute("Threshold")]
        public string Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        [XmlAttribute("Manually")]
        public string Manually
        {
            get { return manually; }
            set { manually = value; }
        }

        [XmlAttribute("BridgeCrane")]
        public string BridgeCrane
        {
            get { return bridgeCrane; }
            set { bridgeCrane = value; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                // Computed on each read, so resetting every property to "" makes the object empty
                // again.
                return (threshold == "" && manually == "" && bridgeCrane == "");
            }
        }
    }
}

/*
 * Carries coupling and uncoupling strings written as XML attributes of a Gripper element, and
 * reports IsEmpty while both still equal their initial empty string.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Gripper")]
    [Serializable]
    public class Gripper
    {
        private string coupling = "";
        private string uncoupling = "";

        [XmlAttribute("Coupling")]
        public string Coupling
        {
            get { return coupling; }
            set { coupling = value; }
        }

        [XmlAttribute("Uncoupling")]
        public string Uncoupling
        {
            get { return uncoupling; }
            set { uncoupling = value; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                // Computed from the current values, so setting both properties back to "" makes
                // the object empty again; null counts as not empty.
                return (coupling == "" && uncoupling == "");
            }
        }
    }
}

/*
 * Holds eleven transfer settings as strings, each written as an XML attribute of a Transfert
 * element. They cover catches and lift, each with a _part variant, getting up and down, conveyor
 * infeed and outfeed, automatic conveyor, roller way and manual. Every field starts as "", and
 * IsEmpty is computed from the current values rather than from a flag.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Transfert")]
    [Serializable]
    public class Transfert
    {
        /// <summary>
        /// Fields start as "" because IsEmpty compares against it; a field left null would never
        /// count as empty.
        /// </summary>
        private string catches = "";
        private string catches_part = "";
        private string lift = "";
        private string lift_part = "";
        private string gettingUp = "";
        private string gettingDown = "";
        private string conveyorInfeed = "";
        private string conveyorOutfeed = "";
        private string automaticConveyor = "";
        private string rollerWay = "";
        private string manual = "";

        [XmlAttribute("Catches")]
        public string Catches
        {
            get { return catches; }
            set { catches = value; }
        }

        /// <summary>
        /// The attribute names keep the underscore as written, so Catches_part and Lift_part appear
        /// exactly so in the XML.
        /// </summary>
        [XmlAttribute("Catches_part")]
        public string Catches_part
        {
            get { return catches_part; }
            set { catches_part = value; }
        }

        [XmlAttribute("Lift")]
        public string Lift
        {
            get { return lift; }
            set { lift = value; }
        }

        [XmlAttribute("Lift_part")]
        public string Lift_part
        {
            get { return lift_part; }
            set { lift_part = value; }
        }

        [XmlAttribute("GettingUp")]
        public string GettingUp
        {
            get { return gettingUp; }
            set { gettingUp = value; }
        }

        [XmlAttribute("GettingDown")]
        public string GettingDown
        {
            get { return gettingDown; }
            set { gettingDown = value; }
        }

        [XmlAttribute("ConveyorInfeed")]
        public string ConveyorInfeed
        {
            get { return conveyorInfeed; }
            set { conveyorInfeed = value; }
        }

        [XmlAttribute("ConveyorOutfeed")]
        public string ConveyorOutfeed
        {
            get { return conveyorOutfeed; }
            set { conveyorOutfeed = value; }
        }

        [XmlAttribute("AutomaticConveyor")]
        public string AutomaticConveyor
        {
            get { return automaticConveyor; }
            set { automaticConveyor = value; }
        }

        [XmlAttribute("RollerWay")]
        public string RollerWay
        {
            get { return rollerWay; }
            set { rollerWay = value; }
        }

        [XmlAttribute("Manual")]
        public string Manual
        {
            get { return manual; }
            set { manual = value; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                // True only when all eleven fields equal "". Any field holding other text, or
                // null, makes it false, and resetting every property to "" makes it true again.
                return (catches == "" && catches_part == "" && lift == "" && lift_part == "" && gettingUp == "" && gettingDown == "" && conveyorInfeed == "" && conveyorOutfeed == "" & automaticConveyor == "" && rollerWay == "" && manual == "");
            }
        }
    }
}

/*
 * Holds a Name attribute and one Beam element, mapped by XmlSerializer like the other types here.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class Nest
    {
        private string name;
        private Beam beam;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Beam")]
        public Beam Beam
        {
            get { return beam; }
            set { beam = value; }
        }

        /// <summary>
        /// Because Beam is created here, a new Nest always writes a Beam element unless Beam is
        /// cleared.
        /// </summary>
        public Nest()
        {
            this.Beam = new Beam();
        }

    }

}

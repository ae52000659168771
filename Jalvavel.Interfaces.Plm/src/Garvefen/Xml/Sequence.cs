/*
 * Holds a Name attribute and one Load element, and is the middle link between Project and Load.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class Sequence
    {
        private string name;
        private Load load;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Load")]
        public Load Load
        {
            get { return load; }
            set { load = value; }
        }

        /// <summary>
        /// Creating Load here is what makes new Project() build the full chain down to Batch.
        /// </summary>
        public Sequence()
        {
            this.Load = new Load();
        }

    }
}

/*
 * Holds a Name attribute and one Batch element, and sits under Sequence in the Project tree.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class Load
    {
        private string name;
        private Batch batch;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Batch")]
        public Batch Batch
        {
            get { return batch; }
            set { batch = value; }
        }

        /// <summary>
        /// Because Batch is created here, a new Load always writes a Batch element unless Batch is
        /// set to null.
        /// </summary>
        public Load()
        {
            this.Batch = new Batch();
        }

    }
}

/*
 * Holds a product family's id and name for XmlSerializer, with the id written as an attribute; the
 * constructor starts the id at -1 and the name empty so neither is null.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _ProductFamily
    {
        private int id;
        private string name;

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlElement("id")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public _ProductFamily()
        {
            id = -1;
            name = string.Empty;
        }
    }
}

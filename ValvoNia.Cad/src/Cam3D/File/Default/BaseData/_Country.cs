/*
 * Pairs an integer id with a name, both written as XML attributes on the element, defaulting to -1
 * and an empty string when the XML leaves them out.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Country
    {
        private int id;
        private String name;

        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        
        [XmlAttribute("name")]
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public _Country()
        {
            this.id = -1;
            this.name = String.Empty;
        }
}
}

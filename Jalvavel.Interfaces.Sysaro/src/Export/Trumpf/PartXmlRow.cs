/*
 * Describes one Part entry of the PPSImport XML. PartNo is written as an attribute and Version as
 * a child element.
 */
using System;
using System.Xml.Serialization;

namespace  Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    [Serializable]
    public class PartXmlRow
    {
        private string partNo;
        private int version;



        [XmlAttribute()]
        public string PartNo
        {
            get { return partNo; }
            set { partNo = value; }
        }

        [XmlElement()]
        public int Version
        {
            get { return version; }
            set { version = value; }
        }

    }
}

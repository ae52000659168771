/*
 * Models a HEAD element with NAME and JOB_NR attributes plus a flat run of typed name/value
 * entries, read and written by XmlSerializer through the attributes below.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{

    [Serializable]
    [XmlRoot("HEAD")]
    public class Head
    {
        private string name;
        private string jobNr;

        private List<KeyValuePair> headValues;

        [XmlAttribute("NAME")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute("JOB_NR")]
        public string JobNr
        {
            get { return jobNr; }
            set { jobNr = value; }
        }

        /// <summary>
        /// There is no wrapper element: each entry is written as INT, STRING or DOUBLE according to
        /// its runtime subclass, and reading maps those names back.
        /// </summary>
        [XmlElement("INT", typeof(KeyIntValue))]
        [XmlElement("STRING", typeof(KeyStringValue))]
        [XmlElement("DOUBLE", typeof(KeyDoubleValue))]
        public List<KeyValuePair> HeadValues
        {
            get { return headValues; }
            set { headValues = value; }
        }

        public Head()
        {
            this.HeadValues = new List<KeyValuePair>();
        }
    }
}

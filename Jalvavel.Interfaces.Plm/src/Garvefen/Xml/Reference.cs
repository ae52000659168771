/*
 * Holds the DATA_TYPE and FILE_NAME attributes of a reference; with no constructor, both start
 * null, and null attributes are left out when written.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class Reference
    {
        private string dataType;
        private string fileName;

        [XmlAttribute("DATA_TYPE")]
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        [XmlAttribute("FILE_NAME")]
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}

/*
 * Defines the root object the serializer reads and writes: a ProfileData element holding
 * GeneralInformation, DesignData and ManufacturingData children, each omitted when its property is
 * null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dorlafen.Xml
{
    /// <summary>
    /// XmlRoot renames the root element, so the file's top element is ProfileData rather than
    /// Xml3DFile, and input with any other root name fails to deserialize.
    /// </summary>
    [XmlRoot("ProfileData")]
    public class Xml3DFile
    {
        private GeneralInformation generalInformation;
        [XmlElement("GeneralInformation")]
        public GeneralInformation GeneralInformation
        {
            get { return generalInformation; }
            set { generalInformation = value; }
        }
        private DesignData designData;
        [XmlElement("DesignData")]
        public DesignData DesignData
        {
            get { return designData; }
            set { designData = value; }
        }
        private ManufacturingData manufacturingData;
        [XmlElement("ManufacturingData")]
        public ManufacturingData ManufacturingData
        {
            get { return manufacturingData; }
            set { manufacturingData = value; }
        }
    }
}

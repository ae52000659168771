/*
 * Holds a contract record, with the int Id and Name written as XML attributes and Description as
 * an element. The constructor gives Id -1 and empty strings, so nothing starts null.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using System;
    using System.Xml.Serialization;
    [Serializable()]
    public class _Contract
    {
        private int id;
        private string name;
        private string description;
        /// <summary>
        /// Database primary key
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        /// <summary>
        /// Contract name 
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        [XmlElement("Description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        /// <summary>
        /// XmlSerializer calls this public parameterless constructor before it assigns the values
        /// read from the input, so absent values keep these defaults.
        /// </summary>
        public _Contract()
        {
            id = -1;
            name = string.Empty;
            description = string.Empty;
        }
    }
}

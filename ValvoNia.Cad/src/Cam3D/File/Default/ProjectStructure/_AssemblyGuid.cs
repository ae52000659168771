/*
 * Holds three string keys and a database Id. The strings are written as XML elements, while Id is
 * excluded from XML entirely. The constructor sets the strings to empty and Id to -1.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using System;
    using System.Xml.Serialization;
    [Serializable()]
    public class _AssemblyGuid
    {
        #region Private
        /// <summary>
        /// Id is marked XmlIgnore, so it is neither written nor read, and a deserialized instance
        /// always has the -1 set by the constructor.
        /// </summary>
        private int id;
        /// <summary>
        /// Kept as a plain string, so no Guid format is checked on set or on deserialization.
        /// </summary>
        private string internalGuid;
        private string externalGuid;
        private string externalId;
        #endregion
        #region Public
        /// <summary>
        /// Database primary key
        /// </summary>
        [XmlIgnore()]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// Internal unique Guid key
        /// </summary>
        [XmlElement("InternalGuid")]
        public string InternalGuid
        {
            get
            {
                return internalGuid;
            }
            set
            {
                internalGuid = value;
            }
        }
        /// <summary>
        /// External unique Guid key
        /// </summary>
        [XmlElement("ExternalGuid")]
        public string ExternalGuid
        {
            get
            {
                return externalGuid;
            }
            set
            {
                externalGuid = value;
            }
        }
        /// <summary>
        /// Additional Unique enitiy key 
        /// </summary>
        [XmlElement("ExternalId")]
        public string ExternalId
        {
            get
            {
                return externalId;
            }
            set
            {
                externalId = value;
            }
        }
        #endregion
        /// <summary>
        /// Empty strings rather than null keep all three elements present in the output, because
        /// XmlSerializer omits null strings.
        /// </summary>
        public _AssemblyGuid()
        {
            id = -1;
            internalGuid = string.Empty;
            externalGuid = string.Empty;
            externalId = string.Empty;
        }
    }
}

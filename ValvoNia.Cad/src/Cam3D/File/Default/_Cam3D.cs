using ValvoNia.Cad.Cam3D.Xml;
using System;
using System.Xml.Serialization;
using BaseData = ValvoNia.Cad.Cam3D.File.Default.BaseData;
using CompanyData = ValvoNia.Cad.Cam3D.File.Default.CompanyData;
using Fabrication = ValvoNia.Cad.Cam3D.File.Default.Fabrication;
using Lotting = ValvoNia.Cad.Cam3D.File.Default.Lotting;
using Optimizing = ValvoNia.Cad.Cam3D.File.Default.Optimizing;
using PartData = ValvoNia.Cad.Cam3D.File.Default.PartData;
using ProfileItems = ValvoNia.Cad.Cam3D.File.Default.ProfileItems;
using ProjectStructure = ValvoNia.Cad.Cam3D.File.Default.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.File.Default
{
    /// <summary>
    /// Root of the project file, serialized as the Cam3D element; each section is optional and
    /// written only when it is not null.
    /// </summary>
    [Serializable]
    [XmlRoot("Cam3D")]
    public class _Cam3D : ICam3DSerializable, ICam3DObject
    {
        #region Properties

        /// <summary>
        /// Gets or sets the log
        /// </summary>
        [XmlIgnore]
        public string Log { get; set; }

        /// <summary>
        /// Gets or sets the type
        /// </summary>
        [XmlAttribute("type")]
        public Cam3DType Type { get; set; }

        /// <summary>
        /// Gets or sets the hash code
        /// </summary>
        [XmlElement("HashCode")]
        public string HashCode { get; set; }

        /// <summary>
        /// Gets or sets the base data
        /// </summary>
        [XmlElement("BaseData")]
        public BaseData._BaseData BaseData { get; set; }

        /// <summary>
        /// Gets or sets the company data
        /// </summary>
        [XmlElement("CompanyData")]
        public CompanyData._CompanyData CompanyData { get; set; }

        /// <summary>
        /// Gets or sets the profile items
        /// </summary>
        [XmlElement("ProfileItems")]
        public ProfileItems._ProfileItems ProfileItems { get; set; }

        /// <summary>
        /// Gets or sets the project structure
        /// </summary>
        [XmlElement("ProjectStructure")]
        public ProjectStructure._ProjectStructure ProjectStructure { get; set; }

        /// <summary>
        /// Gets or sets the toolings
        /// </summary>
        [XmlElement("Toolings")]
        public Toolings._Toolings Toolings { get; set; }

        /// <summary>
        /// Gets or sets the fabrication
        /// </summary>
        [XmlElement("Fabrication")]
        public Fabrication._Fabrication Fabrication { get; set; }

        /// <summary>
        /// Gets or sets the optimizing
        /// </summary>
        [XmlElement("Optimizing")]
        public Optimizing._Optimizing Optimizing { get; set; }

        /// <summary>
        /// Gets or sets the lotting
        /// </summary>
        [XmlElement("Lotting")]
        public Lotting._Lotting Lotting { get; set; }

        /// <summary>
        /// Gets or sets the production
        /// </summary>
        [XmlElement("Production")]
        public Production._Production Production { get; set; }

        /// <summary>
        /// Gets or sets the part data
        /// </summary>
        [XmlElement("PartData")]
        public PartData._PartData PartData { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="_Cam3D"/> class
        /// </summary>
        public _Cam3D()
        {
            // Log is ignored by XmlSerializer, so it is always empty after reading a file.
            Log = string.Empty;
            // Unknown stays in place when the type attribute is absent from the file.
            Type = Cam3DType.Unknown;
            HashCode = string.Empty;
            // Sections start as null, and XmlSerializer skips null elements, so a new document
            // writes only the type attribute and an empty HashCode element.
            BaseData = null;
            CompanyData = null;
            ProfileItems = null;
            ProjectStructure = null;
            Toolings = null;
            Fabrication = null;
            // Optimizing is not reset here and keeps its default of null.
            Lotting = null;
            Production = null;
            PartData = null;
        }

        #endregion Constructors
    }
}

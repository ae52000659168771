/*
 * Top-level XML record for a model: its name, contract location, completion and notes as plain
 * strings, plus lists of phases and of assemblies. Each list is serialized inside a wrapper
 * element. The constructor starts every string and every list empty, so a new model serializes
 * completely and can be filled by adding to its lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{
    [Serializable, XmlRoot("Model")]
    public class Model
    {
        private string _sModelName;
        private string _sContractAddress1;
        private string _sContractAddress2;
        private string _sContractCity;
        /// <summary>
        /// Kept as a string, so no boolean or date parsing happens here; whatever text the XML
        /// holds is stored as is.
        /// </summary>
        private string _sContractCompleted;
        private string _sContractNotes;
        private string _sContractZip;
        private List<Phase> _lPhase;
        private List<Assembly> _lAssembly;

        [XmlElement("ModelName")]
        public string ModelName
        {
            get { return _sModelName; }
            set { _sModelName = value; }
        }
        [XmlElement("ContractAddress1")]
        public string ContractAddress1
        {
            get { return _sContractAddress1; }
            set { _sContractAddress1 = value; }
        }
        [XmlElement("ContractAddress2")]
        public string ContractAddress2
        {
            get { return _sContractAddress2; }
            set { _sContractAddress2 = value; }
        }
        [XmlElement("ContractCity")]
        public string ContractCity
        {
            get { return _sContractCity; }
            set { _sContractCity = value; }
        }
        [XmlElement("ContractCompleted")]
        public string ContractCompleted
        {
            get { return _sContractCompleted; }
            set { _sContractCompleted = value; }
        }
        [XmlElement("ContractNotes")]
        public string ContractNotes
        {
            get { return _sContractNotes; }
            set { _sContractNotes = value; }
        }
        [XmlElement("ContractZip")]
        public string ContractZip
        {
            get { return _sContractZip; }
            set { _sContractZip = value; }
        }
        /// <summary>
        /// Produces a Phases element containing one Phase element per entry.
        /// </summary>
        [XmlArray("Phases"), XmlArrayItem("Phase")]
        public List<Phase> Phases
        {
            get { return _lPhase; }
            set { _lPhase = value; }
        }
        /// <summary>
        /// Assemblies are nested under an Assemblies element as Assembly elements, each written
        /// with the Assembly type's member mapping; its XmlRoot only applies when an Assembly is
        /// serialized on its own.
        /// </summary>
        [XmlArray("Assemblies"), XmlArrayItem("Assembly")]
        public List<Assembly> Assemblies
        {
            get { return _lAssembly; }
            set { _lAssembly = value; }
        }

        #region Construcor
        /// <summary>
        /// Public parameterless constructor as XmlSerializer requires; the lists are created here
        /// so code building a model can append phases and assemblies directly.
        /// </summary>
        public Model()
        {
            ModelName = string.Empty;
            ContractAddress1 = string.Empty;
            ContractAddress2 = string.Empty;
            ContractCity = string.Empty;
            ContractCompleted = string.Empty;
            ContractNotes = string.Empty;
            ContractZip = string.Empty;
            Phases = new List<Phase>();
            Assemblies = new List<Assembly>();
        }
        #endregion
    }
}

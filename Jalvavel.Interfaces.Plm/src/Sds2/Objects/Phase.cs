/*
 * Groups assemblies under a phase number and name for XML, writing the list as one Assemblies
 * element with an Assembly child for each item.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{
    [Serializable()]
    [XmlRoot("Phase")]
    public class Phase
    {
        private string phaseNumber;

        [XmlElement("PhaseNumber")]
        public string PhaseNumber
        {
            get { return phaseNumber; }
            set { phaseNumber = value; }
        }

        private string phaseName;
        [XmlElement("PhaseName")]
        public string PhaseName
        {
            get { return phaseName; }
            set { phaseName = value; }
        }

        private string assemblyGUID;
        [XmlElement("AssemblyGUID")]
        public string AssemblyGUID
        {
            get { return assemblyGUID; }
            set { assemblyGUID = value; }
        }

        private List<Assembly> assemblies;
        /// <summary>
        /// An empty list writes an empty Assemblies element, while assigning null through the
        /// setter drops the element from the output.
        /// </summary>
        [XmlArray("Assemblies")]
        [XmlArrayItem("Assembly")]
        public List<Assembly> Assemblies
        {
            get { return assemblies; }
            set { assemblies = value; }
        }

        /// <summary>
        /// Number, name and GUID start empty, so each one is written as an empty element even if it
        /// is never set.
        /// </summary>
        public Phase()
        {
            phaseNumber = string.Empty;
            phaseName = string.Empty;
            assemblyGUID = string.Empty;
            Assemblies = new List<Assembly>();

        }

    }
}

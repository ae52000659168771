/*
 * Groups five serializable lists (contracts, projects, drawings, assemblies and parts) into one
 * XML document object. Each list sits inside a plural wrapper element whose children are named
 * Contract, Project, Drawing, Assembly and Part.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    [System.Serializable]
    public class _ProjectStructure
    {

        List<_Contract> contracts;
        [XmlArray("Contracts")]
        [XmlArrayItem("Contract")]
        public List<_Contract> Contracts
        {
            get { return contracts; }
            set { contracts = value; }
        }

        List<_Project> projects;
        [XmlArray("Projects")]
        [XmlArrayItem("Project")]
        public List<_Project> Projects
        {
            get { return projects; }
            set { projects = value; }
        }

        List<_Drawing> drawings;
        [XmlArray("Drawings")]
        [XmlArrayItem("Drawing")]
        public List<_Drawing> Drawings
        {
            get { return drawings; }
            set { drawings = value; }
        }

        List<_Assembly> assemblies;
        [XmlArray("Assemblies")]
        [XmlArrayItem("Assembly")]
        public List<_Assembly> Assemblies
        {
            get { return assemblies; }
            set { assemblies = value; }
        }

        List<_Part> parts;
        [XmlArray("Parts")]
        [XmlArrayItem("Part")]
        public List<_Part> Parts
        {
            get { return parts; }
            set { parts = value; }
        }

        /// <summary>
        /// Unlike _Project and _PartItem, every list here starts null. XmlSerializer writes no
        /// wrapper for a list that was never assigned, and when a wrapper is absent from the read
        /// XML, its list stays null after reading. Callers must therefore check for null, or assign
        /// a list, before adding items.
        /// </summary>
        public _ProjectStructure()
        {
            this.contracts = null;
            this.projects = null;
            this.drawings = null;
            this.assemblies = null;
            this.parts = null;
        }
    }
}

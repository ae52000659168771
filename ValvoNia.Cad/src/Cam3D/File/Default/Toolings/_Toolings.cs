/*
 * XML-serialized container for the toolings of a part, with part toolings and assembly toolings in
 * separate lists. The lists are written under PartToolings and AssemblyToolings, and each entry
 * becomes a PartTooling or AssemblyTooling element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    /// <summary>
    /// The toolings of the part.
    /// </summary>
    [Serializable]
    public class _Toolings
    {
        private List<_PartTooling> partToolings;
        private List<_AssemblyTooling> assemblyToolings;

        [XmlArray("PartToolings"), XmlArrayItem("PartTooling")]
        public List<_PartTooling> PartToolings
        {
            get { return partToolings; }
            set { partToolings = value; }
        }
        [XmlArray("AssemblyToolings"), XmlArrayItem("AssemblyTooling")]
        public List<_AssemblyTooling> AssemblyToolings
        {
            get { return assemblyToolings; }
            set { assemblyToolings = value; }
        }

        /// <summary>
        /// Both lists start as null, so readers must check for null and not only for an empty list.
        /// </summary>
        public _Toolings()
        {
            this.partToolings = null;
            this.assemblyToolings = null;
        }
    }
}

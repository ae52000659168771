/*
 * Describes a custom section by its H, B, A and E values plus a list of Path3D outlines, all
 * mapped to XML elements for XmlSerializer. The outlines are written inside an Outlines element,
 * with one Outline element per path. The constructor sets SectionType.Custom with subtype Unknown
 * and starts with an empty list.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Custom_Profile : _Profile
    {
        private double a;
        private double e;
        private double h;
        private double b;
        private List<Path3D> path3D;
        [XmlElement("H")]
        public double H
        {
            set
            {
                h = value;
            }
            get
            {
                return h;
            }
        }
        [XmlElement("B")]
        public double B
        {
            set
            {
                b = value;
            }
            get
            {
                return b;
            }
        }
        [XmlElement("A")]
        public double A
        {
            set
            {
                a = value;
            }
            get
            {
                return a;
            }
        }
        [XmlElement("E")]
        public double E
        {
            set
            {
                e = value;
            }
            get
            {
                return e;
            }
        }
        /// <summary>
        /// The setter stores the given list reference as it is, null included, so later reads
        /// return that same list or null.
        /// </summary>
        [XmlArray("Outlines")]
        [XmlArrayItem("Outline")]
        public List<Path3D> Path3D
        {
            set
            {
                path3D = value;
            }
            get
            {
                return path3D;
            }
        }

        public _Custom_Profile()
        {
            type = SectionType.Custom;
            subtype = SectionSubType.Unknown;
            h = 0.0;
            b = 0.0;
            a = 0.0;
            e = 0.0;
            // Starting with an empty list lets callers add outlines without a null check. It also
            // gives XmlSerializer an existing list to fill on load.
            path3D = new List<Path3D>();
        }
    }
}

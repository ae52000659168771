/*
 * Holds the H, B and A values shared by the C1 to C4 section subtypes, which extend it with their
 * own values. The XmlInclude attributes let XmlSerializer write and read those derived classes
 * wherever a _C_Profile is expected, and the concrete class is recorded in the xsi:type attribute.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    [XmlInclude(typeof(_C1_Profile))]
    [XmlInclude(typeof(_C2_Profile))]
    [XmlInclude(typeof(_C3_Profile))]
    [XmlInclude(typeof(_C4_Profile))]
    public class _C_Profile : _Profile
    {

        private double a;
        private double h;
        private double b;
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

        /// <summary>
        /// Subtype Unknown marks a plain _C_Profile. Each derived constructor runs after this one
        /// and replaces it with its own subtype.
        /// </summary>
        public _C_Profile()
        {
            type = SectionType.C;
            subtype = SectionSubType.Unknown;
            h = 0.0;
            b = 0.0;
            a = 0.0;
        }
    }
}

/*
 * Holds the dimension values of a BF section as plain doubles and maps each one to its own XML
 * element, so XmlSerializer can write and read the profile. The constructor tags the object with
 * SectionType.BF and SectionSubType.Default and zeroes every dimension except Alpha.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _BF_Profile : _Profile
    {
        private double a;
        private double h;
        private double b;
        private double r;
        /// <summary>
        /// Alpha is the only dimension here with a nonzero starting value.
        /// </summary>
        private double alpha;
        private double c;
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
        [XmlElement("R")]
        public double R
        {
            set
            {
                r = value;
            }
            get
            {
                return r;
            }
        }
        /// <summary>
        /// Serialized under the upper-case element name ALPHA rather than the property name.
        /// </summary>
        [XmlElement("ALPHA")]
        public double Alpha
        {
            set
            {
                alpha = value;
            }
            get
            {
                return alpha;
            }
        }
        [XmlElement("C")]
        public double C
        {
            set
            {
                c = value;
            }
            get
            {
                return c;
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor and runs it before applying
        /// element values. Any element missing from the XML therefore leaves its field at the value
        /// set here; for example, Alpha stays 30.0.
        /// </summary>
        public _BF_Profile()
        {
            type = SectionType.BF;
            subtype = SectionSubType.Default;
            alpha = 30.0;
            a = 0.0;
            h = 0.0;
            b = 0.0;
            r = 0.0;
            c = 0.0;
        }
    }
}

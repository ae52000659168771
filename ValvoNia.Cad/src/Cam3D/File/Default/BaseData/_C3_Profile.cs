/*
 * Extends the C section data with R, C and C1, each written as an XML element of the same name.
 * The constructor marks the object as subtype C3 and zeroes the three values.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _C3_Profile : _C_Profile
    {
        private double r;
        private double c;
        private double c1;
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
        /// C1 here is a plain dimension value of this profile and has nothing to do with the
        /// _C1_Profile class.
        /// </summary>
        [XmlElement("C1")]
        public double C1
        {
            set
            {
                c1 = value;
            }
            get
            {
                return c1;
            }
        }

        /// <summary>
        /// Replaces the Unknown subtype left by the _C_Profile constructor, which runs first.
        /// </summary>
        public _C3_Profile()
        {
            type = SectionType.C;
            subtype = SectionSubType.C3;
            r = 0.0;
            c = 0.0;
            c1 = 0.0;
        }

    }
}

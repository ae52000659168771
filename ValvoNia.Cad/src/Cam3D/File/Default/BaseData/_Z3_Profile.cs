/*
 * Adds R, C1 and B1 values to the Z section data inherited from _Z_Profile, each mapped to an XML
 * element of the same name, and marks the object as subtype Z3.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Z3_Profile : _Z_Profile
    {
        private double r;
        private double c1;
        private double b1;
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
        [XmlElement("B1")]
        public double B1
        {
            set
            {
                b1 = value;
            }
            get
            {
                return b1;
            }
        }
        /// <summary>
        /// These assignments run after the _Z_Profile constructor, so subtype Z3 replaces any
        /// subtype the base set. Setting the subtype last rather than first makes no difference,
        /// because no step here reads it.
        /// </summary>
        public _Z3_Profile()
        {
            type = SectionType.Z;
            r = 0.0;
            c1 = 0.0;
            b1 = 0.0;
            subtype = SectionSubType.Z3;
        }
    }
}

/*
 * Extends the C section data with R, C, B1 and H1, each serialized as an element named after its
 * property, and tags the object as subtype C4. B1 and H1 are separate fields next to the inherited
 * B and H, so setting one pair does not change the other.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _C4_Profile : _C_Profile
    {
        private double r;
        private double c;
        private double b1;
        private double h1;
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
        [XmlElement("H1")]
        public double H1
        {
            set
            {
                h1 = value;
            }
            get
            {
                return h1;
            }
        }

        /// <summary>
        /// The base constructor has already zeroed H, B and A and set the subtype to Unknown. This
        /// constructor sets the subtype to C4 and zeroes the four values added here.
        /// </summary>
        public _C4_Profile()
        {
            type = SectionType.C;
            subtype = SectionSubType.C4;
            r = 0.0;
            c = 0.0;
            b1 = 0.0;
            h1 = 0.0;
        }
    }
}

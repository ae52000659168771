/*
 * Extends the C section data with R and C values, each serialized as an element of the same name,
 * and marks the object as subtype C2.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _C2_Profile : _C_Profile
    {
        private double r;
        private double c;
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
        /// Runs after the _C_Profile constructor and replaces its Unknown subtype with C2. R and C
        /// start at zero and keep that value if their elements are absent on load.
        /// </summary>
        public _C2_Profile()
        {
            type = SectionType.C;
            subtype = SectionSubType.C2;
            r = 0.0;
            c = 0.0;
        }

    }
}

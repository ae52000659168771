/*
 * Adds R and R1 values to the Z section data inherited from _Z_Profile, each serialized as an
 * element of the same name.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Z1_Profile : _Z_Profile
    {
        private double r;
        private double r1;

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
        [XmlElement("R1")]
        public double R1
        {
            set
            {
                r1 = value;
            }
            get
            {
                return r1;
            }
        }
        /// <summary>
        /// Runs after the _Z_Profile constructor and sets type Z and subtype Z1, so these values
        /// replace whatever the base set.
        /// </summary>
        public _Z1_Profile()
        {
            type = SectionType.Z;
            subtype = SectionSubType.Z1;
            r = 0.0;
            r1 = 0.0;
        }
    }
}

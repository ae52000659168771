/*
 * Adds one R value, serialized as the R element, to the Z section data inherited from _Z_Profile.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Z2_Profile : _Z_Profile
    {
        private double r;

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
        /// Sets subtype Z2 after the base constructor has run, and zeroes R.
        /// </summary>
        public _Z2_Profile()
        {
            type = SectionType.Z;
            subtype = SectionSubType.Z2;
            r = 0.0;
        }

    }
}

/*
 * Adds an R value to the C section fields inherited from _C_Profile and serializes it as the R
 * element.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _C1_Profile : _C_Profile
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
        /// The _C_Profile constructor runs first and sets the subtype to Unknown; this constructor
        /// then overwrites it with C1.
        /// </summary>
        public _C1_Profile()
        {
            type = SectionType.C;
            subtype = SectionSubType.C1;
            r = 0.0;
        }

    }
}

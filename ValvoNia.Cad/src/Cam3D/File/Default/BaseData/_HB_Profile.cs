/*
 * Holds the single H value of an HB section, serialized as the H element. The constructor sets
 * SectionType.HB, SectionSubType.Default and H to zero.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _HB_Profile : _Profile
    {
        private double h;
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

        public _HB_Profile()
        {
            type = SectionType.HB;
            subtype = SectionSubType.Default;
            h = 0.0;
        }
    }
}

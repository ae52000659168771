/*
 * Stores the H and A values of an FB section as XML elements. The constructor tags the object with
 * SectionType.FB and SectionSubType.Default.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _FB_Profile : _Profile
    {
        private double a;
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
        /// Both values start at zero, and a deserialized object keeps zero for any element missing
        /// from the XML.
        /// </summary>
        public _FB_Profile()
        {
            type = SectionType.FB;
            subtype = SectionSubType.Default;
            h = 0.0;
            a = 0.0;
        }
    }
}

/*
 * Base Z profile with five doubles serialized as elements H, B, A, E and C, tagged with section
 * type Z and subtype Unknown by its constructor. Its XmlInclude attributes name three derived Z
 * types, so XmlSerializer accepts them wherever a _Z_Profile is expected. Without these
 * attributes, serializing a derived instance through this type would throw.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    [XmlInclude(typeof(_Z1_Profile))]
    [XmlInclude(typeof(_Z2_Profile))]
    [XmlInclude(typeof(_Z3_Profile))]
    public class _Z_Profile : _Profile
    {
        double a;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { h = value; }
        }

        double h;

        [XmlElement("B")]
        public double B
        {
            get { return b; }
            set { b = value; }
        }

        double b;

        [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { a = value; }
        }


        double e;

        [XmlElement("E")]
        public double E
        {
            get { return e; }
            set { e = value; }
        }

        double c;

        [XmlElement("C")]
        public double C
        {
            get { return c; }
            set { c = value; }
        }

        /// <summary>
        /// Sets Unknown rather than Default; a derived constructor, which runs after this one, can
        /// overwrite it.
        /// </summary>
        public _Z_Profile() : base()
        {
            type = SectionType.Z;
            subtype = SectionSubType.Unknown;
        }
    }
}

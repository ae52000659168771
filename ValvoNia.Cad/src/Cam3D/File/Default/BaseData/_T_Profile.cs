/*
 * Base T profile storing four doubles as elements H, B, A and E, tagged with section type T and
 * subtype Unknown. Its XmlInclude list lets XmlSerializer handle the T1 and T2 variants wherever a
 * _T_Profile is expected. When such a variant is written through this type, XmlSerializer adds an
 * xsi:type attribute to record the actual class.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    [XmlInclude(typeof(_T1_Profile))]
    [XmlInclude(typeof(_T2_Profile))]
    public class _T_Profile : _Profile
    {
        double a;
        double e;
        double h;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { h = value; }
        }

    double b;
    [XmlElement("B")]
        public double B
        {
            get { return b; }
            set { b = value; }
        }

    [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { a = value; }
        }


        [XmlElement("E")]
        public double E
        {
            get { return e; }
            set { e = value; }
        }
        public _T_Profile() : base()
        {
            type = SectionType.T;
            subtype = SectionSubType.Unknown;
        }
    }
}

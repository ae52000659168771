/*
 * Three profile classes, each deriving directly from _Profile, hold a few doubles exposed as XML
 * elements, and each constructor tags the instance with section type M, RO or RU and subtype
 * Default. Each property only wraps a private field, so XmlSerializer writes the property under
 * its XmlElement name. When an element is absent on reading, XmlSerializer leaves the property
 * unset and the field keeps 0. The base constructor runs before each constructor here, so these
 * assignments decide the type and subtype a new instance carries.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    public class _M_Profile : _Profile
    {
        /// <summary>
        /// Backing field for A; the H and B properties just below read h and b, which are declared
        /// further down.
        /// </summary>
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


        double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { r = value; }
        } 

        public _M_Profile() : base()
        {
            type = SectionType.M;
            subtype = SectionSubType.Default;
        }
    }


    [System.Serializable]
    public class _RO_Profile : _Profile
    {
        /// <summary>
        /// Both fields are private, so only the A and H properties reach the XML.
        /// </summary>
        double h;
        double a;
    [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { a = value; }
        }
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { h = value; }
        }

        public _RO_Profile() : base()
        {
            type = SectionType.RO;
            subtype = SectionSubType.Default;
        }
    }

    [System.Serializable]
    public class _RU_Profile : _Profile
    {
        double h;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { h = value; }
        }


        public _RU_Profile() : base()
        {
            type = SectionType.RU;
            subtype = SectionSubType.Default;
        }
    }
}

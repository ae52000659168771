/*
 * Profile of section type W and subtype Default, holding five doubles serialized as elements H, B,
 * A, C and R.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    public class _W_Profile : _Profile
    {
        /// <summary>
        /// Backs A. Each property here reads the field with its own letter, whatever order the
        /// fields are declared in.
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


        double c;

        [XmlElement("C")]
        public double C
        {
            get { return c; }
            set { c = value; }
        }

        double r;

        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { r = value; }
        }

        /// <summary>
        /// The base constructor runs first, so these assignments decide the type and subtype a new
        /// instance carries.
        /// </summary>
        public _W_Profile() : base()
        {
            type = SectionType.W;
            subtype = SectionSubType.Default;
        }
    }
}

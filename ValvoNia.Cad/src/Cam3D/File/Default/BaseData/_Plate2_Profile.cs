/*
 * Plate profile variant with three extra doubles, serialized as elements E, H and B, alongside the
 * inherited A; its constructor tags it Plate/Plate2.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    public class _Plate2_Profile : _Plate_Profile
    {
        protected double e;
        [XmlElement("E")]
        public double E
        {
            get { return e; }
            set { e = value; }
        }



    protected double h;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { h = value; }
        }



    protected double b;
        [XmlElement("B")]
        public double B
        {
            get { return b; }
            set { b = value; }
        }


        /// <summary>
        /// The _Plate_Profile constructor runs first and sets subtype Default, so the Plate2
        /// assignment here is the value a new instance ends up with.
        /// </summary>
        public _Plate2_Profile() : base()
        {
            type = SectionType.Plate;
            subtype = SectionSubType.Plate2;
        } 

    }
}

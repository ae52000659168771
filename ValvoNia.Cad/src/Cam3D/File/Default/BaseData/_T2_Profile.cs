/*
 * T profile variant with four extra doubles, serialized as R, R1, R2 and PRC, next to the H, B, A
 * and E inherited from _T_Profile; its constructor tags it T/T2.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    public class _T2_Profile : _T_Profile
    {
        double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { r = value; }
        }

        double r1;
        [XmlElement("R1")]
        public double R1
        {
            get { return r1; }
            set { r1 = value; }
        }


        double r2;
        [XmlElement("R2")]
        public double R2
        {
            get { return r2; }
            set { r2 = value; }
        }


        double prc;
        [XmlElement("PRC")]
        public double PRC
        {
            get { return prc; }
            set { prc = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object when
        /// reading; the T2 subtype overwrites the Unknown set by _T_Profile.
        /// </summary>
        public _T2_Profile() : base()
        {
            type = SectionType.T;
            subtype = SectionSubType.T2;
        }

    }
}

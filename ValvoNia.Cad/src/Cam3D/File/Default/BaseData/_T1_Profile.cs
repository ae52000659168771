/*
 * T profile variant adding one double as element R. Construction runs _T_Profile first, and the
 * subtype Unknown it sets is then replaced by T1.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    public class _T1_Profile : _T_Profile
    {
        double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { r = value; }
        }


        public _T1_Profile() : base()
        {
            type = SectionType.T;
            subtype = SectionSubType.T1;
        }
    }
}

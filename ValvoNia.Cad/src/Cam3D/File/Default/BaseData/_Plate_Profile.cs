/*
 * Base plate profile that stores one double as element A and tags instances Plate/Default; its
 * XmlInclude attributes let XmlSerializer read and write both plate variants through this type.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    [XmlInclude(typeof(_Plate1_Profile))]
    [XmlInclude(typeof(_Plate2_Profile))]
    public class _Plate_Profile : _Profile
    {

        double a;
    [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { a = value; }
        }


        public _Plate_Profile() : base()
        {
            type = SectionType.Plate;
            subtype = SectionSubType.Default;
        } 
    }
}

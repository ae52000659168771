/*
 * Plate profile variant that adds one double, serialized as element E, and whose constructor tags
 * it with section type Plate and subtype Plate1.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [System.Serializable]
    public class _Plate1_Profile:_Plate_Profile
    {
    protected double e;
        [XmlElement("E")]
        public double E
        {
            get { return e; }
            set { e = value; }
        }

        public _Plate1_Profile() : base()
        {
            type = SectionType.Plate;
            subtype = SectionSubType.Plate1;
        } 
    }
}

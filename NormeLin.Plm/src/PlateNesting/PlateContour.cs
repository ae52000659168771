/*
 * Pairs a 3D path with a part contour type for a plate nesting result. When serialized to XML, the
 * path is written as a Path3D element and the type as a Type attribute.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace NormeLin.Plm.PlateNesting
{
    [Serializable]
    public class PlateContour : NormeLin.Base.Nesting.IPlateContour
    {
        private ValvoNia.Cad.Geometry.Geometry3D.Path3D path;
        private PartContourType type;

        [XmlElement("Path3D")]
        public ValvoNia.Cad.Geometry.Geometry3D.Path3D Path { get => path; set => path = value; }
        [XmlAttribute("Type")]
        public PartContourType Type { get => type;  set => type = value; }
    }
}

/*
 * Records where a weld symbol is placed: the part and part item it is attached to, the face of
 * that part, a 2D location and the arrow side, plus a Weld reference. Defaults come from field
 * initializers, which the implicit public parameterless constructor that XmlSerializer needs runs
 * before reading any element.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;

    using ValvoNia.Cad.Cam3D.WeldingSymbol;
    using ValvoNia.Cad.Geometry.Geometry2D;

    [Serializable]
    public class _AssemblyWeldSymbol
    {
        #region Fields
        /// <summary>
        /// Both ids start at -1, the same start value the weld uses for its part ids.
        /// </summary>
        private Int32 partId = -1;

        private Int32 partItemId = -1;

        /// <summary>
        /// Face starts Unknown and the arrow Left; location starts null, so no Location element is
        /// written until a point is assigned.
        /// </summary>
        private PartPlane face = PartPlane.Unknown;

        private Point2D location = null;

        private ArrowLocation arrow = ArrowLocation.Left;

        private _AssemblyWeld weld;
        #endregion

        #region Properties
        [XmlElement("PartId")]
        public Int32 PartId
        {
            get { return partId; }
            set { partId = value; }
        }

        [XmlElement("PartItemId")]
        public Int32 PartItemId
        {
            get { return partItemId; }
            set { partItemId = value; }
        }

        [XmlElement("Face")]
        public PartPlane Face
        {
            get { return face; }
            set { face = value; }
        }

        [XmlElement("Location")]
        public Point2D Location
        {
            get { return location; }
            set { location = value; }
        }

        [XmlElement("Arrow")]
        public ArrowLocation Arrow
        {
            get { return arrow; }
            set { arrow = value; }
        }

        [XmlElement("Weld")]
        public _AssemblyWeld Weld
        {
            get { return weld; }
            set { weld = value; }
        }
        #endregion
    }
}

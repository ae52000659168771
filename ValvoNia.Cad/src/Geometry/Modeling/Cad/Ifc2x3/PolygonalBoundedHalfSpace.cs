/*
 * Holds a half-space solid limited by a polygonal boundary curve and placed by a 3D axis
 * placement, as settable data for XML serialization. The default constructor gives both properties
 * empty objects, and Clone copies them through the copy constructor.
 */
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe PolygonalBoundedHalfSpace defini un POLYEDRE
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class PolygonalBoundedHalfSpace : HalfSpaceSolid
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type  a IfcPolygonalBoundedHalfSpace
        /// </summary>
        public PolygonalBoundedHalfSpace()
        {
            cadType = CadGeometryType.IfcPolygonalBoundedHalfSpace;
            PolygonalBoundary = new BoundedCurve();
            Position = new Axis2Placement3D();
        }


        #region Properties
        private Axis2Placement3D position;
        public Axis2Placement3D Position
        {
            get { return position; }
            set { position = value; }
        }

        private BoundedCurve polygonalBoundary;
        public BoundedCurve PolygonalBoundary
        {
            get { return polygonalBoundary; }
            set { polygonalBoundary = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public PolygonalBoundedHalfSpace(PolygonalBoundedHalfSpace clone) : base(clone)
        {           
            // Each reference is copied only when present; because the default constructor is
            // skipped, a null Position or PolygonalBoundary in the source stays null in the copy.
            if (clone.Position != null)
                Position = (Axis2Placement3D)clone.Position.Clone();
            if (clone.PolygonalBoundary != null)
                PolygonalBoundary = (BoundedCurve)clone.PolygonalBoundary.Clone();
        }

        /// <summary>
        /// Returns a new object of this exact type, so a subclass needs its own override to keep
        /// its type when cloned.
        /// </summary>
        public override object Clone()
        {
            return new PolygonalBoundedHalfSpace(this);
        }
        #endregion
    }
}

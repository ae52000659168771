/*
 * Describes a 3D curve offset from a basis curve by a distance, with a self-intersection flag and
 * a reference direction, stored as settable data for XML serialization; Clone returns a copy built
 * by the copy constructor.
 */
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe OffsetCurve3D correspond à une courbe renvoyant sur une courbe existante 
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class OffsetCurve3D : Curve
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type a OffsetCurve3D
        /// </summary>
        public OffsetCurve3D()
        {
            // Every reference property starts non-null, with an empty Direction and an empty
            // Curve, while the distance is 0 and self-intersection is set to true.
            cadType = CadGeometryType.IfcOffsetCurve3D;
            RefDirection = new Direction();
            Distance = 0;
            SelfIntersect = true;
            BasisCurve = new Curve();
        }
     

        #region Properties
        private Curve basisCurve;
        public Curve BasisCurve
        {
            get { return basisCurve; }
            set { basisCurve = value; }
        }

        private double distance;
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        private bool selfIntersect;
        public bool SelfIntersect
        {
            get { return selfIntersect; }
            set { selfIntersect = value; }
        }

        private Direction refDirection;
        public Direction RefDirection
        {
            get { return refDirection; }
            set { refDirection = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OffsetCurve3D(OffsetCurve3D clone) : base(clone)
        {        
            // The default constructor does not run for copies, so a null BasisCurve or
            // RefDirection in the source stays null in the copy; non-null ones are replaced by the
            // results of their own Clone.
            if (clone.BasisCurve != null)
                BasisCurve = (Curve) clone.BasisCurve.Clone();
            if (clone.RefDirection != null)
                RefDirection =(Direction) clone.RefDirection.Clone();
            // These are copied last as plain values; until then the fields hold false and 0.
            SelfIntersect = clone.SelfIntersect;
            Distance = clone.Distance;
        }

        public override object Clone()
        {
            return new OffsetCurve3D(this);
        }
        #endregion

       
    }
}

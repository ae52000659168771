/*
 * Describes a 2D curve offset from a basis curve by a distance, with a self-intersection flag, all
 * kept as plain settable data for XML serialization; Clone builds its copy through the copy
 * constructor.
 */
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description Classe courbe 2D aux extrémités modifiables selon un sens de couture
    /// @date 29/05/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class OffsetCurve2D : Curve
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type a IfcOffsetCurve2D
        /// </summary>
        public OffsetCurve2D()
        {
            // A new curve starts with a distance of 0, self-intersection set to true and an empty
            // basis Curve, so BasisCurve is not null until something else is assigned.
            cadType = CadGeometryType.IfcOffsetCurve2D;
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
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OffsetCurve2D(OffsetCurve2D clone) : base(clone)
        {          
            // Only this constructor's assignments run, not the default ones, so a null source
            // basis leaves BasisCurve null; otherwise the copy gets whatever the basis curve's own
            // Clone returns.
            if (clone.BasisCurve != null)
                BasisCurve = (Curve)clone.BasisCurve.Clone();
            // These plain values are copied directly, overwriting the field defaults of false and
            // 0.
            SelfIntersect = clone.SelfIntersect;
            Distance = clone.Distance;
        }

        public override object Clone()
        {
            return new OffsetCurve2D(this);
        }
        #endregion


    }
}

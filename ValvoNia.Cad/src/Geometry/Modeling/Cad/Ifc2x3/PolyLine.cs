namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe PolyLine correspond à une ligne composée de plusieurs émplacements successifs donnée par une liste de points de coordonnées cartesienne.
    /// @date 25/04/2023

    using System.Xml.Serialization;
    using System.Collections.Generic;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    /// <summary>
    /// emplacement PolyLine
    /// </summary>
    public class PolyLine : BoundedCurve
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type à PolyLine
        /// </summary>
        public PolyLine()
        {
            cadType = CadGeometryType.IfcPolyLine;
            // Starts with an empty list, so points can be added straight after construction.
            Points = new List<CartesianPoint>();
        }


        #region Properties
        // Une liste d'emplacement
        private List<CartesianPoint> points;
        public List<CartesianPoint> Points
        {
            get { return points; }
            set { points = value; }
        }
        #endregion



        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public PolyLine(PolyLine clone) : base(clone)
        {           
            // Each point is cloned into a new list in the same order, which keeps the shape of the
            // line. Three source points give three new, separate point objects. A null list stays
            // null, and a null item would throw.
            if (clone.Points != null)
            {
                Points = new List<CartesianPoint>();
                foreach (var curItem in clone.Points)
                {
                    Points.Add((CartesianPoint)curItem.Clone());
                }
            }
        }


        /// <summary>
        /// Clonage
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Returns a deep copy, so editing the copy's points never changes the source.
            return new PolyLine(this);
        }
        #endregion

       
    }
}

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe PolyLoop correspond à une courbe d’un volume fini décrit par un point de coordonnée Cartesiennes et composée de plusieurs émplacements cartesiens successifs donnée par une liste de points de coordonnées cartesienne(le chemin finit au point de depart).
    /// @date 25/04/2023

    using System.Xml.Serialization;
    using System.Collections.Generic;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    /// <summary>
    /// emplacement PolyLoop
    /// </summary>
    public class PolyLoop : Loop
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type  a IfcPolyLoop
        /// </summary>
        public PolyLoop()
        {
            cadType = CadGeometryType.IfcPolyLoop;
            // Starts with an empty polygon.
            Polygon = new List<CartesianPoint>();
        }


        #region Properties
        // the associated list of cartesianPoints
        private List<CartesianPoint> polygon;
        public List<CartesianPoint> Polygon
        {
            get { return polygon; }
            set { polygon = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public PolyLoop(PolyLoop clone) : base(clone)
        {           
            // Each point is cloned in order into a new list, so the copy keeps the same loop. A
            // null list stays null. The closing point is not added here, so the list holds only
            // the points given.
            if (clone.Polygon != null)
            {
                Polygon = new List<CartesianPoint>();
                foreach (var curItem in clone.Polygon)
                {
                    Polygon.Add((CartesianPoint)curItem.Clone());
                }
            }
        }

        /// <summary>
        /// Returns a deep copy of the loop and all its points.
        /// </summary>
        public override object Clone()
        {
            return new PolyLoop(this);
        }
        #endregion
    }
}

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe path definit une forme géométrique sous forme de chemin orientée
    /// @date 20/04/2023

    using System.Xml.Serialization;
    using System.Collections.Generic;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class Path : TopologicalRepresentationItem
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type  a Path
        /// </summary>
        public Path()
        {
            cadType = CadGeometryType.IfcPath;
            // Starts with an empty edge list rather than null.
            EdgeList = new List<OrientedEdge>();
        }
            
        #region Properties
        // the list of oriented edges of the path
        private List<OrientedEdge> edgeList;
        public List<OrientedEdge> EdgeList
        {
            get { return edgeList; }
            set { edgeList = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public Path(Path clone) : base(clone)
        {           
            // Each edge is cloned into a new list in the same order, since a path depends on its
            // edge sequence. A null list on the source stays null. A null item would throw when it
            // is cloned.
            if (clone.EdgeList != null)
            {
                EdgeList = new List<OrientedEdge>();
                foreach (var curItem in clone.EdgeList)
                {
                    EdgeList.Add((OrientedEdge)curItem.Clone());
                }
            }
        }


        /// <summary>
        /// Clonage
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Returns a deep copy of the path and every edge in it.
            return new Path(this);
        }
        #endregion
    }
}

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe OrientedEdge est la classe qui defini une ligne qui relie deux points dans un certain sens
    /// @date 27/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class OrientedEdge : Edge
    {

        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type a OrientedEdge
        /// </summary>
        public OrientedEdge()
        {
            cadType = CadGeometryType.IfcOrientedEdge;
        }


        #region Properties

        // A reference to the directed edge of the original edge element.
        private Edge edgeElement;
        /// <summary>
        /// Holds the edge that gives this edge its direction. On a new object it is null, because
        /// the constructor does not create one.
        /// </summary>
        public Edge EdgeElement
        {
            get { return edgeElement; }
            set { edgeElement = value; }
        }

        // The orientation of the edge reference with respect to the direction of the underlying edge, true indicates that the orientations are the same.
        private bool orientation;
        /// <summary>
        /// Defaults to false on a new object. True means the direction follows the referenced edge.
        /// </summary>
        public bool Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        #endregion


        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OrientedEdge(OrientedEdge clone) : base(clone)
        {
            Orientation = clone.Orientation;
            // The referenced edge is cloned, so the copy owns its own edge. A null reference stays
            // null.
            if (clone.EdgeElement != null)
                EdgeElement = (Edge)clone.EdgeElement.Clone();
        }

        public override object Clone()
        {
            return new OrientedEdge(this);
        }
        #endregion
    }
}

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe MappedItem correspond  à un objet 3D qui aura besoin d’être dupliqué en plusieurs exemplaires à 
    /// différents endroits 
    /// @date 20/04/2023

    using System.Xml.Serialization;

    /// <summary>
    /// Serialized under the shared Cad.Ifc2x3 namespace.
    /// </summary>
    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class MappedItem : RepresentationItem
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type  à MappedItem
        /// </summary>
        public MappedItem()
        {
            cadType = CadGeometryType.IfcMappedItem;
            // Both parts are created up front, so a new MappedItem always has a target and a
            // source to fill in.
            MappingTarget = new CartesianTransformationOperator();
            MappingSource = new RepresentationMap();
        }

        #region Properties
        // A reference to a definition of a geometric item, which is realized somewhere and provided somewhere in the model (map, it is as if it is printed onto the geometric representation context).
        private RepresentationMap mappingSource;
        public RepresentationMap MappingSource
        {
            get { return mappingSource; }
            set { mappingSource = value; }
        }

        // The operator that applies to the mapped source, including the mapped origin, which is positioning the mapped item in the coordinate system of the geometric representation context.
        private CartesianTransformationOperator mappingTarget;
        public CartesianTransformationOperator MappingTarget
        {
            get { return mappingTarget; }
            set { mappingTarget = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public MappedItem(MappedItem clone) : base(clone)
        {           
            // These assignments copy references, not objects. The copy and the source share the
            // same RepresentationMap and CartesianTransformationOperator instances, so editing one
            // shows in the other. A null on the source leaves the field null in the copy.
            if (clone.MappingSource !=null)
                MappingSource = clone.MappingSource;
            if (clone.MappingTarget != null)
                MappingTarget = clone.MappingTarget;
        }

        /// <summary>
        /// Result of Clone is the copy described above.
        /// </summary>
        public override object Clone()
        {
            return new MappedItem(this);
        }
        #endregion
    }
}

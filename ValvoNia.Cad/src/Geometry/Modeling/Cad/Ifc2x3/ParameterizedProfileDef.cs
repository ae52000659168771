namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    // @description Les profileDef sont des structures qui on partage leurs attributs dont la position par rapport au centre de la piece
    // @date 29/05/2023
    using System.Xml.Serialization;

    /// <summary>
    /// Every concrete profile type is listed here, so XmlSerializer can read any of them through a
    /// ParameterizedProfileDef property. A new profile class must be added to this list.
    /// </summary>
    [XmlInclude(typeof(IShapeProfileDef))]
    [XmlInclude(typeof(LShapeProfileDef))]
    [XmlInclude(typeof(UShapeProfileDef))]
    [XmlInclude(typeof(CShapeProfileDef))]
    [XmlInclude(typeof(ZShapeProfileDef))]
    [XmlInclude(typeof(TShapeProfileDef))]
    [XmlInclude(typeof(CircleProfileDef))]
    [XmlInclude(typeof(EllipseProfileDef))]
    [XmlInclude(typeof(RectangleProfileDef))]
    [XmlInclude(typeof(TrapeziumProfileDef))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ParameterizedProfileDef : ProfileDef
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type a IfcParameterizedProfileDef
        /// </summary>
        public ParameterizedProfileDef()
        {
            cadType = CadGeometryType.IfcParameterizedProfileDef;
            // The Position is created by default, so subclasses can rely on it being non-null
            // after construction.
            Position = new Axis2Placement2D();
        }

        #region Properties
        // the position of profile in the elevation direction (optional)
        private Axis2Placement2D position;
        public Axis2Placement2D Position
        {
            get { return position; }
            set { position = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public ParameterizedProfileDef(ParameterizedProfileDef clone) : base(clone)
        {
            // The check uses the property but clones the backing field. Both refer to the same
            // object here. A null Position stays null in the copy.
            if (clone.Position != null)
                Position = (Axis2Placement2D)clone.position.Clone();
        }

        /// <summary>
        /// Subclasses override this method so the copy keeps its concrete type.
        /// </summary>
        public override object Clone()
        {
            return new ParameterizedProfileDef(this);
        }
        #endregion

    }
}

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description Classe des longerons qui sont en forme de L pour les structure metallique. 
    /// @date 29/05/2023

    using System.Xml.Serialization;

    /// <summary>
    /// Registers the class under the shared Cad.Ifc2x3 XML namespace, so XmlSerializer maps it with
    /// the other profile types. It is also listed as an XmlInclude on ParameterizedProfileDef, so
    /// it can be read back where the base type is declared.
    /// </summary>
    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class LShapeProfileDef : ParameterizedProfileDef
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type a  LShapeProfileDef
        /// </summary>
        public LShapeProfileDef()
        {
            // The base constructor runs first and sets IfcParameterizedProfileDef and a default
            // Position. This line then overrides the type, so the object reports itself as an L
            // profile.
            cadType = CadGeometryType.IfcLShapeProfileDef;
        }
        

        #region Properties

        // the width of the horizontal leg of the L shape
        private double width = 0;
        /// <summary>
        /// All dimensions start at 0 and nothing checks their range. A profile made with the
        /// default constructor has zero size until the values are set.
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value;}
        }

        // the height of the vertical leg of the L shape
        private double depth = 0;
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        // the thickness of the material (for web and flange)
        private double thickness = 0;
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        // the radius of the fillet circle (optional)
        private double filletRadius = 0;
        public double FilletRadius
        {
            get { return filletRadius; }
            set { filletRadius = value; }
        }

        // the radius of the rounding circle for the one-legged edge (on flange only)
        private double edgeRadius = 0;
        public double EdgeRadius
        {
            get { return edgeRadius; }
            set { edgeRadius = value; }
        }

        // the slope of the leg of the L shape
        private double legSlope = 0;
        public double LegSlope
        {
            get { return legSlope; }
            set { legSlope = value; }
        }

        // the distance to the centre of gravity of the shape, measured along the x axis of the local profile coordinate system 
        private double centreOfGravityInX = 0;
        public double CentreOfGravityInX
        {
            get { return centreOfGravityInX; }
            set { centreOfGravityInX = value; }
        }

        // the distance to the centre of gravity of the shape, measured along the Y axis of the local profile coordinate system 
        private double centreOfGravityInY = 0;
        public double CentreOfGravityInY
        {
            get { return centreOfGravityInY; }
            set { centreOfGravityInY = value; }
        }
        #endregion

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public LShapeProfileDef(LShapeProfileDef clone) : base(clone)
        {
            // Copies every dimension by value. Position is deep-copied by the base copy
            // constructor. The copy constructor does not run the default constructor, so cadType
            // is expected to come from the base copy.
            Width = clone.Width;
            CentreOfGravityInX = clone.CentreOfGravityInX;
            Thickness = clone.Thickness;
            CentreOfGravityInY = clone.CentreOfGravityInY;
            LegSlope = clone.LegSlope;
            EdgeRadius = clone.EdgeRadius;
            Depth = clone.Depth;
            FilletRadius = clone.FilletRadius;
        }

        /// <summary>
        /// Returns a new object, so later changes to the copy leave this profile untouched.
        /// </summary>
        public override object Clone()
        {
            return new LShapeProfileDef(this);
        }
        #endregion


    }
}

/*
 * Defines XML-serializable IFC 2x3 model classes: products, their representations, profile
 * definitions, several building elements, and some solids and curves. Each class sets the shared
 * cadType tag in its default constructor. Each also supports deep copy: Clone calls a copy
 * constructor, which first runs base(clone) so every inheritance level copies its own fields.
 * Referenced objects are cloned, and lists are rebuilt element by element. Data nests as Product →
 * ProductRepresentation → list of Representation → list of RepresentationItem, and Clone walks
 * that chain the same way.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    /// XmlInclude lets XmlSerializer read and write an Element wherever a Product is declared.
    /// </summary>
    [XmlInclude(typeof(Element))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Product : IfcCad3D
    {
        /// <summary>
        /// Null until assigned; the copy constructor clones it only when it is non-null.
        /// </summary>
        private ObjectPlacement objectPlacement;
        private ProductRepresentation representation;
        private string objectType;

        public ObjectPlacement ObjectPlacement
        {
            get { return objectPlacement; }
            set { objectPlacement = value; }
        }

        public ProductRepresentation Representation
        {
            get { return representation; }
            set { representation = value; }
        }

        public string ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public Product()
        {
            // The base default constructor runs before this line, so this assignment replaces any
            // tag the base set. Subclasses such as Element run their own constructor after this
            // one, so their tag replaces this one in turn.
            cadType = CadGeometryType.IfcProduct;

            objectPlacement = null;
            representation = null;
            // Starts empty rather than null, unlike the placement and representation.
            objectType = string.Empty;
        }

        /// <summary>
        /// Members that are null in the source stay null here because the default constructor is
        /// not run. So a source whose ObjectType is null yields a copy whose ObjectType is null,
        /// not string.Empty.
        /// </summary>
        public Product(Product clone)
            : base(clone)
        {
            if (clone.ObjectPlacement != null)
                objectPlacement = (ObjectPlacement)clone.ObjectPlacement.Clone();

            if (clone.Representation != null)
                representation = (ProductRepresentation)clone.Representation.Clone();

            // string.Clone returns the same instance; sharing it is harmless because strings are
            // immutable.
            if (clone.ObjectType != null)
                objectType = (string)clone.ObjectType.Clone();
        }

        /// <summary>
        /// Overriding Clone means copying a Product through a base-typed reference still produces a
        /// Product. Subclasses override it again to keep their own runtime type.
        /// </summary>
        public override object Clone()
        {
            return new Product(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ProductDefinitionShape : ProductRepresentation
    {
        public ProductDefinitionShape()
        {
            // Constructor order example: ProductRepresentation() first sets
            // IfcProductRepresentation, then this line overwrites it, so a new instance reports
            // IfcProductDefinitionShape.
            cadType = CadGeometryType.IfcProductDefinitionShape;
        }

        /// <summary>
        /// This class adds no fields, so the base copy constructor copies the label, description
        /// and representation list.
        /// </summary>
        public ProductDefinitionShape(ProductDefinitionShape clone)
            : base(clone)
        {
        }

        public override object Clone()
        {
            return new ProductDefinitionShape(this);
        }
    }

    /// <summary>
    /// Registers the subclass so XmlSerializer can handle polymorphic instances stored in
    /// ProductRepresentation-typed members.
    /// </summary>
    [XmlInclude(typeof(ProductDefinitionShape))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ProductRepresentation : IfcCad3D
    {
        private string label;
        private string description;
        /// <summary>
        /// A new instance starts with an empty list, but the setter accepts null.
        /// </summary>
        private List<Representation> representations;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<Representation> Representations
        {
            get { return representations; }
            set { representations = value; }
        }

        public ProductRepresentation()
        {
            cadType = CadGeometryType.IfcProductRepresentation;

            description = null;
            representations = new List<Representation>();
            label = null;
        }

        /// <summary>
        /// If the source list is null, the copy's list stays null rather than becoming empty.
        /// Otherwise a fresh list is built, so adding to or removing from one list never affects
        /// the other.
        /// </summary>
        public ProductRepresentation(ProductRepresentation clone)
            : base(clone)
        {
            if (clone.Label != null)
                label = (string)clone.Label.Clone();

            if (clone.Description != null)
                description = (string)clone.Description.Clone();

            if (clone.Representations != null)
            {
                representations = new List<Representation>();
                // Clone is virtual, so each element is copied by its runtime type's override, and
                // the cast to Representation holds. A null element would throw
                // NullReferenceException here.
                foreach (Representation representation in clone.Representations)
                    representations.Add((Representation)representation.Clone());
            }
        }

        public override object Clone()
        {
            return new ProductRepresentation(this);
        }
    }

    /// <summary>
    /// Lists every profile subclass XmlSerializer may meet in ProfileDef-typed members; a subclass
    /// missing here fails to serialize through such a member.
    /// </summary>
    [XmlInclude(typeof(ArbitraryClosedProfileDef))]
    [XmlInclude(typeof(ArbitraryOpenProfileDef))]
    [XmlInclude(typeof(CompositeProfileDef))]
    [XmlInclude(typeof(DerivedProfileDef))]
    [XmlInclude(typeof(ParameterizedProfileDef))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ProfileDef : IfcCad3D
    {
        private ProfileType profileType;
        private string profileName;

        public ProfileType ProfileType
        {
            get { return profileType; }
            set { profileType = value; }
        }

        public string ProfileName
        {
            get { return profileName; }
            set { profileName = value; }
        }

        public ProfileDef()
        {
            cadType = CadGeometryType.IfcProfileDef;

            // Defaults to AREA; the copy constructor copies the enum value directly.
            profileType = ProfileType.AREA;
            profileName = null;
        }

        public ProfileDef(ProfileDef clone)
            : base(clone)
        {
            profileType = clone.ProfileType;

            if (clone.ProfileName != null)
                profileName = (string)clone.ProfileName.Clone();
        }

        public override object Clone()
        {
            return new ProfileDef(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ProjectionElement : FeatureElementAddition
    {
        /// <summary>
        /// No fields of its own; copying relies entirely on the FeatureElementAddition chain.
        /// </summary>
        public ProjectionElement()
        {
            cadType = CadGeometryType.IfcProjectionElement;
        }

        public ProjectionElement(ProjectionElement clone)
            : base(clone)
        {
        }

        public override object Clone()
        {
            return new ProjectionElement(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Railing : BuildingElement
    {
        /// <summary>
        /// Railing, Ramp and RampFlight differ only in the cadType tag they set after the
        /// BuildingElement constructor runs.
        /// </summary>
        public Railing()
        {
            cadType = CadGeometryType.IfcRailing;
        }

        public Railing(Railing clone)
            : base(clone)
        {
        }

        public override object Clone()
        {
            return new Railing(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Ramp : BuildingElement
    {
        public Ramp()
        {
            cadType = CadGeometryType.IfcRamp;
        }

        public Ramp(Ramp clone)
            : base(clone)
        {
        }

        public override object Clone()
        {
            return new Ramp(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RampFlight : BuildingElement
    {
        public RampFlight()
        {
            cadType = CadGeometryType.IfcRampFlight;
        }

        public RampFlight(RampFlight clone)
            : base(clone)
        {
        }

        public override object Clone()
        {
            return new RampFlight(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RationalBezierCurve : BezierCurve
    {
        /// <summary>
        /// Weights for the inherited Bezier control points; nothing here checks that the two counts
        /// match.
        /// </summary>
        private List<double> weightsData;

        public List<double> WeightsData
        {
            get { return weightsData; }
            set { weightsData = value; }
        }

        public RationalBezierCurve()
        {
            cadType = CadGeometryType.IfcRationalBezierCurve;

            weightsData = new List<double>();
        }

        public RationalBezierCurve(RationalBezierCurve clone)
            : base(clone)
        {
            // A null source list leaves this copy's list null. Otherwise the doubles are copied by
            // value into a new list, so editing one curve's weights does not change the other.
            if (clone.weightsData != null)
            {
                weightsData = new List<double>();
                foreach (double item in clone.weightsData)
                    weightsData.Add(item);
            }
        }

        public override object Clone()
        {
            return new RationalBezierCurve(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RectangleHollowProfileDef : RectangleProfileDef
    {
        /// <summary>
        /// These three fields are never set by the default constructor, so they start at 0.0.
        /// </summary>
        private double wallThickness;
        private double innerFilletRadius;
        private double outerFilletRadius;

        public double WallThickness
        {
            get { return wallThickness; }
            set { wallThickness = value; }
        }

        public double InnerFilletRadius
        {
            get { return innerFilletRadius; }
            set { innerFilletRadius = value; }
        }

        public double OuterFilletRadius
        {
            get { return outerFilletRadius; }
            set { outerFilletRadius = value; }
        }

        public RectangleHollowProfileDef()
        {
            cadType = CadGeometryType.IfcRectangleHollowProfileDef;
        }

        /// <summary>
        /// base(clone) already copies XDim and YDim through RectangleProfileDef, so only the
        /// hollow-profile fields are copied here.
        /// </summary>
        public RectangleHollowProfileDef(RectangleHollowProfileDef clone) : base(clone)
        {
            wallThickness = clone.WallThickness;
            innerFilletRadius = clone.InnerFilletRadius;
            outerFilletRadius = clone.OuterFilletRadius;
        }

        public override object Clone()
        {
            return new RectangleHollowProfileDef(this);
        }
    }

    [XmlInclude(typeof(RectangleHollowProfileDef))]
    [XmlInclude(typeof(RoundedRectangleProfileDef))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RectangleProfileDef : ParameterizedProfileDef
    {
        /// <summary>
        /// Dimensions start at the default 0.0 because the default constructor leaves them unset.
        /// </summary>
        private double xDim;
        private double yDim;

        public double XDim
        {
            get { return xDim; }
            set { xDim = value; }
        }

        public double YDim
        {
            get { return yDim; }
            set { yDim = value; }
        }

        /// <summary>
        /// RectangleHollowProfileDef and RoundedRectangleProfileDef reach this constructor first,
        /// then overwrite cadType with their own tag.
        /// </summary>
        public RectangleProfileDef()
        {
            cadType = CadGeometryType.IfcRectangleProfileDef;

        }

        public RectangleProfileDef(RectangleProfileDef clone) : base(clone)
        {
            xDim = clone.XDim;
            yDim = clone.YDim;
        }

        public override object Clone()
        {
            return new RectangleProfileDef(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RectangularPyramid : CsgPrimitive3D
    {
        private double xLength;
        private double yLength;
        private double height;

        public double XLength
        {
            get { return xLength; }
            set { xLength = value; }
        }

        public double YLength
        {
            get { return yLength; }
            set { yLength = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public RectangularPyramid()
        {
            cadType = CadGeometryType.IfcRectangularPyramid;

            // All three dimensions start at 0.0, giving a degenerate pyramid until they are set.
            height = 0.0;
            yLength = 0.0;
            xLength = 0.0;
        }

        /// <summary>
        /// The plain doubles are copied by value after the CsgPrimitive3D base copy.
        /// </summary>
        public RectangularPyramid(RectangularPyramid clone) : base(clone)
        {
            xLength = clone.XLength;
            yLength = clone.YLength;
            height = clone.Height;
        }

        public override object Clone()
        {
            return new RectangularPyramid(this);
        }
    }

    [XmlInclude(typeof(ShapeRepresentation))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Representation : IfcCad3D
    {
        /// <summary>
        /// Both enums start at their NULL member in a new instance, and the copy constructor copies
        /// them as values.
        /// </summary>
        private RepresentationIdentifier representationIdentifier;
        private RepresentationType representationType;
        private List<RepresentationItem> items;

        public RepresentationIdentifier RepresentationIdentifier
        {
            get { return representationIdentifier; }
            set { representationIdentifier = value; }
        }

        public RepresentationType RepresentationType
        {
            get { return representationType; }
            set { representationType = value; }
        }

        public List<RepresentationItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        public Representation()
        {
            cadType = CadGeometryType.IfcRepresentation;

            representationType = RepresentationType.NULL;
            representationIdentifier = RepresentationIdentifier.NULL;
            // Starts empty, but the Items setter can replace it with null.
            items = new List<RepresentationItem>();
        }

        public Representation(Representation clone) : base(clone)
        {
            representationIdentifier = clone.RepresentationIdentifier;
            representationType = clone.RepresentationType;

            // Mirrors ProductRepresentation: a null source list stays null in the copy. Otherwise
            // each item is cloned through its virtual Clone, so the copy shares no item objects
            // with the source.
            if (clone.Items != null)
            {
                items = new List<RepresentationItem>();
                foreach (RepresentationItem item in clone.Items)
                    items.Add((RepresentationItem)item.Clone());
            }
        }

        public override object Clone()
        {
            return new Representation(this);
        }
    }

    /// <summary>
    /// Registers the representation-item subclasses for polymorphic XML handling in Items lists.
    /// </summary>
    [XmlInclude(typeof(GeometricRepresentationItem))]
    [XmlInclude(typeof(TopologicalRepresentationItem))]
    [XmlInclude(typeof(MappedItem))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RepresentationItem : IfcCad3D
    {
        public RepresentationItem()
        {
            cadType = CadGeometryType.IfcRepresentationItem;
        }

        /// <summary>
        /// No fields of its own; this is the point where the item chain reaches IfcCad3D.
        /// </summary>
        public RepresentationItem(RepresentationItem clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new RepresentationItem(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RepresentationMap : IfcCad3D
    {
        private Axis2Placement mappingOrigin;
        private Representation mappedRepresentation;

        public Axis2Placement MappingOrigin
        {
            get { return mappingOrigin; }
            set { mappingOrigin = value; }
        }

        public Representation MappedRepresentation
        {
            get { return mappedRepresentation; }
            set { mappedRepresentation = value; }
        }

        public RepresentationMap()
        {
            cadType = CadGeometryType.IfcRepresentationMap;

            // Unlike Product, a new map starts with non-null empty objects, so MappingOrigin and
            // MappedRepresentation can be used without a null check until someone assigns null.
            mappedRepresentation = new Representation();
            mappingOrigin = new Axis2Placement();
        }

        /// <summary>
        /// Nulls in the source carry over as nulls, because the default constructor's empty objects
        /// are not created on this path.
        /// </summary>
        public RepresentationMap(RepresentationMap clone) : base(clone)
        {
            if (clone.MappingOrigin != null)
                mappingOrigin = (Axis2Placement)clone.MappingOrigin.Clone();

            if (clone.MappedRepresentation != null)
                mappedRepresentation = (Representation)clone.MappedRepresentation.Clone();
        }

        public override object Clone()
        {
            return new RepresentationMap(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class RevolvedAreaSolid : SweptAreaSolid
    {
        private Axis1Placement axis;
        private double angle;

        public Axis1Placement Axis
        {
            get { return axis; }
            set { axis = value; }
        }

        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        public RevolvedAreaSolid()
        {
            cadType = CadGeometryType.IfcRevolvedAreaSolid;

            // A new solid starts with a zero angle and a default axis; Angle is stored as given,
            // with no range check.
            angle = 0.0;
            axis = new Axis1Placement();
        }

        public RevolvedAreaSolid(RevolvedAreaSolid clone) : base(clone)
        {
            // The angle is copied by value, and the axis is cloned only when present, so a null
            // axis stays null.
            angle = clone.Angle;

            if (clone.Axis != null)
                axis = (Axis1Placement)clone.Axis.Clone();
        }

        public override object Clone()
        {
            return new RevolvedAreaSolid(this);
        }
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Base of every drawable object. The bounding box is filled by Regen.</summary>
    public abstract class Entity : IEntityInternal, System.ICloneable
    {
        /// <summary>The entity's own identity, given when it is made.</summary>
        public System.Guid Handle { get; } = System.Guid.NewGuid();

        public object Tag { get; set; }

        internal double screenSize;

        internal bool isDirtyForFlattenTree;

        /// <summary>Any object the application attaches to the entity.</summary>
        public object EntityData { get; set; }

        public bool Visible { get; set; } = true;

        public bool Selected { get; set; }

        public Point3D BoxMin { get; protected set; }

        public Point3D BoxMax { get; protected set; }

        /// <summary>The extent of the bounding box along each axis; null until Regen has filled the box.</summary>
        public Vector3D BoxSize
        {
            get { return BoxMin == null || BoxMax == null ? null : new Vector3D(BoxMax.X - BoxMin.X, BoxMax.Y - BoxMin.Y, BoxMax.Z - BoxMin.Z); }
        }

        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.Black;

        public colorMethodType ColorMethod { get; set; } = colorMethodType.byLayer;

        public string LayerName { get; set; } = "Default";

        public string LineTypeName { get; set; }

        public colorMethodType LineTypeMethod { get; set; } = colorMethodType.byLayer;

        public float LineTypeScale { get; set; } = 1.0f;

        public float LineWeight { get; set; }

        public colorMethodType LineWeightMethod { get; set; } = colorMethodType.byLayer;

        /// <summary>The name of the material the entity is drawn with.</summary>
        public string MaterialName { get; set; }

        /// <summary>Takes the drawing attributes (colour, layer, line type and weight, material) of the other entity.</summary>
        public void CopyAttributes(Entity another)
        {
            Color = another.Color;
            ColorMethod = another.ColorMethod;
            LayerName = another.LayerName;
            LineTypeName = another.LineTypeName;
            LineTypeScale = another.LineTypeScale;
            LineWeight = another.LineWeight;
            LineWeightMethod = another.LineWeightMethod;
            MaterialName = another.MaterialName;
        }

        /// <summary>Moves the entity's geometry. An entity whose stand-in holds no geometry has nothing to move.</summary>
        public virtual void TransformBy(Transformation transformation)
        {
        }

        public void Translate(double dx, double dy, double dz)
        {
            TransformBy(new Translation(dx, dy, dz));
        }

        public void Translate(Vector3D delta)
        {
            TransformBy(new Translation(delta));
        }

        public void Rotate(double angleInRadians, Vector3D axis)
        {
            TransformBy(new Rotation(angleInRadians, axis));
        }

        public void Rotate(double angleInRadians, Vector3D axis, Point3D center)
        {
            TransformBy(new Rotation(angleInRadians, axis, center));
        }

        public void Scale(double factor)
        {
            TransformBy(new Scaling(factor));
        }

        public void Scale(Point3D center, double factor)
        {
            TransformBy(new Scaling(center, factor, factor, factor));
        }

        /// <summary>Scales about the origin by the factor of each axis.</summary>
        public void Scale(Vector3D factors)
        {
            TransformBy(new Scaling(factors.X, factors.Y, factors.Z));
        }

        /// <summary>A copy of the entity; types holding geometry copy it so the copy moves on its own.</summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>Frees the entity's graphics data; the stand-in holds none.</summary>
        public virtual void Dispose()
        {
        }

        /// <summary>Rebuilds the entity's data (the bounding box) within the given chordal tolerance.</summary>
        public abstract void Regen(double chordalErr);

        /// <summary>Rebuilds the entity's data within the chordal tolerance the settings give.</summary>
        public void Regen(RegenParams data)
        {
            Regen(data.ChordalErr);
        }

        /// <summary>The renderer is a plain stand-in: nothing is drawn, so nothing crosses a selection frustum.</summary>
        bool IEntityInternal.IsCrossing(FrustumParams frustum)
        {
            return false;
        }

        bool IEntityInternal.AllVerticesInFrustum(FrustumParams frustum)
        {
            return false;
        }

        public bool Selectable { get; set; } = true;

        /// <summary>The points of the entity: a mesh's or a path's own vertices, a curve's points along it.
        /// The entity types that hold vertices of their own declare them again.</summary>
        public devDept.Geometry.Point3D[] Vertices
        {
            get
            {
                if (this is Mesh mesh)
                    return mesh.Vertices;
                if (this is LinearPath path)
                    return path.Vertices;
                if (this is Dimension dimension)
                    return dimension.Vertices;
                if (this is ICurve curve)
                    return MeshBuilder.Polyline(curve).ToArray();
                return new devDept.Geometry.Point3D[0];
            }
        }
    }
}

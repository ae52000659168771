// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Base of every drawable object. The bounding box is filled by Regen.</summary>
    public abstract class Entity : IEntityInternal
    {
        internal double screenSize;

        internal bool isDirtyForFlattenTree;

        /// <summary>Any object the application attaches to the entity.</summary>
        public object EntityData { get; set; }

        public bool Visible { get; set; } = true;

        public Point3D BoxMin { get; protected set; }

        public Point3D BoxMax { get; protected set; }

        /// <summary>The extent of the bounding box along each axis; null until Regen has filled the box.</summary>
        public Vector3D BoxSize
        {
            get { return BoxMin == null || BoxMax == null ? null : new Vector3D(BoxMax.X - BoxMin.X, BoxMax.Y - BoxMin.Y, BoxMax.Z - BoxMin.Z); }
        }

        /// <summary>Rebuilds the entity's data (the bounding box) within the given chordal tolerance.</summary>
        public abstract void Regen(double chordalErr);

        /// <summary>The renderer is a plain stand-in: nothing is drawn, so nothing crosses a selection frustum.</summary>
        bool IEntityInternal.IsCrossing(FrustumParams frustum)
        {
            return false;
        }

        bool IEntityInternal.AllVerticesInFrustum(FrustumParams frustum)
        {
            return false;
        }
    }
}

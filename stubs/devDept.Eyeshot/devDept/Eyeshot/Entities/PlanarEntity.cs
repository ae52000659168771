// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Base of the entities that lie on a plane (curves of a circle or an ellipse, texts, dimensions).</summary>
    public abstract class PlanarEntity : Entity
    {
        /// <summary>The plane the entity lies on.</summary>
        public Plane Plane { get; set; }
    }
}

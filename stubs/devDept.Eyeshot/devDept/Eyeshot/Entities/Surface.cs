// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A surface entity.</summary>
    public abstract class Surface : Entity
    {
        /// <summary>The region that bounds the surface.</summary>
        public abstract Region ConvertToRegion();
    }
}

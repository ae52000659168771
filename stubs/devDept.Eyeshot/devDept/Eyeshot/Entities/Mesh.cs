// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A triangle mesh.</summary>
    public class Mesh : Entity
    {
        /// <summary>The stand-in keeps no tessellation to rebuild.</summary>
        public override void Regen(double chordalErr)
        {
        }
    }
}

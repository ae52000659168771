// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A text placed in space.</summary>
    public class Text : Entity
    {
        /// <summary>The stand-in keeps no tessellation to rebuild.</summary>
        public override void Regen(double chordalErr)
        {
        }
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A solid built from faces. The members ValvoNia.Cad calls are added as they come in.</summary>
    public class Solid : Entity
    {
        /// <summary>The stand-in keeps no tessellation to rebuild.</summary>
        public override void Regen(double chordalErr)
        {
        }
    }
}

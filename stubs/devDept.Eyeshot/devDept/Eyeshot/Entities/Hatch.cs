// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A hatch filling of a drawing. The stand-in reads no hatch, so it holds no pattern.</summary>
    public class Hatch : Entity
    {
        public override void Regen(double chordalErr)
        {
        }
    }
}

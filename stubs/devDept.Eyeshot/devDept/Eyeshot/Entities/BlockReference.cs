// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>An insertion of a block.</summary>
    public partial class BlockReference : Entity
    {
        public override void Regen(double chordalErr)
        {
        }
    }
}

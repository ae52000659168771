// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>Where an entity takes its colour from.</summary>
    public enum colorMethodType
    {
        byLayer,
        byEntity,
        byParent,
        byBlock,
        byFace,
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A named group of entities.</summary>
    public class Block
    {
    }
}

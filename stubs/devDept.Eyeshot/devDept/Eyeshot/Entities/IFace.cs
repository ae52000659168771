// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>Something made of faces (a mesh, a solid, a brep).</summary>
    public interface IFace
    {
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>Something made of faces (a mesh, a solid, a brep).</summary>
    public interface IFace
    {
        /// <summary>The face as triangles.</summary>
        Mesh ConvertToMesh(double chordalError, double angularTolerance, Mesh.natureType nature, bool optimize);
    }
}

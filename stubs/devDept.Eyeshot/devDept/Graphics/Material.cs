// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
namespace devDept.Graphics
{
    /// <summary>A surface material.</summary>
    public class Material
    {
        public Material()
        {
        }

        public Material(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>Frees the material's texture; the stand-in holds none.</summary>
        public void Dispose()
        {
        }
    }
}

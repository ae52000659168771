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

        /// <summary>A material of the given colours and shininess.</summary>
        public Material(string name, System.Drawing.Color ambient, System.Drawing.Color diffuse, System.Drawing.Color specular, float shininess)
        {
            Name = name;
            Ambient = ambient;
            Diffuse = diffuse;
            Specular = specular;
            Shininess = shininess;
        }

        /// <summary>The library's structural steel: grey, a little shiny.</summary>
        public static Material StructuralSteel => new Material("StructuralSteel", System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.FromArgb(160, 160, 160), System.Drawing.Color.FromArgb(200, 200, 200), 0.3f);

        public string Name { get; set; }

        public System.Drawing.Color Ambient { get; set; }

        public System.Drawing.Color Diffuse { get; set; }

        public System.Drawing.Color Specular { get; set; }

        public float Shininess { get; set; }

        /// <summary>A description of the material.</summary>
        public string Description { get; set; }

        /// <summary>How much of the surroundings the material reflects, from 0 to 1.</summary>
        public float Environment { get; set; }

        /// <summary>The texture laid over the material, or null.</summary>
        public System.Drawing.Bitmap TextureImage { get; set; }

        /// <summary>How the texture is filtered where it is drawn smaller than it is.</summary>
        public textureFilteringFunctionType MinifyingFunction { get; set; } = textureFilteringFunctionType.Linear;

        /// <summary>Frees the material's texture; the stand-in holds none.</summary>
        public void Dispose()
        {
        }
    }
}

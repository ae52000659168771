// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A layer of the drawing.</summary>
    public class Layer
    {
        internal bool isDirtyForFlattenTree;

        public Layer(string name)
        {
            Name = name;
        }

        public Layer(string name, System.Drawing.Color color)
            : this(name)
        {
            Color = color;
        }

        public Layer(string name, System.Drawing.Color color, bool visible)
            : this(name, color)
        {
            Visible = visible;
        }

        public string Name { get; set; }

        public bool Visible { get; set; } = true;

        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.Black;

        public bool Locked { get; set; }

        public string MaterialName { get; set; }

        public string LineTypeName { get; set; }

        public float LineWeight { get; set; }

        public bool Exportable { get; set; } = true;
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A named line type: its dash pattern (dash lengths positive, gaps negative).</summary>
    public class LineType
    {
        public LineType(string name, float[] pattern, string description = null)
        {
            Name = name;
            Pattern = pattern;
            Description = description;
        }

        public string Name { get; set; }

        public float[] Pattern { get; set; }

        public string Description { get; set; }
    }
}

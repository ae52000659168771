// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The settings of the hidden-lines display mode.</summary>
    public class HiddenLinesSettings
    {
        public float EdgeThickness { get; set; } = 1f;
    }
}

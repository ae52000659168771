// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control.Labels
{
    /// <summary>A text label shown in a viewport.</summary>
    public class Label : System.ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

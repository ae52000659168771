// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public class MultiTouchSettings
    {
        public bool Enabled { get; set; } = true;
    }
}

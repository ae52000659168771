// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A viewport decoration; the stand-in keeps only whether it is shown.</summary>
    public class OriginSymbol
    {
        public bool Visible { get; set; } = true;
    }
}

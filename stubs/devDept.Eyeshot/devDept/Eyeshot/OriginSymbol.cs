// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The origin decoration: the icon's settings, with its size and style.</summary>
    public class OriginSymbol : CoordinateSystemIcon
    {
        public int Size { get; set; } = 5;

        public devDept.Eyeshot.Control.originSymbolStyleType StyleMode { get; set; }
    }
}

// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    /// <summary>A text style of a technology.</summary>
    public class Style
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string FontName { get; set; }
        public double TailX { get; set; }
        public double TailY { get; set; }
    }
}

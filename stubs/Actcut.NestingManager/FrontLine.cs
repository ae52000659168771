// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.NestingManager
{
    /// <summary>A front line: its points, each with whether it is cut, kept in order.</summary>
    public class FrontLine : IFrontLine
    {
        public FrontLine(bool cut) { Cut = cut; }
        public bool Cut { get; }
        public List<(double X, double Y, bool Cut)> Points { get; } = new List<(double X, double Y, bool Cut)>();
        public void AddPoint(double x, double y, bool cut) { Points.Add((x, y, cut)); }
    }
}

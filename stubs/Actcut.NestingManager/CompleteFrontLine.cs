// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.NestingManager
{
    /// <summary>A complete front line: its points, kept in order.</summary>
    public class CompleteFrontLine : ICompleteFrontLine
    {
        public CompleteFrontLine(bool cut) { Cut = cut; }
        public bool Cut { get; }
        public List<(double X, double Y)> Points { get; } = new List<(double X, double Y)>();
        public void AddPoint(double x, double y) { Points.Add((x, y)); }
    }
}

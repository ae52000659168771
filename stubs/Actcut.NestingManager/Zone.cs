// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.NestingManager
{
    /// <summary>A zone: where it lies on the sheet, and its clamps as given.</summary>
    public class Zone : IZone
    {
        public Zone(bool locked, double position, double length, double width) { Locked = locked; Position = position; Length = length; Width = width; }
        public bool Locked { get; }
        public double Position { get; }
        public double Length { get; }
        public double Width { get; }
        public List<(double Position, bool IsActive)> Clamps { get; } = new List<(double Position, bool IsActive)>();
        public void AddClamp(double position, bool isActive) { Clamps.Add((position, isActive)); }
    }
}

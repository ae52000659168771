using System;

namespace ElnoRa.Graphics.Autocad2D
{
    public sealed partial class PartAutocad2DWorkUnit3D
    {
        // Adds the part's real holes before the part goes into the viewport (called from the work unit's run).
        private void AddRealHoles()
        {
            throw new NotSupportedException("PartAutocad2DWorkUnit3D.AddRealHoles: its body did not come with the commit");
        }
    }
}

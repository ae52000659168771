// Stand-in for ActcutInterop.MaterialParameter of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ActcutInterop
{
    public class MaterialParameter
    {
        // Values by nuance, then by thickness.
        public Dictionary<string, Dictionary<double, double>> Values { get; } = new Dictionary<string, Dictionary<double, double>>();

        public double GetValueByNuanceThicknessValue(string nuance, double thickness) =>
            nuance != null && Values.TryGetValue(nuance, out var byThickness) && byThickness.TryGetValue(thickness, out var value) ? value : 0;
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using devDept.Eyeshot.Control;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>The data of a file writer that also carries the materials, units and header texts.</summary>
    public class WriteParamsWithMaterials : WriteParamsWithUnits
    {
        public WriteParamsWithMaterials(Workspace workspace, bool selectedOnly = false, bool purge = false)
            : base(workspace, selectedOnly, purge)
        {
        }

        public linearUnitsType Units { get; set; } = linearUnitsType.Millimeters;

        public string Author { get; set; } = string.Empty;

        public string Organization { get; set; } = string.Empty;

        public string OriginatingSystem { get; set; } = string.Empty;
    }
}

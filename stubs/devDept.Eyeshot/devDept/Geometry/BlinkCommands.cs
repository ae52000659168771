// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    /// <summary>
    /// Sends geometry to the external "blink" debug viewer. The viewer is a host program outside this build: the
    /// stand-in answers plainly and shows nothing.
    /// </summary>
    public static class BlinkCommands
    {
        public static void Blink(ICurve curve, string layerName = null)
        {
        }

        public static void Blink(AnalyticSurf surface, int slices, string layerName = null)
        {
        }
    }
}

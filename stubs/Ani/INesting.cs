// Stand-in for Ani.INesting of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace Ani
{
    public interface INesting
    {
        string Name { get; }

        void AddZone(ZoneTemplate zoneTemplate, double position, bool redraw);
    }
}

// Stand-in for AgiModels.AgiPosition of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiModels
{
    // A part placed on a nesting: FlamesNb is the number of times the part stands there.
    public class AgiPosition
    {
        public string Key { get; set; }

        public string PartKey { get; set; }

        public int FlamesNb { get; set; }
    }
}

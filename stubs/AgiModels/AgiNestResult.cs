// Stand-in for AgiModels.AgiNestResult of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiModels
{
    // How many of a part a nesting holds: the part, its key and the PLM's nested-part id.
    public class AgiNestResult
    {
        public string PartKey { get; set; }

        public int nestedPart { get; set; }

        public AgiPart part { get; set; }
    }
}

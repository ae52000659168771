// Stand-in for AgiModels.AgiPartSet of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiModels
{
    // A part set: the file's part it holds.
    public class AgiPartSet
    {
        public AgiPart RinPart { get; set; }
    }
}

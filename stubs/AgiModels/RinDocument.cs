// Stand-in for AgiModels.RinDocument of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiModels
{
    // The nesting-file document under its 3.5 name: it holds what AgiRin holds (part sets, sheet formats, nestings).
    public class RinDocument : AgiRin
    {
    }
}

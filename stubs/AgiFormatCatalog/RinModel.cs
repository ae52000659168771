// Stand-in for AgiFormatCatalog.RinModel of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiFormatCatalog
{
    public class RinModel
    {
    }
}

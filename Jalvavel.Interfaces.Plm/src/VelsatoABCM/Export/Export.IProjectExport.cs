using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export : IProjectExport
    {
    }
}

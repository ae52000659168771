using ValvoNia.Base;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckProductionMef : ApplicationProcess
    {
    }
}

// Stand-in for FabTrol Pro's assembly instance (FabTrol Pro is not served by any registry).
namespace Fabtrol.AutomaticDataCapture.Core.ViewModel
{
    public class AssemblyDetail
    {
        public string AssemblyMark { get; set; }
    }
}

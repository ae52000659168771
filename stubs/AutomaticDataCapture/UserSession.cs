// Stand-in for FabTrol Pro's signed-in user session (FabTrol Pro is not served by any registry).
namespace Fabtrol.AutomaticDataCapture.Core.ViewModel
{
    public class UserSession
    {
    }
}

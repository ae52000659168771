// Stand-in for FabTrol Pro's sign-in result (FabTrol Pro is not served by any registry).
namespace Fabtrol.AutomaticDataCapture.Core.Enum
{
    public enum AuthenticationResult
    {
        Success,
        Failure
    }
}

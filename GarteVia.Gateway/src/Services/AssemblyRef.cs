/*
 * Declares an empty class with no members in the gateway services namespace.
 */
namespace GarteVia.Gateway.Services
{
    public class AssemblyRef
    {
    }
}

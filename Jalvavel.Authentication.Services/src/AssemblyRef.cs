/*
 * Declares an empty public class with no members, state or behavior.
 */
namespace Jalvavel.Authentication.Services
{
    public class AssemblyRef
    {

    }
}

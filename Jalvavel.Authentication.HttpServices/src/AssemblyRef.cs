using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Authentication.HttpServices
{
    /// <summary>
    /// Ensure assembly testing
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AssemblyRef
    {
    }
}

namespace NormeLin
{
#pragma warning disable
    /// <summary>
    /// Provides a mechanism to reference a specific assembly without using type-based references.
    /// </summary>
    public class AssemblyRef
    {
    }
#pragma warning restore
}

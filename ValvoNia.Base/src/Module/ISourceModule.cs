namespace ValvoNia.Base.Module
{
    /// <summary>
    /// A source of the licensed modules (features with their seat counts and expiry dates) that
    /// <see cref="ModuleManager"/> reads once when it is set.
    /// </summary>
    public interface ISourceModule
    {
        /// <summary>The modules the source holds.</summary>
        ModuleList GetModuleList();
    }
}

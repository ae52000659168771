using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Enums
{
    /// <summary>
    /// Explicit values are kept so stored modes keep their meaning.
    /// </summary>
    public enum ComponentSearchMode
    {
        ByAssemblyName = 0,
        ByPartName = 1,
        ByPartMacroName = 2,
        ByPartProfileName = 3,
        ByPhaseName = 4,
        ByJobName = 5,
        /// <summary>Search by a text the name contains (Project_Factory, another version); own value.</summary>
        Contains = 6
    }
}

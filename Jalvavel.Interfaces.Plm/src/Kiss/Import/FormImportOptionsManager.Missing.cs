namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// The property-mapping grid's column names that FormImportOptionsManager binds: PropertyMapping's own property
    /// names (its indexer validates the same names). Another version's class that no part holds.
    /// </summary>
    internal static class CPlmPropertyMappingColumn
    {
        public const string PlmEntity = nameof(PropertyMapping.PlmEntity);
        public const string PlmProperty = nameof(PropertyMapping.PlmProperty);
        public const string KissEntity = nameof(PropertyMapping.KissEntity);
        public const string KissProperty = nameof(PropertyMapping.KissProperty);
    }

    /// <summary>
    /// The separator that FormImportOptionsManager puts between the two words of a column header. Another version's
    /// class that no part holds; nothing in the tree shows its text, so it is its own name (chosen).
    /// </summary>
    internal static class TC
    {
        public const string Sep = "Sep"; // chosen
    }

    /// <summary>
    /// The code that FormImportOptionsManager treats as "not filled in". Another version's class that no part holds;
    /// nothing in the tree shows its text, so it is its own name (chosen).
    /// </summary>
    internal static class CUnknown
    {
        public const string Code = "Code"; // chosen
    }

    /// <summary>
    /// The error text that FormImportOptionsManager puts on an empty grid cell. Another version's class that no part
    /// holds; nothing in the tree shows its text, so it is its own name (chosen).
    /// </summary>
    internal static class CErrorCodes
    {
        public const string IsEmpty = "IsEmpty"; // chosen
    }
}

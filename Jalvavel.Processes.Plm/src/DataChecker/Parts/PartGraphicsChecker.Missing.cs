// Missing pieces of PartGraphicsChecker (another version's texts, which did not come with the commit): each its own name in words
// (chosen), the pieces that a count or a name follows ending so that it reads on.
namespace Jalvavel.Processes.Plm
{
    internal static class Language
    {
        public const string GRAPHICS_DATA = "Graphics data";

        internal static class SkinningChecker
        {
            // {0} the category, {1} the check's name
            public const string STARTED_FORMAT = "{0} - {1}";
            // {0} the parts processed, {1} their total
            public const string COUNT_FORMAT = "{0} / {1}";
            public const string INITIALIZATION_STEP = "Data initialization";
            public const string INITIALIZATION_COMPLETED = "Completed";
            public const string COUNT_SEPARATOR = ": ";
            public const string COUNT_SUFFIX_SEPARATOR = " ";
            public const string CORRECTED = "corrected";
            public const string INVALID = "invalid";
            public const string ERROR_IN_PREFIX = "Error in ";
            public const string ERROR_IN_SUFFIX = ": ";
        }
    }
}

namespace Jalvavel.Processes.Plm.Editor.Raw
{
    internal static class RawEditorModel
    {
        public const string PART = "Part";
    }
}

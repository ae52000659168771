using System;

namespace Jalvavel.Interfaces.Tornetor
{
    // The Translations texts that the project export reads as values, not as messages: the header line of the list
    // file it writes, and the detail marker it looks for in part type names (rows of such types are exported part by
    // part). They did not come with the commit and nothing shows them.
    internal static partial class Translations
    {
        internal static string TlsExpHeader => throw new NotSupportedException("Translations.TlsExpHeader: the list file's header line did not come with the commit");

        internal static string FeedBacDetail => throw new NotSupportedException("Translations.FeedBacDetail: the part type's detail marker did not come with the commit");
    }
}

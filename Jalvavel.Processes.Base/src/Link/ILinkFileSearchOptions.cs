/*
 * Exposes a SearchOption Level, which chooses between the top directory only and all
 * subdirectories.
 */
using System.IO;

namespace Jalvavel.Processes.Base.Link
{
    public interface ILinkFileSearchOptions
    {
        SearchOption Level { get; }

    }
}

// Stand-in for Microsoft.Owin.FileSystems.IFileSystem (Microsoft.Owin.FileSystems, not served).
using System.Collections.Generic;

namespace Microsoft.Owin.FileSystems
{
    public interface IFileSystem
    {
        bool TryGetFileInfo(string subpath, out IFileInfo fileInfo);

        bool TryGetDirectoryContents(string subpath, out IEnumerable<IFileInfo> contents);
    }
}

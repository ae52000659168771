// Stand-in for Microsoft.Owin.FileSystems.IFileInfo (Microsoft.Owin.FileSystems, not served).
using System;
using System.IO;

namespace Microsoft.Owin.FileSystems
{
    public interface IFileInfo
    {
        long Length { get; }

        string PhysicalPath { get; }

        string Name { get; }

        DateTime LastModified { get; }

        bool IsDirectory { get; }

        Stream CreateReadStream();
    }
}

// Stand-in for Microsoft.Owin.StaticFiles.StaticFileOptions (Microsoft.Owin.StaticFiles, not served).
using Microsoft.Owin.FileSystems;

namespace Microsoft.Owin.StaticFiles
{
    public class StaticFileOptions
    {
        public IFileSystem FileSystem { get; set; }

        public bool ServeUnknownFileTypes { get; set; }
    }
}

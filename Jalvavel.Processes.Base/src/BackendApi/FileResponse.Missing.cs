using System.IO;

namespace Jalvavel.Processes.Base.BackendApi
{
    /// <summary>
    /// A file the back-end sends back (DocumentApiClient.DownloadDocument); NSwag generates it beside its
    /// clients and it did not come with the commit.
    /// </summary>
    public class FileResponse
    {
        public FileResponse(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}

/*
 * Serves files from a WebSite/Prod folder, resolved against the process's current directory, in
 * answer to GET requests for a relative path. Index substitutes index.html for an empty path,
 * GeneratePath keeps the resulting absolute path inside that folder, and ContentType picks the
 * media type from the requested extension. A path that escapes the folder and a missing file both
 * give 404.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile;

namespace Jalvavel.Rest.FeedbackMobile {
    public class StaticFilesController : ApiController {
        [HttpGet]
        public HttpResponseMessage Index(string url) {
            if (string.IsNullOrWhiteSpace(url)) url = "index.html";
            System.Diagnostics.Trace.Write(url + " : ");

            var path = GeneratePath(url);
            System.Diagnostics.Trace.WriteLine("Path :" + path);

            var response = new HttpResponseMessage();
            if (!File.Exists(path))
                throw new HttpResponseException(HttpStatusCode.NotFound);
            var content = File.ReadAllBytes(path);
            response.Content = new ByteArrayContent(content);
            response.Content.Headers.ContentType = ContentType(url);

            return response;
        }

        System.Net.Http.Headers.MediaTypeHeaderValue ContentType(string url) {

            var ext = System.IO.Path.GetExtension(url)?.ToLower();
            switch (ext) {
                case ".js":
                    return System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/javascript");
                case ".svg":
                    return System.Net.Http.Headers.MediaTypeHeaderValue.Parse("image/svg+xml");
                case ".css":
                    return System.Net.Http.Headers.MediaTypeHeaderValue.Parse("text/css");
                case ".png":
                    return System.Net.Http.Headers.MediaTypeHeaderValue.Parse("image/png");
                default:
                    // Any other extension, or none at all, is labelled text/html, so a .json or
                    // .jpg file is sent as HTML.
                    return System.Net.Http.Headers.MediaTypeHeaderValue.Parse("text/html");
            }

        }

        string GeneratePath(string url) {
            var root = Path.GetFullPath("WebSite/Prod");
            var rootWithSeparator = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var path = Path.GetFullPath(Path.Combine(root, url));
            // Comparing against the root plus a trailing separator rejects escapes like "../x" and
            // also sibling folders such as WebSite/Prod2, which share the bare prefix. The root
            // itself, as from url ".", also fails and gets 404. Case is ignored.
            if (!path.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
                throw new HttpResponseException(HttpStatusCode.NotFound);
            return path;
        }
    }
}

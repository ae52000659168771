// Stand-in for Owin.StaticFileExtensions (Microsoft.Owin.StaticFiles, not served): a GET or HEAD whose path the file system
// holds as a file is answered with its bytes; anything else goes on down the pipeline.
using System.IO;
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.FileSystems;
using Microsoft.Owin.StaticFiles;

namespace Owin
{
    public static class StaticFileExtensions
    {
        public static IAppBuilder UseStaticFiles(this IAppBuilder builder, StaticFileOptions options)
        {
            return builder.Use(typeof(StaticFileMiddleware), options);
        }

        private sealed class StaticFileMiddleware : OwinMiddleware
        {
            private readonly StaticFileOptions options;

            public StaticFileMiddleware(OwinMiddleware next, StaticFileOptions options)
                : base(next)
            {
                this.options = options;
            }

            public override async Task Invoke(IOwinContext context)
            {
                string method = context.Request.Method;
                string path = context.Request.Path.Value ?? string.Empty;
                if ((method == "GET" || method == "HEAD") && path.Length > 1 && options.FileSystem != null
                    && options.FileSystem.TryGetFileInfo(path, out IFileInfo file) && file != null && !file.IsDirectory)
                {
                    string extension = Path.GetExtension(file.Name ?? path);
                    string contentType = System.Web.MimeMapping.GetMimeMapping("x" + extension);
                    if (contentType == "application/octet-stream" && !options.ServeUnknownFileTypes)
                    {
                        await Next.Invoke(context).ConfigureAwait(false);
                        return;
                    }

                    using (Stream stream = file.CreateReadStream())
                    {
                        if (stream != null)
                        {
                            context.Response.StatusCode = 200;
                            context.Response.ContentType = contentType;
                            if (method == "GET")
                            {
                                await stream.CopyToAsync(context.Response.Body).ConfigureAwait(false);
                            }

                            return;
                        }
                    }
                }

                await Next.Invoke(context).ConfigureAwait(false);
            }
        }
    }
}

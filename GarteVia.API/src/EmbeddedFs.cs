/*
 * Serves static files for OWIN from resources embedded in assemblies and picks the source by the
 * first URL segment. A request path becomes a dotted manifest resource name, and paths without an
 * extension fall back to index.html. For sources with a route, the index page's base href is
 * rewritten to that route. Directory listing always reports that nothing was found.
 */
using Microsoft.Owin.FileSystems;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace GarteVia.API
{
    public class EmbeddedFs : IFileSystem
    {
        /// <summary>
        /// Keyed by route; the source under the empty route is the fallback for first segments that
        /// match no route.
        /// </summary>
        Dictionary<string, EmbeddedFsSource> sources = new Dictionary<string, EmbeddedFsSource>();

        public EmbeddedFs(IEnumerable<EmbeddedFsSource> extSources)
        {
            // Dictionary.Add throws on a duplicate route, so each source needs a distinct route.
            foreach (var s in extSources)
                sources.Add(s.Route, s);
        }

        public bool TryGetDirectoryContents(string subpath, out IEnumerable<IFileInfo> contents)
        {
            contents = null;
            return false;
        }

        public bool TryGetFileInfo(string subpath, out IFileInfo fileInfo)
        {
            // normalize and extract first segment
            var parts = subpath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // The segment is lowercased before lookup, so a route matches only if it was
            // registered in lower case.
            var root = parts.Length == 0 ? string.Empty : parts[0]?.ToLower();

            // identify the package
            EmbeddedFsSource src = null;
            // For "/app/css/site.css" with route "app" and Path "Web.Dist", parts become Web.Dist,
            // css, site.css, and the resource name becomes Web.Dist.css.site.css. With an empty
            // Path the route segment is simply dropped.
            if (sources.ContainsKey(root))
            {
                src = sources[root];
                if (!string.IsNullOrWhiteSpace(src.Path))
                    parts[0] = src.Path;
                else
                    parts = parts.Skip(1).ToArray();
            }
            else
                src = sources[""];

            src.Load();

            var asm = src.Assembly;
            if (asm != null)
            {
                // decorate the path
                var ext = parts.Length == 0 ? string.Empty : Path.GetExtension(parts[parts.Length - 1]);
                // A last segment without an extension, such as "/app/orders/5", is treated as a
                // client-side route and gets the source's index.html.
                if (string.IsNullOrEmpty(ext))
                {
                    if (!string.IsNullOrWhiteSpace(src.Path))
                        parts = new string[] { src.Path, "index.html" };
                    else
                        parts = new string[] { "index.html" };
                }
                var path = string.Join(".", parts);

                // extract the resource
                Log.WriteLog(LogEventType.LogAlways, "extracting "+ path + " from " + src.AssemblyName + "...", GetType().Name);

                using (var content = asm.GetManifestResourceStream(path))
                    if (content != null)
                    {
                        // patch the index.html file
                        if (!string.IsNullOrWhiteSpace(src.Route))
                        {
                            var index = parts.Last().ToLower() == "index.html";
                            if (index)
                            {
                                using (var contentPatched = PatchConfigIndex(content, src.Route))
                                {
                                    fileInfo = new EmbeddedFileInfo(path, contentPatched);
                                    return true;
                                }
                            }
                        }

                        fileInfo = new EmbeddedFileInfo(path, content);
                        return true;
                    }
                    else
                        Log.WriteLog(LogEventType.Error, "could not find " + path + " in resources of " + src.AssemblyName + "...", GetType().Name);
            }

            fileInfo = null;
            return false;
        }


        private Stream PatchConfigIndex(Stream input, string route)
        {
            Stream res = null;
            using (var reader = new StreamReader(input))
            {
                var text = reader.ReadToEnd();
                // Only the exact text <base href="/"> is replaced; with route "app" it becomes
                // <base href="/app/">, and the result is re-encoded as UTF-8.
                text = text.Replace("<base href=\"/\">", $"<base href=\"/{route}/\">");

                res = new MemoryStream(Encoding.UTF8.GetBytes(text));
            }

            return res;
        }
    }
}

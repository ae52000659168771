using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Documentation;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DocumentationTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The help viewer's form cannot be created under Mono (a FormStandard, and its viewer starts WebView2), nor can
        // the explorer it docks (its root node's image is read from the part's resources under a hidden name): the
        // explorer's rules run on it uncreated. Of the release notes' files of one name the Xps is kept before the Pdf
        // and the Html; files of other kinds are dropped; names seen once stay.
        [Fact]
        public void The_explorer_keeps_one_document_a_name_in_the_order_xps_pdf_html()
        {
            var explorer = (FileTvResourceExplorer)FormatterServices.GetUninitializedObject(typeof(FileTvResourceExplorer));
            string dir = Path.Combine(Path.GetTempPath(), "doc-s29-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                foreach (var name in new[] { "Guide.pdf", "Guide.xps", "Notes.html", "Notes.pdf", "Setup.html", "Readme.txt" })
                    File.WriteAllText(Path.Combine(dir, name), "");
                var items = new DirectoryInfo(dir).GetFiles().ToList();
                var arguments = new object[] { items, new List<string> { ".xps", ".pdf", ".html" } };
                typeof(FileTvResourceExplorer).GetMethod("SupprimeDoublons", Private).Invoke(explorer, arguments);
                var kept = ((List<FileInfo>)arguments[0]).Select(f => f.Name).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "Guide.xps", "Notes.pdf", "Setup.html" }, kept);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The release notes are looked up in the user's language: French under its "fr" name, another version's fallback
        // language (msk) under its own, any other language without a language part.
        [Fact]
        public void The_release_notes_pattern_follows_the_language()
        {
            var explorer = (FileTvResourceExplorer)FormatterServices.GetUninitializedObject(typeof(FileTvResourceExplorer));
            MethodInfo getDir = typeof(FileTvResourceExplorer).GetMethod("GetDir", Private);
            Assert.Equal(@"documentations\fr.*", getDir.Invoke(explorer, new object[] { Langue.FRANCAIS, ".*" }));
            Assert.Equal(@"documentations\msk.pdf", getDir.Invoke(explorer, new object[] { (Langue)31, "pdf" }));
            Assert.Equal(@"documentations.*", getDir.Invoke(explorer, new object[] { Langue.ANGLAIS, ".*" }));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using ElnoRa.Data.Documents;
using Jalvavel.Forms.Plm.Stock;
using Xunit;
using ZalneBex.Documents;

namespace ElnoRa.Data.Tests
{
    /// <summary>
    /// The document list control's designer reads its texts through this assembly's hidden-text table, which did not come,
    /// so the control cannot be created here: these tests run its routines on an instance made without its constructor.
    /// </summary>
    public class DocumentListControlTests
    {
        static DocumentListControl Bare()
        {
            var control = (DocumentListControl)FormatterServices.GetUninitializedObject(typeof(DocumentListControl));
            GC.SuppressFinalize(control);
            return control;
        }

        static object Call(DocumentListControl control, string name, params object[] args)
        {
            var method = typeof(DocumentListControl).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            return method.Invoke(control, args);
        }

        [Fact]
        public void Loading_asks_the_host_for_the_documents_and_passes_their_changes_on()
        {
            var control = Bare();
            control.LoadingDocumentsRequired += (s, e) => e.Documents = new[]
            {
                new DocumentDto { Id = 7, Number = 1, Revision = 0, Name = "plan" },
                new DocumentDto { Id = 8, Number = 2, Revision = 1, Name = "certificate" },
            };
            int changes = 0;
            control.DocumentListChanged += (s, e) => changes++;

            Call(control, "LoadDocuments");

            var list = control.GetDocumentViewModelList();
            Assert.Equal(new[] { "plan", "certificate" }, list.Select(vm => vm.Name));
            list.Add(new DocumentViewModel(new DocumentDto { Id = 9, Number = 3, Name = "drawing" }));
            Assert.True(changes > 0);
        }

        [Fact]
        public void A_download_goes_to_a_temporary_file_named_after_the_document()
        {
            var control = Bare();
            typeof(DocumentListControl).GetField("_filesToDelete", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(control, new List<string>());
            int askedId = 0;
            string askedPath = null;
            control.DownloadDocumentRequired += (s, id, path) => { askedId = id; askedPath = path; };
            var document = new DocumentViewModel(new DocumentDto { Id = 12, FileName = "cert-12.pdf" });

            var result = (DocumentViewModel)Call(control, "DownloadToTempFile", document);

            string expected = Path.Combine(Path.GetTempPath(), "cert-12.pdf");
            Assert.Equal(12, askedId);
            Assert.Equal(expected, askedPath);
            Assert.Equal(expected, result.FullPath);
        }

        [Fact]
        public void Finding_a_node_needs_the_revision_only_while_revisions_are_shown()
        {
            var control = Bare();
            var root = new Node("root");
            var rev0 = new Node("rev 0") { DataKey = new DocumentViewModel(new DocumentDto { Id = 1, Number = 5, Revision = 0 }) };
            var rev1 = new Node("rev 1") { DataKey = new DocumentViewModel(new DocumentDto { Id = 2, Number = 5, Revision = 1 }) };
            root.Nodes.Add(rev0);
            root.Nodes.Add(rev1);

            Assert.Same(rev1, Call(control, "Find", root, true, 5, 1));
            Assert.Same(rev0, Call(control, "Find", root, false, 5, 1));
            Assert.Null(Call(control, "Find", root, true, 6, 0));
        }

        [Fact]
        public void A_document_can_be_edited_unless_its_list_is_read_only()
        {
            var detached = new DocumentViewModel(new DocumentDto { Id = 1, Name = "plan" });
            var editable = DocumentViewModelList.ToViewModelObjectList(new[] { new DocumentDto { Id = 2, Name = "drawing" } });
            var readOnly = DocumentViewModelList.ToViewModelObjectList(new[] { new DocumentDto { Id = 3, Name = "certificate" } }, true);

            Assert.False(detached.IsReadOnlyProperty("Name"));
            Assert.False(editable[0].IsReadOnlyProperty("Name"));
            Assert.True(readOnly[0].IsReadOnlyProperty("Name"));
            Assert.True(DocumentViewModelList.ToViewModelObjectList(null, true).IsReadOnly);
        }
    }
}

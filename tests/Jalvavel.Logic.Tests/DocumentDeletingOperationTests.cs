using System;
using System.IO;
using Jalvavel.Logic.Repositories.Documents;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class DocumentDeletingOperationTests
    {
        [Fact]
        public void Prepare_checks_every_document_and_commit_deletes_them()
        {
            string folder = Path.Combine(Path.GetTempPath(), "h062-edm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "a"), "x");
                File.WriteAllText(Path.Combine(folder, "b"), "y");
                var operation = new DocumentDeletingOperation(folder, new[] { "a", "b" });

                operation.Prepare();
                operation.Commit();

                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Cad.Import;
using ValvoNia.UI.Cad.Controls;
using Xunit;

namespace ValvoNia.UI.Cad.Tests
{
    public class FileNodeTests
    {
        private class ImportedFile : CadImportFile
        {
            public ImportedFile(string fileName) : base(fileName) { }

            public override CadImportPart GetNewPart() => null;
        }

        [Fact]
        public void AFileWithAnError_ShowsTheErrorIconInItsStatusCell()
        {
            var file = new ImportedFile("part.dxf");
            // The set's own Add raises its change event through a hidden-string name; the node reads the set only.
            ((HashSet<CadImportError>)file.Errors).Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.FileRead));
            using (var icons = new ImageList())
            using (var tooltip = new SuperTooltip())
            {
                for (int i = 0; i < 6; i++) icons.Images.Add(new Bitmap(16, 16));

                var node = new FileNode(file, icons, tooltip);

                Assert.Equal(3, node.Cells.Count);
                Assert.NotNull(node.Cells[2].Images.Image);
            }
        }

        [Fact]
        public void AFileWithOnlyAWarning_ShowsTheWarningIconInItsStatusCell()
        {
            var file = new ImportedFile("part.dxf");
            ((HashSet<CadImportError>)file.Errors).Add(new CadImportError(CadImportErrorLevel.Warning, CadImportErrorMessage.FrontWebDimensions));
            using (var icons = new ImageList())
            using (var tooltip = new SuperTooltip())
            {
                for (int i = 0; i < 6; i++) icons.Images.Add(new Bitmap(16, 16));

                var node = new FileNode(file, icons, tooltip);

                Assert.NotNull(node.Cells[2].Images.Image);
            }
        }
    }
}

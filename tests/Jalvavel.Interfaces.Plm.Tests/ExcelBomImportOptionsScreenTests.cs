using System;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Nomenclature.Import;
using VelviLor;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Excel BOM import's options: its ShowDialogOptions refuses without the Excel import licence; behind it, its
    // manager creates the import's own screen (FormImportExcelOptions over the BOM options screen), which stops here
    // when its DSTV options control, past its grid, reads its own texts: hidden strings (ResourceStrings).
    public class ExcelBomImportOptionsScreenTests
    {
        [Fact]
        public void The_excel_bom_import_opens_its_own_options_screen()
        {
            ExcelBomImport import = (ExcelBomImport)FormatterServices.GetUninitializedObject(typeof(ExcelBomImport));
            Assert.Throws<ProtectException>(() => import.ShowDialogOptions());

            var stop = Assert.Throws<TargetInvocationException>(() => new FormImportExcelOptionsManager(new ExcelBomImportOptions(), false));
            Assert.Contains("ResourceStrings", stop.InnerException.StackTrace);
            Assert.Contains("FormImportExcelOptions..ctor", stop.InnerException.StackTrace);
            Assert.Contains("DstvOptionsControl", stop.InnerException.StackTrace);
        }
    }
}

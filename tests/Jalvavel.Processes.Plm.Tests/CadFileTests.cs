using System;
using System.IO;
using Jalvavel.Processes.Plm.CadFile;
using NormeLin.Plm.Part;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class CadFileTests
    {
        [Fact]
        public void Step_export_of_a_table_with_no_part_is_aborted_as_invalid_graphics()
        {
            Exception aborted = null;
            var ms = new MemoryStream();
            using (var convert = new ConvertPartToStepFile(new Part_Table(), new ConvertToStepFileOptions()))
            {
                convert.Aborted += (s, e) => aborted = e.Exception;

                Assert.Null(convert.Run(ms));
            }
            Assert.IsType<InvalidOperationException>(aborted);
            Assert.Equal(0, ms.Length);
        }

        [Fact]
        public void Step_export_without_a_table_is_aborted()
        {
            Exception aborted = null;
            using (var convert = new ConvertPartToStepFile(null))
            {
                convert.Aborted += (s, e) => aborted = e.Exception;

                convert.Run(new MemoryStream());
            }
            Assert.IsType<ArgumentNullException>(aborted);
        }
    }
}

using System.Collections.Generic;
using Jalvavel.Forms.Data.Link.Exceptions;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class ImportStockErrorTests
    {
        [Fact]
        public void The_same_length_as_a_number_and_as_text_is_one_error_in_a_set()
        {
            var fromFile = new ImportStockError { ErrorMessage = "Matière inconnue", MAT_NAM = "S235", NST_LEN = 6000 };
            var fromGrid = new ImportStockError { ErrorMessage = "Matière inconnue", MAT_NAM = "S235", NST_LEN = "6000", TRT_NOM = "" };

            var errors = new HashSet<ImportStockError> { fromFile, fromGrid };

            Assert.True(fromFile == fromGrid);
            Assert.Single(errors);
        }
    }
}

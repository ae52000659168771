using System.Collections.Generic;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockDialogsTests
    {
        // The price-response import results, as the price-response screen opens them after an import: one line per
        // result; the detail-line index, article, dimensions and details each show only when the server set them.
        [Fact]
        public void Price_response_import_results_list_one_line_per_result_with_only_the_parts_set()
        {
            var results = new List<IPriceResponseImportResultDto>
            {
                new PriceResponseImportResultDto { LineNumber = 3, KeyTrad = "Article inconnu" },
                new PriceResponseImportResultDto { LineNumber = 5, Index = 12, StockArticleName = "HEA", Dimensions = "200", KeyTrad = "Prix", Details = "négatif" },
            };
            using (var manager = new FormStockPriceResponseResultsManager(results))
            {
                string[] lines = manager.Form.tbResults.Text.Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, lines.Length);
                Assert.EndsWith(" 3: " + T("Article inconnu"), lines[0]);
                Assert.EndsWith(" 5 " + T("Ligne") + " 12 HEA 200: " + T("Prix") + " négatif", lines[1]);
            }
        }

        private static string T(string key) => ValvoNia.Base.Traduction.TradWord(key);
    }
}

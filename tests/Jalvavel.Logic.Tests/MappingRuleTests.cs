using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Xunit;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Tests
{
    public class MappingRuleTests
    {
        [Fact]
        public void A_nesting_stock_row_carries_its_integer_origin_as_text_and_back()
        {
            Neststk poco = NestDorrevikMapper.ToPoco.NestDorrevikDto(new NeststkDto { Id = 3, OriginId = 17 });
            Neststk noOrigin = NestDorrevikMapper.ToPoco.NestDorrevikDto(new NeststkDto { Id = 4 });

            Assert.Equal("17", poco.OriginId);
            Assert.Null(noOrigin.OriginId);
            Assert.Null(NestDorrevikMapper.ToPoco.NestDorrevikDto(null));
        }

        [Fact]
        public void A_purchase_request_detail_from_a_nesting_stock_row_takes_the_origin_as_a_positive_id_and_zero_for_a_missing_quantity()
        {
            var request = new PurchaseRequestDto { Id = 8, Number = "DA-8" };

            var detail = NestDorrevikMapper.ToPoco.PurchaseRequestDetailDto(request, new NeststkDto { Id = 30, OriginId = -42 });

            Assert.Equal(42, detail.Id);
            Assert.Equal(0.0, detail.Quantity);
            Assert.Equal(8, detail.PurchaseRequestId);
            Assert.Equal("DA-8", detail.PurchaseRequestNumber);
            Assert.Equal(30, detail.NestDorrevikId);
        }

        [Fact]
        public void Export_auxiliary_data_comes_back_unchanged_after_a_round_trip()
        {
            var data = new ExportStockAuxData { CntId = 1, CntDesc = "C", SupId = 2, SupDesc = "S", LocId = 7, LocDesc = "L", UntId = 9, UntDesc = "kg" };

            IExportStockAuxData back = ExportDataMapper.ExportStockAuxDataDtoToExportStockAuxData(
                ExportDataMapper.ExportStockAuxDataToExportStockAuxDataDto(data));

            Assert.Equal(new object[] { 1, "C", 2, "S", 7, "L", 9, "kg" },
                new object[] { back.CntId, back.CntDesc, back.SupId, back.SupDesc, back.LocId, back.LocDesc, back.UntId, back.UntDesc });
        }
    }
}

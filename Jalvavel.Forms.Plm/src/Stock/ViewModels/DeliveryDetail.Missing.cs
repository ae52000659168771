// The delivery lines of an order (DeliveryDetailViewModelList.ToViewModelObjectList, as the delivery
// screen opens on an order): another version's mapper, in no part; written from its caller.
using System.Collections.Generic;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal static class DeliveryDetail
    {
        internal static class From
        {
            /// <summary>
            /// One new delivery line per order line, on the line's article, dimensions, price and
            /// unit, with nothing delivered yet (the delivery view model makes the lines already
            /// delivered read-only); null without an order.
            /// </summary>
            internal static List<IDeliveryDetailDto> OrderDto(IOrderDto orderDto)
            {
                if (orderDto == null)
                    return null;

                var result = new List<IDeliveryDetailDto>();
                if (orderDto.Details == null)
                    return result;

                foreach (IOrderDetailDto orderDetail in orderDto.Details)
                {
                    result.Add(new DeliveryDetailDto
                    {
                        OrderDetail = orderDetail,
                        OrderDetailId = orderDetail.Id,
                        StockArticle = orderDetail.StockArticle,
                        StockArticleId = orderDetail.StockArticleId,
                        Length = orderDetail.Length,
                        Width = orderDetail.Width,
                        Price = orderDetail.Price,
                        Unit = orderDetail.Unit,
                        UnitId = orderDetail.UnitId,
                        UnitName = orderDetail.UnitName,
                        Quantity = 0
                    });
                }
                return result;
            }
        }
    }
}

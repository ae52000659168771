/*
 * Flattens shipping product objects into DTOs, one at a time or over a list. It copies the
 * shipment, project, contract, package, drawing, assembly, part, product and stock article
 * references, the names or package number kept beside some of them, the quantity to ship and the
 * prepared time. The list method calls the single-item mapper for each element, in input order.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Ship;
using ZalneBex.Ship;

namespace Jalvavel.Logic.Mappers.Ship
{
    internal static class ShipmentMapper
    {
        internal static List<IShippingProductDto> ToShippingProductDtoList(this List<IShippingProduct> shippingProducts)
        {
            List<IShippingProductDto> shippingProductDtoList = null;

            if (shippingProducts != null)
            {
                // A null or empty list returns null rather than an empty list, so callers need a
                // null check even when there is nothing to ship.
                if (shippingProducts.Count > 0)
                {
                    shippingProductDtoList = new List<IShippingProductDto>();

                    foreach (var shippingProduct in shippingProducts)
                    {
                        // A null element gives a null entry, so the result's count equals the
                        // input's.
                        shippingProductDtoList.Add(shippingProduct.ToShippingProductDto());
                    }
                }
            }
            
            return shippingProductDtoList;
        }

        internal static IShippingProductDto ToShippingProductDto(this IShippingProduct shippingProduct)
        {
            IShippingProductDto shippingProductDto = null;
            // Null input returns null; each property is copied under the same name.
            if (shippingProduct != null)
            {
                shippingProductDto = new ShippingProductDto
                {
                    ShipmentId = shippingProduct.ShipmentId,
                    ShipmentName = shippingProduct.ShipmentName,
                    ProjectId = shippingProduct.ProjectId,
                    ProjectName = shippingProduct.ProjectName,
                    ContractId = shippingProduct.ContractId,
                    ContractName = shippingProduct.ContractName,
                    ShipmentDetailId = shippingProduct.ShipmentDetailId,
                    PackageId = shippingProduct.PackageId,
                    PackageNumber = shippingProduct.PackageNumber,
                    PackageDetailId = shippingProduct.PackageDetailId,
                    DrawingId = shippingProduct.DrawingId,
                    DrawingName = shippingProduct.DrawingName,
                    AssemblyId = shippingProduct.AssemblyId,
                    AssemblyName = shippingProduct.AssemblyName,
                    PartId = shippingProduct.PartId,
                    ProductId = shippingProduct.ProductId,
                    ProductName = shippingProduct.ProductName,
                    StockArticleId = shippingProduct.StockArticleId,
                    QuantityToShip = shippingProduct.QuantityToShip,
                    PreparedDateTime = shippingProduct.PreparedDateTime
                };
            }
           
            return shippingProductDto;
        }
    }
}

/*
 * Converts products between the ZalneBex.Base DTO form and the IProduct object form. ToPoco copies
 * eight fields and flattens the nested treatment to its name. ToDto.Product copies a wider set of
 * fields and rebuilds the treatment object from its id and name, and ProductList applies Product
 * to each item.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class ProductMapper
    {
        internal static IProduct ToPoco(this IProductDto productDto)
        {
            // Null maps to null, and TreatmentName is null when the DTO has no Treatment.
            // Specification1 to Specification5, UnitCategory, Status, Class, Norm,
            // SurchargePercentage and FunctionalFamilyId are not read here, so converting with
            // ToDto.Product and then ToPoco does not carry them back.
            return productDto == null ? null : new Objects.Base.Product
            {
                Id = productDto.Id,
                Name = productDto.Name,
                Code = productDto.Code,
                TreatmentId = productDto.TreatmentId,
                TreatmentName = productDto.Treatment?.Name,
                ManagementMode = productDto.ManagementMode,
                UnitaryWeight = productDto.UnitaryWeight,
                UnitId = productDto.UnitId
            };
        }

        internal static class ToDto
        {
            internal static ProductDto Product(IProduct product)
            {
                ProductDto dto = null;
                if (product != null)
                {
                    dto = new ProductDto
                    {
                        Id = product.Id,
                        Code = product.Code,
                        Name = product.Name,
                        Specification1 = product.Specification1,
                        Specification2 = product.Specification2,
                        Specification3 = product.Specification3,
                        Specification4 = product.Specification4,
                        Specification5 = product.Specification5,
                        TreatmentId = product.TreatmentId,
                        ManagementMode = product.ManagementMode,
                        UnitaryWeight = product.UnitaryWeight,
                        UnitId = product.UnitId,
                        UnitCategory = product.UnitCategory,
                        Status = product.Status,
                        Class = product.Class,
                        Norm = product.Norm,
                        SurchargePercentage = product.SurchargePercentage,
                        FunctionalFamilyId = product.FunctionalFamilyId
                    };

                    // A treatment object is attached only for a positive TreatmentId; with
                    // TreatmentId 0, Treatment is left unassigned here, while TreatmentId itself
                    // is still copied.
                    if (product.TreatmentId > 0)
                    {
                        dto.Treatment = new TreatmentDto
                        {
                            Id = product.TreatmentId,
                            Name = product.TreatmentName
                        };
                    }
                }

                return dto;
            }

            internal static List<IProductDto> ProductList(List<IProduct> productList)
            {
                List<IProductDto> ProductList = null;
                // A null input list and an empty one both return null rather than an empty list,
                // so callers must check for null; a null item becomes a null entry, since Product
                // returns null for it.
                if (productList != null)
                {
                    if (productList.Count > 0)
                    {
                        ProductList = new List<IProductDto>();
                        foreach (var item in productList)
                        {
                            ProductList.Add(Product(item));
                        }
                    }
                }

                return ProductList;
            }
        }
    }
}

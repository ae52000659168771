/*
 * Converts product status values between the DTO and library enums, with all behaviour inherited
 * from the default enum mapper.
 */
namespace NormeLin.HttpServices.Products.Mappers;

using NormeLin.HttpServices.Products.Dto;
using NormeLin.Lib.Enums;

public class ProductStatusDtoMapper : DefaultEnumMapper<ProductStatusDto, ProductStatus> {
}

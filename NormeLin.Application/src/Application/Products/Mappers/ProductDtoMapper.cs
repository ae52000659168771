using AutoMapper;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.Products;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Mappers;

/// <summary>
/// AutoMapper profile for product types. It declares no maps itself.
/// </summary>
public partial class ProductDtoMapper : Profile
{
}

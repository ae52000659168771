/*
 * Declares a member-less template query whose reply wraps a DataSupplierDto template in
 * TemplateResponseDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Suppliers.Dto;
namespace NormeLin.HttpServices.Suppliers.Endpoints.GetTemplate;
public sealed record GetSupplierTemplateQueryDto : ITemplateQuery<DataSupplierDto, TemplateResponseDto<DataSupplierDto>>;

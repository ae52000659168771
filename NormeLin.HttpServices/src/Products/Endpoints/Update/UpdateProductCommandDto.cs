/*
 * Command record for updating a product: the integer id selects the item, and the data object
 * carries its new values.
 */
namespace NormeLin.HttpServices.Products.Endpoints.Update;


using global::AutoMapper;

using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Products.Dto;

public record UpdateProductCommandDto(int Id, DataProductDto Data) : BaseIdUpdateCommandDto<ProductDto, DataProductDto>(Id, Data) {
	/// <summary>
	/// The defaults are id 0 and a new, empty data object.
	/// </summary>
	public UpdateProductCommandDto() : this(0, new()) {
	}
}

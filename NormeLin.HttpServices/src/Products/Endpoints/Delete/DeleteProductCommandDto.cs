/*
 * Request record for deleting a product, identified by an integer id passed to the shared
 * id-delete base.
 */
namespace NormeLin.HttpServices.Products.Endpoints.Delete;


using AutoMapper;

using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Products.Dto;
using ObvaTec;

public record DeleteProductCommandDto(int Id) : BaseIdDeleteCommandDto(Id) {
	/// <summary>
	/// The parameterless form sets the id to 0.
	/// </summary>
	public DeleteProductCommandDto() : this(Id: 0) {
	}
}

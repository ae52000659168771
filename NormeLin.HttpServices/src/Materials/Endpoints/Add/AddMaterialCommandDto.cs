using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.Add;

/// <summary>
///     Add material command DTO
/// </summary>
public sealed record AddMaterialCommandDto : BaseAddCommandDto<MaterialDto, DataMaterialDto> {
	#region Common Constructors

	/// <inheritdoc />
	public AddMaterialCommandDto(DataMaterialDto Data) : base(Data) { }

	/// <summary>
	///     Empty constructor for Automapper
	/// </summary>
	public AddMaterialCommandDto() : this(new DataMaterialDto()) { }

	#endregion Common Constructors

	/// <summary>
	/// Lets callers write var (data) = command; it returns the payload the base record stores.
	/// </summary>
	public void Deconstruct(out DataMaterialDto Data) {
		Data = base.Data;
	}
	}

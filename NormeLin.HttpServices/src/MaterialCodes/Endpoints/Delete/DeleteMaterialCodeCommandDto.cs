using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.Delete;

/// <summary>
///     Delete Material Code by Id
/// </summary>
public sealed record DeleteMaterialCodeCommandDto : BaseIdDeleteCommandDto;

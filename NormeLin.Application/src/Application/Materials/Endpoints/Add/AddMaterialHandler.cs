/*
 * Binds the generic add-command handler to materials, pairing the add-command DTO with the
 * material result DTO, the material database service and the data DTO.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Add;
using NormeLin.Services.DataBase.Materials;

namespace NormeLin.Application.Materials.Endpoints.Add;

public partial class AddMaterialHandler : AddCommandHandler<AddMaterialCommandDto, MaterialDto, IDbMaterialService, DataMaterialDto> {
  /// <summary>
  /// Only forwards logger, mapper and database service to the base constructor.
  /// </summary>
  public AddMaterialHandler(ILogger<AddMaterialHandler> logger, IMapper mapper, IDbMaterialService dbService) : base(logger, mapper, dbService) { }
}

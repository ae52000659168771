using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;

namespace GarteVia.Core.Endpoints.WorkUnit
{
  /// <summary>
  /// Base record for work unit command DTOs
  /// </summary>
  public abstract record BaseWorkUnitCommandDto
    : IWorkUnitCommand
  {
  }
}

/*
 * Wires the Country add request into AddEndpoint by fixing its command, payload and reply types as
 * type arguments; the constructor only forwards backend, logger and HTTP context accessor to the
 * base.
 */
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.Services.DataBase.Countries;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.Add;
using GarteVia.Core;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.Application.Countries.Endpoints.Add;

public class AddCountryEndpoint(
        IBackend backend, 
        ILogger<AddCountryEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : AddEndpoint<
            AddCountryCommandDto,
            DataCountryDto,
            CountryDto
          >(backend, logger, httpContextAccessor) {

  /// <summary>
  /// The base reads this literal, and each Country endpoint repeats "Country", so a rename has to
  /// touch every one of them.
  /// </summary>
  protected override string EntityName => "Country";
}

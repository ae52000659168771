using GarteVia.Core.Context;
using GarteVia.Core.Services.Http;
using System.Diagnostics.CodeAnalysis;


namespace NormeLin.HttpServices.FunctionalFamilies;

/// <summary>
/// Implements the functional family http service. This service is responsible for handling all http requests related to functional families
/// </summary>
[ExcludeFromCodeCoverage]
public class FunctionalFamilyHttpService : DataHttpService, IFunctionalFamilyHttpService
{
    /// <summary>
    /// All request handling comes from DataHttpService; this type only passes the http service and
    /// user context on and adds the interface binding.
    /// </summary>
    public FunctionalFamilyHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
    {
    }
}

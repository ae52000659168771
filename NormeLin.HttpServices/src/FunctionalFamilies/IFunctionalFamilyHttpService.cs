using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;

namespace NormeLin.HttpServices.FunctionalFamilies;

// Written for the build: FunctionalFamilyHttpService implements it and no part held it; no caller asks it for a call yet.
/// <summary>
/// Contract of the functional family client, registered with the other HTTP clients of the data backend.
/// </summary>
public interface IFunctionalFamilyHttpService : IApplicationHttpService, IService
{
}

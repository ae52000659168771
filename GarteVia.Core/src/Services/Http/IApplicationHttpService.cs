namespace GarteVia.Core.Services.Http;

/// <summary>
/// Marks a service that calls another backend over HTTP; AddHttpServices registers every
/// interface derived from it.
/// </summary>
public interface IApplicationHttpService
{
}

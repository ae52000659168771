/*
 * Sends HTTP requests described by an HttpRequestDto to one of several backend applications and
 * turns each reply into a Result of HttpResponseDto. SendAsync first checks that the application,
 * URL, content and authentication fields agree. It then builds the absolute URL from a
 * per-application base URI in the injected settings, serialises the body according to ContentType
 * using T0, adds authorization and extra headers, and sends the request through a client from the
 * factory. Replies with 200 or 201 are parsed into T1 by media type, and the status code then
 * selects either a success Result or one of the Error values built by the static helpers.
 * Exceptions thrown while sending or parsing reach the caller as exceptions, not as failed
 * Results.
 */
using System.IO;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using GarteVia.Core.Converters;
using GarteVia.Core.Messaging;
using GarteVia.Core.Settings;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.Services.Http;

/// <summary>
/// HttpService is responsible for sending HTTP requests and handling the responses.
/// </summary>
public class HttpService : IHttpService
{
    /// <summary>
    /// All three dependencies are set once in the constructor, which rejects null for each, so the
    /// methods can use them without null checks.
    /// </summary>
    private readonly ILogger<HttpService> _logger;
    private readonly IHttpClientFactory _httpClientFactory;
    /// <summary>
    /// Supplies the request timeout and the base URI for every BackendApplication that SendAsync
    /// can target.
    /// </summary>
    private readonly HttpServicesSettings _servicesSettings;

    /// <summary>
    /// HttpService constructor.
    /// </summary>
    /// <param name="logger">The logger.</param>
    /// <param name="httpClientFactory">The http client factory.</param>
    /// <param name="servicesSettings">The http services settings.</param>
    /// <exception cref="ArgumentNullException"></exception>
    public HttpService(
        ILogger<HttpService> logger,
        IHttpClientFactory httpClientFactory,
        HttpServicesSettings servicesSettings)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
        _servicesSettings = servicesSettings ?? throw new ArgumentNullException(nameof(servicesSettings));
    }

    // Custom Errors.
    public enum HttpServiceErrors
    {
        /// <summary>
        /// Each code has a matching static helper below, which wraps it in an Error together with a
        /// message and a detail argument.
        /// </summary>
        UnknownError,
        BadRequest,
        Unauthorized,
        Forbidden,
        NotFound,
        UnknownClientName,
        EmptyUrl,
        InvalidContentType,
        InvalidAuthentication,
        EmptyResponse,
        NullResponse,
        InvalidResponse,
    }

    // Helpers for creating custom errors.
    public static Error UnknownError(string statusCode) => new(HttpServiceErrors.UnknownError,
        $"An unknown error occurred. -> {statusCode}", statusCode);

    /// <summary>
    /// The detail argument is the raw response body, so the caller can see the server's explanation
    /// of the rejected request.
    /// </summary>
    public static Error BadRequest(string result) =>
        new(HttpServiceErrors.BadRequest, $"It seems we sent invalid data. -> {result}", result);

    public static Error InvalidAuthentication() =>
        new(HttpServiceErrors.InvalidAuthentication, "Invalid token or auth type", null);

    public static Error Unauthorized() =>
        new(HttpServiceErrors.Unauthorized, "It seems we are not authorized to access the resource.", null);

    public static Error Forbidden() =>
        new(HttpServiceErrors.Forbidden, "It seems we are forbidden to access the requested resource.", null);

    public static Error NotFound() =>
        new(HttpServiceErrors.NotFound, "The requested resource was not found.", null);

    public static Error UnknownClientName() =>
        new(HttpServiceErrors.UnknownClientName, "Unknown client name provided.", null);

    public static Error EmptyUrl() =>
        new(HttpServiceErrors.EmptyUrl, "Empty url provided.", null);

    public static Error InvalidContentType() =>
        new(HttpServiceErrors.InvalidContentType, "The content type of the request is not the one expected.", null);

    public static Error NullResponse() =>
        new(HttpServiceErrors.NullResponse, "No response from the other service.", null);

    public static Error EmptyResponse() =>
        new(HttpServiceErrors.EmptyResponse, "The response of the other service is empty or has no header.", null);

    /// <summary>
    /// The expected DTO name only appears in the message text; the detail argument is null.
    /// </summary>
    public static Error InvalidResponse(string expectedDtoName) =>
        new(HttpServiceErrors.InvalidResponse, $"We could not deserialise/parse the result into a {expectedDtoName}.",
            null);

    /// <summary>
    /// SendAsync is responsible for sending HTTP requests and handling the responses.
    /// </summary>
    /// <param name="request">The HTTP request to be sent.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <typeparam name="T0">The type of the request content.</typeparam>
    /// <typeparam name="T1">The type of the response content.</typeparam>
    /// <returns>The Http response.</returns>
    public async Task<Result<HttpResponseDto>> SendAsync<T0, T1>(HttpRequestDto request,
        CancellationToken cancellationToken)
    {
        // These checks run before any client is created and outside the try block. Each failed
        // check returns a failed Result instead of throwing. A null request throws
        // NullReferenceException here, because nothing guards against it.
        if (request.Application == BackendApplication.Unknown)
            return Result.Failure<HttpResponseDto>(UnknownClientName());

        if (string.IsNullOrEmpty(request.Url))
            return Result.Failure<HttpResponseDto>(EmptyUrl());

        // Content and ContentType must agree: a missing content, or one whose ToString() is empty,
        // is only allowed with ContentType.None, and the next check rejects the reverse.
        if ((request.Content == null || string.IsNullOrEmpty(request.Content.ToString()))
            && request.ContentType != ContentType.None)
            return Result.Failure<HttpResponseDto>(InvalidContentType());

        if (request.Content != null && !string.IsNullOrEmpty(request.Content.ToString()) &&
            request.ContentType == ContentType.None)
            return Result.Failure<HttpResponseDto>(InvalidContentType());

        // Token and AuthenticationType must agree in both directions: a scheme needs a non-empty
        // token, and a token without a scheme is rejected by the next check.
        if (request.AuthenticationType != AuthenticationType.None && string.IsNullOrEmpty(request.Token))
            return Result.Failure<HttpResponseDto>(InvalidAuthentication());

        if (request.AuthenticationType == AuthenticationType.None && !string.IsNullOrEmpty(request.Token))
            return Result.Failure<HttpResponseDto>(InvalidAuthentication());


        try
        {
            _logger.LogTrace("Sending Http request with Method: {Method}, Url: {Url}, Application: {Application}",
                request.Method, request.Url, request.Application);

            // The client is created under the Updater name for every application. Only the base
            // URI chosen below differs between targets.
            using var httpClient = _httpClientFactory.CreateClient(BackendApplication.Updater.ToString());

            // The factory returns a fresh client, so the timeout can be set before its first send.
            // The HttpClient setter throws ArgumentOutOfRangeException for zero or negative
            // seconds, and that exception is rethrown by the catch.
            httpClient.Timeout = TimeSpan.FromSeconds(_servicesSettings.TimeoutInSeconds);

            // Every listed case overwrites this value or returns, so request.Url on its own is
            // never sent.
            string url = request.Url;

            switch (request.Application)
            {
                case BackendApplication.Backend:
                    url = _servicesSettings.BackendUri + request.Url;
                    break;

                case BackendApplication.Core:
                    url = _servicesSettings.CoreUri + request.Url;
                    break;

                case BackendApplication.Updater:
                    url = _servicesSettings.UpdaterUri + request.Url;
                    break;

                case BackendApplication.Setup:
                    url = _servicesSettings.SetupUri + request.Url;
                    break;

                case BackendApplication.Scheduler:
                    url = _servicesSettings.SchedulerUri + request.Url;
                    break;

                case BackendApplication.Logger:
                    url = _servicesSettings.LoggerUri + request.Url;
                    break;

                case BackendApplication.LogReceiver:
                    url = _servicesSettings.LogReceiverUri + request.Url;
                    break;

                case BackendApplication.Html:
                    url = _servicesSettings.HtmlUri + request.Url;
                    break;

                case BackendApplication.Download:
                    url = _servicesSettings.DownloadUri + request.Url;
                    break;

                case BackendApplication.ClientDiscovery:
                    url = _servicesSettings.ClientDiscoveryUri + request.Url;
                    break;

                case BackendApplication.NodeDiscovery:
                    url = _servicesSettings.NodeDiscoveryUri + request.Url;
                    break;

                case BackendApplication.Data:
                    url = _servicesSettings.DataUri + request.Url;
                    break;

                case BackendApplication.Stock:
                    url = _servicesSettings.StockUri + request.Url;
                    break;

                // Unknown was already rejected above. The default case also catches enum values
                // that are not listed here.
                case BackendApplication.Unknown:
                default:
                    return Result.Failure<HttpResponseDto>(UnknownClientName());
            }

            // The HTTP method is built from the enum member's ToString text.
            var httpRequestMessage = new HttpRequestMessage(new HttpMethod(request.Method.ToString()), url);

            // The body is attached only when a ContentType is set. The validation above already
            // ensures that content and type agree.
            var content = request.ContentType != ContentType.None && request.Content != null ? request.Content : null;
            if (content != null)
            {
                switch (request.ContentType)
                {
                    case ContentType.Json:
                        // Content is typed as object, so System.Text.Json serialises its runtime
                        // type with default options, keeping property names as declared.
                        var json = JsonSerializer.Serialize(content);
                        httpRequestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                        break;
                    case ContentType.Xml:
                        // XmlSerializer is built for T0, so T0 must match the runtime type of the
                        // content, or Serialize throws InvalidOperationException.
                        var xmlSerializer = new XmlSerializer(typeof(T0));
                        using (var stringWriter = new StringWriter())
                        {
                            xmlSerializer.Serialize(stringWriter, content);
                            // Get the XML string with XML declaration
                            var xml = stringWriter.ToString();
                            // Remove XML declaration
                            xml = xml.Replace("""<?xml version="1.0" encoding="utf-16"?>""", "");
                            // The declaration is stripped because StringWriter reports UTF-16,
                            // while the body is sent as UTF-8, so the declaration would misstate
                            // the encoding.
                            httpRequestMessage.Content = new StringContent(xml, Encoding.UTF8, "application/xml");
                        }

                        break;
                    case ContentType.Text:
                        httpRequestMessage.Content = new StringContent(content.ToString()!, Encoding.UTF8, "text/plain");
                        break;
                    case ContentType.FormUrlEncoded:
                        // Only a Dictionary<string, string> is form-encoded; any other value is
                        // sent as its ToString() text with the form media type.
                        if (content is Dictionary<string, string> dictionaryData)
                        {
                            httpRequestMessage.Content = new FormUrlEncodedContent(dictionaryData);
                        }
                        else
                        {
                            httpRequestMessage.Content = new StringContent(content.ToString()!, Encoding.UTF8,
                                "application/x-www-form-urlencoded");
                        }

                        break;
                    case ContentType.MultipartFormData:
                        // The as cast yields null for anything that is not a
                        // MultipartFormDataContent, and the request is then sent with no body.
                        httpRequestMessage.Content = content as MultipartFormDataContent;
                        break;
                    default:
                        // Other content types are sent as their ToString() text with the default media type.
                        httpRequestMessage.Content = new StringContent(content.ToString()!, Encoding.UTF8);
                        break;
                }
            }

            if (request.AuthenticationType != AuthenticationType.None)
            {
                if (!string.IsNullOrEmpty(request.Token))
                {
                    switch (request.AuthenticationType)
                    {
                        case AuthenticationType.Basic:
                            // Encoding.ASCII turns non-ASCII characters into '?' before the Base64
                            // step, so the token should be plain ASCII.
                            var tokenData = Encoding.ASCII.GetBytes(request.Token);
                            httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue(
                                "Basic",
                                Convert.ToBase64String(tokenData));
                            break;
                        case AuthenticationType.Bearer:
                            httpRequestMessage.Headers.Authorization =
                                new AuthenticationHeaderValue(nameof(AuthenticationType.Bearer), request.Token);
                            break;
                        case AuthenticationType.ApiKey:
                            // The API key is sent as a custom header instead of as an
                            // Authorization value.
                            httpRequestMessage.Headers.Add("X-API-KEY", request.Token);
                            break;
                        case AuthenticationType.None:
                        default:
                            break;
                    }
                }
            }

            if (request.Headers != null)
            {
                foreach (var header in request.Headers)
                {
                    // TryAddWithoutValidation returns false and drops any header that belongs on
                    // content, such as Content-Type, because these are request headers. Duplicate
                    // keys add further values to the same header.
                    httpRequestMessage.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            // Non-success status codes do not throw here; they are mapped below. Cancellation and
            // timeout surface as TaskCanceledException, which the catch rethrows.
            var response = await httpClient.SendAsync(httpRequestMessage, cancellationToken);
            if (response == null)
                return Result.Failure<HttpResponseDto>(EmptyResponse());

            // The body is read for every status, so the BadRequest case can include it as error
            // detail.
            var resultString = await response.Content.ReadAsStringAsync(cancellationToken);
            object? resultObject = resultString;
            // Parsing is selected by the exact media type. Types such as "text/json" or
            // "application/problem+json" fall to the default case and keep the raw string as the
            // result.
            switch (response.StatusCode is HttpStatusCode.OK or HttpStatusCode.Created
                        ? response.Content.Headers.ContentType?.MediaType
                        : null)
            {
                case "application/json":
                {
                    // Property names match case-insensitively, and enum values go through
                    // DefaultFallbackJsonStringEnumConverter. Malformed JSON throws JsonException,
                    // which the catch rethrows.
                    resultObject = JsonSerializer.Deserialize<T1>(resultString,
                        new JsonSerializerOptions
                        {
                            PropertyNameCaseInsensitive = true,
                            Converters = { new DefaultFallbackJsonStringEnumConverter() }
                        });
                    break;
                }
                case "application/xml":
                {
                    var xmlSerializer = new XmlSerializer(typeof(T1));
                    using (var stringReader = new StringReader(resultString))
                    {
                        // This parsing runs only for 200 and 201 replies, so error replies reach
                        // the status mapping below.
                        resultObject = xmlSerializer.Deserialize(stringReader);
                    }

                    break;
                }
                default:
                {
                    break;
                }
            }

            // Only 200, 201 and 204 give a success Result. 404 uses Result.NotFound instead of
            // Failure, so callers can tell a missing resource apart from other errors.
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK
                    or HttpStatusCode.Created:
                    return Result.Create<HttpResponseDto>(new HttpResponseDto
                    {
                        StatusCode = (int)response.StatusCode,
                        Result = resultObject,
                        Headers = response.Headers.ToDictionary(h => h.Key, h => h.Value.FirstOrDefault()),
                    });
                case HttpStatusCode.NoContent:
                    return Result.Create<HttpResponseDto>(new HttpResponseDto
                    {
                        StatusCode = (int)response.StatusCode,
                        Result = null,
                        Headers = response.Headers.ToDictionary(h => h.Key, h => h.Value.FirstOrDefault()),
                    });
                case HttpStatusCode.Unauthorized:
                    return Result.Failure<HttpResponseDto>(Unauthorized());
                case HttpStatusCode.Forbidden:
                    return Result.Failure<HttpResponseDto>(Forbidden());
                case HttpStatusCode.NotFound:
                    return Result.NotFound<HttpResponseDto>(NotFound());
                case HttpStatusCode.BadRequest:
                    return Result.Failure<HttpResponseDto>(BadRequest(resultString));
                case HttpStatusCode.UnsupportedMediaType:
                    return Result.Failure<HttpResponseDto>(InvalidContentType());
                default:
                    var statusCode = response.StatusCode;
                    // The status goes through the enum name, for example 500 becomes
                    // "InternalServerError", while a code the enum does not define, such as 499,
                    // becomes "499".
                    return Result.Failure<HttpResponseDto>(UnknownError(statusCode.ToString()));
            }
        }
        catch (Exception e)
        {
            // Awaiting the faulted task rethrows the original exception, so failures inside the
            // try reach the caller as exceptions rather than as a failed Result.
            return await Task.FromException<HttpResponseDto>(e);
        }
    }
}

/*
 * Describes the result of a backend call: the requested URL, the HTTP status, any captured
 * exception, a content message, and flags that sort the outcome into success, failure,
 * unauthorized, forbidden or error.
 */
namespace Jalvavel.Processes.Base.BackendService;

using System;
using System.Net;

public interface IBackendServiceResponse
{
    string RequestUrl { get; }

    HttpStatusCode StatusCode { get; }

    Exception Exception { get; }

    string ContentMessage { get; }

    bool HasContent { get; }

    bool HasStreamContent { get; }

    bool IsSuccess { get; }

    bool IsFailure { get; }

    bool IsUnauthorized { get; }

    bool IsForbidden { get; }

    bool IsError { get; }
}

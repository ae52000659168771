/*
 * Sends authenticated requests to the DbUtils backend through an injected HTTP service and turns
 * each outcome into a typed Result. Both methods build an HttpRequestDto with a bearer token read
 * from the user context at call time. They then await the service and map its reply in a fixed
 * order: a null reply, then not-found, then failure, then a success with a payload of the expected
 * type. Anything left over becomes an invalid-response failure. The constructor requires the HTTP
 * service, user context and logger, and both methods share them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;

namespace Jalvavel.DbUtils.HttpServices;


public class DbUtilsHttpService {
	private readonly IHttpService _httpService;
	private readonly IUserContext _userContext;
	protected ILogger<DbUtilsHttpService> Logger {
		get;
	}


	/// <summary>
	/// Each dependency is checked before it is stored, so a null argument throws
	/// ArgumentNullException naming that parameter and no instance is created.
	/// </summary>
	public DbUtilsHttpService(IHttpService httpService, IUserContext userContext, ILogger<DbUtilsHttpService> logger) {
		if (httpService == null) throw new ArgumentNullException(nameof(httpService));
		_httpService = httpService;
		
		if (userContext == null) throw new ArgumentNullException(nameof(userContext));
		_userContext = userContext;
		
		
		if (logger is null) throw new ArgumentNullException(nameof(logger));
		Logger = logger;
	}

    public async Task<Result<T1>> SendRequestAsync<T0, T1>(
        HttpMethodType httpMethodType, string url, T0 query,CancellationToken cancellationToken) {
	    
	    Logger.LogDebug("SendRequestAsync");
	    Logger.LogDebug($"url: {url}");
	    Logger.LogDebug($"httpMethod: {httpMethodType.ToString()}");
	     
	    // The token is read on every call, so a token change in the user context applies to the
	    // next request; the query object is sent as the JSON body.
	    var httpRequest = new HttpRequestDto(httpMethodType,BackendApplication.DbUtils,
		    url, ContentType.Json, query,AuthenticationType.Bearer, _userContext.Token);
	    
		var result = await _httpService.SendAsync<T0, T1>(httpRequest, cancellationToken);
        
        
        if (result is null) {
	        Logger.LogDebug("result is null");
	        return Task.FromResult(Result.Failure<T1>(HttpService.NullResponse())).GetAwaiter().GetResult();	
        }
        
        // Not-found is tested before general failure so that it keeps its own NotFound result kind
        // and passes on the service's error.
        if (result.IsNotFound) {
	        Logger.LogDebug("result is not found");
	        return Task.FromResult(Result.NotFound<T1>(result.Error)).GetAwaiter().GetResult();	
        }
        
        if (result.IsFailure) {
	        Logger.LogDebug("result is failure");
	        return Task.FromResult(Result.Failure<T1>(result.Error)).GetAwaiter().GetResult();	
        }
        

        // A success needs a non-null envelope whose Result payload is a T1; for example, a success
        // carrying a payload of another type falls through to InvalidResponse with T1's full name.
        if (result.IsSuccess && result.Value is not null &&  result.Value.Result is T1 value) {
	        Logger.LogDebug("result is success");
	        return Task.FromResult(Result.Success(value)).GetAwaiter().GetResult();	
        }
        
        Logger.LogDebug("InvalidResponse");
        return Task.FromResult(Result.Failure<T1>(HttpService.InvalidResponse(typeof(T1).FullName))).GetAwaiter().GetResult();	
    }
    

    
    public async Task<Result<T0>> SendRequestFileAsync<T0>(
        HttpMethodType httpMethodType, string url,  CancellationToken cancellationToken) {
        Logger.LogDebug("SendRequestAsync");
        Logger.LogDebug($"url: {url}");
        Logger.LogDebug($"httpMethod: {httpMethodType.ToString()}");
        
        // No content type and no body are sent, so object is used as the request type because
        // there is nothing to serialize.
        var httpRequest = new HttpRequestDto(httpMethodType, BackendApplication.DbUtils,
            url, ContentType.Null, null,AuthenticationType.Bearer, _userContext.Token);
	    
        var result = await _httpService.SendAsync<object, T0>(httpRequest, cancellationToken);
        
        if (result is null) {
	        Logger.LogDebug("result is null");
	        return Task.FromResult(Result.Failure<T0>(HttpService.NullResponse())).GetAwaiter().GetResult();	
        }
        
        if (result.IsNotFound) {
	        Logger.LogDebug("result is not found");
	        return Task.FromResult(Result.NotFound<T0>(result.Error)).GetAwaiter().GetResult();	
        }
        
        if (result.IsFailure) {
	        Logger.LogDebug("result is failure");
	        return Task.FromResult(Result.Failure<T0>(result.Error)).GetAwaiter().GetResult();	
        }
        

        // Same ordered mapping as SendRequestAsync, with T0 as the payload type that a success
        // must carry.
        if (result.IsSuccess && result.Value is not null &&  result.Value.Result is T0 value) {
	        Logger.LogDebug("result is success");
	        return Task.FromResult(Result.Success(value)).GetAwaiter().GetResult();	
        }
        
        Logger.LogDebug("InvalidResponse");
        return Task.FromResult(Result.Failure<T0>(HttpService.InvalidResponse(typeof(T0).FullName))).GetAwaiter().GetResult();	
    }

   
}

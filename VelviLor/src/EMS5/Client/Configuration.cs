/*
 * Declares what every API client exposes through IApiAccessor: a replaceable Configuration, its
 * base path and an ExceptionFactory. Also declares IReadableConfiguration, a getter-only view of
 * connection, authentication and formatting settings.
 */
using VelviLor.EMS5.Api;
using System;
using System.Collections.Generic;

namespace VelviLor.EMS5.Client
{
	public interface IApiAccessor
	{
		Configuration Configuration { get; set; }

		String GetBasePath();

		ExceptionFactory ExceptionFactory { get; set; }
	}

	public interface IReadableConfiguration
	{
		string AccessToken { get; }
		IDictionary<string, string> ApiKey { get; }
		IDictionary<string, string> ApiKeyPrefix { get; }
		string BasePath { get; }
		string DateTimeFormat { get; }
		IDictionary<string, string> DefaultHeader { get; }
		string TempFolderPath { get; }
		int Timeout { get; }
		string UserAgent { get; }
		string Username { get; }
		string Password { get; }

		string GetApiKeyWithPrefix(string apiKeyIdentifier);
	}
}

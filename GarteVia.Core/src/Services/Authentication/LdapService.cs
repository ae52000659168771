/*
 * Looks up one user's directory attributes over LDAP and checks whether the process runs under a
 * configured domain. Outcomes are returned as Result values that wrap the Error factories defined
 * here, rather than as exceptions. The server address comes from the injected LDAP settings. The
 * domain name comes from decrypting a stored constant, and both the configuration check and the
 * domain check need that decrypted value to be non-empty. Lookup results are cached under a key
 * derived from the user name, with a lifetime taken from the cache settings, and exceptions in the
 * lookup or domain check become unknown-exception failures.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using ObvaTec.Errors;
using System.DirectoryServices.Protocols;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.Services.Authentication;

/// <summary>
/// LDAP service for fetching LDAP user details.
/// </summary>
public class LdapService : ILdapService
{
	private readonly ILogger<LdapService> _logger;
	private readonly IBackend _backend;
	/// <summary>
	/// Holds lookup results, each stored under a key built from a hash of the user name.
	/// </summary>
	private readonly IMemoryCache _cache;
	/// <summary>
	/// Supplies ExpirationInMinutes, which sets how long each cached lookup lives.
	/// </summary>
	private readonly CacheSettings _cacheSettings;
	/// <summary>
	/// Its Server value is the LDAP host, and a null Server makes lookups fail and IsConfigured
	/// report false.
	/// </summary>
	private readonly SpLdapSettings _ldapSettings;

	/// <summary>
	/// Enumeration defining all LDAP service errors.
	/// </summary>
	public enum LdapServiceErrors
	{
		/// <summary>
		/// The LDAP server URL is empty or not configured.
		/// </summary>
		EmptyServerUrl,

		/// <summary>
		/// The SP Domain is empty or not configured.
		/// </summary>
		EmptySpDomainName,

		/// <summary>
		/// System is missing required configuration
		/// </summary>
		BadConfiguration,

		/// <summary>
		/// An error occurred while connecting to the LDAP server.
		/// </summary>
		ConnectionError,

		/// <summary>
		/// The specified user was not found in the LDAP server.
		/// </summary>
		UserNotFound,

		/// <summary>
		/// An unknown LDAP exception occurred.
		/// </summary>
		UnkownException,

		/// <summary>
		/// Domain is not allowed based on configuration
		/// </summary>
		InvalidDomain,
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="LdapService"/> class.
	/// </summary>
	/// <param name="logger">The logger.</param>
	/// <param name="backend">The backend configuration.</param>
	/// <param name="cache">The memory cache.</param>
	/// <param name="cacheSettings">The cache settings.</param>
	/// <param name="ldapSettings">The LDAP settings.</param>
	public LdapService(
		ILogger<LdapService> logger,
		IBackend backend,
		IMemoryCache cache,
		CacheSettings cacheSettings,
		SpLdapSettings ldapSettings)
	{
		// Each dependency is checked before it is stored, so a null argument throws
		// ArgumentNullException before any field is kept.
		ArgumentNullException.ThrowIfNull(logger);
		_logger = logger;
		ArgumentNullException.ThrowIfNull(backend);
		_backend = backend;
		ArgumentNullException.ThrowIfNull(cache);
		_cache = cache;
		ArgumentNullException.ThrowIfNull(cacheSettings);
		_cacheSettings = cacheSettings;
		ArgumentNullException.ThrowIfNull(ldapSettings);
		_ldapSettings = ldapSettings;
	}

	/// <summary>
	/// Each static factory pairs one enum value with a message and an optional detail value, and
	/// the lookup and domain check return these inside failed Results.
	/// </summary>
	public static Error EmptyServerUrl() =>
		new Error(
			LdapServiceErrors.EmptyServerUrl,
			"LDAP server URL is empty or not configured.",
			null);

	public static Error EmptySpDomainName() =>
		new Error(
			LdapServiceErrors.EmptySpDomainName,
			"This system has not been configured with an LDAP domain yet.",
			null);

	public static Error BadConfiguration() =>
		new Error(
			LdapServiceErrors.BadConfiguration,
			"System configuration is missing required LDAP data.",
			null);

	public static Error ConnectionError() =>
		new Error(
			LdapServiceErrors.ConnectionError,
			"Failed to connect to the LDAP server. Please check server status and credentials.",
			null);

	/// <summary>
	/// The user name appears both in the message text and as the detail value.
	/// </summary>
	public static Error UserNotFound(string userName) =>
		new Error(
			LdapServiceErrors.UserNotFound,
			$"The user '{userName}' was not found in the LDAP server.",
			userName);

	/// <summary>
	/// Used by both catch blocks, where exceptionType is the runtime type name and message is the
	/// exception's own text.
	/// </summary>
	public static Error UnkownException(string exceptionType, string message) =>
		new Error(
			LdapServiceErrors.UnkownException,
			$"An unknown {exceptionType} occurred while fetching LDAP user details.",
			message);

	public static Error InvalidDomain(string domain) =>
		new Error(
			LdapServiceErrors.InvalidDomain,
			$"The domain '{domain}' is not allowed based on current configuration.",
			domain);

	/// <summary>
	/// Gets the boolean value indicating whether the LDAP service is configured.
	/// </summary>
	public Task<Messaging.Result<bool>> IsConfigured
	{
		get
		{
			// Reports false when the server is unset or the decrypted domain name is null or
			// empty, and the decryption runs again on every read. Both outcomes are successes, so
			// callers must read the bool rather than test for failure.
			if (_ldapSettings.Server is null
				|| string.IsNullOrEmpty(Jalvavel.Single.Helpers.CipherHelper.DecryptString(
					Jalvavel.Single.Constants.BackendUserKeys.BackendSpDomainNameEncrypted,
					Convert.ToBase64String(Jalvavel.Single.Constants.Keys.EncryptedBackendCredentialsKey64))))
			{
				_logger.LogWarning("LDAP service is not configured. Server URL or SP Domain missing.");
				return Task.FromResult(Result.Success<bool>(false));
			}

			return Task.FromResult(Result.Success<bool>(true));
		}
	}

	/// <summary>
	/// Tries to get ldap details for a user.
	/// </summary>
	/// <param name="userName">The username to query.</param>
	/// <param name="cancellationToken">The cancellation token.</param>
	/// <returns>An <see cref="Result{T}"/> for <see cref="LdapDetails"/>.</returns>
	public async Task<Messaging.Result<LdapDetails>> GetLdapDetailsFromSpNetwork(string userName, CancellationToken cancellationToken = default)
	{
		try
		{
			_logger.LogTrace("LDAP Fetch user details for {userName}", userName);

			// Checked before the cache is touched, so a missing server fails without creating a
			// cache entry.
			if (_ldapSettings.Server is null)
			{
				_logger.LogWarning("LDAP server URL is empty.");
				return Result.Failure<LdapDetails>(EmptyServerUrl());
			}

			// Awaiting a canceled task throws, so this path ends in the catch below and returns an
			// unknown-exception failure rather than a canceled task.
			if (cancellationToken.IsCancellationRequested)
			{
				_logger.LogWarning("LDAP fetch operation was cancelled.");
				return await Task.FromCanceled<LdapDetails>(cancellationToken);
			}

			// The key is a SHA-256 digest of the user name, so distinct names get distinct keys.
			// The raw user name never appears in the key.
			var hashKey = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(userName ?? string.Empty)));
			// The prefix keeps these entries distinct from any other keys stored in the injected
			// cache.
			var cacheKey = $"ldaputil_user_{hashKey}";

			// This fast path returns a stored Result without entering the factory, whether that
			// Result is a success or a failure.
			var cachedResult = _cache.Get<Result<LdapDetails>>(cacheKey);
			if (cachedResult != null)
			{
				_logger.LogTrace("LDAP Fetch user details for {userName} returned cached result.", userName);
				return await Task.FromResult(cachedResult);
			}

			// The factory runs only when the key is absent, and whatever Result it returns is
			// stored. Found and not-found outcomes are therefore reused until the entry expires.
			var resultTask = await _cache.GetOrCreateAsync(
				cacheKey ?? "",
				async entry =>
				{
					// Converts minutes to seconds and clamps zero or negative settings to one
					// second. For example, 15 minutes gives 900 seconds, while 0 gives 1.
					long expirationSeconds = _cacheSettings.ExpirationInMinutes * 60;
					if (expirationSeconds <= 0)
					{
						expirationSeconds = 1;
					}

					entry.AbsoluteExpirationRelativeToNow = TimeSpan.FromSeconds(expirationSeconds);
					_logger.LogTrace("Cache entry for LDAP user details will expire in {expirationSeconds} seconds.", expirationSeconds);

					// Negotiate is kept on Windows, and any other platform switches to Basic
					// before the connection is built.
					var authType = AuthType.Negotiate;
					if (!OperatingSystem.IsWindows()) // Linux does not support Negotiate
					{
						authType = AuthType.Basic;
					}

					// The connection is disposed when the factory returns, so each cache miss
					// opens and closes its own connection. Protocol version 3 is set before Bind
					// runs.
					using var ldapConnection = new LdapConnection(
						new LdapDirectoryIdentifier(_ldapSettings.Server)
					)
					{
						AuthType = authType,
						SessionOptions = { ProtocolVersion = 3 }
					};

					// A bind failure throws and reaches the outer catch, which turns it into an
					// unknown-exception failure.
					ldapConnection.Bind();

					// Only these attributes are requested, and each is read back below by the same
					// name.
					var attrToLoad = new List<string>
					{
						"samAccountName",
						"givenName",
						"sn",
						"displayName",
						"mail",
						"company",
						"department",
						"title"
					};

					string baseDn = @"DC=XXX,DC=XXX";
					// The filter selects every person user object below the base DN across the
					// whole subtree. The requested user is picked out afterwards by comparing
					// samAccountName in the loop.
					var searchRequest = new SearchRequest(
						baseDn,
						"(&(objectCategory=Person)(objectClass=User))",
						System.DirectoryServices.Protocols.SearchScope.Subtree,
						attrToLoad?.ToArray()
					);

					// The response is cast with as, so a response of another type becomes null and
					// is reported as a connection failure.
					var searchResponse = ldapConnection.SendRequest(searchRequest, TimeSpan.MaxValue) as SearchResponse;
					if (searchResponse is null)
					{
						_logger.LogWarning("LDAP search response is null from ldap server {server}", _ldapSettings.Server);
						return await Task.FromResult(Result.Failure<LdapDetails>(ConnectionError()));
					}

					// An empty result set is returned as UserNotFound, and because the factory
					// returns it, it is cached just like a success.
					if (searchResponse?.Entries is null || searchResponse.Entries.Count == 0)
					{
						_logger.LogWarning("LDAP search response contains no entries for user {userName}.", userName);
						return await Task.FromResult(Result.Failure<LdapDetails>(UserNotFound(userName)));
					}

					if (cancellationToken.IsCancellationRequested)
					{
						_logger.LogWarning("LDAP fetch operation was cancelled.");
						return await Task.FromCanceled<LdapDetails>(cancellationToken);
					}

					// Returns the first entry whose first samAccountName value equals userName
					// under ordinal, case-sensitive string equality. For example, an entry holding
					// "JDoe" does not match a request for "jdoe".
					foreach (SearchResultEntry resultEntry in searchResponse.Entries)
					{
						if (resultEntry.Attributes.Contains("samAccountName") && resultEntry.Attributes["samAccountName"].Count > 0)
						{
							if (resultEntry.Attributes["samAccountName"][0] is string name && name == userName)
							{
								// For each optional attribute, a null attribute or a non-string
								// first value yields an empty string instead of null.
								return await Task.FromResult(Result.Success<LdapDetails>(new LdapDetails
								{
									UserName = resultEntry.Attributes["samAccountName"][0] as string ?? string.Empty,
									FirstName = resultEntry.Attributes["givenName"]?[0] as string ?? string.Empty,
									LastName = resultEntry.Attributes["sn"]?[0] as string ?? string.Empty,
									FullName = resultEntry.Attributes["displayName"]?[0] as string ?? string.Empty,
									Email = resultEntry.Attributes["mail"]?[0] as string ?? string.Empty,
									Company = resultEntry.Attributes["company"]?[0] as string ?? string.Empty,
									Department = resultEntry.Attributes["department"]?[0] as string ?? string.Empty,
									Title = resultEntry.Attributes["title"]?[0] as string ?? string.Empty,
								}));
							}
						}
					}

					// Not found
					_logger.LogWarning("LDAP search response contains no entries for user {userName}.", userName);
					// Reached when entries came back but none matched the name, and this failure
					// is cached like the others.
					return await Task.FromResult(Result.Failure<LdapDetails>(UserNotFound(userName)));
				});

			// The cache call returns a nullable value, and a null here is mapped to UserNotFound.
			if (resultTask is null)
			{
				_logger.LogWarning("Failed to fetch LDAP details for user {UserName}", userName);
				return await Task.FromResult(Result.Failure<LdapDetails>(UserNotFound(userName)));
			}

			// A failure is rewrapped with the same Error, so callers still see the original
			// reason, such as UserNotFound or ConnectionError.
			if (resultTask.IsFailure)
			{
				_logger.LogWarning("LDAP fetch failed for user {UserName}", userName);
				return await Task.FromResult(Result.Failure<LdapDetails>(resultTask.Error));
			}
			else
			{
				_logger.LogTrace("LDAP Fetch user details for {userName} returned result.", userName);
				// Each field is logged separately at trace level, and only when the lookup
				// succeeded.
				if (resultTask.Value is not null)
				{
					_logger.LogTrace("LDAP details: UserName: {UserName}", resultTask.Value.UserName);
					_logger.LogTrace("LDAP details: FullName: {FullName}", resultTask.Value.FullName);
					_logger.LogTrace("LDAP details: FirstName: {givenName}", resultTask.Value.FirstName);
					_logger.LogTrace("LDAP details: LastName: {sn}", resultTask.Value.LastName);
					_logger.LogTrace("LDAP details: Nail: {mail}", resultTask.Value.Email);
					_logger.LogTrace("LDAP details: Company: {company}", resultTask.Value.Company);
					_logger.LogTrace("LDAP details: Department: {department}", resultTask.Value.Department);
					_logger.LogTrace("LDAP details: Title: {title}", resultTask.Value.Title);
				}

				return await Task.FromResult(resultTask);
			}
		}
		catch (Exception ex)
		{
			// Any exception, including the one thrown by awaiting a canceled task, becomes an
			// UnkownException failure carrying the exception's type name and message.
			_logger.LogError(ex, "LDAP fetch failed for user {UserName}", userName);
			return await Task.FromResult(Result.Failure<LdapDetails>(UnkownException(ex.GetType().ToString(), ex.Message)));
		}
	}

	/// <summary>
	/// Get the boolean value indicating whether the user is in an allowed domain.
	/// </summary>
	/// <param name="cancellationToken">The cancellation token.</param>
	/// <returns>An <see cref="Result{T}"/> for <see cref="bool"/>.</returns>
	public async Task<Messaging.Result<bool>> IsCurrentUserInSpDomain(CancellationToken cancellationToken = default)
	{
		try
		{
			_logger.LogTrace("Checking if domain is allowed");
			// With SP identification switched off in the backend arguments, the check answers
			// false as a success without reading the domain, through the implicit conversion to
			// Result.
			if (!_backend.Args.UseSpIdentification)
			{
				return false;
			}

			// The comparison uses the domain the process runs under, not the domain part of the
			// Windows account name.
			var domainName = Environment.UserDomainName;

			var configuredDomain = Jalvavel.Single.Helpers.CipherHelper.DecryptString(
				Jalvavel.Single.Constants.BackendUserKeys.BackendSpDomainNameEncrypted,
				Convert.ToBase64String(Jalvavel.Single.Constants.Keys.EncryptedBackendCredentialsKey64));
			// A missing configured domain is a failure here, unlike IsConfigured, which reports
			// the same condition as a successful false.
			if (string.IsNullOrEmpty(configuredDomain))
			{
				_logger.LogWarning("Backend has not been configured with an LDAP domain.");
				return await Task.FromResult(Result.Failure<bool>(EmptySpDomainName()));
			}

			// WindowsIdentity.GetCurrent is only supported on Windows, so on other platforms it
			// throws and the catch below returns an unknown-exception failure. The identity is
			// disposed when the method exits.
			using var currentUser = WindowsIdentity.GetCurrent();
			if (currentUser is not null)
			{
				_logger.LogTrace("Current user from Windows is {UserName}", currentUser.Name);

				_ = currentUser.Name.Split('\\')[0];
				_logger.LogTrace(
					"Current user calling backend is {userDomain}\\{UserName}",
					domainName,
					Environment.UserName);

				// Ordinal comparison is case-sensitive, so "CORP" and "corp" do not match and the
				// method falls through to false.
				if (string.Equals(domainName, configuredDomain, StringComparison.Ordinal))
				{
					return true;
				}
			}

			_logger.LogTrace("Current user is not from an allowed domain");
			return false;
		}
		catch (Exception ex)
		{
			// Exceptions from decryption or from reading the identity end here as failures, not as
			// a false answer.
			_logger.LogError(ex, "Getting user from current Windows identification");
			return await Task.FromResult(Result.Failure<bool>(UnkownException(ex.GetType().ToString(), ex.Message)));
		}
	}
}

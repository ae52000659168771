/*
 * Fetches reference data, configuration parameters and documents from the backend web API through
 * BaseInfosApiClient, ConfigurationApiClient and DocumentApiClient. Each call builds a new API
 * client on the HttpClient of that call, either by calling LogIn and then GetHttpClient inside a
 * using block, or by passing a lambda to the inherited Get helper. Errors follow three patterns:
 * some methods log any exception, some swallow only an ApiException with status 404 and rethrow
 * the rest, and GetParameters catches nothing. Most list getters then replace a null result with
 * an empty list. IsContractManagement chains reflection on GeneralParam with GetParameters to read
 * one boolean setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums.Base;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Processes.Base.BackendApi
{
	/// <summary>
	/// The class declares no fields, so no state is kept between calls here; login, client creation
	/// and the Get helper come from BackendApiCaller.
	/// </summary>
	internal class BackendApiCallerBaseInfo : BackendApiCaller, IBackendApiCallerBaseInfo
	{
		/// <summary>
		/// The context and contributor role are handed straight to the base caller; the role
		/// defaults to Employee.
		/// </summary>
		public BackendApiCallerBaseInfo(IContext context, ContributorRole contributorRole = ContributorRole.Employee) : base(context, contributorRole)
		{
		}

		/// <summary>
		/// Returns null when LogIn fails, because the null-to-empty fallback sits inside the login
		/// branch; otherwise it returns a list, empty when the call fails.
		/// </summary>
		public List<ICompanyDto> GetCompaniesList(int userId)
		{
			List<ICompanyDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						// If GetCompanies returns null, ToList throws ArgumentNullException; the
						// catch logs it and the finally then yields an empty list.
						result = ((IEnumerable<ICompanyDto>)new BaseInfosApiClient(httpClient).GetCompanies(userId)).ToList();
					}
					catch (Exception e)
					{
						Log.WriteLog(e);
					}
					finally
					{
						// The finally runs after the catch, so a thrown exception and a missing
						// response both end as an empty list rather than null.
						if (result == null)
						{
							result = new List<ICompanyDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The expand mode and the company id, -1 by default, are forwarded unchanged to
		/// GetMaterials; the pattern matches GetCompaniesList.
		/// </summary>
		public List<IMaterialDto> GetMaterialsList(MaterialExpandMode materialExpandMode = MaterialExpandMode.None,
		                                           int companyId = -1)
		{
			List<IMaterialDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IMaterialDto>)new BaseInfosApiClient(httpClient).GetMaterials(materialExpandMode, companyId)).ToList();
					}
					catch (Exception e)
					{
						Log.WriteLog(e);
					}
					finally
					{
						if (result == null)
						{
							result = new List<IMaterialDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Follows the same log-and-empty-list pattern as GetCompaniesList.
		/// </summary>
		public List<IProfileDto> GetProfilesList()
		{
			List<IProfileDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IProfileDto>)new BaseInfosApiClient(httpClient).GetProfiles()).ToList();
					}
					catch (Exception e)
					{
						Log.WriteLog(e);
					}
					finally
					{
						if (result == null)
						{
							result = new List<IProfileDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Follows the same pattern as GetProfilesList, against the default stock unit endpoint.
		/// </summary>
		public List<IProfileDto> GetProfilesOfDefaultStockUnit()
		{
			List<IProfileDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IProfileDto>)new BaseInfosApiClient(httpClient).GetProfilesOfDefaultStockUnit()).ToList();
					}
					catch (Exception e)
					{
						Log.WriteLog(e);
					}
					finally
					{
						if (result == null)
						{
							result = new List<IProfileDto>();
						}
					}
				}
			}

			return result;
		}

		public List<IProfileDto> GetProfilesForUnit(Unite displayUnit)
		{
			List<IProfileDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						// The Unite enum is sent as its underlying int value.
						result = ((IEnumerable<IProfileDto>)new BaseInfosApiClient(httpClient).GetProfilesForUnit((int)displayUnit)).ToList();
					}
					catch (Exception e)
					{
						Log.WriteLog(e);
					}
					finally
					{
						if (result == null)
						{
							result = new List<IProfileDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Follows the same pattern as GetMaterialsList, for treatments.
		/// </summary>
		public List<ITreatmentDto> GetTreatmentsList(TreatmentExpandMode treatmentExpandMode = TreatmentExpandMode.None,
		                                             int companyId = -1)
		{
			List<ITreatmentDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<ITreatmentDto>)new BaseInfosApiClient(httpClient).GetTreatments(treatmentExpandMode, companyId)).ToList();
					}
					catch (Exception e)
					{
						Log.WriteLog(e);
					}
					finally
					{
						if (result == null)
						{
							result = new List<ITreatmentDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Unlike the methods above, only ApiException is caught. A 404 gives an empty list, while
		/// any other status, any other exception type, and a null response (ToList throws
		/// ArgumentNullException) all propagate to the caller.
		/// </summary>
		public List<IContactDto> GetContactsList(int supId)
		{
			List<IContactDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IContactDto>)new BaseInfosApiClient(httpClient).GetContacts(supId)).ToList();
					}
					catch (ApiException ex)
					{
						// Rethrowing with a bare throw keeps the original stack trace; the finally
						// still runs, but its empty list is never returned.
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
					finally
					{
						if (result == null)
						{
							result = new List<IContactDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns true only when GeneralParam.Contract carries a ParamInitAttribute with a
		/// non-blank ParamName and the backend returns a value for it that ToBoolean converts to
		/// true. A missing property, attribute, name or value gives false.
		/// </summary>
		public bool IsContractManagement()
		{
			var property = typeof(GeneralParam).GetProperty(nameof(GeneralParam.Contract), BindingFlags.Instance | BindingFlags.Public);

			if (property != null)
			{
				// Inherited attributes are ignored (false), and only the first ParamInitAttribute
				// found is used.
				var attributes = property.GetCustomAttributes(typeof(ParamInitAttribute), false);
				if (attributes.Length > 0)
				{
					var paramInitAttribute = (ParamInitAttribute)attributes[0];
					if (!string.IsNullOrWhiteSpace(paramInitAttribute.ParamName))
					{
						// The parameter is requested for company id 0.
						var dicParams = GetParameters(0, paramInitAttribute.ParamName);
						if (dicParams != null)
						{
							// When the parameter exists.
							if (dicParams.Count > 0)
							{
								// Only one name is requested, so the first entry is the value for
								// that name.
								var firstParam = dicParams.First();
								return firstParam.Value.ToBoolean();
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Nothing is caught here, so any API failure propagates. The result is an empty dictionary
		/// when LogIn fails or no parameters come back. Because ToDictionary keys on Name,
		/// duplicate names in the response throw ArgumentException, and a null response makes
		/// ToList throw.
		/// </summary>
		public Dictionary<string, object> GetParameters(int cpyId, params string[] parameterNames)
		{
			var parameterValues = new Dictionary<string, object>();
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					var bradavanParams = new ConfigurationApiClient(httpClient).GetParameters(cpyId, parameterNames).ToList();
					if (bradavanParams != null)
					{
						if (bradavanParams.Count > 0)
						{
							parameterValues = bradavanParams.ToDictionary(p => p.Name, p => p.Value);
						}
					}
				}
			}

			return parameterValues;
		}

		/// <summary>
		/// When dicParams is null or empty, obj stays null and ToEnumType receives null plus the
		/// default. When the key is missing, the default itself is converted; for example,
		/// dicParams {"A": 2} with paramName "B" converts defaultValue.
		/// </summary>
		public TEnum GetParameterEnumValue<TEnum>(Dictionary<string, object> dicParams, string paramName, TEnum defaultValue)
			where TEnum : struct, IConvertible
		{
			object obj = null;
			if (dicParams != null)
			{
				if (dicParams.Count > 0)
				{
					if (!dicParams.TryGetValue(paramName, out obj))
					{
						obj = defaultValue;
					}
				}
			}

			return obj.ToEnumType(defaultValue);
		}

		/// <summary>
		/// There is no empty fallback: the result is null when LogIn fails or the server answers
		/// 404, and other ApiException statuses are rethrown.
		/// </summary>
		public IEnumerable<DocumentDto> CreateDocuments(IEnumerable<DocumentDto> documents)
		{
			IEnumerable<DocumentDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = new DocumentApiClient(httpClient).CreateDocuments(documents);
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
				}
			}

			return result;
		}

		public IEnumerable<DocumentDto> GetDocuments(int cpyId, List<DocLinkDto> origins)
		{
			// The inherited Get helper supplies the HttpClient; inside the lambda a 404 leaves the
			// result null.
			return Get(httpClient =>
			           {
				           IEnumerable<DocumentDto> result = null;
				           try
				           {
					           result = new DocumentApiClient(httpClient).GetDocuments(cpyId, origins);
				           }
				           catch (ApiException ex)
				           {
					           if (ex.StatusCode != HttpStatusCode.NotFound)
					           {
						           throw;
					           }
				           }

				           return result;
			           });
		}

		public DocumentDto UploadDocument(int documentId,
		                                  IFileParameter fileToUpload,
		                                  byte[] transactionToken = null)
		{
			DocumentDto result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						var documentApiClient = new DocumentApiClient(httpClient);
						// A null token stays null, and any other token is sent as its Base64 text.
						var base64TransacToken = ((transactionToken != null) ? Convert.ToBase64String(transactionToken) : null);
						// The as cast turns any IFileParameter that is not a FileParameter into
						// null before it is sent.
						result = documentApiClient.UploadDocument(documentId, base64TransacToken, fileToUpload as FileParameter);
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns targetFilePath once the response stream has been written to that path. Returns
		/// null when LogIn fails, when the response or its stream is null, or on 404; other
		/// ApiException statuses are rethrown.
		/// </summary>
		public string DownloadDocument(int documentId, string targetFilePath)
		{
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						var fileResponse = new DocumentApiClient(httpClient).DownloadDocument(documentId);
						if ((fileResponse?.Stream) != null)
						{
							Log.WriteLog(LogEventType.Information, $"Creation d'un fichier à partir du flux. fichier à créer ='{targetFilePath}'");
							// FileMode.Create overwrites an existing file at the path, or creates
							// a new one.
							using (var fileStream = new FileStream(targetFilePath, FileMode.Create, FileAccess.Write))
							{
								var buffer = new byte[16384];
								int readBytesCount;
								// Read returns 0 at the end of the stream, which ends the loop;
								// each write copies only readBytesCount bytes, so a final partial
								// chunk of, say, 5000 bytes is written as 5000 bytes, not 16384.
								while ((readBytesCount = fileResponse.Stream.Read(buffer, 0, buffer.Length)) > 0)
								{
									fileStream.Write(buffer, 0, readBytesCount);
								}

								// Flush(true) also flushes the operating system buffers to disk
								// before the path is returned.
								fileStream.Flush(true);
							}

							return targetFilePath;
						}
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
				}
			}

			return null;
		}

		public int DeleteDocument(List<DeleteDocumentInfoDto> deleteDocumentInfos)
		{
			// Returns the int from DeleteDocuments, or 0 when the server answers 404.
			return Get(httpClient =>
			           {
				           var result = 0;
				           try
				           {
					           result = new DocumentApiClient(httpClient).DeleteDocuments(deleteDocumentInfos);
				           }
				           catch (ApiException ex)
				           {
					           if (ex.StatusCode != HttpStatusCode.NotFound)
					           {
						           throw;
					           }
				           }

				           return result;
			           });
		}

		/// <summary>
		/// Follows the same pattern as GetContactsList: 404 gives an empty list, other ApiException
		/// statuses propagate, and LogIn failure gives null.
		/// </summary>
		public List<IStorageDto> GetStoragesList(int cpyId)
		{
			List<IStorageDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IStorageDto>)new BaseInfosApiClient(httpClient).GetStorages(cpyId)).ToList();
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
					finally
					{
						if (result == null)
						{
							result = new List<IStorageDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Same 404 pattern, for the locations of storage strId in company cpyId.
		/// </summary>
		public List<ILocationDto> GetLocationsList(int cpyId, int strId)
		{
			List<ILocationDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<ILocationDto>)new BaseInfosApiClient(httpClient).GetLocations(cpyId, strId)).ToList();
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
					finally
					{
						if (result == null)
						{
							result = new List<ILocationDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Same 404 pattern; the default location still comes back as a list.
		/// </summary>
		public List<ILocationDto> GetDefaultLocationForCompany(int cpyId)
		{
			List<ILocationDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<ILocationDto>)new BaseInfosApiClient(httpClient).GetDefaultLocationForCompany(cpyId)).ToList();
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
					finally
					{
						if (result == null)
						{
							result = new List<ILocationDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Same 404 pattern, for active units.
		/// </summary>
		public List<IUnitDto> GetActiveUnitsList()
		{
			List<IUnitDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IUnitDto>)new BaseInfosApiClient(httpClient).GetActiveUnits()).ToList();
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
					finally
					{
						if (result == null)
						{
							result = new List<IUnitDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Same 404 pattern, for users.
		/// </summary>
		public List<IUserDto> GetUsers()
		{
			List<IUserDto> result = null;
			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						result = ((IEnumerable<IUserDto>)new BaseInfosApiClient(httpClient).GetUsers()).ToList();
					}
					catch (ApiException ex)
					{
						if (ex.StatusCode != HttpStatusCode.NotFound)
						{
							throw;
						}
					}
					finally
					{
						if (result == null)
						{
							result = new List<IUserDto>();
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Fetches the <see cref="EnumValueDto"/> with the given hash of enum ids from web api
		/// </summary>
		public List<IEnumValueDto> GetEnumValuesByEnumIds(HashSet<int> enumIds)
		{
			// Has no empty fallback: a null response gives null through the ?. operator, and any
			// exception is logged and also gives null.
			return Get(httpClient =>
			           {
				           List<IEnumValueDto> result = null;
				           var client = new BaseInfosApiClient(httpClient);
				           try
				           {
					           result = client.GetEnumValuesByEnumIds(enumIds)?.ToList<IEnumValueDto>();
				           }
				           catch (Exception e)
				           {
					           Log.WriteLog(e);
				           }

				           return result;
			           });
		}

		/// <summary>
		/// Fetch the <see cref="ProductDto"/> from web api depends on the given expand mode parameter
		/// </summary>
		public List<IProductDto> GetProductList(ProductExpandMode productExpandMode)
		{
			// Same pattern as GetEnumValuesByEnumIds: a null response or a logged exception gives
			// null.
			return Get(httpClient =>
			           {
				           List<IProductDto> result = null;
				           try
				           {
					           result = new BaseInfosApiClient(httpClient).GetProducts(productExpandMode)?.ToList<IProductDto>();
				           }
				           catch (Exception e)
				           {
					           Log.WriteLog(e);
				           }

				           return result;
			           });
		}

		public List<ICountryDto> GetCountries()
		{
			// Same log-and-null pattern, for countries.
			return Get(httpClient =>
			           {
				           List<ICountryDto> result = null;
				           try
				           {
					           result = new BaseInfosApiClient(httpClient).GetCountries()?.ToList<ICountryDto>();
				           }
				           catch (Exception e)
				           {
					           Log.WriteLog(e);
				           }

				           return result;
			           });
		}

		public IEnumerable<IAddressDto> GetAddresses(int companyId,
		                                             int contractId,
		                                             int projectId,
		                                             int supplierId,
		                                             AddressScope scope)
		{
			// Builds a List but is typed as IEnumerable; as above, any exception is logged and
			// null is returned.
			return Get(httpClient =>
			           {
				           List<IAddressDto> result = null;
				           try
				           {
					           result = new BaseInfosApiClient(httpClient).GetAddresses(companyId, contractId, projectId, supplierId, scope)?.ToList<IAddressDto>();
				           }
				           catch (Exception e)
				           {
					           Log.WriteLog(e);
				           }

				           return result;
			           });
		}
	}
}

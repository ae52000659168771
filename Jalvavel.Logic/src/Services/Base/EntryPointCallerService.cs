/*
 * Keeps connection settings and HTTP callers in registries keyed by small positive integers, and
 * forwards GET and POST calls to the callers. CreateBaseData registers settings.
 * CreateEntryPointCaller builds a WaEntryPointCaller over one registered setting and stores a
 * result-data record under the caller's key. HttpGet and HttpPost look up that key, forward the
 * call, and copy the caller's exception text, status code and response into fields shared by all
 * ids, which the Get methods read. A returned id of 0 signals failure, and a setting can be
 * removed only once no caller references it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Base;
using Dto = ZalneBex.Base;
using ZalneBex.Enums.EntryPointCaller;

namespace Jalvavel.Logic.Services.Base
{
	internal class EntryPointCallerService : ServiceBase, IEntryPointCallerService
	{
		/// <summary>
		/// Shared by every id: set to null at the start of each create or call, then filled from
		/// the catch block or from the caller after the call.
		/// </summary>
		private string lastException;
		private string lastResponse;
		private Dictionary<int, WaBaseData> dctBaseData = new Dictionary<int, WaBaseData>();
		/// <summary>
		/// Uses the same keys as dctLastData, so one id names both a caller and its result record.
		/// </summary>
		private Dictionary<int, WaEntryPointCaller> dctEntryPointCaller = new Dictionary<int, WaEntryPointCaller>();
		private Dictionary<int, EntryPointCallerResultDataDto> dctLastData = new Dictionary<int, EntryPointCallerResultDataDto>();
		/// <summary>
		/// 404 holds before any call and after a call on an unknown id; GetIfLastStatusCodeIsValid
		/// treats only 200 as valid.
		/// </summary>
		private int lastStatusCode = 404;

		public EntryPointCallerService()
		{
		}

		/// <summary>
		/// Returns the lowest positive key not in use, e.g. with keys 1, 2 and 4 taken it returns
		/// 3; any exception while building or adding yields 0, so 0 never names a stored setting.
		/// </summary>
		public int CreateBaseData(string pcName, int pcPort, string urlName, bool useHttps = false, string userName = null, string pwd = null)
		{
			int retVal;
			WaBaseData waBaseData;

			try
			{
				waBaseData = new WaBaseData(pcName, pcPort, urlName, useHttps, userName, pwd);

				retVal = 1;

				while (dctBaseData.ContainsKey(retVal))
				{
					++retVal;
				}

				dctBaseData.Add(retVal, waBaseData);
			}
			catch
			{
				retVal = 0;
			}

			return retVal;
		}

		/// <summary>
		/// An unknown or non-positive baseId returns 0 before the shared fields are touched;
		/// otherwise the exception text and status are reset, so a failed creation can be read
		/// through GetLatestException.
		/// </summary>
		public int CreateEntryPointCaller(int baseId, bool ignoreUriInValidation = false, AuthMethod aMethod = AuthMethod.NONE)
		{
			WaEntryPointCaller waEntryPointCaller;
			int key;
			EntryPointCallerResultDataDto entryPointCallerResultData;
			int retVal;

			if ((baseId <= 0) || !dctBaseData.ContainsKey(baseId))
			{
				return 0;
			}

			this.lastException = null;
			this.lastStatusCode = 404;
			retVal = 0;

			try
			{
				WaBaseData waBaseData = dctBaseData[baseId];

				waEntryPointCaller = new WaEntryPointCaller(waBaseData, ignoreUriInValidation, aMethod)
				{
					BaseDataId = baseId
				};

				// Keys are chosen as in CreateBaseData, and the same key is used for dctLastData
				// so DisposeEntryPointCaller can remove both entries together.
				key = 1;

				while (dctEntryPointCaller.ContainsKey(key))
				{
					++key;
				}

				dctEntryPointCaller.Add(key, waEntryPointCaller);

				// Snapshot of the settings at creation time; HttpGet and HttpPost later update its
				// call fields in place.
				entryPointCallerResultData = new EntryPointCallerResultDataDto()
				{
					IgnoreUriInValidation = ignoreUriInValidation,
					UseHttps = waBaseData.UseHttps,
					AuthMethod = aMethod,
					PcName = waBaseData.PcName,
					PcPort = waBaseData.PcPort,
					UrlName = waBaseData.UrlName,
					UserName = waBaseData.UserName, 
					Pwd = waBaseData.Password
				};

				this.dctLastData.Add(key, entryPointCallerResultData);

				retVal = key;
			}
			catch (Exception ex)
			{
				this.lastException = ex.Message;
			}

			return retVal;
		}

		/// <summary>
		/// First throws when no caller has this BaseDataId, so the setting is removed only then;
		/// while any caller still uses it, the call does nothing.
		/// </summary>
		public void DisposeBaseData(int baseId)
		{
			try
			{
				this.dctEntryPointCaller.First(data => data.Value.BaseDataId == baseId);
			}
			catch
			{
				this.dctBaseData.Remove(baseId);
			}
		}

		public void DisposeEntryPointCaller(int entryPointId)
		{
			if (!this.dctEntryPointCaller.ContainsKey(entryPointId))
			{
				return;
			}

			try
			{
				// Dispose runs before removal, so if it throws, both entries stay registered and
				// the exception is swallowed.
				this.dctEntryPointCaller[entryPointId].Dispose();
				this.dctEntryPointCaller.Remove(entryPointId);
				this.dctLastData.Remove(entryPointId);
			}
			catch
			{
				// Ignorieren
			}
		}

		public string HttpGet(int entryPointId, string strAdditionalParameter = null)
		{
			string result;
			WaEntryPointCaller waEntryPointCaller;

			this.lastException = null;
			result = null;

			// Response and status are cleared first, so a call on an unknown id leaves null and
			// 404 instead of an earlier call's results.
			this.lastResponse = null;
			this.lastStatusCode = 404;

			if (this.dctEntryPointCaller.ContainsKey(entryPointId))
			{
				waEntryPointCaller = this.dctEntryPointCaller[entryPointId];

				result = waEntryPointCaller.HttpGet(strAdditionalParameter);

				this.lastException = waEntryPointCaller.LastException;
				this.lastStatusCode = waEntryPointCaller.LastStatusCode;
				this.lastResponse = result;

				// For a GET the stored body is cleared and its media type reset to XmlText.
				if (this.dctLastData.ContainsKey(entryPointId))
				{
					EntryPointCallerResultDataDto eccResultData = this.dctLastData[entryPointId];

					eccResultData.CallType = CallType.Http_Get_Call;
					eccResultData.AdditionalParameter = strAdditionalParameter;
					eccResultData.FromBodyParameter.RawData = null;
					eccResultData.FromBodyParameter.MediaType = MediaType.XmlText;
				}
			}
			else
			{
				this.lastException = "Aufruf nicht möglich: Versuch einer Kommunikation ohne gültige Zugangsdaten";
			}

			return result;
		}

		public string HttpPost(int entryPointId, string strAdditionalParameter = null, string strBody = null, MediaType mediaType = MediaType.PlainText)
		{
			string result;
			WaEntryPointCaller waEntryPointCaller;
			string typeInfoMimeNPP;

			this.lastException = null;
			result = null;

			this.lastResponse = null;
			this.lastStatusCode = 404;

			if (this.dctEntryPointCaller.ContainsKey(entryPointId))
			{
				waEntryPointCaller = this.dctEntryPointCaller[entryPointId];

				// Maps the enum to a MIME type; any other value passes null as the type.
				switch (mediaType)
				{
					case MediaType.PlainText:

						typeInfoMimeNPP = "text/plain";

						break;

					case MediaType.HtmlText:

						typeInfoMimeNPP = "text/html";

						break;

					case MediaType.XmlText:

						typeInfoMimeNPP = "text/xml";

						break;

					default:

						typeInfoMimeNPP = null;

						break;
				}

				result = waEntryPointCaller.HttpPost(strAdditionalParameter, strBody, typeInfoMimeNPP);

				if (this.dctLastData.ContainsKey(entryPointId))
				{
					EntryPointCallerResultDataDto eccResultData = this.dctLastData[entryPointId];

					eccResultData.CallType = CallType.Http_Post_Call;
					eccResultData.AdditionalParameter = strAdditionalParameter;
					eccResultData.FromBodyParameter.SetCData(strBody, mediaType);
				}

				this.lastException = waEntryPointCaller.LastException;
				this.lastStatusCode = waEntryPointCaller.LastStatusCode;
				this.lastResponse = result;
			}
			else
			{
				this.lastException = "Aufruf nicht möglich: Versuch einer Kommunikation ohne gültige Zugangsdaten";
			}

			return result;
		}

		public string GetLatestException()
		{
			return this.lastException;
		}

		public int GetLastStatusCode()
		{
			return this.lastStatusCode;
		}

		public string GetLastResponse()
		{
			return this.lastResponse;
		}

		/// <summary>
		/// Returns 1 only for status 200, otherwise 0, including for the 404 default.
		/// </summary>
		public short GetIfLastStatusCodeIsValid()
		{
			return (this.lastStatusCode == 200) ? (short)1 : (short)0;
		}

		/// <summary>
		/// For an unknown id a fresh empty object is returned and not stored, so changes to it are
		/// lost.
		/// </summary>
		public EntryPointCallerResultDataDto GetEntryPointCallerResultData(int entryPointId)
		{
			if (this.dctLastData.ContainsKey(entryPointId))
			{
				return this.dctLastData[entryPointId];
			}

			return new EntryPointCallerResultDataDto();
		}
	}
}

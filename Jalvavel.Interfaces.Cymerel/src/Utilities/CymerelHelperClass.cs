/*
 * Static helpers that build an item code from a profile, a material and a length, look up
 * material, project and profile data by filtering data tables, post feedback data over HTTP with a
 * bearer token, and save or load feedback exports as files. The lookups swallow exceptions and
 * return a fallback instead: "Unkown", an empty string or false. Callers get those values rather
 * than an error when no row matches.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using Jalvavel.Interfaces.Cymerel.ExportData;
using Jalvavel.Interfaces.Cymerel.Properties;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Cymerel.Utilities
{
	// 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
	using Resources = Jalvavel.Interfaces.Cymerel.Properties.Resources;

	public static class CymerelHelperClass
	{
		/// <summary>
		/// Joins the trimmed profile and material codes and "T", then adds a length class unless
		/// isPart is set. A non-round profile gets "N" below 5000, "H" from 5000 to 10000
		/// inclusive, and nothing above that. A round profile gets "F" below 3000 and "G"
		/// otherwise. For example, "A1", "M2" and 6000 on a non-round profile give "A1M2TH". Both
		/// strings must be non-null because they are trimmed.
		/// </summary>
		public static string ComputeInfinityCode(string strPrf, string strMatCod, double len, bool isRoundPrf, bool isPart = false)
		{
			string text = strPrf.Trim() + strMatCod.Trim() + "T";
			if (!isPart)
			{
				if (!isRoundPrf)
				{
					if (len < 5000.0)
					{
						text += "N";
					}
					else if (len >= 5000.0 && len <= 10000.0)
					{
						text += "H";
					}
					else
					{
						text += "";
					}
				}
				else if (len < 3000.0)
				{
					text += "F";
				}
				else
				{
					text += "G";
				}
			}
			return text;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted DataTable.Select literal,
		/// for example O'Neil becomes O''Neil; null stays null.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value?.Replace("'", "''");
		}

		public static string GetMaterialCode(string strMat, Material_Table matTable)
		{
			string result = "";
			try
			{
				// When no row matches, First throws, and the catch returns "Unkown". A matched row
				// yields MAT_COD, or MAT_NAM when the code is DBNull.
				Material_Row material_Row = matTable.Select($"MAT_NAM = '{EscapeFilterValue(strMat)}'")?.First();
				result = ((material_Row == null) ? "Unkown" : ((material_Row.MAT_COD != DBNull.Value) ? material_Row.MAT_COD.ToString() : material_Row.MAT_NAM.ToString()));
				return result;
			}
			catch
			{
				result = "Unkown";
				return result;
			}
		}

		public static string GetProjectCode(string strPrj, DataTable prjTable)
		{
			string text = "";
			try
			{
				// When no row matches, First throws and the catch returns the empty text. A null
				// or blank CO25_COD also ends up as an empty string.
				DataRow dataRow = prjTable.Select($"prj_num = '{EscapeFilterValue(strPrj)}'")?.First();
				if (dataRow != null)
				{
					text = (dataRow["CO25_COD"]).ToTrimNullable();
					if (text == null)
					{
						text = "";
					}
				}
				return text;
			}
			catch
			{
				return text;
			}
		}

		public static bool IsRoundPrf(string strPrf, Profile_Table profTable)
		{
			bool result = false;
			try
			{
				// The LIKE pattern matches any PRFA_LIB that ends with strPrf. Only the first
				// match's PRF_CAT is checked, and "T" marks the profile as round.
				Profile_Row profile_Row = profTable.Select($"PRFA_LIB like '%{EscapeFilterValue(strPrf)}'")?.First();
				if (profile_Row != null && profile_Row.PRF_CAT.ToString() == "T")
				{
					result = true;
				}
				return result;
			}
			catch
			{
				return result;
			}
		}

		/// <summary>
		/// The account name passed to the token request changes only when testEnv is true.
		/// </summary>
		public static string GetBearerCode(bool testEnv = false)
		{
			string text = "Jalvavel";
			if (testEnv)
			{
				text = "sp";
			}
			return WaBaseDataHelper.GetBearerToken(text, "<API_CREDENTIAL>", "<API_CREDENTIAL>", WaEntryPointCaller.CallType.GetnRunCall, WaEntryPointCaller.BearerParseMethod.Microsoft_Cwa5_9);
		}

		/// <summary>
		/// A null URL fails at once with a not-found message. Status 200 succeeds with the sent
		/// message. Any other 2xx status succeeds and also returns the response body in
		/// strAdditionalMessage. Everything else fails with the exception text, or with the status
		/// code when there is none. strErrorMessage is filled on success too.
		/// </summary>
		public static bool SendFeedbackData(string urlName, string xData, out string strAdditionalMessage, out string strErrorMessage)
		{
			strAdditionalMessage = string.Empty;
			strErrorMessage = null;
			string strEncoded = null;
			string strUrl = WaBaseDataHelper.CheckIfNeedUrlEncoder(urlName, out strEncoded);
			if (strUrl == null)
			{
				strErrorMessage = Resources.FeedbackUrlNotFoundMessage;
				return false;
			}
			// The bearer token travels in UserName, and the using block disposes the caller after
			// every return path.
			using (WaEntryPointCaller waEntryPointCaller = new WaEntryPointCaller(new WaBaseData("", 0, strUrl, false, null, null)
			{
				UserName = GetBearerCode()
			}, false, WaEntryPointCaller.AuthMethod.Bearer))
			{
				string text = null;
				if (string.IsNullOrEmpty(strEncoded))
				{
					text = waEntryPointCaller.HttpPost(null, xData, Resources.FeedbackContentType);
				}
				else
				{
					text = waEntryPointCaller.HttpPostURLEncoded(strEncoded, xData, null);
				}
				if (waEntryPointCaller.LastStatusCode == 200)
				{
					strErrorMessage = Resources.FeedbackSentMessage;
					return true;
				}
				if (waEntryPointCaller.LastStatusCode > 200 && waEntryPointCaller.LastStatusCode < 300)
				{
					strErrorMessage = Resources.FeedbackSentWithResponseMessage;
					strAdditionalMessage = text;
					return true;
				}
				if (string.IsNullOrEmpty(waEntryPointCaller.LastException))
				{
					strErrorMessage = Resources.FeedbackStatusCodeMessage + waEntryPointCaller.LastStatusCode;
				}
				else
				{
					strErrorMessage = waEntryPointCaller.LastException;
				}
				return false;
			}
		}

		public static void SaveFeedbackJson(string exportFolder, FdbExportData fdbExport, string strAddMessage = null)
		{
			string contents = JsonConvert.SerializeObject(fdbExport, Newtonsoft.Json.Formatting.Indented);
			// TimeStamp is the only part of the name, so two exports with the same stamp overwrite
			// each other. A failure writing the data file reaches the caller; text file write
			// errors are swallowed silently.
			string path = Path.Combine(exportFolder, "FeedbackData_" + fdbExport.TimeStamp + ".cymerel");
			File.WriteAllText(path, contents);
			if (!string.IsNullOrEmpty(strAddMessage))
			{
				path = Path.Combine(exportFolder, "FeedbackData_" + fdbExport.TimeStamp + ".txt");
				try
				{
					// Each "</br>" in the message becomes a CRLF in the text file.
					File.WriteAllText(path, strAddMessage.Replace("</br>", "\r\n"));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Shows an error box and returns null for an empty or missing path, or when reading or
		/// deserializing fails, so callers must check for null.
		/// </summary>
		public static FdbExportData LoadFeedbackJson(string filePath)
		{
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
			{
				MessageBox.Show("Fichier incorrecte, impossible d'ouvrir le fichier", "SP CYMEREL : Envoi vers INFINITY", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}
			try
			{
				return JsonConvert.DeserializeObject<FdbExportData>(File.ReadAllText(filePath));
			}
			catch
			{
				MessageBox.Show("Impossible de lire le fichier d'export.", "SP CYMEREL : Envoi vers INFINITY", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}
		}
	}
}

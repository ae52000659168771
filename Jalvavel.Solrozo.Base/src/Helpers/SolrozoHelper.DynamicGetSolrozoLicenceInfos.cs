/*
 * Loads the licence assembly from the bin folder at run time and reads its licence data by
 * reflection into a SolrozoLicenceInfosList. The handler is first given the exe family, version
 * and licence directory, then asked to update its licence infos, and any errors it reports end the
 * call early. Each licence entry then fills the result's header fields, and each of its subentries
 * becomes one added item.
 */
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// This namespace contains all SOLROZO helper classes.
/// </summary>
namespace Jalvavel.Solrozo.Base.Helpers
{
	/// <summary>
	/// This static class contains some helper methods.
	/// </summary>
	public static partial class SolrozoHelper
	{
		public static SolrozoLicenceInfosList DynamicGetSolrozoLicenceInfos(string binPath, string licenseDirectory, string solrozoExeFamily, string solrozoVersion)
		{
			var res = new SolrozoLicenceInfosList();
			var pathDllSolrozoLicence = string.Empty;
			pathDllSolrozoLicence = Path.Combine(binPath, "Jalvavel.Solrozo.Licence.dll");
			// A missing assembly is the only early exit here that sets Succeed to false; the
			// type-not-found and handler-error exits leave it as it was.
			if (!File.Exists(pathDllSolrozoLicence))
			{
				res.Succeed = false;
				res.ErrorList.Add("Jalvavel.Solrozo.Licence.dll introuvable, fichier manquant : " + pathDllSolrozoLicence);
				return res;
			}

			var dllSolrozoLicence = Assembly.LoadFrom(pathDllSolrozoLicence);
			var type = dllSolrozoLicence.GetType("Jalvavel.Solrozo.Licence.SolrozoLicenceHandler");
			if (type == null)
			{
				res.ErrorList.Add("Type non trouvé SolrozoLicenceHandler");
				return res;
			}

			var solrozoHandler = Activator.CreateInstance(type);
			var updateMethod = type.GetMethod("UpdateLicenceInfos");
			var setIntegritySecurityMethod = type.GetMethod("SetIntegritySecurity");
			setIntegritySecurityMethod.Invoke(solrozoHandler, new object[] { solrozoExeFamily, solrozoVersion, licenseDirectory, false });
			// The errors are read back from the third slot after the call, which works because
			// reflection writes by-ref arguments back into this array.
			var parameters = new object[] { true, -1, null };
			updateMethod.Invoke(solrozoHandler, parameters);

			var errors = parameters[2] as IList<string>;
			if (errors != null && errors.Count > 0)
			{
				foreach (var error in errors)
					res.ErrorList.Add(error);
				return res;
			}

			var alI = type.GetProperty("SolrozoLicenceInfos").GetValue(solrozoHandler);
			if (alI.GetType().GetProperty("LicenceInfo").GetValue(alI) is IEnumerable li)
			{
				// The header fields are overwritten for each entry, so with several entries they
				// hold the last one's values, while the subentries of every entry accumulate.
				foreach (var l in li)
				{
					var type2 = l.GetType();
					res.DongleId = type2.GetProperty("LockKey")?.GetValue(l)?.ToString();
					res.Range = type2.GetProperty("Range")?.GetValue(l)?.ToString();
					res.LicenceStatus = type2.GetProperty("LicenceStatus")?.GetValue(l)?.ToString();
					res.Reseller = type2.GetProperty("ResellerName")?.GetValue(l)?.ToString();
					res.Customer = type2.GetProperty("CustomerName")?.GetValue(l)?.ToString();
					res.LicenseType = type2.GetProperty("LicenseType")?.GetValue(l)?.ToString();
					res.RenewalType = type2.GetProperty("RenewalType")?.GetValue(l)?.ToString();
					res.InstallationType = type2.GetProperty("InstallationType")?.GetValue(l)?.ToString();
					res.UsedForPC = type2.GetProperty("UsedForPC")?.GetValue(l)?.ToString();
					res.ExeVersion = dllSolrozoLicence.GetName().Version.ToString();
					if (type2.GetProperty("SolrozoLicenceSubentrys").GetValue(l) is IEnumerable sube)
					{
						// For NOLOCK licences the count is fixed at 1; otherwise Quantity is
						// converted to int, falling back to 1 when the property or its value is
						// missing.
						var ll = type2.GetProperty("LicenseType")?.GetValue(l)?.ToString();
						foreach (var sub in sube)
						{
							var type3 = sub.GetType();
							var ls = new SolrozoLicenceInfos
							{
								ProductName = type3.GetProperty("ProductName")?.GetValue(sub)?.ToString(),
								Family = type3.GetProperty("Family")?.GetValue(sub)?.ToString(),
								Version = type3.GetProperty("Version")?.GetValue(sub)?.ToString(),
								EndDate = type3.GetProperty("ExpirationDate")?.GetValue(sub)?.ToString(),
								NumberOfLicences = ll == "NOLOCK" ? 1 : Convert.ToInt32(type3.GetProperty("Quantity")?.GetValue(sub) ?? 1)
							};
							res.Add(ls);
						}
						// Succeed becomes true once any entry exposes an enumerable subentry
						// collection, even an empty one.
						res.Succeed = true;
					}
				}
			}

			return res;
		}
	}
}

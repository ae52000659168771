/*
 * Refreshes the stored software licence rows from the licence information reported by a protection
 * manager. UpdateSoftwareDataSolrozo first reads the licence infos. It goes on only when that read
 * reports success. It then takes the product names from the enum descriptions, loads their
 * software rows and re-adds them to the given database. Finally it updates, creates or deletes the
 * row for the one product the licence infos name. The enum descriptions and the dictionary keys
 * must stay in step, because each description is used as a key during the update. The method
 * returns the read's success flag, not whether any row changed.
 */
using NormeLin.Base;
using Jalvavel.Solrozo.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ZalneBex.Enums;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Base.Helper
{
    internal static class SoftwareHelperSolrozo
    {
        /// <summary>
        /// Maps each enum description to the product-name prefix matched against licence entries;
        /// every RalbeVelware description needs a key here or the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> lSoftwareDictionary = new Dictionary<string, string>
        {
            { "SolrozoCam", "SolrozoCAM" },
            { "ActCut", "SolrozoCAM Cut" }
        };
        private enum RalbeVelware
        {
            [Description("SolrozoCam")]
            SolrozoCam,
            [Description("ActCut")]
            ActCut
        }
       
        internal static bool UpdateSoftwareDataSolrozo(NormeLin.SP_Database spDatabase)
        {
            bool b = false; ;

            Jalvavel.Solrozo.Base.Model.SolrozoLicenceInfosList solrozoLicenceInfos;
            IProtectionManagerApi iProtectionManagerApi;
            ActcutVersion? actcutVersion = default(ActcutVersion?);

            // The version argument is null here, because default of a nullable enum is null.
            iProtectionManagerApi = ActcutManager.GetProtectionManagerInstance(actcutVersion);
            solrozoLicenceInfos = null;
            if (iProtectionManagerApi != null)
            {
                solrozoLicenceInfos = iProtectionManagerApi.GetSolrozoLicenceInfos();
                if (solrozoLicenceInfos != null)
                {
                    b = solrozoLicenceInfos.Succeed;
                }
            }
            

            // When the protection manager is missing, returns no infos or reports failure, the
            // database is left untouched and false is returned.
            if (b)
            {
                var lSoftwares = GetEnumDescriptions();
                if((lSoftwares != null) && (lSoftwares.Count > 0))
                {
                    var lSoftwareData = NormeLin.Base.Software_Factory.GetBySoftwareNames(lSoftwares);
                    // Removing before adding keeps the collection in the database only once, and
                    // the row edits below then act on the instance already added.
                    if (spDatabase.Contains(lSoftwareData))
                    {
                        spDatabase.Remove(lSoftwareData);
                    }
                    spDatabase.Add(lSoftwareData);
                    foreach (string software in lSoftwares)
                    {
                        // Only the product named by the licence infos is processed; with
                        // ProductName "ActCut", the "SolrozoCam" pass is skipped.
                        if (software.Equals(solrozoLicenceInfos.ProductName, StringComparison.OrdinalIgnoreCase))
                        {
                            // A null Range filters nothing; a non-null Range must contain the name
                            // as a case-insensitive substring.
                            if (solrozoLicenceInfos.Range != null && solrozoLicenceInfos.Range.IndexOf(software, StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                continue;
                            }

                            // Takes the highest Version and breaks ties by earliest EndDate; the
                            // prefix "SolrozoCAM" also matches "SolrozoCAM Cut" entries.
                            var data = solrozoLicenceInfos
                            .Where(info => info.ProductName.StartsWith(lSoftwareDictionary[software], StringComparison.OrdinalIgnoreCase))
                            .OrderByDescending(info => info.Version)
                            .ThenBy(info => info.EndDate)
                            .FirstOrDefault();

                            // An existing row is matched on both product name and dongle id,
                            // ignoring case.
                            var softwareRow = lSoftwareData.FirstOrDefault(row => string.Equals(row.SFT_SOFT_NAM.ToString(), solrozoLicenceInfos.ProductName, StringComparison.OrdinalIgnoreCase) && string.Equals(row.SFT_LICENCE_COD.ToString(), solrozoLicenceInfos.DongleId, StringComparison.OrdinalIgnoreCase));

                            if (softwareRow == null)
                            {
                                if (data != null)
                                {
                                    // The new row stores the enum description spelling, which can
                                    // differ in case from the licence ProductName matched above.
                                    softwareRow = new NormeLin.Base.Software_Row(lSoftwareData.GetDataTable()) { SFT_SOFT_NAM = software, SFT_LICENCE_COD = solrozoLicenceInfos.DongleId };
                                    lSoftwareData.NewRow(softwareRow);
                                }
                            }
                            if (softwareRow != null)
                            {
                                if (data != null)
                                {
                                    softwareRow.SFT_END_DATE = data.EndDate;
                                    softwareRow.SFT_NB_SEATS = data.NumberOfLicences;
                                    softwareRow.SFT_COMPUTER_NAM = solrozoLicenceInfos.UsedForPC;
                                    softwareRow.SFT_EXE_VERSION = solrozoLicenceInfos.ExeVersion;
                                    softwareRow.SFT_INFOS = Newtonsoft.Json.JsonConvert.SerializeObject(solrozoLicenceInfos.Range);
                                }
                                // A row is deleted only when it already existed and no licence
                                // entry matched its prefix, because rows are created only when an
                                // entry exists.
                                if (data == null)
                                {
                                    lSoftwareData.Remove(softwareRow);
                                }
                            }
                        }
                    }
                }
            }
            return b;
        }

        private static List<String> GetEnumDescriptions()
        {
            var list = new List<string>();
            // Values come in declaration order, so SolrozoCam is listed before ActCut.
            foreach (RalbeVelware softwareEnum in Enum.GetValues(typeof(RalbeVelware)))
            {
                var fieldInfo = softwareEnum.GetType().GetField(softwareEnum.ToString());
                var attribute = fieldInfo?.GetCustomAttribute<DescriptionAttribute>();
                var description = attribute?.Description;
                // Members without a description are never returned, so they are never used as
                // dictionary keys.
                if (!string.IsNullOrEmpty(description))
                {
                    list.Add(attribute.Description);
                }
            }
            return list;
        }
        
        
    }
}

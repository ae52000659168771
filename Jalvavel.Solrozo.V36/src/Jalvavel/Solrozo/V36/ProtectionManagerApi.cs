/*
 * Reads version details from the Almainf.exe file in the binary folder resolved for this class's
 * Version and packs them into a licence info list. The list holds one entry carrying the file
 * version, and the list itself records the product version and the machine name. Exceptions raised
 * while reading are caught, and their message is appended to the list's error list.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;
using System.Diagnostics;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.IO;

namespace Jalvavel.Solrozo.V36
{
    class ProtectionManagerApi : ProtectionManagerApiApplication
    {
        public override string ExeName => "Almainf.exe";
        public override ActcutVersion Version => (ActcutVersion)39;

        public override SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            FileVersionInfo fileVersionInfo;
            SolrozoLicenceInfos item;
            SolrozoLicenceInfosList solrozoLicenceInfosList = null;
            string binPath = SolrozoPathHelper.GetBinPath(Version, true);
            // With no binary folder (null or empty path), nothing is read and the method returns
            // null.
            if (!string.IsNullOrEmpty(binPath))
            {
                string path = Path.Combine(binPath, "Almainf.exe");
                try
                {
                    solrozoLicenceInfosList = new SolrozoLicenceInfosList();
                    solrozoLicenceInfosList.ProductName = "Solrozo EditorPro for ";
                    // Succeed is set before the file is read, so a later caught exception leaves
                    // it true and only adds an error message.
                    solrozoLicenceInfosList.Succeed = true;
                    fileVersionInfo = FileVersionInfo.GetVersionInfo(path);

                    item = new SolrozoLicenceInfos
                    {
                        ProductName = "Solrozo EditorPro for ",
                        Version = fileVersionInfo.FileVersion
                    };

                    // ExeVersion takes the product version, while the entry above records the file
                    // version.
                    solrozoLicenceInfosList.ExeVersion = fileVersionInfo.ProductVersion.ToString();
                    solrozoLicenceInfosList.UsedForPC = Environment.MachineName;

                    solrozoLicenceInfosList.Add(item);
                }
                catch (Exception ex)
                {
                    solrozoLicenceInfosList.ErrorList.Add($"oifspechpohefpoidsh {ex.Message}");
                }
            }

            // The result is null without a folder; otherwise it is the list with whatever fields
            // were set before any exception.
            return solrozoLicenceInfosList;
        }
    }
}

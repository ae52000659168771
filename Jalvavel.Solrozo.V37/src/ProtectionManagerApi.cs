/*
 * Reports licence details by reading the version resource of SolrozoLicense.dll in the bin folder
 * resolved from Version. On success the list holds the product version, the machine name and one
 * entry with the file version. On failure it holds an error message.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;
using System.IO;

namespace Jalvavel.Solrozo.V37
{
    partial class ProtectionManagerApi : ProtectionManagerApiApplication
    {
        public override string ExeName { get { return "ProtectionManagerRelease.exe"; } }

        public override ActcutVersion Version => ActcutVersion.Actcut39;

        public override SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            FileVersionInfo infoFile = null;
            SolrozoLicenceInfos info = null;
            SolrozoLicenceInfosList list = null;
            // A null or empty bin path skips everything, so the method returns null rather than a
            // list.
            string exel = SolrozoPathHelper.GetBinPath(this.Version, true);
            if (!string.IsNullOrEmpty(exel))
            {
                string filePath = Path.Combine(exel, "SolrozoLicense.dll");
                try
                {
                    // The list is created before the version read so the catch block can record
                    // onto it; a failure returns it with no entries and Succeed not set here.
                    list = new SolrozoLicenceInfosList();
                    infoFile = FileVersionInfo.GetVersionInfo(filePath);
                    list.ExeVersion = infoFile.ProductVersion.ToString();
                    list.UsedForPC = Environment.MachineName;
                    list.ProductName = PRODUCTFILTER;
                    list.Succeed = true;
                    info = new SolrozoLicenceInfos() { ProductName = PRODUCTFILTER, Version = infoFile.FileVersion };
                    list.Add(info);
                }
                catch (Exception ex)
                {
                    list.ErrorList.Add("Error in Jalvavel.Solrozo.V37.ProtectionManagerApi :" + ex.Message);
                }
            }
            return list;
        }
    }
}

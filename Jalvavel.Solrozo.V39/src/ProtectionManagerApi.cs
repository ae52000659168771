/*
 * Reports licence details for the version 39 protection manager by reading the version resource of
 * a file in that version's bin folder. GetSolrozoLicenceInfos returns null when no bin path is
 * found. Otherwise it returns a list stamped with the machine name. On success the list holds one
 * product entry built from the file's versions; on failure it holds an error message instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V39
{
    internal class ProtectionManagerApi : ProtectionManagerApiApplication
    {
        public override string ExeName => ResourceStrings.Lookup(16302);

        public override ActcutVersion Version => (ActcutVersion)39;

        public override SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            FileVersionInfo fileVersionInfo = null;
            SolrozoLicenceInfos licenceInfos = null;
            SolrozoLicenceInfosList solrozoLicenceInfosList = null;
            string binPath = SolrozoPathHelper.GetBinPath(Version, true);
            // A missing or empty bin path yields a null result instead of a list with an error, so
            // callers must handle both outcomes.
            if (string.IsNullOrEmpty(binPath))
            {
                return solrozoLicenceInfosList;
            }

            string text = Path.Combine(binPath, ResourceStrings.Lookup(16357));
            try
            {
                solrozoLicenceInfosList = new SolrozoLicenceInfosList();
                solrozoLicenceInfosList.UsedForPC = Environment.MachineName;
                // This call throws when the file is missing, for example, and control jumps to the
                // catch block with the list already created.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(text);
                fileVersionInfo = versionInfo;
                licenceInfos = new SolrozoLicenceInfos
                {
                    ProductName = ResourceStrings.Lookup(16381),
                    Version = versionInfo.FileVersion
                };
                // Succeed and the entry are set only after every earlier read works, so any
                // failure before here leaves the list with no entry and Succeed untouched.
                solrozoLicenceInfosList.ExeVersion = fileVersionInfo.ProductVersion.ToString();
                solrozoLicenceInfosList.ProductName = ResourceStrings.Lookup(16381);
                solrozoLicenceInfosList.Succeed = true;
                solrozoLicenceInfosList.Add(licenceInfos);
            }
            catch (Exception ex)
            {
                // The error text is a looked-up prefix followed by the exception message, and the
                // partly filled list is still returned.
                solrozoLicenceInfosList.ErrorList.Add(ResourceStrings.Lookup(16340) + ex.Message);
            }

            return solrozoLicenceInfosList;
        }
    }
}

/*
 * Builds a hard-lock path from the bin directory and a licence file path under the machine-wide
 * application data folder, then returns the licence information that SolrozoHelper reads, labelled
 * with a resource-based product name.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.IO;
namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public class SolrozoCamProtectionManager : SolrozoCamBase, ISolrozoCamProtectionManager
    {
        public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            string hardLockPath = default, licenceFilePath = default;
            string binPath = SolrozoCamBinPath;
            // The suffix is appended by plain concatenation rather than Path.Combine, so any
            // separator must come from the resource string itself.
            hardLockPath = Directory.GetParent(binPath).FullName + StringResources.GetString(36394);
            // Only the name of the folder directly containing the hard-lock path is used, placed
            // between two resource segments.
            licenceFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringResources.GetString(36415), Path.GetFileName(Path.GetDirectoryName(hardLockPath)), StringResources.GetString(36599));
            SolrozoLicenceInfosList licenceInfosList = null;
            try
            {
                licenceInfosList = SolrozoHelper.DynamicGetSolrozoLicenceInfos(binPath, licenceFilePath, StringResources.GetString(36486), StringResources.GetString(36488));
                // ProductName reuses the resource string already passed to the helper.
                licenceInfosList.ProductName = StringResources.GetString(36486);
            }
            catch (Exception ex)
            {
                licenceInfosList.ErrorList.Add(StringResources.GetString(36498) + ex.Message);
            }
            return licenceInfosList;

        }
    }
}

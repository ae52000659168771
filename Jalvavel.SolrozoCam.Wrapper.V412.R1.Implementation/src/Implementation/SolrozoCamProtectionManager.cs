/*
 * Builds SolrozoCam licence information by deriving a shared data folder from the installation's
 * bin path and passing both paths to a helper that reads the licences. The result is stamped with
 * the product name, and any exception from the helper is caught and its message added to the
 * result's error list.
 */
using System;
using Jalvavel.Solrozo.Base.Model;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public class SolrozoCamProtectionManager : SolrozoCamBase, Interface.ISolrozoCamProtectionManager
    {
        #region Methods
        public Jalvavel.Solrozo.Base.Model.SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            string bin_path = this.SolrozoCamBinPath;

            // The trailing backslash makes GetDirectoryName below return this parent folder
            // itself, so GetFileName yields the parent's own name. For example, C:\Solrozo\V2021\bin
            // gives "V2021".
            var bin_path2 = Directory.GetParent(bin_path).FullName + @"\";

            // With that example, the data folder is
            // CommonApplicationData\Solrozo\V2021\W\ManagementCenter.
            var management_file_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Solrozo",
                Path.GetFileName(Path.GetDirectoryName(bin_path2)),
                @"W\ManagementCenter");

            SolrozoLicenceInfosList protection_info = null;
            try
            {
                // The helper receives the bin path itself, the derived data folder, a fixed
                // product key and the base class's ManufacturerName.
                protection_info = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.DynamicGetSolrozoLicenceInfos(bin_path, 
                    management_file_dir, "SolrozoCam", ManufacturerName);
                // ProductName is assigned after the call, replacing any value the helper set.
                protection_info.ProductName = "SolrozoCam";
            }
            catch (Exception ex)
            {
                // The caught exception is not rethrown, so callers find the failure in ErrorList.
                protection_info.ErrorList.Add("Ошибка в вызове DynamicGetSolrozoLicenceInfos: " + ex.Message);
            }

            return protection_info;
        }
        #endregion
    }
}

/*
 * Reads licence information for version 3.10. It finds the install's bin folder, derives the
 * protection-manager DLL and database paths from it, and passes them to a shared dynamic loader.
 * If no bin path is found, the lookup is skipped and null is returned.
 */
using System;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    internal class ProtectionManagerApi : ProtectionManagerApiApplication
    {
        public override string ExeName => "SolrozoProtectionManagerApi.dll";
        public override ActcutVersion Version => ActcutVersion.Actcut310;

        public override SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            SolrozoLicenceInfosList infos = null;

            string binPath = SolrozoPathHelper.GetBinPath(Version, true);
            if (string.IsNullOrEmpty(binPath) == false)
            {
                // The DLL sits one level above the bin folder, e.g. C:\A\V310\Bin gives
                // C:\A\V310\SolrozoProtectionManagerApi.dll.
                string dllPath = Directory.GetParent(binPath).FullName + @"\SolrozoProtectionManagerApi.dll";
                // The database sits under the common application data folder, in a subfolder named
                // after the DLL's directory, e.g. V310 for
                // C:\A\V310\SolrozoProtectionManagerApi.dll.
                string dbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ACTCUT", Path.GetFileName(Path.GetDirectoryName(dllPath)), "ProtectionManager.db");

                try
                {
                    infos = SolrozoHelper.DynamicGetSolrozoLicenceInfos(binPath, dbPath, ResourceLoader.GetSetting(10943), "310CN");

                    // The product name is replaced only after the loader returns successfully.
                    infos.ProductName = "JetCut";
                }
                catch (Exception ex)
                {
                    infos.ErrorList.Add("获取Lic信息出错:" + ex.Message);
                }
            }

            return infos;
        }
    }

}

/*
 * Gathers licence information for the Plasma product by building a licence server config path from
 * the SolrozoCam bin folder and handing both to a helper that returns the licence list.
 */
using System;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public class SolrozoCamProtectionManager : SolrozoCamBase, ISolrozoCamProtectionManager
    {
        #region Licenze SolrozoCam

        public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            string licenceFileName = null;
            string licenceServerConfig = null;

            string binFolder = SolrozoCamBinPath;
            SolrozoLicenceInfosList result;

            #region File di configurazione e di licenza

            // The file name is appended directly to the full path of the bin folder's parent, with
            // no separator added. This path is used only to pick the config folder on the next
            // line.
            licenceFileName = Directory.GetParent(binFolder).FullName + SolrozoLicenceHelper.PlasmaLicenceFileName;

            // Produces CommonApplicationData, then the shared installation folder, then the last
            // segment of the directory holding the licence file path, then the config file name.
            licenceServerConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), SolrozoLicenceHelper.SolrozoCamLicenceServerInstallationSharedFolder, Path.GetFileName(Path.GetDirectoryName(licenceFileName)), SolrozoLicenceHelper.SolrozoCamLicenceServerConfigFileName);

            #endregion

            result = null;

            try
            {
                #region Estrazione informazioni di licenza

                result = SolrozoHelper.DynamicGetSolrozoLicenceInfos(binFolder, licenceServerConfig, SolrozoLicenceHelper.PlasmaProductName, SolrozoLicenceHelper.SolrozoCamLicenceCheckDate);
                // The product name is set on the result after the helper returns, so it holds the
                // Plasma name whatever the helper filled in.
                result.ProductName = SolrozoLicenceHelper.PlasmaProductName;

                #endregion
            }
            catch (Exception ex)
            {
                result.ErrorList.Add("GetSolrozoLicences - " + ex.Message);
            }

            return result;
        }

        #endregion
    }
}

/*
 * Reads licence information for the installed Solrozo product by building the program's bin path
 * and a classes path under the common application data folder, then handing both to
 * SolrozoHelper.DynamicGetSolrozoLicenceInfos with a fixed assembly and type name. The method
 * stamps the returned list with a product name, and records any exception's message in the list's
 * ErrorList instead of letting it propagate.
 */
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public class SolrozoCamProtectionManager : SolrozoCamBase, ISolrozoCamProtectionManager
    {


        /// <summary>
        /// Recupera delle info
        /// </summary>
        public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            var SolrozoBinPath = SolrozoCamBinPath;
            // The AUX_INFO path is never used as a file location; it only serves to recover the
            // installation folder name below.
            var auxInfosPath = System.IO.Directory.GetParent(SolrozoBinPath).FullName + @"\AUX_INFO";
            // Classes path is built from the installation folder name: bin C:\X\Solrozo\Bin gives aux
            // C:\X\Solrozo\AUX_INFO, its directory C:\X\Solrozo, name "Solrozo", so the result is
            // ProgramData\INSTALLPATH\Solrozo\AACLASS\Kernel.
            var classesPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                                                                                     ComponentManager_REG.INSTALLPATH,
                                                                                     System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(auxInfosPath)),
                                                                                     @"AACLASS\Kernel");

            SolrozoLicenceInfosList solrozoLicenceInfos = null;
            try
            {
                // The third argument is the assembly name and the fourth the fully qualified type
                // name inside that assembly.
                solrozoLicenceInfos = SolrozoHelper.DynamicGetSolrozoLicenceInfos(SolrozoBinPath,
                                                                        classesPath,
                                                                        "Sp.Solrozo.Addins.Licensing",
                                                                        "Sp.Solrozo.Addins.Licensing.LicenceManager");
                // ProductName is set after the call, so it replaces whatever value the helper put
                // there.
                solrozoLicenceInfos.ProductName = "Sp.Solrozo.Addins.Licensing";
            }
            catch (System.Exception ex)
            {
                // The exception message is added to ErrorList rather than rethrown, so callers
                // must check ErrorList to detect a failure.
                solrozoLicenceInfos.ErrorList.Add("GetSolrozoLicenceInfos() error: " + ex.Message);
            }
            return solrozoLicenceInfos;
        }

    }
}

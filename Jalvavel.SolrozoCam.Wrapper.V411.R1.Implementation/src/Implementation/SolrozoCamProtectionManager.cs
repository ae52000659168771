/*
 * Finds the licence information for the installed product: it derives a licence file path under
 * the machine-wide application data folder from the binary path and resource strings, passes both
 * paths to a helper that loads the licence list, and stamps the product name on it. Failures are
 * recorded in the list's error collection rather than thrown.
 */
#define CONCERN_SOLIDIDENTIFIER
#define CONCERN_SOLIDNESTER

using System;
using System.IO;

using Jalvavel.SolrozoCam.Wrapper.Interface;

using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public class SolrozoCamProtectionManager : SolrozoCamBase, ISolrozoCamProtectionManager
    {
        #region ISolrozoCamProtectionManager 멤버

        public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            String path = SolrozoCamBinPath;
            DirectoryInfo info = Directory.GetParent(path);

            // The resource text is appended to the parent folder's full name by plain
            // concatenation, so no separator is inserted between them.
            String configPath = info.FullName + this.GetStringByResKey("SwidsFile");
            // Only the last folder of configPath is kept here: for a configPath of C:\A\B\f.xml,
            // GetDirectoryName gives C:\A\B and GetFileName then gives B.
            String productRootPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), this.GetStringByResKey("SolrozoProductInstalPath"), Path.GetFileName(Path.GetDirectoryName(configPath)), this.GetStringByResKey("LicenceFile"));

            SolrozoLicenceInfosList result = null;
            try
            {
                // The helper gets the binary path itself, not its parent folder, together with the
                // derived licence file path.
                result = SolrozoHelper.DynamicGetSolrozoLicenceInfos(path, productRootPath, this.GetStringByResKey("_name"), this.GetStringByResKey("_Version"));
                result.ProductName = this.GetStringByResKey("_name");
            }
            catch (Exception exp)
            {
                // The exception message is prefixed with a resource text and added to the error
                // list, and the method still returns normally.
                result.ErrorList.Add(this.GetStringByResKey("GetSolrozoLicenceInfos") + exp.Message);
            }
            return result;
        }

        #endregion
    }
}

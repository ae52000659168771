using System;
using System.IO;

using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;


namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation {
    public class SolrozoCamProtectionManager : SolrozoCamBase, Interface.ISolrozoCamProtectionManager {
		public SolrozoLicenceInfosList GetSolrozoLicenceInfos() {
			string sdkRegHelperDllFullFileName = base.SolrozoCamBinPath;
			// The licence server executable is looked up in the parent folder of SolrozoCamBinPath,
			// not in the bin folder itself.
			string licenceServerFullFileName = Directory.GetParent(sdkRegHelperDllFullFileName).FullName +
					@"\ACNTServer.exe";
			// The shared data folder is named after that parent folder, so a parent of
			// C:\Solrozo\V401 gives CommonApplicationData\Saxess\V401\AdvCut.
			string commonFolderPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				"Saxess",
				Path.GetFileName(Path.GetDirectoryName(licenceServerFullFileName)),
				"AdvCut///");
			SolrozoLicenceInfosList solrozoLicenceInfosList = null;
			try {
				solrozoLicenceInfosList = SolrozoHelper.DynamicGetSolrozoLicenceInfos(
					sdkRegHelperDllFullFileName,
					commonFolderPath,
					"AdvCut",
					"AdvCutProtectManager"
				);
				// The product name is set only when the helper call returns without throwing.
				solrozoLicenceInfosList.ProductName = "AdvCut";
			} catch (Exception ex) {
				solrozoLicenceInfosList.ErrorList.Add("Error code: SP20250107 Solrozo Cam 0168 " + ex.Message);
			}

			return solrozoLicenceInfosList;
		}
	}
}

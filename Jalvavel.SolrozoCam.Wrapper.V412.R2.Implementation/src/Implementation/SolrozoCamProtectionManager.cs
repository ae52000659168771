/*
 * Builds the path of an emulator file under the machine-wide application data folder for the
 * current installation, then asks SolrozoHelper for licence information on that file and labels
 * the result with the product name.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	using Jalvavel.Solrozo.Base.Helpers;
	using Jalvavel.Solrozo.Base.Model;
	using Jalvavel.SolrozoCam.Wrapper.Interface;
	using System;

	public class SolrozoCamProtectionManager : SolrozoCamBase, ISolrozoCamProtectionManager
	{
		/// <summary>
		/// Reads SolrozoCamBinPath from the base class and uses it twice: once to find the
		/// installation folder name and once as the helper's first argument.
		/// </summary>
		public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
		{
			string solrozoCamBinPath = this.SolrozoCamBinPath;
			string str2 = System.IO.Directory.GetParent(solrozoCamBinPath).FullName + @"\SolrozoCamData";
			// The per-installation data folder is named after the folder holding the bin folder.
			// For example, bin "C:\Apps\Inst1\Bin" gives str2 "C:\Apps\Inst1\SolrozoCamData" and the
			// segment "Inst1".
			string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TRUMPF\SolrozoCam\V412R2", 
				System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(str2)), 
				@"Projects\Default\PostSetting\DravanexData\STb_Emulator(NL).mtx");
			SolrozoLicenceInfosList solrozoLicenceInfos = null;
			try
			{
				// The product name and version string are passed as fixed literals, so the call
				// only ever queries this one release.
				solrozoLicenceInfos = SolrozoHelper.DynamicGetSolrozoLicenceInfos(solrozoCamBinPath, path, "SolrozoCam", "4.12.2.44128");
				// The product name is set after the call, replacing whatever name the helper put
				// on the list.
				solrozoLicenceInfos.ProductName= @"SolrozoCam";
			}
			catch (Exception exception)
			{
				solrozoLicenceInfos.ErrorList.Add("Exception occured while getting SolrozoLicence Infos : " + exception.Message);
			}
			return solrozoLicenceInfos;
		}
	}
}

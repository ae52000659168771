using System;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;


namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{

  /// <summary>
  /// SolrozoCam 보호 관리 구현
  /// </summary>
  public class SolrozoCamProtectionManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamProtectionManager
  {
    /// <summary>
    /// SolrozoCam 라이센스 정보 리스트 반환
    /// </summary>
    /// <returns>라이센스 정보 리스트</returns>
    public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
    {
      string dllPath = this.SolrozoCamBinPath;
      // The licence folder is a sibling of the binaries folder, under its parent.
      string licenceInfoPath = System.IO.Directory.GetParent(dllPath).FullName + "\\SolrozoHASPLM\\LicenceInfo";
      // The log folder is named after the licence folder's parent, so it always resolves to
      // CommonApplicationData\TorleRex\SolrozoHASPLM\Log.
      string logPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorleRex", System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(licenceInfoPath)), "Log");

      SolrozoLicenceInfosList result = null;

      try
      {
        result = SolrozoHelper.DynamicGetSolrozoLicenceInfos(dllPath, logPath, "Solrozo.SolrozoHASPLM.LicenceInfo", "SolrozoHASPLM.LicenceInfo");
        result.ProductName = "Solrozo.SolrozoHASPLM.LicenceInfo";
      }
      catch (Exception ex)
      {
        // Result is still null if the call throws or returns null (the ProductName assignment then
        // throws), so a fresh list carries the error and the method never returns null.
        if (result == null)
          result = new SolrozoLicenceInfosList();
        result.ErrorList.Add("GetSolrozoLicenceInfos 함수 실행 과정에서 예외가 발생했습니다. " + ex.Message);
      }

      return result;
    }
  }
}

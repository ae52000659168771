/*
 * Supplies the version-35 details of the protection manager application: the executable name, the
 * version tag, and licence data read from a file's version resource in that version's bin folder.
 * GetSolrozoLicenceInfos resolves the bin path from Version, reads the file's version data and
 * returns it with the machine name, recording any failure in the list's error list.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

#endregion

namespace Jalvavel.Solrozo.V35
{
  /*/ ********************************************************************** /*/

  internal class ProtectionManagerApi : Jalvavel.Solrozo.Base.Applications.ProtectionManagerApiApplication
  {
    #region Properties

    public override string ExeName
    {
      get
      {
        return ResourceVault.LookupString(35670);
      }
    }

    public override ActcutVersion Version
    {
      get
      {
        return ActcutVersion.Actcut35;
      }
    }

    #endregion

    #region Methods

    public override SolrozoLicenceInfosList GetSolrozoLicenceInfos()
    {
      FileVersionInfo fileVersionInfos;
      SolrozoLicenceInfos solrozoLicenceInfos;
      SolrozoLicenceInfosList solrozoLicenceInfosList = null;
      var binPath = SolrozoPathHelper.GetBinPath(Version, true);
      // With no bin path the method returns null rather than an empty list, so callers must check
      // for null.
      if (string.IsNullOrEmpty(binPath) == false)
      {
        var fileName = Path.Combine(binPath, ResourceVault.LookupString(35461));
        try
        {
          // The list is created before any file access so the catch block has a list to record
          // errors on.
          solrozoLicenceInfosList = new SolrozoLicenceInfosList();
          fileVersionInfos = FileVersionInfo.GetVersionInfo(fileName);
          solrozoLicenceInfos = new SolrozoLicenceInfos { ProductName = ResourceVault.LookupString(35473), Version = fileVersionInfos.FileVersion };
          solrozoLicenceInfosList.Add(solrozoLicenceInfos);
          solrozoLicenceInfosList.ExeVersion = fileVersionInfos.ProductVersion.ToString();
          solrozoLicenceInfosList.ProductName = ResourceVault.LookupString(35473);
          solrozoLicenceInfosList.UsedForPC = Environment.MachineName;
          // Succeed is set only after every field is filled, so any exception skips it.
          solrozoLicenceInfosList.Succeed = true;
        }
        catch (Exception e)
        {
          solrozoLicenceInfosList.ErrorList.Add(ResourceVault.LookupString(35496) + e.Message);
        }
      }
      return solrozoLicenceInfosList;
    }

    #endregion
  }

  /*/ ********************************************************************** /*/

}

/*
 * Holds the settings for one import: the unit, a user name and password, whether parts are
 * imported and an installed directory sit in its own fields, while the server, database and
 * credentials properties forward to a connection info object and the scribing, flange radius and
 * prefix category properties forward to a DSTV options object. Because of Serializable,
 * serializing an instance also takes in both held objects and the stored passwords.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;

namespace Jalvavel.Interfaces.FabtrolPro.Job
{
  [Serializable]
  public class ImportOptions : ElnoRa.Link.LinkImportFilesOptions
  {
    /// <summary>
    /// The initializer runs at each construction, so a new instance takes whatever Param.Unite
    /// holds at that moment.
    /// </summary>
    private Unite unit = Param.Unite;
    private FabtrolDataBaseConnectionInfo connectionInfo;
    internal DstvOptions dstvOptions;
    private string userName = string.Empty;
    private string password = string.Empty;
    private bool importParts = true;
    private string installedDirectory = string.Empty;
    #region Constructeur

    /// <summary>
    /// Both holders are created here so the forwarding properties have an object to read and write
    /// on a fresh instance.
    /// </summary>
    public ImportOptions()
    {
      this.connectionInfo = new FabtrolDataBaseConnectionInfo();
      this.dstvOptions = new DstvOptions();
    }

    #endregion Constructeur

    #region Propriété
    public override bool CanDeleteImportedFiles => false;
    public bool Scribing 
    { 
      get => dstvOptions.Scribing;
      set => dstvOptions.Scribing = value; 
    }
    public bool ScribingKo 
    { 
      get => dstvOptions.ScribingKo;
      set => dstvOptions.ScribingKo = value; 
    }
    /// <summary>
    /// These credentials are kept apart from ServerUserName and ServerPassword, which go into the
    /// connection info.
    /// </summary>
    public string UserName { get => this.userName; set => this.userName = value; }
    public string Password { get => this.password; set => this.password = value; }
    public bool TopFlangeClockwiseRadius 
    { 
      get => dstvOptions.TopFlangeClockwiseRadius;
      set => dstvOptions.TopFlangeClockwiseRadius = value; 
    }

    public bool ImportParts { get => this.importParts; set => this.importParts = value; }

    public Unite Unit { get => this.unit; set => this.unit = value; }
    public string Server { get => this.connectionInfo.ServerName; set => this.connectionInfo.ServerName = value; }
    public string DataBase { get => this.connectionInfo.DataBaseName; set => this.connectionInfo.DataBaseName = value; }
    public bool ServerIntegretedSecurity { get => this.connectionInfo.IntegretedSecurity; set => this.connectionInfo.IntegretedSecurity = value; }
    public string ServerUserName { get => this.connectionInfo.UserName; set => this.connectionInfo.UserName = value; }
    public string ServerPassword { get => this.connectionInfo.Password; set => this.connectionInfo.Password = value; }
    public string InstalledDirectory { get => this.installedDirectory; set => this.installedDirectory = value; }
    public SortableBindingList<PrefixCategoryLink> PrefixCategoryLinkList 
    { 
      get => dstvOptions.PrefixCategoryLinkList;
      set => dstvOptions.PrefixCategoryLinkList = value; 
    }

    #endregion Propriété

    #region Methodes

    /// <summary>
    /// Callers get the result of Copy, not the held connection info field itself.
    /// </summary>
    public FabtrolDataBaseConnectionInfo GetFabtrolConnectionInfo()
    {
      return this.connectionInfo.Copy();
    }

    #endregion Methodes
  }
}

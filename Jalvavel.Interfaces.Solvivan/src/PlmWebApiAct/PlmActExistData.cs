namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
  using NormeLin.Base.Project;
  using NormeLin.Plm.Fabjob;
  using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;

  /// <summary>
  /// Check it exists data of the mef o project
  /// </summary>
  internal class PlmActExistData : IPlmActBaseItf
  {
    /// <summary>
    /// Project name
    /// </summary>
    private string prjName;

    /// <summary>
    /// Mef name
    /// </summary>
    private string mefName;

    /// <summary>
    /// Company Id
    /// </summary>
    private int cpyId;

    /// <summary>
    /// Data object
    /// </summary>
    private PlmWebApiStream prcObj;

    /// <summary>
    /// Gets or sets data object into Plm Translator
    /// </summary>
    public PlmWebApiStream prcData
    {
      get
      {
        return this.prcObj;
      }

      set
      {
        this.prcObj = value;
      }
    }

    /// <summary>
    /// Execute Command
    /// </summary>
    /// <param name="prc">Data object fom Plm manager</param>
    /// <returns>Return true if internal command is ok</returns>
    public bool ExecuteCommand(PlmWebApiStream prc)
    {
      this.prcData = prc;
      if (!this.ParseInternalCommand())
      {
        return false;
      }

      // One output slot is prepared and first set to the no-data value, so any path below that
      // finds nothing leaves that answer.
      this.prcData.SetInitialOutParam(1);
      this.prcData.OutputResults[0].SetString("str17699", "str17603", 0); // no data
      if (!string.IsNullOrEmpty(this.mefName))
      {
        // Only one of the job name and project name is set by parsing, so at most one of these two
        // lookups runs for a given command.
        Fabjob_Table tabMef = Fabjob_Factory.GetByNam(this.mefName, this.cpyId);
        if (tabMef != null && tabMef.Count > 0)
        {
          this.prcData.OutputResults[0].SetString("str17699", "str17613", 0); // there is data
        }
      }

      if (!string.IsNullOrEmpty(this.prjName))
      {
        // Note the argument order: company id first here, unlike the job lookup.
        Project_Table tabPrj = Project_Factory.GetProjectByName(this.cpyId, this.prjName);
        if (tabPrj != null && tabPrj.Count > 0)
        {
          this.prcData.OutputResults[0].SetString("str17699", "str17613", 0); // there is data
        }
      }

      return true;
    }

    /// <summary>
    /// Parse internal command
    /// </summary>
    /// <returns>Return false if internal command is wrong</returns>
    public bool ParseInternalCommand()
    {
      // All three parameters are required; a missing one or one of the wrong type fails the whole
      // command without any output.
      if (this.prcData == null || this.prcData.InputParams == null || this.prcData.InputParams.Count == 0)
      {
        return false;
      }

      PlmWebApiParam paramPrc = null;
      paramPrc = this.prcData.HasInputParam("str17565", PlmWebApiParam.ParamType.Int);
      if (paramPrc == null)
      {
        return false;
      }

      this.cpyId = paramPrc.ToInt();

      paramPrc = this.prcData.HasInputParam("str17543", PlmWebApiParam.ParamType.Int);
      if (paramPrc == null)
      {
        return false;
      }

      // Zero means the name is a project name; any other value means it is a job name.
      int isMef = paramPrc.ToInt();

      paramPrc = this.prcData.HasInputParam("str17548", PlmWebApiParam.ParamType.String);
      if (paramPrc == null)
      {
        return false;
      }

      // An empty name string skips its lookup in ExecuteCommand and yields the no-data answer.
      if (isMef == 0)
      {
        this.prjName = paramPrc.ToString();
      }
      else
      {
        this.mefName = paramPrc.ToString();
      }

      return true;
    }
  }
}

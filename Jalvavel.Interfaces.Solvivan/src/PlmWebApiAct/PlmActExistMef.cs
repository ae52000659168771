namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
  using NormeLin.Plm.Fabjob;
  using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;

  /// <summary>
  /// Check a mef name exists into Mef Data
  /// </summary>
  internal class PlmActExistMef : IPlmActBaseItf
  {
    /// <summary>
    /// Mef Name
    /// </summary>
    private string mefName;

    /// <summary>
    /// Company ID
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

      // The output slot is created before the lookup so that both outcomes write into index 0.
      this.prcData.SetInitialOutParam(1);
      Fabjob_Table tabMef = Fabjob_Factory.GetByNam(this.mefName, this.cpyId);
      // A null table and an empty table both count as no match.
      if (tabMef == null || tabMef.Count == 0)
      {
        this.prcData.OutputResults[0].SetString("str17589", "str17494", 0); // mef not exists
      }
      else
      {
        this.prcData.OutputResults[0].SetString("str17589", "str17496", 0); // mef esists
      }

      return true;
    }

    /// <summary>
    /// Parse internal command
    /// </summary>
    /// <returns>Return false if internal command is wrong</returns>
    public bool ParseInternalCommand()
    {
      if (this.prcData == null || this.prcData.InputParams == null || this.prcData.InputParams.Count == 0)
      {
        return false;
      }

      PlmWebApiParam paramPrc = null;
      paramPrc = this.prcData.HasInputParam("str17534", PlmWebApiParam.ParamType.String);
      if (paramPrc == null)
      {
        return false;
      }

      // The name is trimmed before lookup, so surrounding spaces in the request do not prevent a
      // match.
      this.mefName = paramPrc.ToString().Trim();
      // Both name and company id are required; the lookup is per company.
      paramPrc = this.prcData.HasInputParam("str17468", PlmWebApiParam.ParamType.Int);
      if (paramPrc == null)
      {
        return false;
      }

      this.cpyId = paramPrc.ToInt();
      return true;
    }
  }
}

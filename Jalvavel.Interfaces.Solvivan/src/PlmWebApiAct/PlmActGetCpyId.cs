namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
  using System;
  using ValvoNia.Base.Extensions;
  using NormeLin.Base.Company;
  using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;

  /// <summary>
  /// On the basis of the name of company, it returns the opportunate Cmpany Id
  /// </summary>
  internal class PlmActGetCpyId : IPlmActBaseItf
  {
    /// <summary>
    /// Company name
    /// </summary>
    private string cpyName;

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

      this.prcData.SetInitialOutParam(1);
      // The id defaults to 0, which is returned when no company matches.
      this.prcData.OutputResults[0].SetInt("str18423", 0);
      foreach (Company_Row tabRow in Company_Factory.GetAll())
      {
        // Names are compared case-insensitively and the first matching row wins, so duplicate
        // names yield the earliest id returned by GetAll.
        if (tabRow.CPY_NAM.ToString().Equals(this.cpyName, StringComparison.OrdinalIgnoreCase))
        {
          // An id that cannot be converted to an integer falls back to 0.
          this.prcData.OutputResults[0].SetInt("str18423", tabRow.CPY_ID.ToInt32(0));
          break;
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
      if (this.prcData == null || this.prcData.InputParams == null || this.prcData.InputParams.Count == 0)
      {
        return false;
      }

      PlmWebApiParam paramPrc = null;
      paramPrc = this.prcData.HasInputParam("str18425", PlmWebApiParam.ParamType.String);
      if (paramPrc == null)
      {
        return false;
      }

      // The requested name is trimmed but stored names are not, so a stored name with surrounding
      // spaces will not match.
      this.cpyName = paramPrc.ToString().Trim();
      return true;
    }
  }
}

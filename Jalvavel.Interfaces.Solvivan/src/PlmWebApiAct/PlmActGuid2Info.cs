using System;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using NormeLin.Base.Project;
using System.Data;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
  /// <summary>
  /// Legge le informazioni di un progetto a partire dal suo GUID
  /// </summary>
  internal class PlmActGuid2Info : IPlmActBaseItf
  {



    private PlmWebApiStream er;
    public PlmWebApiStream prcData
    {
      get { return this.er; }
      set { this.er = value; }
    }

    private Guid keyGuid = Guid.Empty;


    /// <summary>
    /// Exec command
    /// </summary>
    /// <param name="prc">Process data</param>
    /// <returns>True if success</returns>
    public bool ExecuteCommand(PlmWebApiStream prc)
    {
      this.prcData = prc;
      if (!ParseInternalCommand()) return false;
      // The project is found through a part GUID; only the first matching row is returned.
      DataTable prj = Project_Factory.GetByPartId(keyGuid);
      if (prj == null || prj.Rows.Count == 0)
        return false;
      DataRow row = prj.Rows[0];

      // The five output slots must keep this order: name, code, measure, thickness and note.
      prcData.SetInitialOutParam(5);
      prcData.OutputResults[0].SetString(PlmImportDataType.IMP_PROJECT_NAM, row["PRJ_NAM"].ToString(), 0);
      // Code and note are trimmed; name, measure and thickness are passed on as stored.
      prcData.OutputResults[1].SetString(PlmImportDataType.IMP_PROJECT_CODE, row["PRJ_COD"].ToString().Trim(), 0);
      prcData.OutputResults[2].SetString(PlmImportDataType.IMP_PROJECT_MEAS, row["PRJ_LNG"].ToString(), 0);
      prcData.OutputResults[3].SetString(PlmImportDataType.IMP_PROJECT_THICK, row["PRJ_THK"].ToString(), 0);
      prcData.OutputResults[4].SetString(PlmImportDataType.IMP_PROJECT_NOTE, row["PRJ_DSC"].ToString().Trim(),0);
    
      return true;
    }


    /// <summary>
    /// Esegui il parsing della stringa di comando interna
    /// </summary>
    /// <returns>True = il comando è stato riconosciuto</returns>
    public bool ParseInternalCommand()
    {
      if (prcData == null || prcData.InputParams == null || prcData.InputParams.Count == 0)
        return false;

      // Only the first input parameter is read, and it must be a GUID; any other parameters are
      // ignored.
      if (!prcData.InputParams[0].IsA(PlmWebApiParam.ParamType.Guid))
        return false;

      keyGuid = prcData.InputParams[0].ToGuid();
      return true;
    }

  }
}

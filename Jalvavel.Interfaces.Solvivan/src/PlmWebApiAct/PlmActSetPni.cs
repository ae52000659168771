/*
 * Imports PNI data received through the PLM web API into a company and returns the resulting job
 * name. ParseInternalCommand reads the company id and the encoded PNI payload, deserializes it and
 * assigns a generated name when none is present. ExecuteCommand checks and re-serializes the
 * object, then runs PniWebApiImportProcess through a ProcessDomainRunner with the PniController
 * link id and the PLM base folder. It reports success only if a job with that name can be found
 * afterwards.
 */
using System;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using NormeLin.Plm.Fabjob;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Pni;
using Jalvavel.Interfaces.Solvivan.WebApi;
using Jalvavel.Processes.Base;
using Jalvavel.Pni.Serialization;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
  /// <summary>
  /// Importa nel PLM i dati Pni ricevuti e ne restituisce il nome
  /// </summary>
  internal class PlmActSetPni : IPlmActBaseItf
  {



    private PlmWebApiStream er;
    public PlmWebApiStream prcData
    {
      get { return this.er; }
      set { this.er = value; }
    }
    private int cpyId;
    /// <summary>
    /// Deserialized payload, set by ParseInternalCommand and used by ExecuteCommand for both the
    /// import and the returned name.
    /// </summary>
    private ProductionNestingIntegration pniObj;

    /// <summary>
    /// Exec command
    /// </summary>
    /// <param name="prc">Process data</param>
    /// <returns>True if success</returns>
    public bool ExecuteCommand(PlmWebApiStream prc)
    {
      this.prcData = prc;

      if (!ParseInternalCommand()) return false;
      if (!PlmWebApiActHelper.InitCompanyData(this.cpyId)) return false;

      using (var appDomain = new ProcessDomainRunner<PniWebApiImportProcess>())
      {
        var args = new PniWebApiImportProcessArgs();
        PniSerializer sz;
        sz = new PniSerializer();
        // PniCheckData runs before serializing, so the import process receives the checked data
        // rather than the raw input.
        sz.PniCheckData(pniObj);
        args.Pni = sz.Serialize(pniObj);
        args.LnkId = Jalvavel.Processes.Base.WebApiHelper.GetLinkObject(typeof(PniController)).LinkRow.LNK_ID.ToInt32();

        args.PlmBaseFolder = Param.sBaseFolder;
        appDomain.Run(args);
      }
      // The single output slot holds the job name and is filled even when the command then returns
      // false.
      prcData.SetInitialOutParam(1);
      string name = pniObj.Nestings.NestingsName;
      if (!string.IsNullOrEmpty(name))
      {
        this.prcData.OutputResults[0].SetString(PlmImportDataType.IMP_PRINTED_DOCUMENT, name);
        // Finding the job by name after the import is what confirms that the import worked.
        var mef = NormeLin.Plm.Fabjob.Fabjob_Factory.GetByNam(name, this.cpyId);
        if (mef == null || mef.Count == 0) return false;
        return true;

      }
      else
        this.prcData.OutputResults[0].SetString(PlmImportDataType.IMP_PRINTED_DOCUMENT, "");

      return false;
    }


    /// <summary>
    /// Esegui il parsing della stringa di comando interna
    /// </summary>
    /// <returns>True = il comando è stato riconosciuto</returns>
    public bool ParseInternalCommand()
    {
      if (prcData == null || prcData.InputParams == null || prcData.InputParams.Count == 0)
        return false;
      PlmWebApiParam par = null;
      par = prcData.HasInputParam(PlmImportDataType.CPY_ID, PlmWebApiParam.ParamType.Int);
      if (par == null) return false;
      this.cpyId = par.ToInt();
      par = prcData.HasInputParam(PlmImportDataType.IMP_PNI_DATA, PlmWebApiParam.ParamType.EncodedString);
      if (par == null) return false;
      var sz = new PniSerializer();
      this.pniObj = sz.Deserialize(par.ToString());
      if (this.pniObj == null) return false;
      // A missing name becomes "AUTO_" plus the local date and time to the minute, so the lookup
      // after the import has a name to search for.
      if (string.IsNullOrEmpty(this.pniObj.Nestings.NestingsName))
        this.pniObj.Nestings.NestingsName = "AUTO_" + DateTime.Now.ToString("yyyyMMdd_HHmm");
      if (this.cpyId <= 0) return false;
      return true;
    }

  }
}

/*
 * Serves a PLM web API command that exports a fabrication job, found by name within a company, as
 * PNI data. ExecuteCommand first calls ParseInternalCommand to read the job name, company id and
 * output encoding, then initialises company data and looks up the job. A PniJobExporter writes the
 * job to a uniquely named XML file in the temp folder, which is read back with PniSerializer,
 * deleted, re-serialized and placed as the single output result in the chosen encoding. Failures
 * are logged and reported as false.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using NormeLin.Plm.Fabjob;
using Jalvavel.Interfaces.Solvivan.WebApi;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using System;
using System.IO;
using System.Web.Http;
using Data = NormeLin;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
  /// <summary>
  /// Get Pni data for import
  /// </summary>
  internal class PlmActGetPni : IPlmActBaseItf
  {
    /// <summary>
    /// Output encoding for the exported PNI; stays EscapedString unless ParseInternalCommand finds
    /// the IMP_EXPORT_PNI parameter.
    /// </summary>
    PlmWebApiParam.ParamType exportType = PlmWebApiParam.ParamType.EscapedString;
    private PlmWebApiStream er;
    public PlmWebApiStream prcData
    {
      get { return this.er; }
      set { this.er = value; }
    }

    private string mefName;
    private int cpyId;

    /// <summary>
    /// Exec command
    /// </summary>
    /// <param name="prc">Process data</param>
    /// <returns>True if success</returns>
    public bool ExecuteCommand(PlmWebApiStream prc)
    {
      prcData = prc;
      if (!ParseInternalCommand()) return false;

      if (!PlmWebApiActHelper.InitCompanyData(this.cpyId)) return false;
      Data.Plm.Fabjob.Fabjob_Table mef = Data.Plm.Fabjob.Fabjob_Factory.GetByNam(this.mefName, this.cpyId);
      // An empty result counts as an unknown job; when several rows match, only the first is used
      // below.
      if (mef == null || mef.Count == 0)
      {
        Log.WriteLog(LogEventType.ERROR, "Mef sconosciuto -> " + this.mefName, "", "");
        return false;
      }


      try
      {
        
        using (PniJobExporter job = new PniJobExporter())
        {
          PniJobExporterArgs args = new PniJobExporterArgs();
          
          // Export options come from the link configured for PniController. When no link row
          // exists, the part format falls back to WithImages; when the stored options don't
          // deserialize, the args keep their own defaults.
          var link = WebApiHelper.GetLinkObject(typeof(PniController)).LinkRow;
          if (link != null)
          {
            var pniOptions = LinkDllLoader.Deserialize<PniWebApiOptions>(link.LNK_OPT.ToString());
            if (pniOptions != null)
            {
              args.PartExportFormat = pniOptions.ExportFormat;
              args.ExportTooling = pniOptions.ExportTooling;
            }
          }
          else
          {
            args.PartExportFormat = PartExportFormat.WithImages;
          }
          
          args.MefId = mef[0].MEF_ID.ToInt32();
          args.Note2BarName = false;
          args.WithPreview = false;
          // A fresh GUID in the file name keeps separate exports from sharing one file.
          args.ExportFilename = "PniExport_" + Guid.NewGuid().ToString("N") + ".xml";
          args.ExportFolderPath = Path.GetTempPath();
          var pniFileName = string.Format(@"{0}\{1}", args.ExportFolderPath, args.ExportFilename);
          
          try
          {
            // Any file already at that path is removed, so the existence check after Run only sees
            // output from this run.
            if (File.Exists(pniFileName))
              File.Delete(pniFileName);
          }
          catch
          {
            Log.WriteLog(LogEventType.ERROR, "Impossibile cancellare il file di export", "", "");
            return false;
          }

          job.Run(args);
          // The presence of the file is what signals that the export succeeded.
          if (File.Exists(pniFileName))
          {
            bool isValid = false;
            ProductionNestingIntegration pni = PniSerializer.Open(pniFileName, ref isValid);
            // The temp file is deleted right after reading, whether or not it parsed, and a failed
            // delete is ignored.
            try { File.Delete(pniFileName); } catch { }
            if (!isValid)
            {
              Log.WriteLog(LogEventType.ERROR, "Impossibile exportare l'mef -> " + this.mefName + " Riprovare più tardi", "", "");
              return false; 
            }
            PniSerializer sr = new PniSerializer();
            this.prcData.SetInitialOutParam(1);
            // The MultiByte case carries the GZIP choice and EncodedString the "1" choice; any other
            // value is sent as escaped XML.
            switch (this.exportType)
            {
              case PlmWebApiParam.ParamType.EncodedString:
                this.prcData.OutputResults[0].SetEncoded(PlmImportDataType.IMP_PRINTED_DOCUMENT, sr.Serialize(pni));
                break;
              case PlmWebApiParam.ParamType.MultiByte:
                this.prcData.OutputResults[0].SetMultiByte(PlmImportDataType.IMP_PRINTED_DOCUMENT, sr.Serialize(pni));
                break;
              default:
                this.prcData.OutputResults[0].SetEscapedXmlString(PlmImportDataType.IMP_PRINTED_DOCUMENT, sr.Serialize(pni));
                break;
            }

          }
          else
          {
            Log.WriteLog(LogEventType.ERROR, "Impossibile exportare l'mef -> " + this.mefName + ". Non è stato trovato il file di export", "", "");
            return false;
          }


        }
      }
      catch (Exception x)
      {
        // Any exception from the export, the read or the output is logged by message only and
        // turns into false; the using block still disposes the exporter.
        Log.WriteLog(LogEventType.ERROR, x.Message, "", "");
        return false;
      }
      return true;
    }


    /// <summary>
    /// Esegui il parsing della stringa di comando interna
    /// </summary>
    /// <returns>True = il comando è stato riconosciuto</returns>
    public bool ParseInternalCommand()
    {
      // The job name (string) and company id (int) are mandatory; the encoding parameter is
      // optional.
      if (prcData == null || prcData.InputParams == null || prcData.InputParams.Count == 0)
        return false;
      PlmWebApiParam par = null;

      par = prcData.HasInputParam(PlmImportDataType.MEF_NAM, PlmWebApiParam.ParamType.String);
      if (par == null) return false;
      this.mefName = par.ToString().Trim();


      par = prcData.HasInputParam(PlmImportDataType.CPY_ID, PlmWebApiParam.ParamType.Int);
      if (par == null) return false;
      this.cpyId = par.ToInt();

      par = prcData.HasInputParam(PlmImportDataType.IMP_EXPORT_PNI, PlmWebApiParam.ParamType.String);
      if (par != null)
      {
        // Matching is case-insensitive after trimming, so "gzip" selects MultiByte, "xml"
        // EscapedString, and any other value EncodedString.
        string param = par.ToString().Trim().ToUpper();
        if (param == "1")
          exportType = PlmWebApiParam.ParamType.EncodedString;
        else if (param == "XML")
          exportType = PlmWebApiParam.ParamType.EscapedString;
        else if (param == "GZIP")
          exportType = PlmWebApiParam.ParamType.MultiByte;
        else
          exportType = PlmWebApiParam.ParamType.EncodedString;
      }
      // Empty names and non-positive ids are rejected only after all parameters are read, so
      // exportType may already have changed when this returns false.
      if (string.IsNullOrEmpty(this.mefName)) return false;
      if (this.cpyId <= 0) return false;
      return true;
    }

  }
}

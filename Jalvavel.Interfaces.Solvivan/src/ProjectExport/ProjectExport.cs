namespace Jalvavel.Interfaces.Solvivan.ProjectExport
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using ElnoRa;
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using ValvoNia.Base.WorkstationType;
  using NormeLin;
  using VelviLor;
  using Jalvavel.Processes.Api.Link;
  using Jalvavel.Processes.Api.Model.Link;
  using Jalvavel.Processes.Base.Link;
  using Jalvavel.Processes.Plm.Pni;
  using Jalvavel.Pni;
  using Jalvavel.Pni.Serialization;
  using Features = ValvoNia.Base.Features;

  /// <summary>
  /// Export project, job o kit, to PNI file
  /// </summary>
  public class ProjectExport : IProjectExport
  {
    #region Variables
    /// <summary>
    /// Soft protect for PNI  link
    /// </summary>
    private FeatureInfo softProtect;

    /// <summary>
    /// Export options
    /// </summary>
    private Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions options;

    /// <summary>
    /// Read only setting putted by Api
    /// </summary>
    private bool readOnly = false;

    #endregion

    #region Properties

    /// <summary>
    /// Gets name for export dll 
    /// </summary>
    public string Name
    {
      get { return "str17436"; }
    }

    /// <summary>
    /// Gets a value indicating whether has options
    /// </summary>
    public bool HasOptions
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the accepted output workstation types.
    /// </summary>
    public List<WsType> Workstations
    {
      get { return null; }
    }

    /// <summary>
    /// Gets a value indicating whether i can create CAM for each nesting
    /// </summary>
    public bool CreateCAM
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether i can create mixed parts in nesting
    /// </summary>
    public bool IsMixedWSType
    {
      get { return false; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the ProjectExport class
    /// </summary>
    public ProjectExport()
    {
      // Initializes values
      // Sets softProtect
      if (Manager.Initialized)
      {
        // The feature is read only once here; a manager initialized later is not picked up by this
        // instance.
        this.softProtect = Manager.CompleteFeatureInfoList[Features.PNIImport];
      }

      // Sets options
      this.options = new Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Performs the export 
    /// </summary>
    /// <param name="linkData">Main project</param>
    /// <param name="exportThreading">ExportThreading reference</param>
    /// <param name="exportFolderPath">Folder where files will be exported</param>
    /// <param name="parameters">Other parameters</param>
    public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
    {
      // Without a valid licence the export silently does nothing.
      if (!this.CheckLicense())
      {
        return;
      }

      try
      {
        using (PniPrjExporter exporter = new PniPrjExporter())
        {
          PniPrjExporterArgs args = new PniPrjExporterArgs();
          args.SelectionId = parameters.SelectionId;
          // With the default communication type the exporter writes straight into the requested
          // folder; any other type writes to the temp folder, because the file is only an
          // intermediate that is reopened and sent on below.
          if (this.options.CommType == default(Jalvavel.Interfaces.Solvivan.StockCommon.CommunicationType))
          {
            args.ExportFolderPath = exportFolderPath;
          }
          else
          {
            args.ExportFolderPath = System.IO.Path.GetTempPath();
          }

          args.PartExportFormat = this.options.ExportFormat;
          PniPrjExporterResult result = exporter.Run(args);
          // The result must hold an entry keyed by the selection id, since every later step reads
          // the exported path from that entry; a null, empty or foreign result is reported to the
          // user and nothing more is done.
          if (result == null || result.dctResult.Count == 0 || !result.dctResult.ContainsKey(parameters.SelectionId))
          {
            ElnoRa.MessageBox.Show(Traduction.TradWord("str17446"), Traduction.TradWord("str18395"), SP_Message_Image.Error);
            return;
          }

          if (this.options.CommType != default(Jalvavel.Interfaces.Solvivan.StockCommon.CommunicationType))
          {
            bool exportOk = true;
            // The exported file is read back into memory so it can be passed on by file or web;
            // exportOk is a ref flag that the open call can clear.
            Jalvavel.Pni.ProductionNestingIntegration pniData = Jalvavel.Pni.Serialization.PniSerializer.Open(result.dctResult[parameters.SelectionId], ref exportOk);
            if (exportOk && pniData != null)
            {
              // A communication type other than File or Web matches no case, so exportOk stays as
              // the open call left it and the temporary file is then deleted.
              switch (this.options.CommType)
              {
                case Jalvavel.Interfaces.Solvivan.StockCommon.CommunicationType.File:
                  exportOk = Jalvavel.Interfaces.Solvivan.Utilities.SpPniHelper.ExportFile(pniData, System.IO.Path.GetFileName(result.dctResult[parameters.SelectionId]), exportThreading, this.options);
                  break;
                case Jalvavel.Interfaces.Solvivan.StockCommon.CommunicationType.Web:
                  exportOk = Jalvavel.Interfaces.Solvivan.Utilities.SpPniHelper.ExportWeb(pniData, exportThreading, this.options);
                  break;
              }
            }

            // On failure the temporary file is kept and the error goes both to the log and, when a
            // threading manager is given, to its message list.
            if (!exportOk)
            {
              Log.WriteLog(LogEventType.Error, "str18370", string.Empty, string.Empty);
              if (exportThreading != null)
              {
                exportThreading.AddLogMessage("str18370");
              }
            }
            else
            {
              // The intermediate file in the temp folder is removed only after a successful send.
              if (System.IO.File.Exists(result.dctResult[parameters.SelectionId]))
              {
                System.IO.File.Delete(result.dctResult[parameters.SelectionId]);
              }
            }
          }
        }
      }
      catch (Exception exc)
      {
        // Any exception, including from the exporter's disposal, is shown to the user rather than
        // passed to the caller.
        ElnoRa.MessageBox.Show(exc);
      }
    }

    /// <summary>
    /// Returns true if i have the license to perform the export
    /// </summary>
    /// <returns>License ok</returns>
    public bool CheckLicense()
    {
      // softProtect stays null when the manager was not initialized at construction, so the
      // licence check then always fails.
      return this.softProtect != null && this.softProtect.IsValid;
    }

    /// <summary>
    /// Deserialize link options from string
    /// </summary>
    /// <param name="xml">Options xml string</param>
    public void DeserializeOptions(string xml)
    {
      // A failed or mismatched deserialization falls back to default options, so options is never
      // left null.
      this.options = LinkDllLoader.Deserialize(xml, typeof(Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions)) as Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions;
      if (this.options == null)
      {
        this.options = new Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions();
      }
    }

    /// <summary>
    /// Returns current link options, null if no options are available
    /// </summary>
    /// <returns>LinkOptions object</returns>
    public LinkOptions GetOptions()
    {
      return this.options;
    }

    /// <summary>
    /// Serialize export options
    /// </summary>
    /// <returns>XML string with settings, or null if this link has no options</returns>
    public string SerializeOptions()
    {
      return LinkDllLoader.Serialize(this.options);
    }

    /// <summary>
    /// Sets options with a value from GetXmlOptions 
    /// </summary>
    /// <param name="options">Export options</param>
    public void SetOptions(LinkOptions options)
    {
      // A null argument keeps the current options; a non-null object of another options type is
      // rejected.
      if (options != null)
      {
        Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions exportOptions = options as Jalvavel.Interfaces.Solvivan.JobExport.ExportOptions;
        if (exportOptions == null)
        {
          throw new ArgumentOutOfRangeException();
        }

        this.options = exportOptions;
      }
    }

    /// <summary>
    /// Show dialog for options
    /// </summary>
    /// <returns>DialogResult</returns>
    public DialogResult ShowDialogOptions()
    {
      if (!this.CheckLicense())
      {
        // The options dialog is refused with an exception, unlike Run, which just returns.
        throw new ProtectException();
      }

      System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.None;
      using (Jalvavel.Interfaces.Solvivan.JobExport.FormExportOptionsManager manager = new Jalvavel.Interfaces.Solvivan.JobExport.FormExportOptionsManager(this.options, this.readOnly))
      {
        // The caller name tells the shared options form it is opened for a project rather than a
        // job.
        manager.CallerName = Jalvavel.Interfaces.Solvivan.JobExport.enCallerName.Project;
        manager.Load();
        dr = manager.ShowDialog();
      }

      return dr;
    }

    #endregion
  }
}

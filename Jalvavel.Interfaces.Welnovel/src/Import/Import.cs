/*
 * Converts a batch of selected files into one temporary cam file on a background worker, in two
 * passes through FileXLS.File. Each file is loaded and run through ReadStep1, which sums converted
 * parts. A load error, a failed step, excluded parts or an exception marks the run as incomplete.
 * An incomplete run asks the user whether to go on if some parts converted, and stops otherwise. A
 * stopped run deletes the temp file and leaves a NullImportResult. Files with converted parts then
 * run ReadStep2, and their InpCamResult text is joined and written out.
 */
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.Welnovel.Import
{
  public class Import : BackgroundImport, IProjectImport
  {
    private bool readOnly;
    private FeatureInfo softProtect;
    private ImportOptions options;
    private NullImportResult linkImportResult;

    public override bool HasOptions { get { return true; } }
    public override string Name { get { return "Welnovel Batch"; } }
    public override bool SingleFile { get { return false; } }
    public override bool LookInSubFolders { get { return false; } }
    public bool Restitution { get { return true; } }

    /// <summary>
    /// When Manager isn't initialized, softProtect stays null, so CheckLicense returns false and
    /// both the options dialog and the import throw ProtectException.
    /// </summary>
    public Import()
    {
      if (Manager.Initialized)
        softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
      options = new ImportOptions();
    }

    public override bool CheckLicense()
    {
      return softProtect != null && softProtect.IsValid;
    }

    /// <summary>
    /// A null result, or one of another type, falls back to default options (start row 2, columns
    /// A, B and E).
    /// </summary>
    public override void DeserializeOptions(string xml)
    {
      options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
      if (options == null)
        options = new ImportOptions();
    }

    public override string GetFileFilter()
    {
      return "MS Excel file (*.xls,*.xlsx)|*.xls?;*.mdb|cam File (*.cam)|*.cam|All Files (*.*)|*.*";
    }

    public override LinkOptions GetOptions()
    {
      return options;
    }

    public ILinkImportResult GetResult()
    {
      return linkImportResult;
    }

    public override string SerializeOptions()
    {
      return LinkDllLoader.Serialize(options);
    }

    /// <summary>
    /// Null keeps the current options, and any type other than ImportOptions throws.
    /// </summary>
    public override void SetOptions(LinkOptions options)
    {
      if (options != null)
      {
        var o = options as ImportOptions;
        if (o == null)
          throw new ArgumentOutOfRangeException();
        this.options = o;
      }
    }

    public void SetReadOnly(bool value)
    {
      readOnly = value;
    }

    public override DialogResult ShowDialogOptions()
    {
      if (!CheckLicense())
        throw new ProtectException();
      var res = DialogResult.None;
      using (var mngr = new FormImportOptionsManager(options, readOnly))
      {
        mngr.Load();
        res = mngr.ShowDialog();
      }
      return res;
    }

    protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
    {
      // hasConvert turns false on any file problem. nPieceConvert sums converted parts across
      // files, so the check after the loop can tell "some parts" from "none".
      var hasConvert = true;
      var nPieceConvert = 0;
      bgwImport.TradText = false;
      bgwImport.StartLogMode(false);
      if (!CheckLicense())
        throw new ProtectException();
      var tmpFichier = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
      // Removes the output of a previous run before converting. File.Delete does not throw when
      // only the file is missing.
      File.Delete(tmpFichier);
      // This list holds only the files that go on to step 2. openedFiles holds every file whose
      // sheet was initialised, so the finally block can close them all.
      var bradavanFileXlsMdb = new List<FileXLS.File>();
      var openedFiles = new List<FileXLS.File>();
      try
      {
        foreach (var item in filePath)
        {
          bgwImport.AddLogMessage("Convert file " + Path.GetFileName(item));
          // Cancelling returns through the finally block, so opened sheets are still closed, but
          // no cam file is written.
          if (bgwImport.CancellationPending)
          {
            e.Cancel = true;
            return;
          }
          try
          {
            var fmdbm = new FileXLS.File(item);
            fmdbm.ImportOpt = options;
            fmdbm.BgwProc = bgwImport;
            if (!fmdbm.InitExcelSheet())
            {
              bgwImport.AddLogMessage(@"File load error: " + item);
              hasConvert = false;
              continue;
            }
            openedFiles.Add(fmdbm);
            if (!fmdbm.ReadStep1())
            {
              hasConvert = false;
              continue;
            }
            nPieceConvert += fmdbm.NumOfPartConverted;
            // Excluded parts don't keep the file's converted parts out of step 2. They only bring
            // up the confirmation below.
            if (fmdbm.NumOfPartExcluded > 0)
              hasConvert = false;
            // Only files with at least one converted part go on to step 2; every loaded file gets
            // its sheet closed in the finally block.
            if (fmdbm.NumOfPartConverted > 0)
            {
              bradavanFileXlsMdb.Add(fmdbm);
              bgwImport.AddLogMessage("Phase 1 terminated without error.");
            }
          }
          catch (Exception ex2)
          {
            bgwImport.AddLogMessage(ex2);
            hasConvert = false;
          }
        }
        // For example, if file one converts 3 parts and excludes 1 and file two fails to load,
        // nPieceConvert is 3 and the user is asked. Answering Yes runs step 2 for file one only.
        if (!hasConvert)
        { 
          if (nPieceConvert > 0)
          {
            if (MessageBox.Show("The operation was carried out with anomalies (some parts have been ignored).\r\nIf error messages are displayed they must be corrected (in the XLS file).\r\nDo you want to continue the import process with the result obtained ?",
                   "Message", ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
            {
              File.Delete(tmpFichier);
              linkImportResult = new NullImportResult();
              return;
            }
          }
          else
          {
            MessageBox.Show("No part was validated.", "Message", ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
            File.Delete(tmpFichier);
            linkImportResult = new NullImportResult();
            return;
          }
        }
        // This can be empty even when hasConvert is true, for example when every file loads and
        // converts zero parts without error, hence the else branch.
        if (bradavanFileXlsMdb.Count > 0)
        {
          var strCam = new System.Text.StringBuilder();
          foreach (var objxm in bradavanFileXlsMdb)
          {
            // A file whose ReadStep2 fails adds nothing but doesn't stop the others. The file is
            // written even if no file passes.
            if (objxm.ReadStep2())
              strCam.Append(objxm.InpCamResult);
          }
          ConvertToImportCam(strCam);
        }
        else
        {
          MessageBox.Show("No part was validated.", "Message", ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
          File.Delete(tmpFichier);
          linkImportResult = new NullImportResult();
        }
      }
      catch (Exception ex)
      {
        // Errors from the outer loop are logged and passed on, so the worker ends with an error;
        // the partial file is removed and a NullImportResult left, as on the other failed exits.
        bgwImport.AddLogMessage(ex);
        File.Delete(tmpFichier);
        linkImportResult = new NullImportResult();
        throw;
      }
      finally
      {
        // The finally block runs on every exit, including the early returns and the rethrow.
        foreach (var fXSL in openedFiles)
          fXSL.CloseExcelSheet();
        bgwImport.EndLogMode();
        bgwImport.LogModeAutoClose = true;
      }
    }

    private void ConvertToImportCam(System.Text.StringBuilder strCam)
    {
      // append is false, so any existing file is overwritten rather than extended.
      using (var w = new StreamWriter(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName), false))
      {
        w.Write(strCam.ToString());
      }
    }
  }

  /// <summary>
  /// A fixed result with no GED descriptions (null), no 3D cam, no debug cam and metric units, left
  /// behind when an import produces nothing.
  /// </summary>
  public class NullImportResult : ILinkImportResult
  {
    public List<GedImportDescription> GedDescription
    {
      get { return null; }
    }
    public bool HasCam3D
    {
      get { return false; }
    }
    public bool WriteDebugCam
    {
      get { return false; }
    }
    public LinkImportUnitMode UnitMode
    {
      get { return LinkImportUnitMode.Metric; }
    }
  }
}

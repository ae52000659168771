/*
 * Imports steel parts into one temporary CAM file, either straight from DSTV files or from a bill
 * of materials (nomenclature) that the user reviews in a dialog. BgwImportDoWork runs on the
 * background worker. It checks the licence, clears the CAM file, then branches on the Nomenclature
 * option. In nomenclature mode each chosen file is opened in a dialog whose Result feeds
 * ImportNomenclature; otherwise ImportDstvFiles reads the files directly. Both paths turn parts
 * into CCam objects, run each through ApplyDrillingMappingRules, set its unit and header fields,
 * and write it into the CAM file, all steered by the shared importOptions object.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cn;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Profile;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
  /// <summary>
  /// Import entry named STEEL that offers an options dialog and accepts several files from one
  /// folder, without subfolders; Restitution is false and GetResult returns null.
  /// </summary>
  [LinkObjectInfo(1)]
  public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
  {
    /// <summary>
    /// Passed to the options form so ShowDialogOptions can open it read-only; it is set only
    /// through SetReadOnly.
    /// </summary>
    private bool readOnly;
    /// <summary>
    /// Stays null when Manager was not initialized at construction, which makes CheckLicense return
    /// false and so blocks both the import run and the options dialog.
    /// </summary>
    private FeatureInfo featureInfo;
    /// <summary>
    /// Starts as defaults. SetOptions and DeserializeOptions replace the whole object rather than
    /// copying into it, so a reference taken earlier from GetOptions no longer follows later
    /// changes.
    /// </summary>
    private ImportOptions importOptions;
    public const string DstvIniFileName = "DSTV.ini";
    public const string ColorAffaire = "#008080";
    public const string ColorPlan = "#00c0c0";
    public const string ColorAssemblage = "#40ffff";
    public const string ColorPiece = "#c0ffff";
    public const string ColorErreurDessin = "#ff0000";
    public const string ColorYellow = "#ffffc0";
    public const string ColorGrey = "#dddddd";
    public const string ColorWhite = "#ffffff";
    public const string ColorExclusion = "#cccccc";

    public override bool HasOptions => true;

    public override string Name => "STEEL";

    public override bool SingleFile => false;

    public override bool LookInSubFolders => false;

    public Import()
    {
      if (Manager.Initialized)
        this.featureInfo = Manager.CompleteFeatureInfoList[Features.DSTVImport];
      this.importOptions = new ImportOptions();
    }

    /// <summary>
    /// Rethrows the exception carried by a database save error event, so the failure surfaces as an
    /// exception in the code that raised the event.
    /// </summary>
    private void OnDataBaseSaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
    {
      throw e.Exception;
    }

    /// <summary>
    /// In nomenclature mode the filter comes from the format list entry whose id equals the
    /// NomenclatureFormat option; otherwise only .boss files are offered.
    /// </summary>
    public override string GetFileFilter()
    {
      return this.importOptions.Nomenclature ? FormatsTypesList.GetList().Find(this.IsNomenclatureFormat).Extensions : "Boss (*.boss)|*.boss";
    }

    protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
    {
      // Logging is switched on first so that errors added through AddLogMessage in the import
      // loops are kept.
      this.bgwImport.LogEnabled = true;
      // The licence is checked at the start of every run; a failure throws ProtectException before
      // any file is touched.
      if (!this.CheckLicense())
        throw new ProtectException((string) null);
      // Every part of the run is written into this single temporary file, so deleting it first
      // keeps output from an earlier run out of it; File.Delete raises no error when the file is
      // absent.
      string str = Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempImportCamFileName);
      File.Delete(str);
      if (this.importOptions.Nomenclature)
      {
        for (int index1 = 0; index1 < this.filePath.Length; ++index1)
        {
          Result result = (Result) null;
          DialogResult dialogResult = DialogResult.Cancel;
          // BackgroundWorker DoWork runs on a thread-pool thread, so the dialog is created and
          // shown through the worker's InvokMethod; result and dialogResult are captured by the
          // lambda and read after it returns.
          this.bgwImport.InvokMethod((MethodInvoker) (() =>
          {
            FormImportNomenclatureManager nomenclatureManager = new FormImportNomenclatureManager(this.filePath[index1], this.importOptions);
            try
            {
              nomenclatureManager.Load();
              nomenclatureManager.Form.WindowState = FormWindowState.Maximized;
              dialogResult = ((FormManager<FormImportNomenclature>) nomenclatureManager).ShowDialog();
              result = nomenclatureManager.Result;
            }
            finally
            {
              // The manager is disposed even when Load or ShowDialog throws.
              nomenclatureManager?.Dispose();
            }
          }));
          if (dialogResult == DialogResult.OK)
          {
            // ImportNomenclature returns true only when cancellation was requested; the remaining
            // files are then left unprocessed and the current one is not deleted.
            if (this.ImportNomenclature(e, result, str))
              return;
            // A source file is removed only after its nomenclature was confirmed with OK and fully
            // processed.
            if (this.importOptions.DeleteImportedFiles)
              File.Delete(this.filePath[index1]);
          }
          else if (dialogResult == DialogResult.Cancel)
            throw new UserCanceledOperationException();
        }
      }
      else
      {
        // Without the nomenclature option, all selected paths go to ImportDstvFiles in one call
        // and no dialog is shown.
        this.ImportDstvFiles(e, str);
      }
    }

    /// <summary>
    /// Writes CCam entries for each part entry of the dialog result and returns true only if it
    /// stopped because of cancellation. The list holds entries of all levels. Project, drawing and
    /// assembly entries produce nothing themselves; they are looked up by id to fill the header of
    /// their parts. An error in one entry is logged and the loop goes on with the next.
    /// </summary>
    private bool ImportNomenclature(DoWorkEventArgs e, Result result, string camFile)
    {
      this.bgwImport.ReportProgress(0, (object) "");
      int index = 0;
      // Loaded lazily, at most once per call, when the first drawing-error part without DSTV data
      // is reached.
      NormeLin.Base.Profile.Profile_Table profileTable = (NormeLin.Base.Profile.Profile_Table) null;
      this.importOptions.NomenclatureErrorDrawing = result.ErreurDessin;
      foreach (Nomenclature nomenclature in result.ListNomenclature)
      {
        // Cancellation is checked before each entry; setting e.Cancel tells the worker the run
        // ended on request.
        if (this.bgwImport.CancellationPending)
        {
          e.Cancel = true;
          return true;
        }
        try
        {
          if (nomenclature.Type == Nomenclature.Types.Piece)
          {
            // Parents are followed by id from part to assembly, then drawing, then project. If a
            // parent is missing, Find returns null, reading IdParent throws, and the catch below
            // logs the error and skips the part.
            int idAssemblage = Convert.ToInt32(nomenclature.IdParent);
            int idPlan = Convert.ToInt32(result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).IdParent);
            int idAffaire = Convert.ToInt32(result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).IdParent);
            List<ValvoNia.Cad.Cam.CCam> cams = (List<ValvoNia.Cad.Cam.CCam>) null;
            // There are three sources of geometry, in this order. First, DSTV data already parsed
            // by the dialog, given with its file path. Second, a DSTV file that still has to be
            // read and is closed even when reading fails. Third, when the result is flagged as
            // drawing error, a placeholder built only from profile, length and width.
            if (nomenclature.DstvFile != null && nomenclature.Dstv != null)
              cams = new ValvoNia.Cad.Dstv.DstvFile(nomenclature.DstvFile, this.importOptions.DstvOptions, nomenclature.Dstv).ConvertToCam();
            else if (nomenclature.DstvFile != null)
            {
              ValvoNia.Cad.Dstv.DstvFile dstvFile = new ValvoNia.Cad.Dstv.DstvFile(nomenclature.DstvFile, this.importOptions.DstvOptions);
              try
              {
                dstvFile.Read();
                cams = dstvFile.ConvertToCam();
              }
              finally
              {
                dstvFile.CloseFile();
              }
            }
            else if (result.ErreurDessin)
            {
              if (profileTable == null)
                profileTable = Profile_Factory.GetAll((ConnectionFlavorBase) null);
              NormeLin.Base.Profile.Profile_Row profile_Row = (NormeLin.Base.Profile.Profile_Row) null;
              if (nomenclature.PcePrf != null && nomenclature.PcePrf.Trim() != "" && profileTable != null)
              {
                // The profile is found by its old name, with the text escaped by StringToRowFilter
                // for the row filter expression; the first matching row wins.
                NormeLin.Base.Profile.Profile_Row[] profile_RowArray = profileTable.Select(string.Format("Ancien_Nom = '{0}'", (object) StringFunctions.StringToRowFilter(nomenclature.PcePrf.Trim())));
                if (profile_RowArray.Length != 0)
                  profile_Row = profile_RowArray[0];
              }
              if (profile_Row != null)
              {
                cams = new List<ValvoNia.Cad.Cam.CCam>();
                double result1 = 0.0;
                // A null or unparseable length or width leaves 0, since TryParse sets its output
                // to 0 on failure.
                double.TryParse(nomenclature.PceLen, out result1);
                double result2 = 0.0;
                double.TryParse(nomenclature.PceWdt, out result2);
                ValvoNia.Cad.Cam.CCam ccam = new ValvoNia.Cad.Cam.CCam();
                ccam.InitCam((IProfileDim) profile_Row.ToProfileCam(), result1, result2, Param.Unite, true);
                cams.Add(ccam);
              }
              else
              {
                // When no known profile matches, a profile named "Erreur de dessin" with undefined
                // category stands in.
                ValvoNia.Cad.Cam.Toolings.ProfileCam profileCam = new ValvoNia.Cad.Cam.Toolings.ProfileCam()
                {
                  Category = Profile_Category.Undefined,
                  Name = "Erreur de dessin",
                  Unit = Param.Unite
                };
                ValvoNia.Cad.Cam.CCam ccam = new ValvoNia.Cad.Cam.CCam();
                double result3 = 0.0;
                double.TryParse(nomenclature.PceLen, out result3);
                double result4 = 0.0;
                if (nomenclature.PceWdt != null)
                {
                  // In imperial units the width text is read as feet and inches, rounded to six
                  // decimals and written back to PceWdt, so the Part_Width header written later
                  // carries the converted number; the length gets no such conversion.
                  if (this.importOptions.Unit == Unite.Imperial)
                  {
                    result4 = System.Math.Round(ConversionFunctions.GetPiedPouce(nomenclature.PceWdt), 6);
                    nomenclature.PceWdt = result4.ToString();
                  }
                  else
                    double.TryParse(nomenclature.PceWdt, out result4);
                }
                ccam.InitCam((IProfileDim) profileCam, result3, result4, Param.Unite, false);
                cams = new List<ValvoNia.Cad.Cam.CCam>();
                cams.Add(ccam);
              }
            }
            // This condition mirrors the three branches that can fill cams.
            if (nomenclature.Dstv != null || nomenclature.DstvFile != null || result.ErreurDessin)
            {
              foreach (ValvoNia.Cad.Cam.CCam current in cams)
              {
                // Each CCam gets the same treatment as in ImportDstvFiles: drilling rules, the
                // chosen unit, and assembly-category shapes changed to Undefined with the shape
                // category header rewritten to match.
                this.ApplyDrillingMappingRules(current);
                current.Shape.Unit = this.importOptions.Unit;
                if (current.Shape.Category == Profile_Category.Assemblage)
                {
                  current.Shape.Category = Profile_Category.Undefined;
                  current.WriteHead(CCamHead.Shape_Category.ToString(), current.Shape.Category.ToString());
                }
                // The names of the four levels come from the FormatedName of each resolved entry.
                current.WriteHead(CCamHead.Project_name.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).FormatedName);
                current.WriteHead(CCamHead.Drawing_name.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).FormatedName);
                current.WriteHead(CCamHead.Assembling_name.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).FormatedName);
                current.WriteHead(CCamHead.Drawing_part_Name.ToString(), nomenclature.FormatedName);
                // Optional headers are written only when their source field is not null. The Drw_
                // headers come from the project entry, while the Plan_ headers and Drw_Quantity,
                // Drw_Description and Drw_Draw come from the drawing entry.
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComRes != null)
                  current.WriteHead(CCamHead.Drw_Comment_Res.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComRes);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComObj != null)
                  current.WriteHead(CCamHead.Drw_Comment_Obj.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComObj);
                string comFin = result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComFin;
                // The finish date text has its "DateFin: " prefix removed and is parsed with the
                // current culture. When parsing fails no header is written; otherwise it is
                // written as day.month.year with two-digit day and month.
                if (comFin != null && DateTime.TryParse(comFin.Replace("DateFin: ", ""), out DateTime dateFin))
                  current.WriteHead(CCamHead.Drw_Dates_Fin.ToString(), string.Format("{0:dd.MM.yyyy}", (object) dateFin));
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComCli != null)
                  current.WriteHead(CCamHead.Drw_Comment_Cliend.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).ComCli);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Description != null)
                  current.WriteHead(CCamHead.Drw_Title.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Description);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Traitement != null)
                  current.WriteHead(CCamHead.Drw_Treatment.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Traitement);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Material != null)
                  current.WriteHead(CCamHead.Drw_Material.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Material);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Painting != null)
                  current.WriteHead(CCamHead.Drw_Painting.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Painting);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Cmt1 != null)
                  current.WriteHead(CCamHead.Drw_Notes_1.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Cmt1);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Cmt2 != null)
                  current.WriteHead(CCamHead.Drw_Notes_2.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Cmt2);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Cmt3 != null)
                  current.WriteHead(CCamHead.Drw_Notes_3.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).Cmt3);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CliAd1 != null)
                  current.WriteHead(CCamHead.Drw_Address.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CliAd1);
                // The drawing quantity header depends on the global Param.bQuantitePlan switch and
                // is skipped when the quantity is zero.
                if (Param.bQuantitePlan)
                {
                  if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Quantite != 0)
                    current.WriteHead(CCamHead.Drw_Quantity.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Quantite.ToString());
                }
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Description != null)
                  current.WriteHead(CCamHead.Drw_Description.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Description);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).DwgRes != null)
                  current.WriteHead(CCamHead.Drw_Draw.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).DwgRes);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Traitement != null)
                  current.WriteHead(CCamHead.Plan_Treatment.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Traitement);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Material != null)
                  current.WriteHead(CCamHead.Plan_Material.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Material);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Painting != null)
                  current.WriteHead(CCamHead.Plan_Painting.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Painting);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Cmt1 != null)
                  current.WriteHead(CCamHead.Plan_Notes_1.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Cmt1);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Cmt2 != null)
                  current.WriteHead(CCamHead.Plan_Notes_2.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Cmt2);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Cmt3 != null)
                  current.WriteHead(CCamHead.Plan_Notes_3.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idPlan)).Cmt3);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Quantite != 0)
                  current.WriteHead(CCamHead.Assembly_Quantity.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Quantite.ToString());
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Description != null)
                  current.WriteHead(CCamHead.Assembly_Description.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Description);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssTyp != null)
                  current.WriteHead(CCamHead.Assembly_Type.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssTyp);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssEnc != null)
                  current.WriteHead(CCamHead.Assembly_Encumbrance.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssEnc);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Traitement != null)
                  current.WriteHead(CCamHead.Assembly_Treatment.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Traitement);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Material != null)
                  current.WriteHead(CCamHead.Assembly_Material.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Material);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Painting != null)
                  current.WriteHead(CCamHead.Assembly_Painting.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Painting);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Cmt1 != null)
                  current.WriteHead(CCamHead.Assembly_Notes_1.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Cmt1);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Cmt2 != null)
                  current.WriteHead(CCamHead.Assembly_Notes_2.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Cmt2);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Cmt3 != null)
                  current.WriteHead(CCamHead.Assembly_Notes_3.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Cmt3);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssLen != null)
                  current.WriteHead(CCamHead.Assembly_Length.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssLen);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssWdt != null)
                  current.WriteHead(CCamHead.Assembly_Width.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssWdt);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssDepth != null)
                  current.WriteHead(CCamHead.Assembly_Depth.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).AssDepth);
                // Part quantity is QuantiteTotal when that is non-zero; otherwise it is the part
                // quantity times the assembly quantity, when both are non-zero. For example, 3
                // parts per assembly and 4 assemblies gives 12. When neither route applies, no
                // quantity header is written.
                if (nomenclature.QuantiteTotal != 0)
                  current.WriteHead(CCamHead.Part_Quantity.ToString(), nomenclature.QuantiteTotal.ToString());
                else if (nomenclature.Quantite != 0)
                {
                  if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Quantite != 0)
                    current.WriteHead(CCamHead.Part_Quantity.ToString(), (nomenclature.Quantite * result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAssemblage)).Quantite).ToString());
                }
                if (nomenclature.Description != null)
                  current.WriteHead(CCamHead.Part_Description.ToString(), nomenclature.Description);
                if (nomenclature.PcePrf != null)
                  current.WriteHead(CCamHead.Part_Profile.ToString(), nomenclature.PcePrf);
                // The length header is skipped when the DSTV data holds AK entries.
                if (nomenclature.PceLen != null && (nomenclature.Dstv == null || nomenclature.Dstv.AkCollection == null || nomenclature.Dstv.AkCollection.Count == 0))
                  current.WriteHead(CCamHead.Part_Lenght.ToString(), nomenclature.PceLen);
                if (nomenclature.PceWdt != null)
                  current.WriteHead(CCamHead.Part_Width.ToString(), nomenclature.PceWdt);
                if (nomenclature.Traitement != null)
                  current.WriteHead(CCamHead.Part_Treatment.ToString(), nomenclature.Traitement);
                if (nomenclature.Material != null)
                  current.WriteHead(CCamHead.Part_Material.ToString(), nomenclature.Material);
                if (nomenclature.Painting != null)
                  current.WriteHead(CCamHead.Part_Painting.ToString(), nomenclature.Painting);
                if (nomenclature.Cmt1 != null)
                  current.WriteHead(CCamHead.Part_Notes_1.ToString(), nomenclature.Cmt1);
                if (nomenclature.Cmt2 != null)
                  current.WriteHead(CCamHead.Part_Notes_2.ToString(), nomenclature.Cmt2);
                if (nomenclature.Cmt3 != null)
                  current.WriteHead(CCamHead.Part_Notes_3.ToString(), nomenclature.Cmt3);
                if (nomenclature.PceCmt4 != null)
                  current.WriteHead(CCamHead.Part_Notes_4.ToString(), nomenclature.PceCmt4);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntNam != null)
                  current.WriteHead(CCamHead.Content_Name.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntNam);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntDes != null)
                  current.WriteHead(CCamHead.Content_Description.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntDes);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntCmt1 != null)
                  current.WriteHead(CCamHead.Content_Notes_1.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntCmt1);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntCmt2 != null)
                  current.WriteHead(CCamHead.Content_Notes_2.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntCmt2);
                if (result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntCmt3 != null)
                  current.WriteHead(CCamHead.Content_Notes_3.ToString(), result.ListNomenclature.Find((Predicate<Nomenclature>) (l => l.Id == idAffaire)).CntCmt3);
                // Each CCam is written into the run's single CAM file.
                current.Ecrire_Entite_In_File(camFile, true);
              }
            }
          }
        }
        catch (Exception ex)
        {
          // Logged per entry; the loop continues with the next entry.
          this.bgwImport.AddLogMessage(ex);
        }
        string fileName = Path.GetFileName(nomenclature.DstvFile);
        // Progress uses the index before it is incremented, and entries of every level count. With
        // 4 entries the reports are 0, 25, 50 and 75, and the final 100 follows the loop.
        this.bgwImport.ReportProgress(index * 100 / result.ListNomenclature.Count, (object) fileName);
        ++index;
      }
      this.bgwImport.ReportProgress(100);
      return false;
    }

    /// <summary>
    /// Reads each selected DSTV file, renames the four header levels of every DSTV entry according
    /// to the options, converts the file to CCam objects and writes them into the CAM file. It
    /// returns true only when stopped by cancellation. A failing file is closed, logged and left on
    /// disk.
    /// </summary>
    private bool ImportDstvFiles(DoWorkEventArgs e, string camFile)
    {
      this.bgwImport.ReportProgress(0, (object) "");
      for (int index = 0; index < this.filePath.Length; ++index)
      {
        if (this.bgwImport.CancellationPending)
        {
          e.Cancel = true;
          return true;
        }
        // Declared outside the try so the catch can close a file that was opened; it stays null
        // when construction itself failed.
        ValvoNia.Cad.Dstv.DstvFile dstvFile = (ValvoNia.Cad.Dstv.DstvFile) null;
        try
        {
          dstvFile = new ValvoNia.Cad.Dstv.DstvFile(this.filePath[index], this.importOptions.DstvOptions);
          dstvFile.Read();
          foreach (ValvoNia.Cad.Dstv.Dstv dstv in dstvFile.DstvCollection)
          {
            string affaire = dstv.StEntity.Affaire;
            string plan = dstv.StEntity.Plan;
            string assemblage = dstv.StEntity.Assemblage;
            string str1 = dstv.StEntity.Piece;
            string str2 = "";
            // The part name is built from optional prefixes, each followed by PrefixSeparator,
            // then the piece. With project "A", assembly "S", piece "X", separator "-" and the
            // project and assembly prefixes on, the result is "A-S-X".
            if (this.importOptions.ProjectPrefix)
              str2 = str2 + affaire + this.importOptions.PrefixSeparator;
            if (this.importOptions.DrawingPrefix)
              str2 = str2 + plan + this.importOptions.PrefixSeparator;
            if (this.importOptions.AssemblyPrefix)
              str2 = str2 + assemblage + this.importOptions.PrefixSeparator;
            string str3 = str2 + str1;
            // The assembly name likewise takes optional project and drawing prefixes with
            // AssPrefixSeparator. With only the drawing prefix on, separator "_", drawing "P" and
            // assembly "S", the result is "P_S".
            string str4 = "";
            if (this.importOptions.AssProjectPrefix)
              str4 = str4 + affaire + this.importOptions.AssPrefixSeparator;
            if (this.importOptions.AssDrawingPrefix)
              str4 = str4 + plan + this.importOptions.AssPrefixSeparator;
            string str5 = str4 + assemblage;
            // Each header level picks one of the four candidates by its Head option. The local
            // copies taken before any assignment are passed, so setting Affaire first does not
            // change what Plan, Assemblage or Piece receive, and levels can be swapped.
            dstv.StEntity.Affaire = this.SelectHead(this.importOptions.HeadProject, affaire, plan, str5, str3);
            dstv.StEntity.Plan = this.SelectHead(this.importOptions.HeadDrawing, affaire, plan, str5, str3);
            dstv.StEntity.Assemblage = this.SelectHead(this.importOptions.HeadAssembly, affaire, plan, str5, str3);
            dstv.StEntity.Piece = this.SelectHead(this.importOptions.HeadPart, affaire, plan, str5, str3);
          }
          foreach (ValvoNia.Cad.Cam.CCam current in dstvFile.ConvertToCam())
          {
            this.ApplyDrillingMappingRules(current);
            current.Shape.Unit = this.importOptions.Unit;
            if (current.Shape.Category == Profile_Category.Assemblage)
            {
              current.Shape.Category = Profile_Category.Undefined;
              current.WriteHead(CCamHead.Shape_Category.ToString(), current.Shape.Category.ToString());
            }
            current.Ecrire_Entite_In_File(camFile, true);
          }
          // The file is deleted only when reading and conversion succeeded; a failure closes the
          // file, skips the deletion and is logged.
          dstvFile.CloseFile();
          // Cleared after closing so that, if File.Delete throws, the catch does not close the
          // file a second time.
          dstvFile = (ValvoNia.Cad.Dstv.DstvFile) null;
          if (this.importOptions.DeleteImportedFiles)
            File.Delete(this.filePath[index]);
        }
        catch (Exception ex)
        {
          dstvFile?.CloseFile();
          this.bgwImport.AddLogMessage(ex);
        }
        string fileName = Path.GetFileName(this.filePath[index]);
        // Same progress scheme as in ImportNomenclature: file index times 100 divided by file
        // count, then 100 after the loop.
        this.bgwImport.ReportProgress(index * 100 / this.filePath.Length, (object) fileName);
      }
      this.bgwImport.ReportProgress(100);
      return false;
    }

    /// <summary>
    /// Maps a Head option value to one candidate: 1 project, 2 drawing, 3 assembly, 4 part. Any
    /// other value, including 0, yields an empty string.
    /// </summary>
    private string SelectHead(int head, string affaire, string plan, string assemblage, string piece)
    {
      string str = string.Empty;
      switch (head)
      {
        case 1:
          str = affaire;
          break;
        case 2:
          str = plan;
          break;
        case 3:
          str = assemblage;
          break;
        case 4:
          str = piece;
          break;
      }
      return str;
    }

    /// <summary>
    /// Rewrites the holes of a CCam that match a drilling mapping rule's source. Type must be
    /// equal, and diameter and angles V0, V2 and V3 must match within 0.0001 after rounding to two
    /// decimals. V1 also matches when it differs by exactly 180, for example 90 against 270. V4 is
    /// not compared, but it is copied from the target. Only the first matching rule applies to a
    /// hole, so a rewritten hole is not fed into later rules. With no rules the method returns at
    /// once.
    /// </summary>
    private void ApplyDrillingMappingRules(ValvoNia.Cad.Cam.CCam cam)
    {
      if (this.importOptions.DstvOptions.DrillingMappingRules == null || this.importOptions.DstvOptions.DrillingMappingRules.Count <= 0)
        return;
      for (int index1 = 0; index1 < cam.Hole.Count; ++index1)
      {
        CamHole camHole = cam.Hole[index1];
        for (int index2 = 0; index2 < this.importOptions.DstvOptions.DrillingMappingRules.Count; ++index2)
        {
          DrillingMappingRule drillingMappingRule = this.importOptions.DstvOptions.DrillingMappingRules[index2];
          if (drillingMappingRule != null && drillingMappingRule.Source != null && camHole.Type == drillingMappingRule.Source.DrillingType
            && System.Math.Abs(ValvoNia.Base.Tools.Math.Round(camHole.Dia, 2, false) - ValvoNia.Base.Tools.Math.Round(drillingMappingRule.Source.Diameter, 2, false)) < 0.0001
            && System.Math.Abs(ValvoNia.Base.Tools.Math.Round(camHole.V0, 2, false) - ValvoNia.Base.Tools.Math.Round(drillingMappingRule.Source.V0, 2, false)) < 0.0001
            && (System.Math.Abs(ValvoNia.Base.Tools.Math.Round(camHole.V1, 2, false) - ValvoNia.Base.Tools.Math.Round(drillingMappingRule.Source.V1, 2, false)) < 0.0001
              || System.Math.Abs(System.Math.Abs(ValvoNia.Base.Tools.Math.Round(camHole.V1, 2, false) - ValvoNia.Base.Tools.Math.Round(drillingMappingRule.Source.V1, 2, false)) - 180.0) < 0.0001)
            && System.Math.Abs(ValvoNia.Base.Tools.Math.Round(camHole.V2, 2, false) - ValvoNia.Base.Tools.Math.Round(drillingMappingRule.Source.V2, 2, false)) < 0.0001
            && System.Math.Abs(ValvoNia.Base.Tools.Math.Round(camHole.V3, 2, false) - ValvoNia.Base.Tools.Math.Round(drillingMappingRule.Source.V3, 2, false)) < 0.0001)
          {
            camHole.Type = drillingMappingRule.Target.DrillingType;
            camHole.Dia = drillingMappingRule.Target.Diameter;
            camHole.V0 = drillingMappingRule.Target.V0;
            camHole.V1 = drillingMappingRule.Target.V1;
            camHole.V2 = drillingMappingRule.Target.V2;
            camHole.V3 = drillingMappingRule.Target.V3;
            camHole.V4 = drillingMappingRule.Target.V4;
            camHole.TrueHole = drillingMappingRule.Target.IsHdHole ? 1 : 0;
            camHole.SlopedAngle = drillingMappingRule.Target.SlopedAngle;
            camHole.SlopedAngleStart = drillingMappingRule.Target.SlopedAngleStart;
            // Process is reset to Normal. A target countersunk on both sides becomes Countersunk,
            // unless the global counterbore setting asks for two steps, in which case it stays
            // Normal.
            camHole.Process = HoleProcess.Normal;
            if (camHole.Type == CamHoleType.HOLE_COUNTERSUNK_BOTH)
            {
              camHole.Process = HoleProcess.Countersunk;
              if (Param.CounterboreProcess == CounterboreProcess.TwoSteps)
                camHole.Process = HoleProcess.Normal;
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// Shows the options form over the current importOptions, read-only when SetReadOnly(true) was
    /// called, and returns the form's dialog result. A licence failure throws ProtectException
    /// before the form opens.
    /// </summary>
    public override DialogResult ShowDialogOptions()
    {
      if (!this.CheckLicense())
        throw new ProtectException((string) null);
      DialogResult result = DialogResult.None;
      using (FormImportOptionsManager optionsManager = new FormImportOptionsManager(this.importOptions, this.readOnly))
      {
        optionsManager.Load();
        result = ((FormManager<FormImportOptions>) optionsManager).ShowDialog();
      }
      return result;
    }

    /// <summary>
    /// A null argument leaves the current options unchanged, and any type other than ImportOptions
    /// throws ArgumentOutOfRangeException. When Param.UniteDefaut is set, the global unit overrides
    /// the unit stored in the options.
    /// </summary>
    public override void SetOptions(LinkOptions options)
    {
      if (options == null)
        return;
      if (!(options is ImportOptions importOptions))
        throw new ArgumentOutOfRangeException();
      this.importOptions = importOptions;
      if (!Param.UniteDefaut)
        return;
      this.importOptions.Unit = Param.Unite;
    }

    public override LinkOptions GetOptions()
    {
      return (LinkOptions) this.importOptions;
    }

    public override string SerializeOptions()
    {
      return LinkDllLoader.Serialize((LinkOptions) this.importOptions);
    }

    /// <summary>
    /// Falls back to default options when the XML does not yield an ImportOptions, then applies the
    /// same global-unit override as SetOptions.
    /// </summary>
    public override void DeserializeOptions(string xml)
    {
      this.importOptions = LinkDllLoader.Deserialize(xml, typeof (ImportOptions)) as ImportOptions;
      if (this.importOptions == null)
        this.importOptions = new ImportOptions();
      if (!Param.UniteDefaut)
        return;
      this.importOptions.Unit = Param.Unite;
    }

    /// <summary>
    /// True only when the DSTV import feature was found at construction and reports itself valid.
    /// </summary>
    public override bool CheckLicense()
    {
      return this.featureInfo != null && this.featureInfo.IsValid;
    }

    public void SetReadOnly(bool value)
    {
      this.readOnly = value;
    }

    public bool Restitution => false;

    public ILinkImportResult GetResult()
    {
      return (ILinkImportResult) null;
    }

    /// <summary>
    /// Predicate used by GetFileFilter: matches the format whose id equals the NomenclatureFormat
    /// option.
    /// </summary>
    private bool IsNomenclatureFormat(FormatsTypes formatsTypes)
    {
      return formatsTypes.IdFormatsTypes == this.importOptions.NomenclatureFormat;
    }
  }
}

/*
 * Exports optimized bar cutting lists and per-part CNC programs to a folder for one machine
 * interface. Run loads parts, bars, nestings and workstation rows from the database according to
 * the kind of export parameters it gets. It then writes one text file per bar through
 * createCamBars and one CNC program per single part through createCam3D. Each file is written
 * through the threading manager's InvokMethod, with progress reported along the way. The shared
 * _Options object controls folder layout, name filtering, machine type and profile symmetries;
 * SetOptions and DeserializeOptions replace it as a whole.
 */
using devDept.Eyeshot;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    using Directory = System.IO.Directory;
  [LinkObjectInfo(22)]
  public class Export : IProjectExport
  {
    #region Variables

    /// <summary>
    /// Looked up in the constructor only when Manager is initialized; if it stays null,
    /// CheckLicense returns false and Run throws ProtectException.
    /// </summary>
    private FeatureInfo _NordaVanFeature;

    /// <summary>
    /// Read by every writer during Run; replaced whole by SetOptions or DeserializeOptions, and
    /// created with defaults by the constructor so it is set before any options call.
    /// </summary>
    private ExportOptions _Options;

    private string _DefaultExportFolderPath;

    /// <summary>
    /// Passed to the options form, which receives it when ShowDialogOptions opens it.
    /// </summary>
    private bool _isReadOnly;

    /// <summary>
    /// Stored by Run so the per-bar and per-part writers can log their own failures; it stays null
    /// until the first Run.
    /// </summary>
    private IExportThreadingManager _exportThreading;

    #endregion

    #region Properties

    /// <summary>
    /// Gets a value indicating whether the export has a custom form with options
    /// </summary>
    public bool HasOptions { get { return true; } }

    /// <summary>
    /// Returns the name of the export
    /// </summary>
    public string Name { get { return "NORDAVAN"; } }

    /// <summary>
    /// Gets the workstation type for export
    /// </summary>
    public List<WsType> Workstations
    {
      get { return null; }
    }

    /// <summary>
    /// Gets if the export create a cam file
    /// </summary>
    public bool CreateCAM { get { return true; } }

    /// <summary>
    /// Gets a value indicating whether the export have multiple workstation.
    /// </summary>
    public bool IsMixedWSType
    {
      get { return false; }
    }

    #endregion

    #region Constructors

    public Export()
    {
      // Without an initialized Manager the feature stays null, which later fails the license
      // check.
      if (Manager.Initialized)
      {
        _NordaVanFeature = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.NordaVanExport];
      }

      _Options = new ExportOptions();
    }
    #endregion

    #region ILinkExport Members

    public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
    {
      // Checked before the try block, so ProtectException reaches the caller instead of being
      // swallowed by the general catch below.
      if (!CheckLicense()) throw new ProtectException();

      try
      {
        //Force to use a culture info with no thousands separator because of precision in conversions.
        CultureInfo cultureInfo = (CultureInfo)Variables.Culture.Clone();
        // The changed culture applies only to the current thread and is put back in the finally
        // block, even on cancellation or error.
        cultureInfo.NumberFormat.NumberGroupSeparator = "";
        Thread.CurrentThread.CurrentCulture = cultureInfo;

        string exportName = linkData.Name;

        _DefaultExportFolderPath = exportFolderPath;
        _exportThreading = exportThreading;

        #region ProjectExportParameters to get parts for all boms

        // With null parameters no table is loaded, so nothing is written and the method just
        // restores the culture.
        if (parameters != null)
        {
          DataTable dispatchingData = null;

          Part_Table prtTable = null;
          NestBar_Table barTable = null;
          Nesting_Table nesTable = null;

          DataTable wsTable = null;

          if (parameters is ProjectExportParameters)
          {
            ProjectExportParameters pParam = (ProjectExportParameters)parameters;

            // Project export needs a MEF id of at least 0 and a non-empty workstation list. The
            // tables are loaded only when the folder path is also set and the first workstation id
            // is not -1; otherwise they stay null and nothing is written.
            if (pParam.MefId > -1 && pParam.WsIdList != null && pParam.WsIdList.Count > 0)
            {
              if (exportThreading != null)
              {
                int MefId = pParam.MefId;
                List<int> wsIdList = pParam.WsIdList;

                if (!string.IsNullOrEmpty(exportFolderPath) && MefId > -1 && wsIdList != null && wsIdList.Count > 0 && wsIdList[0] > -1)
                {
                  prtTable = Part_Factory.GetPartsFromMefAndWs(MefId, wsIdList, -1);

                  barTable = NestBar_Factory.GetByMefAndBradavanWs(MefId, wsIdList, null, true);

                  nesTable = Nesting_Factory.GetByMefId(MefId);

                  // Workstation rows are used later to list, for each bar, the workstations that
                  // share its BAR_ID.
                  wsTable = Ws_Factory.GetWsListForBarsByMef(MefId);
                }
              }
            }
          }
          #endregion ProjectExportParameters to get parts for all boms

          #region FabricationJobExportParameters to get parts for a selected fabrication job
          else if (parameters is FabricationJobExportParameters)
          {
            FabricationJobExportParameters fParam = (FabricationJobExportParameters)parameters;

            // Only the first nesting id selects parts and bars, while the nesting table is loaded
            // for the whole list.
            if (fParam.NestingIdList != null && fParam.NestingIdList.Count > 0 && fParam.NestingIdList[0] > -1)
            {
              if (exportThreading != null)
              {
                prtTable = Part_Factory.GetByNesId(fParam.NestingIdList[0]);
                barTable = NestBar_Factory.GetByNesId(fParam.NestingIdList[0], false, true);
                nesTable = Nesting_Factory.GetByNesId(fParam.NestingIdList);
              }
            }
          }
          #endregion FabricationJobExportParameters to get parts for a selected fabrication job

          #region DefaultExportParameters to get a part for a selected Cam3D
          else if (parameters is DefaultExportParameters)
          {
            DefaultExportParameters sParam = (DefaultExportParameters)parameters;

            // A selection export loads only the parts table, so no bar files are written on this
            // path.
            if (sParam.SelectionId > -1)
            {
              if (exportThreading != null)
              {
                int slcId = sParam.SelectionId;

                if (!string.IsNullOrEmpty(exportFolderPath) && slcId > -1)
                {
                  prtTable = Part_Factory.GetBySlcId(slcId);
                }
              }
            }
          }
          #endregion DefaultExportParameters to get a part for a selected Cam3D

          // Declared outside the loop, so once a cutting sheet is found for one bar it is kept for
          // all later bars.
          string cuttingSheet = null;
          List<string> wsNames = null;
          List<string> wsDescriptions = null;

          if (barTable != null && barTable.Count > 0)
          {
            exportThreading.ReportProgress(0);
            int progress = 0;
            int i = 0;

            foreach (NestBar_Row barRow in barTable)
            {
              // Progress is the share of bars done; for example bar index 3 of 4 gives (3 / 4) *
              // 100 = 75, and the report after each bar reaches 100 on the last one.
              progress = (int)(((float)i / (float)barTable.Count) * 100f);
              exportThreading.ReportProgress(progress);

              // Get Cutting sheet
              if (cuttingSheet == null)
              {
                // Every nesting row is scanned, so when several rows match with non-blank values,
                // the last one wins.
                foreach (Nesting_Row nesRow in nesTable)
                {
                  if (nesRow.NES_ID.ToInt32() == barRow.NES_ID.ToInt32())
                  {
                    string value = nesRow.NES_BON.ToString();
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                      cuttingSheet = value;
                    }
                  }
                }
              }

              // Get WS list
              wsNames = new List<string>();
              // Fresh lists are created for each bar, so names from one bar never carry over to
              // the next.
              wsDescriptions = new List<string>();
              if (wsTable != null)
              {
                // DataTable.Select takes a filter expression built from the BAR_ID field name and
                // this bar's id, giving only the workstation rows of this bar.
                var wsRowArray = wsTable.Select(Ws_Factory.Fields.BAR_ID + "=" + barRow.BAR_ID.ToString());
                if (wsRowArray != null && wsRowArray.Length > 0)
                {
                  foreach (DataRow wsRow in wsRowArray)
                  {
                    wsNames.Add(wsRow[Ws_Factory.Fields.WS_NAME].ToString().Trim());
                    wsDescriptions.Add(wsRow[Ws_Factory.Fields.WS_DES].ToString().Trim());
                  }
                }
              }

              // The file is written through the threading manager rather than directly, and
              // workstation names and descriptions go with it in matching order.
              exportThreading.InvokMethod(new MethodInvoker(() => { createCamBars(barRow, exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions); }));

              i++;
              progress = (int)(((float)i / (float)barTable.Count) * 100f);
              exportThreading.ReportProgress(progress);
            }
          }

          // Parts are handled after all bars, and progress starts again from 0 for this second
          // pass.
          if (prtTable != null && prtTable.Count > 0)
          {
            exportThreading.ReportProgress(0);
            int progress = 0;
            int i = 0;

            using (Cam3DPartTableManager cam3DPartManagers = new Cam3DPartTableManager(prtTable))
            {
              // The update level is set before Load so the rows are loaded at that level; the
              // manager is disposed when the using block ends.
              cam3DPartManagers.Context.Level = Cam3DUpdateLevel.Base;
              cam3DPartManagers.Load();

              foreach (Cam3DPartRowManager partRow in cam3DPartManagers.Rows)
              {
                // Progress is reported only before each part, so with 4 parts the last report is
                // (3 / 4) * 100 = 75.
                progress = (int)(((float)i / (float)prtTable.Count) * 100f);
                exportThreading.ReportProgress(progress);

                exportThreading.InvokMethod(new MethodInvoker(() => { createCam3D(partRow, exportFolderPath, dispatchingData); }));

                i++;

                Log.WriteLine(LogEventType.Debug, "End part.");
              }
            }
          }
        }

        return;
      }
      catch (UserCanceledOperationException)
      {
        throw;
      }
      catch (Exception exception)
      {
        if (exportThreading != null) exportThreading.AddLogMessage(exception);
      }
      finally
      {
        // Restores the shared culture itself rather than the modified clone.
        Thread.CurrentThread.CurrentCulture = Variables.Culture;
      }
    }

    /// <summary>
    /// Writes one text cutting list per optimized bar, named &lt;cutting
    /// sheet&gt;_&lt;order&gt;.txt with both numbers zero-padded to ten digits, for example
    /// 0000000042_0000000007.txt. Any failure inside the body is logged and not rethrown, so one bad
    /// bar does not stop the others.
    /// </summary>
    private void createCamBars(NestBar_Row barRow, string workFolderPath, string projectName, string cuttingSheet, List<string> wsNames, List<string> wsDescriptions)
    {
      // These argument checks sit outside the try block, so they are thrown to the caller instead
      // of being logged.
      if (string.IsNullOrEmpty(workFolderPath)) throw new ArgumentNullException("workFolderPath");
      if (barRow == null) throw new ArgumentNullException("barRow");

      try
      {
        // If the row's manager is not a bar manager, the null result fails here and the catch
        // below logs it.
        Cam3D cam3D = (barRow.GetManager() as Cam3DNestBarRowManager).Cam3D;


        // Only bar-optimizing Cam3D objects produce a file; any other type is skipped silently.
        if (cam3D != null && cam3D.Type == Cam3DType.BarsOptimizing)
        {
          // Only the first cutting of the optimization is written.
          BarNesting barNesting = (((CuttingNesting)(cam3D.Optimizing.Cuttings).GetFirst()) as BarNesting);
          if (barNesting != null)
          {
            var varOrder = barNesting.Order;
            var varCuttingSheet = barNesting.GetNesting().CuttingSheet;
            var varQuantity = barNesting.Quantity;
            var varProfileLength = barNesting.GetStock().GetProfileItem().Length;

            string order, cuttingSheetString, quantityString, profileLengthString, profileMaterial, profile, itemCountString;
            // The format pads to ten digits, so an order of 7 becomes 0000000007.
            order = varOrder.ToString("0000000000");
            cuttingSheetString = varCuttingSheet.ToString("0000000000");
            quantityString = varQuantity.ToString();
            profileLengthString = varProfileLength.ToString();
            profileMaterial = barNesting.GetStock().GetMaterial().ToString();
            profile = barNesting.GetProfile().ToString();

            List<BarNestingItem> barNestingItems = barNesting.BarNestingItems;
            itemCountString = barNestingItems.Count.ToString();

            string workFolder = workFolderPath;

            // With this option, files go into a subfolder named after the project of the first
            // item; CreateDirectory does nothing if it already exists. An empty item list fails on
            // index 0 and is logged.
            if (_Options.DirectoryAff)
            {
              workFolder = Path.Combine(workFolderPath, barNestingItems[0].GetNestingPart().GetProject().Name);

              Directory.CreateDirectory(workFolder);
            }

            // Filtering is applied only to the profile and material header lines, not to project
            // or part names in the item lines.
            if (_Options.FilterProfileMaterial)
            {
              profile = Functions.FilterString(profile);
              profileMaterial = Functions.FilterString(profileMaterial);
            }


            // The file is overwritten rather than appended and is written with code page 1250.
            using (StreamWriter sw = new StreamWriter(Path.Combine(workFolder, cuttingSheetString + "_" + order + ".txt"), false, Encoding.GetEncoding(1250)))
            {
              // The header has five semicolon-wrapped lines: profile, material, stock length, bar
              // quantity and item count. A lone ";" line follows, then one
              // ";project;part;length;quantity;" line per item.
              sw.WriteLine(";" + profile + ";");
              sw.WriteLine(";" + profileMaterial + ";");
              sw.WriteLine(";" + profileLengthString + ";");
              sw.WriteLine(";" + quantityString + ";");
              sw.WriteLine(";" + itemCountString + ";");

              sw.WriteLine(";");

              foreach (BarNestingItem barNestingItem in barNestingItems)
              {
                // The item's quantity is written as the last field of its line.
                var varOrderItem = barNestingItem.Quantity;
                var varProfileLengthItem = barNestingItem.GetNestingPart().GetPart().GetProfileItem().Length;
                string quantityStringItem = varOrderItem.ToString();
                string profileLengthStringItem = varProfileLengthItem.ToString();
                string partName = barNestingItem.GetNestingPart().GetPart().Name;
                string projectNameString = barNestingItem.GetNestingPart().GetProject().Name;

                sw.WriteLine(";" + projectNameString + ";" + partName + ";" + profileLengthStringItem + ";" + quantityStringItem + ";");
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        if (_exportThreading != null) _exportThreading.AddLogMessage(exception);
      }
    }

    /// <summary>
    /// Writes the CNC program for one single part with the machine type chosen in the options.
    /// Exceptions are logged and not rethrown, so a failing part is skipped. A cancelled setup
    /// dialog is not logged.
    /// </summary>
    private void createCam3D(Cam3DPartRowManager partRow, string workFolderPath, DataTable dispatchingData)
    {
      // This changes the shared options object, so the flag is also present in options read or
      // serialized after a run.
      _Options.SaveAfterRun = true;

      if (string.IsNullOrEmpty(workFolderPath)) throw new ArgumentNullException("workFolderPath");
      if (partRow == null) throw new ArgumentNullException("barRow");

      try
      {
        Cam3D cam3d = (partRow as IHasCam3D).Cam3D;

        // Only single-part Cam3D objects are exported, and only their first part; a missing part
        // ends the call quietly.
        if (cam3d != null && cam3d.Type == Cam3DType.SingleParts)
        {
          Part part = cam3d.ProjectStructure.Parts.GetFirst();

          if (part == null)
          {
            return;
          }

          // Position and orientation are fixed before the auto-mark adjustment and the machine
          // writer, so both work on the transformed part.
          changeCam3DPoints(part, OriginType.FrontLeftBottom);

          PartExtensions.AjustAutoMark(part, _Options.AutoMarkOptions);

          // A CNC value other than these three writes no program.
          switch (_Options.CNC)
          {
            case CN.PlatePunching:
              PlatePunching.Run(part, _Options, workFolderPath);
              break;
            case CN.DrillingLine:
              DrillingLine.Run(part, _Options, workFolderPath);
              break;
            case CN.AngleLine:
              AngleLine.Run(part, _Options, workFolderPath);
              break;
          }
        }
      }
      catch (Exception exception)
      {
        if (_exportThreading != null && !(exception is UserCanceledOperationException)) _exportThreading.AddLogMessage(exception);
      }
    }
    #endregion

    #region Helpers
    /// <summary>
    /// Change the location of the 3D profiles
    /// </summary>
    /// <param name="part"></param>
    /// <param name="originType"></param>
    private void changeCam3DPoints(Part part, OriginType originType)
    {
      if (part == null)
      {
        return;
      }

      // Earlier transformations are cleared first, so running the export again does not stack
      // rotations and offsets.
      part.ClearAllTransformations();

      Double profileLength = 0;
      Profile profile = null;
      bool flipx = true;
      bool flipy = true;
      SymmetryType symmetryType = SymmetryType.None;

      // The origin is added before the symmetry rotations and offset, which are applied together
      // at the end.
      part.AddOrigin(originType);

      profileLength = part.GetProfileItem().Length;

      profile = part.GetProfile();
      flipx = false;
      flipy = false;

      // With no profile the symmetry stays None and both flips stay false, so the profile type is
      // never read below.
      if (profile != null)
      {
        // Each section type takes its own symmetry setting from the options; types not listed keep
        // None.
        switch (profile.Type)
        {
          case SectionType.PlateProfile:
            symmetryType = _Options.Export.Symmetries.PlateProfileSymmetry;
            break;
          case SectionType.IProfile:
            symmetryType = _Options.Export.Symmetries.IProfileSymmetry;
            break;
          case SectionType.UProfile:
            symmetryType = _Options.Export.Symmetries.UProfileSymmetry;
            break;
          case SectionType.LProfile:
            symmetryType = _Options.Export.Symmetries.LProfileSymmetry;
            break;
          case SectionType.MProfile:
            symmetryType = _Options.Export.Symmetries.MProfileSymmetry;
            break;
          case SectionType.RUProfile:
            symmetryType = _Options.Export.Symmetries.RUProfileSymmetry;
            break;
          case SectionType.ROProfile:
            symmetryType = _Options.Export.Symmetries.ROProfileSymmetry;
            break;
          case SectionType.BProfile:
            symmetryType = _Options.Export.Symmetries.BProfileSymmetry;
            break;
          case SectionType.TProfile:
            symmetryType = _Options.Export.Symmetries.TProfileSymmetry;
            break;
          case SectionType.CProfile:
            symmetryType = _Options.Export.Symmetries.CProfileSymmetry;
            break;
          case SectionType.WProfile:
            symmetryType = _Options.Export.Symmetries.WProfileSymmetry;
            break;
          case SectionType.BFProfile:
            symmetryType = _Options.Export.Symmetries.BFProfileSymmetry;
            break;
          case SectionType.ZProfile:
            symmetryType = _Options.Export.Symmetries.ZProfileSymmetry;
            break;
          case SectionType.EProfile:
            symmetryType = _Options.Export.Symmetries.EProfileSymmetry;
            break;
          case SectionType.FBProfile:
            symmetryType = _Options.Export.Symmetries.FBProfileSymmetry;
            break;
          case SectionType.HBProfile:
            symmetryType = _Options.Export.Symmetries.HBProfileSymmetry;
            break;
          default:
            break;
        }

        // Horizontal toggles the X flip, Vertical toggles the Y flip and Duplex toggles both.
        switch (symmetryType)
        {
          case SymmetryType.None:
            break;
          case SymmetryType.Horizontal:
            flipx = !flipx;
            break;
          case SymmetryType.Vertical:
            flipy = !flipy;
            break;
          case SymmetryType.Duplex:
            flipx = !flipx;
            flipy = !flipy;
            break;
          default:
            break;
        }
      }

      // For both flips, an L profile gets Rotate180 followed by Invert, and other types get
      // InvertX. Either way the part is shifted by its length along X; for example, a 6000 long
      // part gets an offset of (6000, 0, 0).
      if (flipy && flipx)
      {
        if (profile.Type == SectionType.LProfile)
        {
          part.AddRotation(RotationType.Rotate180);
          part.AddRotation(RotationType.Invert);
        }
        else
        {
          part.AddRotation(RotationType.InvertX);
        }

        part.AddOffset(new Cam3DItemOffset(new Vector3D(profileLength, 0, 0)));
      }
      else if (flipx)
      {
        part.AddRotation(RotationType.Invert);

        part.AddOffset(new Cam3DItemOffset(new Vector3D(profileLength, 0, 0)));
      }
      else if (flipy)
      {
        part.AddRotation(RotationType.InvertY);
      }

      // All queued origin, rotations and offset take effect only here.
      part.ApplyAllTransformations();
    }
    #endregion

    #region ILinkManager Members

    /// <summary>
    /// Returns the form's dialog result; the form is loaded before it is shown and disposed once it
    /// closes.
    /// </summary>
    public DialogResult ShowDialogOptions()
    {
      DialogResult resultado = DialogResult.None;

      using (FormExportOptionsManager form = new FormExportOptionsManager(_Options, _isReadOnly))
      {
        form.Load();
        resultado = form.ShowDialog();
      }

      return resultado;
    }

    /// <summary>
    /// A null argument keeps the current options, and any object that is not an ExportOptions
    /// throws before anything is replaced.
    /// </summary>
    public void SetOptions(LinkOptions options)
    {
      if (options != null)
      {
        ExportOptions eOptions = options as ExportOptions;
        if (eOptions == null) throw new ArgumentOutOfRangeException();

        _Options = eOptions;
      }
    }

    public LinkOptions GetOptions()
    {
      return _Options;
    }

    /// <summary>
    /// Produces the text that DeserializeOptions reads back.
    /// </summary>
    public string SerializeOptions()
    {
      return LinkDllLoader.Serialize(_Options);
    }

    public void DeserializeOptions(string xml)
    {
      // If the text does not give an ExportOptions object, defaults are used, so _Options is never
      // left null here.
      _Options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

      if (_Options == null)
      {
        _Options = new ExportOptions();
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Valid only when the feature was found at construction and reports itself valid.
    /// </summary>
    public bool CheckLicense()
    {
      return _NordaVanFeature != null && _NordaVanFeature.IsValid;
    }

    public void SetReadOnly(bool value)
    {
      _isReadOnly = value;
    }

    #endregion
  }
}

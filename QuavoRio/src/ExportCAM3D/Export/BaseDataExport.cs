using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.CompanyData;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Model;
using Directory = System.IO.Directory;

namespace QuavoRio.ExportCAM3D.Export
{
  /// <summary>
  /// Collects profile, material and folding-parameter base data into the collections held by the
  /// owning ExportCAM3D, then copies those collections into its Cam3D object; the Read methods have
  /// to run before the Export methods, or the Export methods find nothing to copy.
  /// </summary>
  public class BaseDataExport : ExportCAM3DBase
  {
    /// <summary>
    /// Internal, so only code in the same assembly can create an instance; all state lives in the
    /// ExportCAM3D instance passed to the base class.
    /// </summary>
    internal BaseDataExport(ExportCAM3D exportCAM3D)
      : base(exportCAM3D)
    {
    }

    /// <summary>
    /// Runs the selected readers in a fixed order: profiles, then materials, then folding
    /// parameters. Cancellation is checked before each one, so a cancel stops the remaining steps.
    /// Passing all three flags as false does nothing and throws nothing.
    /// </summary>
    public void ReadBaseData(bool readProfiles, bool readMaterials, bool readFolding)
    {
      if (!this.ExportCAM3D.BgwfApplication.CancellationPending && readProfiles)
      {
        Log.WriteLog(LogEventType.Trace, "Read profile catalog", "", "");
        this.ReadProfileCatalog();
      }
      if (!this.ExportCAM3D.BgwfApplication.CancellationPending && readMaterials)
      {
        Log.WriteLog(LogEventType.Trace, "Read material catalog", "", "");
        this.ReadMaterialCatalog();
      }
      // The folding step is the last one, so its inverted test returns early instead of wrapping
      // the call.
      if (this.ExportCAM3D.BgwfApplication.CancellationPending || !readFolding)
        return;
      Log.WriteLog(LogEventType.Trace, "Read folding paramters", "", "");
      this.ReadFoldingParameters();
    }

    /// <summary>
    /// Copies whatever the Read methods gathered into the Cam3D model. Profiles and materials go to
    /// Cam3D.BaseData and folding parameters go to Cam3D.CompanyData.
    /// </summary>
    public void ExportBaseData(bool writeProfiles, bool writeMaterials, bool writeFolding)
    {
      // The non-short-circuit OR still gives true if any flag is set. All three false is treated
      // as a caller error and throws, even if cancellation is pending.
      if (!(writeProfiles | writeMaterials | writeFolding))
      {
        Log.WriteLog(LogEventType.Trace, "No data selected for exprot", "", "");
        throw new InvalidOperationException("No data selected for exprot");
      }
      if (writeProfiles && !this.ExportCAM3D.BgwfApplication.CancellationPending)
      {
        Log.WriteLog(LogEventType.Trace, "Export profile catalog", "", "");
        this.ExportProfileCatalog();
      }
      if (writeMaterials && !this.ExportCAM3D.BgwfApplication.CancellationPending)
      {
        Log.WriteLog(LogEventType.Trace, "Export material catalog", "", "");
        this.ExportMaterialCatalog();
      }
      if (!writeFolding || this.ExportCAM3D.BgwfApplication.CancellationPending)
        return;
      Log.WriteLog(LogEventType.Trace, "Export folding parameters", "", "");
      this.ExportFoldingParameters();
    }

    /// <summary>
    /// Enumerates the catalog's profile items, converts each library profile, post-processes it and
    /// stores it in ExportCAM3D.Profiles keyed by name. A missing Api throws ArgumentNullException,
    /// and a catalog handler that is null or not connected throws InvalidOperationException.
    /// </summary>
    private void ReadProfileCatalog()
    {
      if (this.ExportCAM3D.BgwfApplication.CancellationPending)
        return;
      // Shows the translated caption with progress value -1 before any percentage is reported.
      this.ExportCAM3D.BgwfApplication.ReportProgress(-1, (object) Traduction.TradWord("Lese Profil-Katalog"));
      this.ExportCAM3D.BgwfApplication.AddLogMessage("starting " + Traduction.TradWord("Lese Profil-Katalog") + ".");
      if (this.ExportCAM3D.Api == null)
      {
        Log.WriteLog(LogEventType.Error, "Exception", "ReadProfileCatalog", "");
        throw new ArgumentNullException("ExportCam3D.Api");
      }
      if (this.ExportCAM3D.Api == null)
        return;
      // The connection has to be made before CatalogHandler is read, because the handler and its
      // connection status are taken from the Api afterwards.
      this.ExportCAM3D.Api.ConnectToCatalogHandler();
      ICatalogHandler catalogHandler = this.ExportCAM3D.Api.CatalogHandler;
      if (catalogHandler != null && catalogHandler.GetConnectionStatus())
      {
        IProfileItemEnumerator profileItems = catalogHandler.GetProfileItems();
        int size = profileItems.GetSize();
        Log.WriteLog(LogEventType.Trace, "No. of profiles", "ReadProfileCatalog", size.ToString());
        // num1 is the zero-based index of the current item and num2 is the last percentage
        // reported. num3 counts profiles that were added, num4 counts user-defined or parametric
        // library items that failed to convert, num6 counts other library items that failed to
        // convert, and num7 counts items that are not library profile items.
        int num1 = -1;
        int num2 = 0;
        int num3 = 0;
        int num4 = 0;
        int num6 = 0;
        int num7 = 0;
        if (size > 0)
        {
          // Once cancellation is pending, the enumerator is still drained, but every remaining
          // item is skipped.
          while (profileItems.MoveNext())
          {
            if (this.ExportCAM3D.BgwfApplication != null && !this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
              ++num1;
              // Because num1 starts at -1 and is incremented first, the first item gives 0%. With
              // size 4, the items give 0, 25, 50 and 75, and 100 is reported only after the loop.
              // A value is sent only when it changes, so the initial 0% is never sent.
              int num5 = (int) Math.Round((double) num1 / (double) size * 100.0);
              if (num2 != num5)
              {
                num2 = num5;
                this.ExportCAM3D.BgwfApplication.ReportProgress(num2);
              }
              if (profileItems.Current != null)
              {
                // Current is wrapped through the Api into a typed instance before it is tested
                // against ILibraryProfileItem.
                IProfileItem profileItem = (IProfileItem) this.ExportCAM3D.Api.CreateInstanceFrom(profileItems.Current);
                if (profileItem is ILibraryProfileItem)
                {
                  ILibraryProfileItem prof = (ILibraryProfileItem) profileItem;
                  ValvoNia.Cad.Cam3D.BaseData.Profile prof1 = this.ExportCAM3D.Converter.ConvertProfile(prof, prof.ProfileName, (IPart) null, 0.0, null);
                  // A null conversion result is counted as user defined when the item type is
                  // PROFILE_USER_DEFINED or PROFILE_USER_PARAMETRIC; otherwise it adds to num6.
                  if (prof1 != (ValvoNia.Cad.Cam3D.BaseData.Profile) null)
                  {
                    // A new processor is created for each profile. ProcessProfile takes the
                    // profile by ref, so the name used as the key below is read after processing.
                    new QuavoRio.ExportCAM3D.Export.BaseData.Profile(this.ExportCAM3D).ProcessProfile(ref prof1);
                    // When two profiles share a name, the first one stored is kept and the later
                    // one is neither stored nor counted.
                    if (!this.ExportCAM3D.Profiles.ContainsKey(prof1.Name))
                    {
                      this.ExportCAM3D.Profiles.Add(prof1.Name, prof1);
                      ++num3;
                    }
                  }
                  else if (prof.ProfileItemType == TProfileItem.ProfileItemTypeEnum.PROFILE_USER_DEFINED || prof.ProfileItemType == TProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC)
                    ++num4;
                  else ++num6;
                }
                else ++num7;
              }
            }
          }
        }
        // The summary is written only when the run was not cancelled. It includes the converter's
        // per-message frequency table, if that table has any entries.
        if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
        {
          this.ExportCAM3D.BgwfApplication.ReportProgress(100, (object) Traduction.TradWord("Lese Profil-Katalog beendet"));
          Log.WriteLog(LogEventType.Trace, "No. of catalog profiles", "ReadProfileCatalog", num3.ToString());
          if (this.ExportCAM3D.Converter.ConvertedProfiles != null && this.ExportCAM3D.Converter.ConvertedProfiles.Count > 0)
          {
            foreach (string key in this.ExportCAM3D.Converter.ConvertedProfiles.Keys)
              Log.WriteLog(LogEventType.Trace, "Message: " + key + " frequency", "ReadProfileCatalog", this.ExportCAM3D.Converter.ConvertedProfiles[key].ToString());
          }
          Log.WriteLog(LogEventType.Trace, "No. of catalog profiles with unknown name", "ReadProfileCatalog", num6.ToString());
          Log.WriteLog(LogEventType.Trace, "No. of user defined profiles", "ReadProfileCatalog", num4.ToString());
          Log.WriteLog(LogEventType.Trace, "No. of not converted catalog profiles", "ReadProfileCatalog", num7.ToString());
        }
        // A cancelled run returns here without writing the "Finished" log messages.
        if (this.ExportCAM3D.BgwfApplication.CancellationPending)
          return;
        this.ExportCAM3D.BgwfApplication.AddLogMessage("Finished " + Traduction.TradWord("Lese Profil-Katalog") + ".");
        this.ExportCAM3D.BgwfApplication.AddLogMessage(string.Empty);
      }
      else
      {
        Log.WriteLog(LogEventType.Error, "Catalog access could not be established", "ReadProfileCatalog", "");
        throw new InvalidOperationException("Read profile information from catalog failed, because Tekla catalog impot is not possible.");
      }
    }

    /// <summary>
    /// Follows the same flow as ReadProfileCatalog for materials: each catalog item produces a
    /// material type and a material, which are stored by name in MaterialTypes and Materials.
    /// </summary>
    private void ReadMaterialCatalog()
    {
      if (this.ExportCAM3D.BgwfApplication.CancellationPending)
        return;
      this.ExportCAM3D.BgwfApplication.ReportProgress(-1, (object) Traduction.TradWord("Lese Material-Katalog"));
      this.ExportCAM3D.BgwfApplication.AddLogMessage("starting " + Traduction.TradWord("Lese Material-Katalog") + ".");
      if (this.ExportCAM3D.Api == null)
      {
        Log.WriteLog(LogEventType.Error, "Exception", "ReadMaterialCatalog", "");
        throw new ArgumentNullException("ExportCam3D.Api");
      }
      if (this.ExportCAM3D.Api == null)
        return;
      this.ExportCAM3D.Api.ConnectToCatalogHandler();
      ICatalogHandler catalogHandler = this.ExportCAM3D.Api.CatalogHandler;
      if (catalogHandler != null && catalogHandler.GetConnectionStatus())
      {
        IMaterialItemEnumerator materialItems = catalogHandler.GetMaterialItems();
        int size = materialItems.GetSize();
        Log.WriteLog(LogEventType.Trace, "No. of materials", "ReadMaterialCatalog", size.ToString());
        int num1 = -1;
        int num2 = 0;
        int num3 = 0;
        // Progress uses the same scheme as the profile reader: num1 is the zero-based index, num3
        // is the last percentage sent, and num2 counts materials that were added.
        if (size > 0)
        {
          while (materialItems.MoveNext())
          {
            if (this.ExportCAM3D.BgwfApplication != null && !this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
              ++num1;
              int num4 = (int) Math.Round((double) num1 / (double) size * 100.0);
              if (num3 != num4)
              {
                num3 = num4;
                this.ExportCAM3D.BgwfApplication.ReportProgress(num3);
              }
              if (materialItems.Current != null)
              {
                // The same wrapped item feeds both conversions, so a material and its type always
                // come from one catalog entry.
                IMaterialItem api = (IMaterialItem) this.ExportCAM3D.Api.CreateInstanceFrom(materialItems.Current);
                ValvoNia.Cad.Cam3D.BaseData.MaterialType materialType = this.ExportCAM3D.Converter.ConvertMaterialType(api);
                // The type is stored only when its name is new, but it is still used below to link
                // the material even if an earlier type with that name is already stored.
                if (materialType != (ValvoNia.Cad.Cam3D.BaseData.MaterialType) null && !this.ExportCAM3D.MaterialTypes.ContainsKey(materialType.Name))
                  this.ExportCAM3D.MaterialTypes.Add(materialType.Name, materialType);
                ValvoNia.Cad.Cam3D.BaseData.Material mat = this.ExportCAM3D.Converter.ConvertMaterial(api);
                if (mat != (ValvoNia.Cad.Cam3D.BaseData.Material) null)
                {
                  // Links the material to its type through the Id of the type converted from this
                  // item. If the type conversion returned null, MaterialTypeId is left as the
                  // converter set it.
                  if (materialType != (ValvoNia.Cad.Cam3D.BaseData.MaterialType) null)
                    mat.MaterialTypeId = materialType.Id;
                  // The first material with a given name wins, and only newly stored materials are
                  // counted in num2.
                  if (!this.ExportCAM3D.Materials.ContainsKey(mat.Name))
                  {
                    this.ExportCAM3D.Materials.Add(mat.Name, mat);
                    ++num2;
                  }
                }
              }
            }
          }
        }
        if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
        {
          this.ExportCAM3D.BgwfApplication.ReportProgress(100, (object) Traduction.TradWord("Lese Material-Katalog beendet"));
          Log.WriteLog(LogEventType.Trace, "No. of catalog materials", "ReadMaterialCatalog", num2.ToString());
        }
        if (this.ExportCAM3D.BgwfApplication.CancellationPending)
          return;
        this.ExportCAM3D.BgwfApplication.AddLogMessage("Finished " + Traduction.TradWord("Lese Material-Katalog") + ".");
        this.ExportCAM3D.BgwfApplication.AddLogMessage(string.Empty);
      }
      else
      {
        Log.WriteLog(LogEventType.Error, "Catalog access could not be established", "ReadMaterialCatalog", "");
        throw new InvalidOperationException("Read material information from catalog failed, because Tekla catalog impot is not possible.");
      }
    }

    /// <summary>
    /// Locates a file named folding.pp, takes every non-empty line that does not start with '#',
    /// and converts each one into a FoldingParameter in ExportCAM3D.FoldingParameters. If no file
    /// is found, it throws InvalidOperationException.
    /// </summary>
    private void ReadFoldingParameters()
    {
      if (this.ExportCAM3D.BgwfApplication.CancellationPending)
        return;
      this.ExportCAM3D.BgwfApplication.ReportProgress(-1, (object) Traduction.TradWord("Lese Folding-Parameter"));
      this.ExportCAM3D.BgwfApplication.AddLogMessage("starting " + Traduction.TradWord("Lese Folding-Parameter") + ".");
      if (this.ExportCAM3D.Api == null)
      {
        Log.WriteLog(LogEventType.Error, "Exception", "ReadFoldingParameters", "");
        throw new ArgumentNullException("ExportCam3D.Api");
      }
      if (this.ExportCAM3D.Api == null)
        return;
      // The search order for folding.pp is FirmPath first, then the SystemPath entries, then the
      // model folder. A file in the model folder replaces any earlier match, so the model folder
      // has the highest precedence.
      string path1 = string.Empty;
      if (!string.IsNullOrEmpty(this.ExportCAM3D.FirmPath) && Directory.Exists(this.ExportCAM3D.FirmPath) && File.Exists(Path.Combine(this.ExportCAM3D.FirmPath, "folding.pp")))
        path1 = Path.Combine(this.ExportCAM3D.FirmPath, "folding.pp");
      if (string.IsNullOrEmpty(path1))
      {
        // SystemPath is a ';'-separated list and is searched only when FirmPath gave no match. The
        // first entry that contains folding.pp wins. For example, with "a;b" where only b holds
        // the file, b/folding.pp is used.
        string[] strArray = this.ExportCAM3D.SystemPath.Split(';');
        if (strArray.Length != 0)
        {
          for (int index = 0; index < strArray.Length; ++index)
          {
            string path2 = strArray[index];
            if (!string.IsNullOrEmpty(path2) && Directory.Exists(path2) && File.Exists(Path.Combine(path2, "folding.pp")))
            {
              path1 = Path.Combine(path2, "folding.pp");
              break;
            }
          }
        }
      }
      // The model path is checked whether or not an earlier location matched.
      string path = this.ExportCAM3D.Api.CurrentModel.GetInfo().ModelPath;
      if (!string.IsNullOrEmpty(path) && Directory.Exists(path) && File.Exists(Path.Combine(path, "folding.pp")))
        path1 = Path.Combine(path, "folding.pp");
      if (!string.IsNullOrEmpty(path1))
      {
        // The whole file is read into memory and the reader is closed before any conversion or
        // progress reporting starts.
        List<string> stringList = new List<string>();
        StreamReader streamReader = new StreamReader(path1);
        while (!streamReader.EndOfStream)
        {
          string str = streamReader.ReadLine();
          // Character code 35 is '#', so lines that start with '#' are skipped, as are empty
          // lines.
          if (str.Length > 0 && (int) str[0] != 35)
            stringList.Add(str);
        }
        streamReader.Close();
        int num1 = -1;
        int num2 = 0;
        int num3 = 0;
        // The logged count is the number of lines kept after filtering, not the number of
        // parameters that converted.
        Log.WriteLog(LogEventType.Trace, "No. of foldings", "ReadFoldingParameters", stringList.Count.ToString());
        if (stringList.Count > 0)
        {
          foreach (string parameterName in stringList)
          {
            if (this.ExportCAM3D.BgwfApplication != null && !this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
              ++num1;
              int num4 = (int) Math.Round((double) num1 / (double) stringList.Count * 100.0);
              if (num3 != num4)
              {
                num3 = num4;
                this.ExportCAM3D.BgwfApplication.ReportProgress(num3);
              }
              // Each kept line is passed to the converter as the parameter name. A null result is
              // dropped.
              FoldingParameter foldingParameter = this.ExportCAM3D.Converter.ConvertFoldingParameter(parameterName);
              if (foldingParameter != (FoldingParameter) null)
              {
                // FoldingParameters is a list with no duplicate check, so calling this method
                // again appends the same parameters a second time.
                this.ExportCAM3D.FoldingParameters.Add(foldingParameter);
                ++num2;
              }
            }
          }
        }
        if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
        {
          this.ExportCAM3D.BgwfApplication.ReportProgress(100, (object) Traduction.TradWord("Lese Folding-Parameter beendet"));
          Log.WriteLog(LogEventType.Trace, "No. of catalog folding parameters", "ReadFoldingParameters", num2.ToString());
        }
      }
      else
      {
        Log.WriteLog(LogEventType.Error, "folding.pp file not read:", "folding.pp", "ReadFoldingParameters");
        throw new InvalidOperationException("Read folding parameters from folding.pp file failed, because file not readable.");
      }
      // The "Finished" messages run after both the success branch and the progress summary, but
      // not after a cancel.
      if (this.ExportCAM3D.BgwfApplication.CancellationPending)
        return;
      this.ExportCAM3D.BgwfApplication.AddLogMessage("Finished " + Traduction.TradWord("Lese Folding-Parameter") + ".");
      this.ExportCAM3D.BgwfApplication.AddLogMessage(string.Empty);
    }

    /// <summary>
    /// Appends every collected profile to Cam3D.BaseData.Profiles in the dictionary's enumeration
    /// order. It does nothing when cancelled or when nothing was read.
    /// </summary>
    private void ExportProfileCatalog()
    {
      if (this.ExportCAM3D.BgwfApplication.CancellationPending || this.ExportCAM3D.Profiles == null || this.ExportCAM3D.Profiles.Count <= 0)
        return;
      using (Dictionary<string, ValvoNia.Cad.Cam3D.BaseData.Profile>.ValueCollection.Enumerator enumerator = this.ExportCAM3D.Profiles.Values.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          ValvoNia.Cad.Cam3D.BaseData.Profile current = enumerator.Current;
          this.ExportCAM3D.Cam3D.BaseData.Profiles.Add(current);
        }
      }
    }

    /// <summary>
    /// Appends every collected material to Cam3D.BaseData.Materials. The MaterialTypes gathered
    /// alongside them are not transferred here.
    /// </summary>
    private void ExportMaterialCatalog()
    {
      if (this.ExportCAM3D.BgwfApplication.CancellationPending || this.ExportCAM3D.Materials == null || this.ExportCAM3D.Materials.Count <= 0)
        return;
      using (Dictionary<string, ValvoNia.Cad.Cam3D.BaseData.Material>.ValueCollection.Enumerator enumerator = this.ExportCAM3D.Materials.Values.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          ValvoNia.Cad.Cam3D.BaseData.Material current = enumerator.Current;
          this.ExportCAM3D.Cam3D.BaseData.Materials.Add(current);
        }
      }
    }

    /// <summary>
    /// Appends the folding parameters in file order to Cam3D.CompanyData rather than to BaseData.
    /// It does nothing when cancelled or when the list is null or empty.
    /// </summary>
    private void ExportFoldingParameters()
    {
      if (this.ExportCAM3D.BgwfApplication.CancellationPending || this.ExportCAM3D.FoldingParameters == null || this.ExportCAM3D.FoldingParameters.Count <= 0)
        return;
      using (List<FoldingParameter>.Enumerator enumerator = this.ExportCAM3D.FoldingParameters.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          FoldingParameter current = enumerator.Current;
          this.ExportCAM3D.Cam3D.CompanyData.FoldingParameters.Add(current);
        }
      }
    }
  }
}

/*
 * Helpers of the linear nesting manager form that move nesting output into data rows and drive the
 * tube processes. Program and image files from a nesting folder are zipped into the selected
 * cutting row. A comp data id is picked by amperage, and stock plates become rows in the stock
 * table. The selected bar's stored program can be checked or written out to a temp file. Tube
 * creation and deletion run inside a FormProcess, which logs its exceptions and does not rethrow
 * them; the selection helpers work only when selectedOptimizeCutting is set and exactly one grid
 * row is selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;


using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Properties;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Tube;

using File = System.IO.File;
using Directory = System.IO.Directory;
using Log = ValvoNia.UI.Log;
using Math = System.Math;

namespace Jalvavel.Forms.Plm.Nesting
{
  public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
  {
    /// <summary>
    /// Stores the files named with the plate name plus "_" in the cutting row, using bit flags in
    /// i: bit 1 marks the ISO program as stored and bit 2 marks the image as stored. The first
    /// matching file of each kind wins, in enumeration order. For example, A_1.mef, A_1.ima and
    /// A_2.txt give i = 1, then i = 3, and A_2.txt is skipped because bit 1 is already set.
    /// </summary>
    private static void AddRelatedFiles(
      string dirPath,
      PlateNesting nstPlt,
      OptimizeCutting optimizeCuttingRow,
      bool isRemnant)
    {
      List<string> list = Directory.EnumerateFiles(dirPath, nstPlt.Name + "_*.*").ToList<string>();
      // A remnant also takes its own program file by name, added only if the name search did not
      // already list it.
      if (isRemnant && !string.IsNullOrEmpty(nstPlt.MefName))
      {
        string path2 = Path.Combine(dirPath, nstPlt.MefName);
        if (!list.Contains(path2))
          list.Add(path2);
      }
      // With no related files the row is left untouched.
      if (list == null || list.Count <= 0)
        return;
      int i = 0;
      foreach (string str in list)
      {
        // A .mef file fills BAR_ISO only while no program has been stored yet.
        if (str.EndsWith(".mef") && (i & 1) != 1)
        {
          optimizeCuttingRow.NestBarRow.BAR_ISO = (object) ConversionFunctions.ByteZip(File.ReadAllBytes(str));
          ++i;
          // Storing a program sets the row's stage to 1.
          optimizeCuttingRow.BAR_STAGE = (object) 1;
        }
        // Only the first .ima file becomes the image, with its format set to 1.
        if (str.EndsWith(".ima") && (i & 2) != 2)
        {
          optimizeCuttingRow.NestBarRow.BAR_IMA = (object) ConversionFunctions.ByteZip(File.ReadAllBytes(str));
          optimizeCuttingRow.NestBarRow.BAR_IMA_FMT = (object) 1;
          i += 2;
        }
        // Any file that is neither .mef nor .ima can serve as the program when none is stored yet;
        // EndsWith is case-sensitive here, so ".MEF" also lands in this branch.
        if (!str.EndsWith(".mef") && (!str.EndsWith(".ima") && (i & 1) != 1))
        {
          optimizeCuttingRow.NestBarRow.BAR_ISO = (object) ConversionFunctions.ByteZip(File.ReadAllBytes(str));
          ++i;
          optimizeCuttingRow.BAR_STAGE = (object) 1;
        }
      }
    }

    /// <summary>
    /// Looks up the id list for the material. An amperage of -1 takes the first entry whatever its
    /// amperage; otherwise the entry whose Item1 equals the amperage is used. A missing dictionary,
    /// a missing or empty list, or no match gives an empty string. For example, with
    /// [(100,"a"),(200,"b")], amperage 200 gives "b" and 150 gives "".
    /// </summary>
    private string GetCompDataId(
      MaterialData materialData,
      Dictionary<MaterialData, List<Tuple<int, string>>> compDataIdsByMaterial)
    {
      string compDataId = string.Empty;
      List<Tuple<int, string>> tupleList;
      if (compDataIdsByMaterial != null && compDataIdsByMaterial.Count > 0 && compDataIdsByMaterial.TryGetValue(materialData, out tupleList) && tupleList != null && tupleList.Count > 0)
      {
        if (materialData.Amperage == -1)
        {
          compDataId = tupleList.First<Tuple<int, string>>().Item2;
        }
        else
        {
          Tuple<int, string> tuple = tupleList.FirstOrDefault<Tuple<int, string>>((Func<Tuple<int, string>, bool>) (td => td.Item1 == materialData.Amperage));
          string str;
          if (tuple == null)
            str = (string) null;
          else
            str = tuple.Item2;
          compDataId = str ?? string.Empty;
        }
      }
      return compDataId;
    }

    /// <summary>
    /// Places the part at the position's X along the bar, as a normal web part without notch, using
    /// the absolute item order so that -3 becomes 3.
    /// </summary>
    private static PartBeamItem GetNestingPartBeamItem(
      PnPosition pnPosition,
      OptimizeCuttingItem optimizeCuttingItem)
    {
      return new PartBeamItem()
      {
        LinearLocation = pnPosition.PosX,
        NestNotch = false,
        PartType = PartType.Normal,
        NestItemOrder = Math.Abs(optimizeCuttingItem.ITM_ORD.ToInt32(-1)),
        NestItemFlange = Flange.Web
      };
    }

    /// <summary>
    /// Maps the two symmetry flags to a state: both flags give RotateFlip180, Y alone gives
    /// MirrorHorizontally, Z alone gives MirrorVertically, and neither leaves Unset.
    /// </summary>
    private PartRetState GetRetState(PnPosition pnPosition)
    {
      PartRetState retState = PartRetState.Unset;
      if (pnPosition.SymY && pnPosition.SymZ)
        retState = PartRetState.RotateFlip180;
      else if (pnPosition.SymY && !pnPosition.SymZ)
        retState = PartRetState.MirrorHorizontally;
      else if (!pnPosition.SymY && pnPosition.SymZ)
        retState = PartRetState.MirrorVertically;
      return retState;
    }

    /// <summary>
    /// Fills a stock row from the plate, tags it with the plate id and links it to the current
    /// nesting row's NES_ID; it is handed to NewRow only after all fields are set.
    /// </summary>
    private Neststk_Row AddOneDorrevikRow(StockPlate stockPlate)
    {
      Neststk_Row row = new Neststk_Row(this.nestDorrevikTable.GetTable());
      row.NST_TYP = (object) stockPlate.StockType;
      row.Tag = (object) stockPlate.Id;
      row.NST_QTY = (object) stockPlate.UsedQuantity;
      row.NST_LEN = (object) stockPlate.Length;
      row.NES_ID = this.nestingRow.NES_ID;
      row.PRF_ID = (object) stockPlate.ProfileId;
      row.NST_WDT = (object) stockPlate.Width;
      row.MAT_ID = (object) stockPlate.MaterialId;
      // NST_IMP is set to 2 only for business lengths; other rows keep the table's default.
      if (stockPlate.IsBizLength)
        row.NST_IMP = (object) 2;
      this.nestDorrevikTable.NewRow((Row) row);
      return row;
    }

    /// <summary>
    /// True only when exactly one grid row is selected and its bar holds a non-null ISO value.
    /// </summary>
    private bool OptimizeCuttingHasBarIso()
    {
      if (this.selectedOptimizeCutting != null && this.dgvOptimizeCutting.SelectedRow.Count == 1)
      {
        OptimizeCutting dataBoundItem = this.dgvOptimizeCutting.SelectedRow[0].DataBoundItem as OptimizeCutting;
        if (dataBoundItem != null)
          return (object) ((NestBar_Base_Row) dataBoundItem.NestBarRow).BAR_ISO != (object) DBNull.Value;
      }
      return false;
    }

    private bool CanOpenMef()
    {
      return this.selectedOptimizeCutting != null && this.CanOpenMef(this.selectedOptimizeCutting);
    }

    /// <summary>
    /// Allowed only when the bar has a stage that converts to Nested, Updated, Repeat or Cut; a
    /// stage that does not convert maps to -1 and is refused.
    /// </summary>
    private bool CanOpenMef(OptimizeCutting optimizeCutting)
    {
      if (optimizeCutting != null)
      {
        SolrozoConstants.PlateNesting.NestingStage result = ((NestBar_Base_Row) optimizeCutting.NestBarRow).BAR_STAGE.ToEnumType<SolrozoConstants.PlateNesting.NestingStage>((SolrozoConstants.PlateNesting.NestingStage) (-1));
        return (object) ((NestBar_Base_Row) optimizeCutting.NestBarRow).BAR_STAGE != (object) DBNull.Value && (result == SolrozoConstants.PlateNesting.NestingStage.Nested || result == SolrozoConstants.PlateNesting.NestingStage.Updated || result == SolrozoConstants.PlateNesting.NestingStage.Repeat || result == SolrozoConstants.PlateNesting.NestingStage.Cut);
      }
      return false;
    }

    /// <summary>
    /// Writes the selected bar's stored program to the PLM temp folder under the bar's GUID, with
    /// no extension, and returns that path, or null when there is no single selection, no program
    /// or a write error.
    /// </summary>
    private string GetCurrentBarFilePath()
    {
      if (this.selectedOptimizeCutting != null && this.dgvOptimizeCutting.SelectedRow.Count == 1)
      {
        OptimizeCutting dataBoundItem = this.dgvOptimizeCutting.SelectedRow[0].DataBoundItem as OptimizeCutting;
        if (dataBoundItem != null && (object) ((NestBar_Base_Row) dataBoundItem.NestBarRow).BAR_ISO != (object) DBNull.Value)
        {
          string path = Path.Combine(SolrozoHelper.GetPlmTempRootDir(), ((NestBar_Base_Row) dataBoundItem.NestBarRow).BAR_GUID.ToString());
          try
          {
            // The stored program is unzipped first; if that raises ArgumentNullException, the
            // stored bytes are written as they are.
            File.WriteAllBytes(path, ConversionFunctions.ByteUnzip((byte[]) ((NestBar_Base_Row) dataBoundItem.NestBarRow).BAR_ISO));
          }
          catch (ArgumentNullException)
          {
            File.WriteAllBytes(path, (byte[]) ((NestBar_Base_Row) dataBoundItem.NestBarRow).BAR_ISO);
          }
          catch (Exception ex)
          {
            // Any other failure is shown to the user and yields null.
            ElnoRa.MessageBox.Show(ex);
            return (string) null;
          }
          return path;
        }
      }
      return (string) null;
    }

    /// <summary>
    /// Runs the tube destructor to delete the listed nests; failures are only logged, so the caller
    /// is not told whether deletion happened.
    /// </summary>
    private void RemoveFromTube(List<string> removedBarList)
    {
      using (FormProcess formProcess = new FormProcess((IApplicationProcess) new SolrozoTubeDestructor(), false, true, false, false))
      {
        SolrozoTubeDestructorRunArgs runArgs = new SolrozoTubeDestructorRunArgs(SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.DeleteListedNest)
        {
          RemovedBarList = removedBarList
        };
        formProcess.LogEnabled = true;
        formProcess.WorkerSupportsCancellation = false;
        try
        {
          SolrozoTubeDestructorResult workerAsync = (SolrozoTubeDestructorResult) formProcess.RunWorkerAsync((object) runArgs);
        }
        catch (Exception ex)
        {
          Log.WriteLog(ex, "FormLinearNestingManager - DB ERROR:", "", false);
        }
      }
    }

    /// <summary>
    /// Same as the nest overload, but deletes the listed parts by id.
    /// </summary>
    private void RemoveFromTube(List<int> removedPartIdList)
    {
      using (FormProcess formProcess = new FormProcess((IApplicationProcess) new SolrozoTubeDestructor(), false, true, false, false))
      {
        SolrozoTubeDestructorRunArgs runArgs = new SolrozoTubeDestructorRunArgs(SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.DeleteListedPart)
        {
          RemovedPartIdList = removedPartIdList
        };
        formProcess.LogEnabled = true;
        formProcess.WorkerSupportsCancellation = false;
        try
        {
          SolrozoTubeDestructorResult workerAsync = (SolrozoTubeDestructorResult) formProcess.RunWorkerAsync((object) runArgs);
        }
        catch (Exception ex)
        {
          Log.WriteLog(ex, "FormLinearNestingManager - DB ERROR:", "", false);
        }
      }
    }

    /// <summary>
    /// When the cutting row has child rows, the material's NestParts list is replaced with one
    /// NestPart per child, taking name, part id, quantity and detail id; otherwise any existing
    /// NestParts stay as they are.
    /// </summary>
    private bool CreateFile(MaterialData matData, OptimizeCutting optimizeCutting)
    {
      if (optimizeCutting != null)
      {
        int? nullable = optimizeCutting.ChildRows == null ? new int?() : new int?(optimizeCutting.ChildRows.Count);
        // True only when ChildRows exists and its count is above zero; for example, null gives no
        // value and 0 fails the count test.
        if ((nullable.GetValueOrDefault() <= 0 ? 0 : (nullable.HasValue ? 1 : 0)) != 0)
        {
          matData.NestParts = new List<NestPart>();
          foreach (OptimizeCuttingItem optimizeCuttingItem in (SortableBindingList<OptimizeCuttingItem>) optimizeCutting.ChildRows)
          {
            NestPart nestPart = new NestPart()
            {
              PartName = optimizeCuttingItem.PCE_NAM.ToString(),
              PartId = optimizeCuttingItem.NestDetRow.PCE_ID.ToInt32(0),
              Quantity = optimizeCuttingItem.Quantity,
              NestdetId = optimizeCuttingItem.NED_ID.ToInt32(0)
            };
            matData.NestParts.Add(nestPart);
          }
        }
      }
      // Runs the tube creator for this single material and shows the returned material list when a
      // result comes back.
      using (FormProcess formProcess = new FormProcess((IApplicationProcess) new SolrozoTubeCreator(), false, true, false, false))
      {
        SolrozoTubeCreatorRunArgs runArgs = new SolrozoTubeCreatorRunArgs(SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.CreateFile)
        {
          MaterialDataList = new List<MaterialData>() { matData }
        };
        formProcess.LogEnabled = true;
        formProcess.WorkerSupportsCancellation = false;
        try
        {
          SolrozoTubeCreatorResult workerAsync = (SolrozoTubeCreatorResult) formProcess.RunWorkerAsync((object) runArgs);
          if (workerAsync != null)
            this.ShowCreateFileResult(workerAsync.MaterialDataList, null);
        }
        catch (Exception ex)
        {
          Log.WriteLog(ex, "FormLinearNestingManager - DB ERROR:", "", false);
          return false;
        }
      }
      // Returns true unless creation threw an exception, which is logged and gives false.
      return true;
    }
  }
}

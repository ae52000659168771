/*
 * Exports tube nesting workshop documents as PDF files into a directory, and turns tube nesting
 * nodes that are read through reflection into PlateNesting objects. ExportTubePdfs first calls
 * ClearTubeExports for each entity, which removes earlier files and ExtractedFile records, then
 * generates and extracts the PDF and records the file names it produced. ConvertToPlateNestings
 * maps each node through MapToPlateNesting, which uses MapNestResults for the results, and splits
 * nestings that repeat one layout several times into one entry per repetition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using ValvoNia.Base;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Actcut.SolrozoCAMConstants;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using Directory = System.IO.Directory;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation {
  public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager {
    private bool ExportTubePdfs(IContext context, string directory,
        IEnumerable<IEntity> entities,
        ref List<string> pOutputResult) {
      string documentName;
      try {
        // A null or empty sequence returns false before pOutputResult is touched. Count()
        // enumerates the sequence once here and the loop enumerates it again.
        if (entities == null || entities.Count() == 0)
          return false;
        // The list is passed by ref, so a list created here is handed back to the caller.
        if (pOutputResult == null)
          pOutputResult = new List<string>();
        IActcutWorkshopDocumentTubeManager documentManager = ActcutWorkshopDocumentTubeManager.Create();
        foreach (IEntity entity in entities) {
          // The entity's DefaultValue is the base name for both the PDF file and the file
          // clearing.
          documentName = entity.DefaultValue;
          ClearTubeExports(context, entity.Id32, directory, documentName);
          // ClearTubeExports swallows delete failures, so a PDF that is still here, for example
          // because its deletion failed, makes the entity be skipped and leaves its name out of
          // the output.
          if (File.Exists(Path.Combine(directory, documentName + ".pdf")))
            continue;
          // If generation fails, the entity is skipped with no log entry.
          if (!documentManager.GenerateNestingTubeWorkshopDocument(context,
              entity))
            continue;
          documentManager.ExtractNestingWorkshopDocumentAsPdf(context,
              entity, directory, documentName);
          // A name is added only when extraction really left the file on disk.
          if (File.Exists(Path.Combine(directory,
              documentName + ".pdf")))
            pOutputResult.Add(documentName + ".pdf");
        }
      } catch (IOException ex) {
        Log.WriteLog(ex, "", "", false);
        return false;
      }
      // True means no IOException occurred, not that any PDF was produced.
      return true;
    }

    /// <summary>
    /// Clears both the files on disk and the ExtractedFile entities whose ParentDocument equals
    /// documentId. It creates the directory when it is missing, so the extraction that follows has
    /// a target.
    /// </summary>
    private void ClearTubeExports(IContext context, int documentId,
        string directory, string documenteddefaultId) {
      IEntityList extractedFiles = null;
      if (Directory.Exists(directory)) {
        // Every file whose name without extension equals the document name is removed; a file
        // that cannot be deleted is skipped silently.
        foreach (string file in Directory.EnumerateFiles(directory,
            documenteddefaultId + "*").Where(f => string.Equals(Path.GetFileNameWithoutExtension(f),
            documenteddefaultId, StringComparison.OrdinalIgnoreCase)))
          try {
            File.Delete(file);
          } catch { }
      } else
        Directory.CreateDirectory(directory);
      extractedFiles = context.EntityManager.GetEntityList("ExtractedFile",
          "ParentDocument",
          ConditionOperator.Equal,
          documentId);
      extractedFiles.Fill(false);
      // If one deletion throws, the entities deleted before it stay deleted. The error is logged
      // and raised, and the method still returns normally.
      try {
        foreach (IEntity extractedFile in extractedFiles)
          extractedFile.Delete();
      } catch (Exception ex) {
        Log.WriteLog(ex, "", "", false);
        this.RaiseSolrozoCAMError("Não foi possível apagar arquivos existentes " + ex.Message);
      }
    }

    private List<PlateNesting> ConvertToPlateNestings(MaterialData
        pData,
        List<INestingTube> nestings,
        bool keepOriginalNames, Dictionary<string, string> programNames) {
      List<PnNestResult> results = null;
      int fixedTimes = 0;
      List<PnPosition> positions = null;
      List<PlateNesting> plateNestings = new List<PlateNesting>();
      // A null list gives an empty result rather than null.
      if (nestings == null)
        return plateNestings;
      if (nestings != null) {
        foreach (object node in nestings) {
          PlateNesting nesting = MapToPlateNesting(node,
              pData,
              keepOriginalNames);
          if (nesting == null)
            continue;
          // MefName is replaced only when the option is on, a map is given, it holds the nesting's
          // name and the value is not empty. Otherwise the mapped name stays.
          if (pData.KeepSolrozoProgramName) {
            if (programNames != null) {
              string mefname;
              if (programNames.TryGetValue(nesting.Name,
                                out mefname))
                if (!string.IsNullOrEmpty(mefname))
                  nesting.MefName = mefname;
            }
          }
          plateNestings.Add(nesting);
          // A nesting is split only when Multiplicity is above 1 and at least one result has Qty
          // above 1. With Multiplicity 3, the first entry gets Multiplicity 1, TotalUsedQuantity 3
          // and UsedQuantity 1, and the loop adds copies with Index 1 and 2, giving three entries.
          if (nesting.Multiplicity > 1)
            if (nesting.NestResults != null)
              if (nesting.NestResults.Any(res => res.Qty > 1)) {
                int count = nesting.Multiplicity;
                nesting.Multiplicity = 1;
                // The original results are kept before NestResults is rebuilt from the positions,
                // so each CopyPositions call works from the unchanged results.
                results = nesting.NestResults.ToList();
                nesting.NestResults =
                    SolrozoHelper.PositionsToNestResults(nesting.Positions);
                nesting.Positions = CopyPositions(nesting.Positions, results);
                nesting.StockPlate.TotalUsedQuantity = count;
                nesting.StockPlate.UsedQuantity = 1;
                for (fixedTimes = 1; fixedTimes < count; fixedTimes++) {
                  positions = CopyPositions(nesting.Positions, results);
                  // A copy is added only when CopyPositions returns at least one position, so
                  // fewer than Multiplicity entries can result.
                  if (positions != null && positions.Count > 0) {
                    PlateNesting ptube =
                        new PlateNesting(nesting) { Positions = positions,
                          NestResults =
                                  SolrozoHelper
                                  .PositionsToNestResults(positions),
                          Index = fixedTimes };
                    plateNestings.Add(ptube);
                  }
                }
              }
        }
      }
      return plateNestings;
    }

    /// <summary>
    /// Reads every value by reflection from the node's GeometryNest. Each required property must
    /// exist, because GetProperty returns null and the chained GetValue would then throw. Only
    /// ConfigurationNode and VersionsNode are read with null checks. Numeric fields that fail to
    /// parse stay 0.
    /// </summary>
    private PlateNesting MapToPlateNesting
    (object dynNode, MaterialData pData,
        bool keeporiginalnames) {
      string nestingkey = null;
      string nestingname = null;
      int multiplicity = 0;
      double fronwaste = 0,
          totalwaste = 0,
          nestingutilsize = 0,
          nestingusedsize = 0;
      int fixedTimes = 0;
      PlateNesting nesting = null;
      object geometryNest = dynNode.GetType()
          .GetProperty("GeometryNest")
          .GetValue(dynNode);
      int.TryParse(geometryNest.GetType()
          .GetProperty("Multiplicity")
          .GetValue(geometryNest).ToString(),
          out multiplicity);
      object amperageNode = dynNode.GetType()
          .GetProperty("AmperageNode")
          .GetValue(dynNode);
      nestingname = geometryNest.GetType()
          .GetProperty("Name")
          .GetValue(geometryNest)
          .ToString();
      double.TryParse(geometryNest
          .GetType().GetProperty("TotalWaste")
          .GetValue(geometryNest).ToString(),
          out totalwaste);
      double.TryParse(geometryNest
          .GetType().GetProperty("FrontWaste")
          .GetValue(geometryNest).ToString(),
          out fronwaste);
      double.TryParse(geometryNest
          .GetType().GetProperty("UtilLength")
          .GetValue(geometryNest).ToString(),
          out nestingusedsize);
      fixedTimes = 0;
      nestingkey = nestingname;
      double.TryParse(geometryNest.GetType()
          .GetProperty("LengthUsed")
          .GetValue(geometryNest)
          .ToString(),
          out nestingutilsize);
      nesting = new PlateNesting() {
        Key = nestingkey,
        Name = nestingname,
        Multiplicity = multiplicity,
        FrontWaste = fronwaste,
        TotalWaste = totalwaste,
        UtilLength = nestingutilsize,
        LengthUsed = nestingusedsize,
        Index = fixedTimes
      };
      // Amperage is left unset when the node has no AmperageNode value.
      if (amperageNode != null)
        nesting.Amperage = amperageNode.ToString();
      object tube = geometryNest.GetType().
          GetProperty("TubeNode").GetValue(geometryNest);
      object programProps = tube.GetType()
          .GetProperty("ProgramProps")
          .GetValue(tube);
      string machineType = programProps.GetType()
          .GetProperty("MachineType")
          .GetValue(programProps).ToString();
      // Machine type SingleHead maps to Nested, None or Undefined to Sequenced, anything else to
      // Unknown.
      if (machineType == "SingleHead") {
        nesting.Stage = NestingStage.Nested;
      } else if (machineType == "None" ||
          machineType == "Undefined") {
        nesting.Stage = NestingStage.Sequenced;
      } else {
        nesting.Stage = NestingStage.Unknown;
      }
      object configurationNode = tube.GetType()
          .GetProperty("ConfigurationNode")
          ?.GetValue(tube);
      string version = configurationNode
          ?.GetType().GetProperty("VersionsNode")
          ?.GetValue(configurationNode)?.ToString();
      // A version that is missing or not an integer leaves Version unchanged.
      if (version != null) {
        if (int.TryParse(version, out int versionCoded)) {
          nesting.Version = versionCoded;
        }
      }
      // Results, positions, stock plate and FormatIdentifier are filled only when stock plates are
      // supplied or original names are kept. Otherwise these members stay unset.
      if (pData.StockPlates != null || keeporiginalnames) {
        nesting.NestResults = MapNestResults(geometryNest.GetType()
            .GetProperty("NestResults")
            .GetValue(geometryNest),
            nestingkey,
            pData);
        nesting.Positions = CollectPositions(geometryNest.GetType()
            .GetProperty("PositionsNode")
            .GetValue(geometryNest),
            pData);
        nesting.StockPlate = BuildStockPlate(geometryNest.GetType()
            .GetProperty("StockNode").GetValue(geometryNest),
            pData.StockPlates);
        nesting.FormatIdentifier =
            nesting.StockPlate.Id.ToString();
      }
      return nesting;
    }

    /// <summary>
    /// Returns an empty list when the node is null or not an IEnumerable&lt;object&gt;. Because of
    /// covariance, a sequence of a value type does not pass that check. Children for which
    /// BuildNestResult returns null are left out.
    /// </summary>
    private List<PnNestResult> MapNestResults(
        object dynNode, string key, MaterialData
        pData) {
      List<PnNestResult> results =
          new List<PnNestResult>();
      if (dynNode != null) {
        if (dynNode is IEnumerable<Object>) {
          foreach (object dynNodeChild in (dynNode as
              IEnumerable<Object>)) {
            var res = BuildNestResult(
                                dynNodeChild, key, pData);
            if (res != null)
              results.Add(res);
          }
        }
      }
      return results;
    }
  }
}

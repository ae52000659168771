/*
 * Gathers nested tube entities from a tube nesting engine, writes one workshop PDF per nesting,
 * clears earlier drill files and parameter exchange records before each, and turns tube nesting
 * results into plate nestings. GetNestedTubeEntities fills the engine and then reads its
 * NestingTubeList. ExtractNestingTubePdfs calls PrepareNestingOutputFolder for every entity before
 * generating its document, so the folder exists first. GetPlateNestings works on wrapper-level
 * nesting tube objects and splits multiplied nestings into single copies.
 */
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Runs AddNestingTubesOfEntityType three times with different labels, in this order, on
        /// the engine passed by ref. Returns null, not an empty list, when the engine or its list
        /// is missing or empty.
        /// </summary>
        private List<IEntity> GetNestedTubeEntities(ref INestingTubeEngine engine, string folder)
        {
            List<IEntity> entities = null;
            AddNestingTubesOfEntityType(ref engine, "Get nested parts", folder);
            AddNestingTubesOfEntityType(ref engine, "NestingTubeList", folder);
            AddNestingTubesOfEntityType(ref engine, "GetListOfNestedTubes", folder);
            // A null engine or a null list yields a count of 0.
            var count = engine?.NestingTubeList?.Count() ?? 0;
            if (count > 0)
            {
                entities = new List<IEntity>();
                foreach (var nestingTube in engine.NestingTubeList)
                {
                    entities.Add(nestingTube.NestingTubeEntity);
                }
            }
            return entities;
        }

        /// <summary>
        /// Returns false for null or empty input and on an IOException. Otherwise it returns true,
        /// even when no PDF was produced. Only file names relative to folder are added to pdfFiles,
        /// which is created when null. An IOException stops the loop, and any names already added
        /// stay in the list.
        /// </summary>
        private bool ExtractNestingTubePdfs(IContext context, string folder, IEnumerable<IEntity> nestingTubes, ref List<string> pdfFiles)
        {
            if (nestingTubes == null || nestingTubes.Count() == 0)
            {
                return false;
            }

            if (pdfFiles == null)
            {
                pdfFiles = new List<string>();
            }

            try
            {
                var manager = ActcutWorkshopDocumentTubeManager.Create();
                foreach (IEntity nestingTube in nestingTubes)
                {
                    // The entity's DefaultValue is the base name for both the cleared drill files
                    // and the PDF.
                    string programName = nestingTube.DefaultValue;
                    PrepareNestingOutputFolder(context, nestingTube.Id32, folder, programName);
                    if (manager.GenerateNestingTubeWorkshopDocument(context, nestingTube))
                    {
                        manager.ExtractNestingWorkshopDocumentAsPdf(context, nestingTube, folder, programName);
                        // A name is listed only if the PDF is on disk after extraction. A nesting
                        // whose document fails to generate is skipped without an error.
                        if (File.Exists(Path.Combine(folder, programName + ".pdf")))
                        {
                            pdfFiles.Add(programName + ".pdf");
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                Log.WriteLog(ex, "Error");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the folder when it is missing; otherwise it deletes earlier drill files for the
        /// program. For "P1" the pattern matches "P1_machine.drl" and "P1_machine2.drl". Failures
        /// to delete a file are ignored.
        /// </summary>
        private void PrepareNestingOutputFolder(IContext context, int nestingId, string folder, string programName)
        {
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.EnumerateFiles(folder, programName + "_machine*.drl"))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch { }
                }
            }
            else
            {
                Directory.CreateDirectory(folder);
            }
            // Parameter exchange records are selected by the nesting id.
            IEntityList parameters = context.EntityManager.GetEntityList("ACTCUT_DEA_AVA_ParameterExchange", "ACTCUTDEAAVAPARAMETEREXClass", ConditionOperator.Equal, nestingId);
            // Loads the records before they are enumerated and deleted.
            parameters.Fill(false);
            try
            {
                foreach (IEntity parameter in parameters)
                {
                    parameter.Delete();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DeleteCodeSet", "");
                RaiseSolrozoCAMError("Error in deleting DeaAvaCodeSet: " + ex.Message);
            }
        }

        /// <summary>
        /// Null results from ReadTubeNestingResult are skipped. With KeepSolrozoProgramName set,
        /// MefName takes the mapped program name keyed by the nesting's Name, if that name is not
        /// empty.
        /// </summary>
        private List<PlateNesting> GetPlateNestings(MaterialData materialData, List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> nestingTubes, bool option, Dictionary<string, string> programNames)
        {
            List<PlateNesting> plateNestings = new List<PlateNesting>();
            if (nestingTubes != null)
            {
                foreach (var nestingTube in nestingTubes)
                {
                    var plateNesting = ReadTubeNestingResult(nestingTube, materialData, option);
                    if (plateNesting == null)
                    {
                        continue;
                    }
                    if (materialData.KeepSolrozoProgramName && programNames != null)
                    {
                        if (programNames.TryGetValue(plateNesting.Name, out var programName) && !string.IsNullOrEmpty(programName))
                        {
                            plateNesting.MefName = programName;
                        }
                    }
                    plateNestings.Add(plateNesting);
                    // Example: Multiplicity 3 with a result whose Qty exceeds 1 leaves the
                    // original at multiplicity 1, with TotalUsedQuantity 3 and UsedQuantity 1.
                    // Copies with Index 1 and 2 are added, and a copy with no positions is
                    // dropped.
                    if (plateNesting.Multiplicity > 1 && plateNesting.NestResults != null && plateNesting.NestResults.Any(res => res.Qty > 1))
                    {
                        var multiplicity = plateNesting.Multiplicity;
                        plateNesting.Multiplicity = 1;
                        // Snapshot taken before NestResults is rebuilt, so every CopyPositions
                        // call sees the same original results.
                        var nestResults = plateNesting.NestResults.ToList();
                        plateNesting.Positions = CopyPositions(plateNesting.Positions, nestResults);
                        plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);
                        plateNesting.StockPlate.TotalUsedQuantity = multiplicity;
                        plateNesting.StockPlate.UsedQuantity = 1;
                        for (var index = 1; index < multiplicity; index++)
                        {
                            var positions = CopyPositions(plateNesting.Positions, nestResults);
                            if (positions != null && positions.Count > 0)
                            {
                                var copy = new PlateNesting(plateNesting) { Positions = positions, NestResults = SolrozoHelper.PositionsToNestResults(positions), Index = index };
                                plateNestings.Add(copy);
                            }
                        }
                    }
                }
            }
            return plateNestings;
        }
    }
}

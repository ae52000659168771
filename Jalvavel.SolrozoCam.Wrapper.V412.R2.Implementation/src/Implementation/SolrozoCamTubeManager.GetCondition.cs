/*
 * Finds cutting conditions for a material on a 3D tube cutting machine, builds tube nestings for
 * work sub-parts, and extracts and distributes the tube program files linked to those sub-parts.
 * GetCondition and TryGetTotalAmperage share the same lookup: find the material by grade and
 * thickness, then ask the machine info for its available conditions, re-initializing the machine
 * info and retrying once if that query throws. CreateNestingForWorkSubPart renames and saves each
 * sub-part, feeds it to one nesting engine and wraps the resulting tubes.
 * SynchronizeTubeProgramList writes each linked program into a per-material temp folder and copies
 * it to a network folder when one with the expected share prefix is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Actcut.ResourceManager;
using Actcut.TubeNestingManager;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using NestingTube = Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.NestingTube;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using IContext = Wpm.Implement.Manager.IContext;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns the first available condition whose Id32 equals materialData.Amperage, or null
        /// when the material is not found, no conditions exist or none match; for conditions with
        /// Id32 30, 45, 60 and Amperage 45 the second is returned.
        /// </summary>
        private IEntity GetCondition(ICut3DMachine machine, MaterialData materialData)
        {
            IEntity condition = null;
            var material = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            // A null lookup result gives a null entity, which skips the whole search and leaves
            // condition null.
            var materialEntity = material.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) is var foundMaterial && foundMaterial != null ? SolrozoCamHelper.ToEntity(foundMaterial) : null;
            if (materialEntity != null)
            {
                IEnumerable<IEntity> conditions;

                try
                {
                    conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                catch
                {
                    // When the first query throws, the machine info is initialized with the
                    // current context and machine entity and the query is run once more; an
                    // exception from that second call reaches the caller.
                    machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);
                    conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }

                if (conditions != null && conditions.Count() > 0)
                {
                    foreach (var c in conditions)
                    {
                        var currentDefaultAmperage = c.Id32;
                     
                        // The condition's Id32 is compared directly with the requested amperage,
                        // so this is the value that must match.
                        if (currentDefaultAmperage == materialData.Amperage)
                        {
                            condition = c;
                            break;
                        }
                    }
                }
            }
            return condition;
        }

       

        /// <summary>
        /// Fills amperageValues with an (Id32, DefaultValue) pair per available condition and
        /// returns true only if at least one pair was added; the most suitable condition is placed
        /// first, so 30, 45, 60 with 45 most suitable give 45, 30, 60.
        /// </summary>
        private bool TryGetTotalAmperage(ICut3DMachine machine, MaterialData materialData, out List<Tuple<int, String>> amperageValues)
        {
            IEntity condition = null;
            // Created before any lookup, so the out list is never null, even when the material or
            // its conditions are missing.
            amperageValues = new List<Tuple<int, String>>();
            var material = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var materialEntity = material.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) is var foundMaterial && foundMaterial != null ? SolrozoCamHelper.ToEntity(foundMaterial) : null;
            if (materialEntity != null)
            {
                IEnumerable<IEntity> conditions;

                try
                {
                    conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                catch
                {
                    machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);
                    conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }                            

                if (conditions != null)
                {
                    if (conditions.Count() > 0)
                    {
                        // Only asked once conditions exist; if it yields null every condition is
                        // appended and the query order is kept.
                        GetMostSuitableCutCondition(machine, materialData, out condition); //get default condition for material
                        foreach (var value in conditions)
                        {
                            if(condition != null && value.Id32 == condition.Id32)
                            {
                                amperageValues.Insert(0, new Tuple<int, string>(value.Id32, value.DefaultValue));

                            }
                            else
                            {
                               amperageValues.Add(new Tuple<int, string>(value.Id32, value.DefaultValue));
                            }
                        }
                    }
                }
            }
            return amperageValues?.Count() > 0;
        }

        /// <summary>
        /// Returns null for a null or empty array, otherwise one NestingTube wrapper per tube the
        /// engine produced; tubeShapePaths always ends up non-null and holds only the non-empty
        /// shape paths.
        /// </summary>
        private static List<INestingTube> CreateNestingForWorkSubPart(IContext context, string materialCode, int materialTextValue, IList<IEntity> workSubPartArray, out List<string> tubeShapePaths)
        {
            tubeShapePaths = new List<string>();

            if (workSubPartArray == null || workSubPartArray.Count == 0)
                return null;

            List<INestingTube> nestingTubeList = new List<INestingTube>();

            INestingTubeEngine nestingEngine = null;
            // The suffix starts at materialTextValue and grows by one per sub-part, including
            // those later skipped, so code "MAT" with value 1 names them "MAT-1", "MAT-2" and so
            // on.
            int materialDrawingCount = materialTextValue;
            string tubeShapePath = null;

            nestingEngine = NestingTubeEngine.Create();
            // The engine is initialized from the first sub-part alone, before any sub-part is
            // added.
            nestingEngine.Init(context, workSubPartArray.First());

            foreach (var workSubPart in workSubPartArray)
            {
                // Write material name on shape name
                workSubPart.SetFieldValue(FieldNameConstants.SP_C_SUB_PART_A_TUBE_MATERIAL_CODE, materialCode);

                // Write -number of similar piece on shape name
                workSubPart.SetFieldValue(FieldNameConstants.SP_C_SUB_PART_A_TUBE_NAME, string.Format("{0}-{1}", materialCode, materialDrawingCount++));

                // Add a new nesting tube
                nestingEngine.AddNestingTube(workSubPart, out tubeShapePath);

                // A sub-part that yields no shape path keeps its new field values in memory but is
                // not refreshed, saved or listed.
                if (string.IsNullOrEmpty(tubeShapePath))
                    continue;

                workSubPart.Refresh();
                workSubPart.Save();
                tubeShapePaths.Add(tubeShapePath);
            }

            // The engine's tube list is read only after every sub-part has been added.
            List<Actcut.TubeNestingManager.INestingTube> nestingTubeEngineList = nestingEngine.NestingTubeList.ToList();

            if (nestingTubeEngineList != null && nestingTubeEngineList.Any())
            {
                bool first = true;

                foreach (var nestingTubeEngine in nestingTubeEngineList)
                {
                    nestingTubeList.Add(new NestingTube(nestingTubeEngine));

                    // The flag is true only for the first tube, letting the preview deletion treat
                    // that tube differently from the rest.
                    DeletePreviewImageOfTube(context, materialCode, nestingTubeEngine, first);

                    first = false;
                }
            }

            return nestingTubeList;
        }

        /// <summary>
        /// Returns null when modify is false; otherwise a map from sub-part name to the first
        /// non-empty program name linked to it.
        /// </summary>
        private Dictionary<string, string> SynchronizeTubeProgramList(IContext context, string materialCode, IList<IEntity> workSubPartArray, bool modify)
        {
            Dictionary<string, string> TubeProgramNameList = modify ? new Dictionary<string, string>() : null;

            if (workSubPartArray == null || workSubPartArray.Count == 0)
                return TubeProgramNameList;

            // On définit le chemin de progs pour ce composant
            var pathCode = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), materialCode);

            // A missing folder is created; an existing folder in non-modify mode has its existing
            // .prg files removed before new files are written.
            if (!Directory.Exists(pathCode))
                Directory.CreateDirectory(pathCode);
            else
            {
                if (!modify)
                {
                    DirectoryInfo progDirectoryInfo = new DirectoryInfo(pathCode);
                    FileInfo[] progList = progDirectoryInfo.GetFiles("*.prg");

                    // The first file is deleted, and each later file is deleted when its name
                    // differs from the first file's name.
                    for (int i = 0; i < progList.Length; ++i)
                    {
                        if (i == 0)
                            progList[i].Delete();
                        else
                        {
                            if (progList[0].Name != progList[i].Name)
                                progList[i].Delete();
                        }
                    }
                }
            }

            foreach (var workSubPart in workSubPartArray)
            {
                var subPartName = workSubPart.GetFieldValueAsString(FieldNameConstants.SP_C_SUB_PART_A_TUBE_NAME);

                // Tube programs are fetched through the link association whose source matches this
                // sub-part's Id.
                IEntityList tubeProgramList = context.EntityManager.GetEntityList(
                      DictionaryConstants.CORE_CORE_SYSTEM_OBJECT_CODE_SOURCE,
                      ALMACAM_MATERIAL_TUBULAR_SHAPE_LINK_ASSOCIATION,
                      ConditionOperator.Equal,
                      workSubPart.Id);
                tubeProgramList.Fill(false);

                foreach (IEntity tubeProgram in tubeProgramList)
                {
                    string tubeProgramName;
                    string fullPath;

                    // In modify mode the stored program name is the file name and any existing
                    // file with that name is deleted before it is written again; programs with an
                    // empty name are skipped.
                    if (modify)
                    {
                        var tubeProgramValue = tubeProgram.GetFieldValue(FieldNameConstants.SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_NAME);

                        tubeProgramName = tubeProgramValue == null ? null : tubeProgramValue.ToString();
                        if (string.IsNullOrEmpty(tubeProgramName))
                            continue;

                        // Only the first non-empty program name per sub-part is recorded; later
                        // ones are still written but not added to the map.
                        if (!TubeProgramNameList.ContainsKey(subPartName))
                            TubeProgramNameList.Add(subPartName, tubeProgramName);

                        fullPath = Path.Combine(pathCode, tubeProgramName);
                        File.Delete(fullPath);
                    }
                    else
                    {
                        var tubeProgramValue = tubeProgram.GetFieldValue(FieldNameConstants.SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_NAME);

                        tubeProgramName = tubeProgramValue == null ? null : tubeProgramValue.ToString();

                        // Non-modify mode builds the name from the sub-part and program names, so
                        // "MAT-1" and "P01" give "MAT-1$P01.PRG"; a null program name is not
                        // skipped here.
                        fullPath = Path.Combine(pathCode, subPartName + "$" + tubeProgramName + ".PRG");
                    }

                    // The program content stored in this field is written to fullPath, which is
                    // passed by ref so the call can change the path used by the copy below.
                    tubeProgram.GetFieldValueInFile(FieldNameConstants.SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_ROOT_LINK_AS_X_PROG_MOD, ref fullPath);

                    var destinationNetworkFolderPath = tubeProgram.GetFieldValueAsString(FieldNameConstants.SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_NATIVE_FILE_FOLDER);

                    if (!string.IsNullOrEmpty(destinationNetworkFolderPath))
                    {
                        // Only folders under this share prefix receive a copy; any other non-empty
                        // folder is left alone.
                        if (destinationNetworkFolderPath.StartsWith(@"\\archive.example\"))
                        {
                            try
                            {
                                // The network file is named by the program name alone, so in
                                // non-modify mode it lacks the sub-part prefix and .PRG extension
                                // of the local file.
                                string destinationFullPathNotwdb = Path.Combine(destinationNetworkFolderPath, tubeProgramName);

                                // The copy overwrites any existing file and is attempted only when
                                // the destination's path root exists.
                                if (Directory.Exists(Path.GetPathRoot(destinationFullPathNotwdb)))
                                {
                                    File.Copy(fullPath, destinationFullPathNotwdb, true);
                                }
                                else
                                {
                                    // An unreachable root is both raised as an error and logged,
                                    // and the loop moves on to the next program.
                                    RaiseSolrozoCAMError($"Impossible d'y accéder : {destinationFullPathNotwdb}");
                                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, $"Impossible d'y accéder : {destinationFullPathNotwdb}", "", "");
                                }
                            }
                            catch (Exception exception)
                            {
                                // Copy failures are logged only, so one failing program does not
                                // stop the rest from being processed.
                                Log.WriteLog(exception, $"Impossible d'écrire le fichier .PROG associé {fullPath} sur le réseau", "", false);
                            }
                        }
                    }
                }
            }

            return TubeProgramNameList;
        }
    }
}

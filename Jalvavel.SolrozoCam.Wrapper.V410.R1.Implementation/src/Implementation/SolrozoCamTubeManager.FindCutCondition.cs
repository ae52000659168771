/*
 * Finds cutting conditions for a tube machine from a material's grade and thickness, assigns group
 * and mark fields to tubes before loading them into a nesting engine, and writes each tube's
 * programs to files in a temporary folder. Both condition methods use the same lookup: resolve the
 * material entity, then ask the machine info for that material's conditions. If that query throws,
 * they initialise the machine info once and query again. Nesting and export both stop early on a
 * null or empty tube list.
 */
using Actcut.ResourceModel;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.NetKernel;
using ValvoNia.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Directory = System.IO.Directory;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation {

	/// <summary>Wrapper class for managing tubes in SolrozoCam
	///</summary>
	public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager {

		/// <summary>
		/// Returns the first condition whose Id32 equals materialData.Amperage. It returns null
		/// when the material is not found, no conditions come back, or none match.
		/// </summary>
		private IEntity FindCutCondition(ICut3DMachine machine, MaterialData materialData) {
			IEntity condition = null;
			SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
			InterfaceSolrozoCam.IEntity foundMaterial = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
			IEntity material = ((foundMaterial == null)?null : SolrozoCamHelper.ToEntity(foundMaterial));
			if (material != null) {
				IEnumerable<IEntity> conditions;
				try {
					conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);

				} catch {
					// Any exception from the first query leads to initialising the machine info
					// with the context and machine entity and querying once more; a second failure
					// propagates to the caller.
					machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);

					conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);

				}
				if (conditions != null && conditions.Count() > 0) {
					foreach (IEntity candidate in conditions) {
						if (candidate.Id32 == materialData.Amperage) {
							condition = candidate;

							break;
						}

					}

				}

			}
			return condition;

		}


		/// <summary>
		/// Fills conditionList with (Id32, DefaultValue) pairs for every condition of the material,
		/// placing the default condition at index 0. It returns true only when the list has
		/// entries; the list itself is never null, even when false is returned.
		/// </summary>
		private bool TryGetAvailableCutConditions(ICut3DMachine machine, MaterialData materialData, out List<Tuple<int, string>> conditionList) {
			IEntity defaultCondition = null;
			conditionList = new List<Tuple<int, string>>();
			InterfaceSolrozoCam.IEntity foundMaterial = new SolrozoCamMaterialManager(this.SolrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
			IEntity material = ((foundMaterial == null)?null : SolrozoCamHelper.ToEntity(foundMaterial));
			if (material != null) {
				IEnumerable<IEntity> conditions;
				try {
					conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);

				} catch {
					machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);

					conditions = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);

				}
				if (conditions != null) {
					if (conditions.Count() > 0) {
						// If GetDefaultLuminocouleur leaves defaultCondition null, the conditions
						// keep their query order.
						GetDefaultLuminocouleur(machine, materialData, out defaultCondition);
						foreach (IEntity condition in conditions) {
							if (defaultCondition != null && condition.Id32 == defaultCondition.Id32) {
								// Inserting at 0 keeps the default first; if several conditions
								// share the default Id32, the last one seen ends up at the front.
								conditionList.Insert(0, new Tuple<int, string>(condition.Id32, condition.DefaultValue));

							} else {
								conditionList.Add(new Tuple<int, string>(condition.Id32, condition.DefaultValue));

							}
						}


					}

				}

			}
			return ((conditionList == null)?false : conditionList.Count > 0);

		}


		/// <summary>
		/// Returns null for an empty tube list. PAV marks run from startIndex, so group "G" with
		/// startIndex 3 gives G-3, G-4 and so on. Engine errors are collected per tube instead of
		/// stopping the loop.
		/// </summary>
		private static List<InterfaceSolrozoCam.INestingTube> CreateNestingTubes(IContext context, string groupName, int startIndex, IList<IEntity> tubes, out List<string> errors) {
			INestingTubeEngine engine = null;
			int index = 0;
			string error = null;
			errors = new List<string>();
			if (tubes == null || tubes.Count == 0) {
				return null;
			}
			List<InterfaceSolrozoCam.INestingTube> nestingTubes = new List<InterfaceSolrozoCam.INestingTube>();
			index = startIndex;
			engine = NestingTubeEngine.Create();
			// The engine is initialised from the first tube only.
			engine.Init(context, tubes.First());
			foreach (IEntity tube in tubes) {
				tube.SetFieldValue("C_TUBE_GRUP", groupName);
				tube.SetFieldValue("PAV", string.Format("{0}-{1}", groupName, index++));
				// Each tube is saved and refreshed before it is handed to the engine.
				tube.Save();

				tube.Refresh();
				engine.AddNestingTube(tube, out error);

				if (string.IsNullOrEmpty(error)) {
					continue;
				}
				errors.Add(error);

			}
			List<Actcut.TubeNestingManager.INestingTube> engineTubes = engine.NestingTubeList.ToList();
			if (engineTubes != null && engineTubes.Any()) {
				bool isFirst = true;
				foreach (Actcut.TubeNestingManager.INestingTube engineTube in engineTubes) {
					// isFirst is true only for the first engine tube, so AddFileMarking can treat
					// that one differently.
					AddFileMarking(context, groupName, engineTube, isFirst);
					nestingTubes.Add(new NestingTube(engineTube));

					isFirst = false;

				}

			}
			return nestingTubes;

		}


		/// <summary>
		/// With useProgramCode, files are named by PROGRAM_CODE, and the returned dictionary maps
		/// each tube mark to its first non-empty code. Otherwise files are named
		/// mark_programMark.SOL and null is returned.
		/// </summary>
		private Dictionary<string, string> ExportTubePrograms(IContext context, string folderName, IList<IEntity> tubes, bool useProgramCode) {
			int fileIndex = 0;
			Dictionary<string, string> programCodes = (useProgramCode ? new Dictionary<string, string>() : null);
			if (tubes == null || tubes.Count == 0) {
				return programCodes;

			}
			string filePath;
			string tempDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), folderName);
			if (!Directory.Exists(tempDir)) {
				Directory.CreateDirectory(tempDir);

			} else {
				// Old CNC_*.SOL files are cleared only in mark-naming mode; in code mode, each
				// target file is deleted just before it is written.
				if (!useProgramCode) {
					DirectoryInfo directoryInfo = new DirectoryInfo(tempDir);
					FileInfo[] files = directoryInfo.GetFiles("CNC_*.SOL");
					for (fileIndex = 0; fileIndex < files.Length; ) {
						files[fileIndex].Delete();
						fileIndex++;

					}

				}

			}
			foreach (IEntity tube in tubes) {
				string mark = tube.GetFieldValueAsString("MARCM");
				// Selects the TUBE_MARK_PRG entities whose oPROGRAM_TUBE field equals this tube's
				// Id.
				IEntityList programs = context.EntityManager.GetEntityList("TUBE_MARK_PRG", "oPROGRAM_TUBE", ConditionOperator.Equal, new object[] {
					tube.Id
				});
				programs.Fill(false);
				foreach (IEntity program in programs) {
					string fileName;
					if (useProgramCode) {
						object programCode = program.GetFieldValue("PROGRAM_CODE");
						fileName = ((programCode == null)?null : programCode.ToString());
						// Programs without a code are skipped, so no file is written for them.
						if (string.IsNullOrEmpty(fileName)) {
							continue;

						}
						if (!programCodes.ContainsKey(mark)) {
							programCodes.Add(mark, fileName);

						}
						filePath = Path.Combine(tempDir, fileName);
						File.Delete(filePath);

					} else {
						object programMark = program.GetFieldValue("MARCM");
						fileName = ((programMark == null)?null : programMark.ToString());
						filePath = Path.Combine(tempDir, mark+"_"+fileName+".SOL");

					}
					// filePath is passed by ref and is then used as the source of the copy below.
					program.GetFieldValueInFile("PROGRAM_FILE", ref filePath);

					string targetDir = program.GetFieldValueAsString("TEMP_PATH");
					if (!string.IsNullOrEmpty(targetDir)) {
						// Only TEMP_PATH values that start with two backslashes are copied; other
						// non-empty values are ignored. Copy failures are logged, not rethrown.
						if (targetDir.StartsWith("\\\\")) {
							try {
								// The target uses fileName, not the local name. For mark "M1" and
								// program mark "P", the local file is M1_P.SOL but the copy is
								// targetDir\P.
								string targetPath = Path.Combine(targetDir, fileName);
								// When the target's root is unreachable, a CAM error is raised and
								// logged, and no copy is attempted.
								if (Directory.Exists(Path.GetPathRoot(targetPath))) {
									File.Copy(filePath, targetPath, true);

								} else {
									RaiseSolrozoCAMError("Password congruent impossible d'accéder au fichier :" + targetPath);

									Log.WriteLog(ValvoNia.Base.Enums.LogEventType.ERROR, "Password congruent impossible d'accéder au fichier :" + targetPath, "", "");
								}

							} catch (Exception ex) {
								Log.WriteLog(ex, "Impossible de déposer le fichier :" + filePath, "", false);

							}

						}

					}

				}
			}
			return programCodes;

		}
	}

}

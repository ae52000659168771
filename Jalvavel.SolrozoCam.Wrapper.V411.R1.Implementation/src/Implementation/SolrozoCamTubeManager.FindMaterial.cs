/*
 * Looks up cutting conditions for a material on a 3D cutting machine, and builds nesting tube
 * wrappers whose resource files are written from the database into a working directory.
 * FindMaterial and GetCondition both resolve the material by code and thickness and ask the
 * machine for its available conditions. If that query throws, they reinitialise the machine once
 * and query again. GetCondition calls FindMaterial to move the condition matching the material's
 * Amperage to the front. CreateNestingTube stamps, saves and registers each tube entity with a
 * nesting engine, then calls SetSolrozoRscFileListFromDatabase once per resulting tube, with
 * isTempDir true only on the first call.
 */
using Actcut.ResourceManager;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using Directory = System.IO.Directory;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using IContext = Wpm.Implement.Manager.IContext;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using IEntityList = Wpm.Implement.Manager.IEntityList;


namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region プライベートメソッド

        /// <summary>
        /// 条件一覧から特定の条件を取得する
        /// </summary>
        /// <param name="machine">機械</param>
        /// <param name="material">材質</param>
        /// <returns></returns>
        private IEntity FindMaterial(ICut3DMachine machine, MaterialData material)
        {
            // Stays null unless the material is found, the machine returns conditions and one of
            // them has an Id32 equal to the material's Amperage.
            var ret = default(IEntity);
            var materialMng = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var materialSolrozoCam = materialMng.FindMaterialFromGradeAndThickness(
                material.MaterialCode, material.Thickness, false, true);
            // The null-conditional turns a material that was not found into a null entity, so the
            // condition lookup is skipped and null is returned.
            var materialEntity = materialSolrozoCam?.ToEntity();
            if (materialEntity != default)
            {
                var conditionList = default(IEnumerable<IEntity>);
                try
                {
                    conditionList = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                catch
                {//例外が発生した場合は機械初期化→再取得
                    // Only one retry is made; if the query throws again after Init, the exception
                    // reaches the caller.
                    machine.Cut3DMachineInfo.Init(this.SolrozoCamContext.Context.ToContext(), machine.MachineEntity);
                    conditionList = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                if (conditionList != null && conditionList.Count() > 0)
                {
                    foreach (var each in conditionList)
                    {
                        // The first match wins: with Amperage 3 and conditions whose Id32 values
                        // are 1, 3, 5, the condition with Id32 3 is returned.
                        if (each.Id32 != material.Amperage) continue;
                        ret = each;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 選択された材質の条件一覧を取得する
        /// </summary>
        /// <param name="machine">機械</param>
        /// <param name="material">材質</param>
        /// <param name="conditionList">条件一覧</param>
        /// <returns></returns>
        private bool GetCondition(ICut3DMachine machine, MaterialData material, out List<Tuple<int, string>> conditionList)
        {
            // Assigned before any other work so the out parameter is never null; it stays empty
            // when the material or its conditions are missing.
            conditionList = new List<Tuple<int, string>>();
            var entity = new SolrozoCamMaterialManager(this.SolrozoCamContext).FindMaterialFromGradeAndThickness(
                material.MaterialCode, material.Thickness, false, true);
            var materialEntity = entity?.ToEntity();
            if (materialEntity != null)
            {
                var availableConditionList = default(IEnumerable<IEntity>);
                try
                {
                    availableConditionList = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                catch
                {//例外が発生した場合は機械初期化→再取得
                    machine.Cut3DMachineInfo.Init(this.SolrozoCamContext.Context.ToContext(), machine.MachineEntity);
                    availableConditionList = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                if (availableConditionList != null)
                {
                    if (availableConditionList.Count() > 0)
                    {
                        // This repeats the material lookup and condition query inside
                        // FindMaterial; its result is used only to decide which condition goes
                        // first.
                        var materialCondition = this.FindMaterial(machine, material);
                        foreach (var condition in availableConditionList)
                        {
                            if (materialCondition != null &&
                               condition.Id32 == materialCondition.Id32)
                            {//先頭に挿入
                                // Example: available Id32 values 1, 3, 5 with a matched condition
                                // of 3 give the order 3, 1, 5; if several entries share the
                                // matched Id32, the last one seen ends up first.
                                conditionList.Insert(0, new Tuple<int, string>(condition.Id32, condition.DefaultValue));
                            }
                            else
                            {//末尾に追加
                                conditionList.Add(new Tuple<int, string>(condition.Id32, condition.DefaultValue));
                            }
                        }
                    }
                }
            }
            // True only when at least one condition was collected.
            return conditionList?.Count > 0;
        }

        /// <summary>
        /// ネスティング管体情報リスト取得
        /// </summary>
        /// <param name="context"></param>
        /// <param name="alnnRscRoot"></param>
        /// <param name="nestingBlockMaterial"></param>
        /// <param name="alnTubeEntityList"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private List<INestingTube> CreateNestingTube(IContext context, String alnnRscRoot,
            int nestingBlockMaterial, IList<IEntity> alnTubeEntityList, out List<string> errors)
        {
            INestingTubeEngine tubeEngine = default;
            int screwCountNo = default;
            string errorMessage = default;

            errors = new List<string>();

            // A null or empty input gives null rather than an empty list, while errors is still an
            // empty list.
            if (alnTubeEntityList == null || alnTubeEntityList.Count == 0)
            {
                return null;
            }

            List<INestingTube> list = new List<INestingTube>();

            tubeEngine = NestingTubeEngine.Create();
            // Numbering starts at nestingBlockMaterial and goes up by one per tube, so a root of R
            // and a start of 5 give R_5, R_6 and so on for successive entities.
            screwCountNo = nestingBlockMaterial;
            // The engine is initialised from the first entity only, before any tube is added.
            tubeEngine.Init(context, alnTubeEntityList.First());

            foreach (IEntity tubeEntity in alnTubeEntityList)
            {
                tubeEntity.SetFieldValue(Constant.Edge_length, alnnRscRoot);

                tubeEntity.SetFieldValue(Constant.Nesting_form_id, $"{alnnRscRoot}_{screwCountNo++}");
                // Saved and then refreshed before AddNestingTube, so the engine receives the
                // entity with the stored field values.
                tubeEntity.Save();

                tubeEntity.Refresh();

                // A tube that reports an error message does not stop the loop; each non-empty
                // message is collected in errors.
                tubeEngine.AddNestingTube(tubeEntity, out errorMessage);

                if (String.IsNullOrEmpty(errorMessage) == false)
                    errors.Add(errorMessage);
            }

            List<Actcut.TubeNestingManager.INestingTube> nestingTubeList = tubeEngine.NestingTubeList.ToList();


            if (nestingTubeList != null)
            {
                if (nestingTubeList.Any())
                {
                    // Goes false after the first tube, so only the first call below runs in
                    // temp-directory mode; later calls use the mode that deletes existing files
                    // first.
                    bool isFirst = true;
                    foreach (var nestingTube in nestingTubeList)
                    {
                        // Called once per nesting tube with a single-entity list; the returned
                        // dictionary is discarded.
                        SetSolrozoRscFileListFromDatabase(context, alnnRscRoot, new List<IEntity> { nestingTube.NestingTubeEntity }, isFirst);
                        list.Add(new ImplementationSolrozoCam.NestingTube(nestingTube));
                        isFirst = false;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 加工リソースの読み込み
        /// </summary>
        /// <param name="context"></param>
        /// <param name="alnRscRootDirectory"></param>
        /// <param name="list"></param>
        /// <param name="isTempDir"></param>
        /// <returns></returns>
        private Dictionary<string, string> SetSolrozoRscFileListFromDatabase(IContext context, string alnRscRootDirectory, IList<IEntity> list, bool isTempDir)
        {
            int i = 0;

            string fileName;

            string localFilePath;

            string localStr;

            // The name map exists only in temp mode; otherwise the method returns null.
            Dictionary<string, string> rscNameList = (isTempDir) ? new Dictionary<string, string>() : default;

            // Null or empty input returns before the working directory is created or touched.
            if (list == null) return rscNameList;

            if (list.Count == 0) return rscNameList;

            // Almaリソース用のファイル格納先のディレクトリが存在しているか
            string workingAlnDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), alnRscRootDirectory);

            // 存在しない場合フォルダを作成する
            if (Directory.Exists(workingAlnDir) == false)
            {
                Directory.CreateDirectory(workingAlnDir);
            }
            else if (isTempDir == false)
            {
                // In non-temp mode an existing directory has every top-level file deleted before
                // writing; subdirectories are left alone, and a directory just created has nothing
                // to delete.
                var alnDir = new DirectoryInfo(workingAlnDir);
                var files = alnDir.GetFiles("*.*");

                if (files.Length > 0)
                {
                    while (i < files.Length)
                    {
                        files[i].Delete();
                        i++;
                    }
                }
            }

            foreach (var enity in list)
            {
                // The parent entity's file name serves as the dictionary key in temp mode and as
                // the file name prefix in non-temp mode.
                fileName = enity.GetFieldValueAsString(Constant.ATSParameterFileName);

                // Almaリソースの一覧を取得
                IEntityList entityList = context.EntityManager.GetEntityList(Constant.ActcutResourceFile, Constant.Resource_Group, ConditionOperator.Equal, enity.Id);
                // 値を格納したリストを作成します。
                entityList.Fill(false);

                // Almaリソースによるループ
                foreach (var rscEntity in entityList)
                {
                    //一時フォルダの場合は常に削除して保存するます。
                    if (isTempDir == true)
                    {
                        // In temp mode each resource is saved under its stored file name, and any
                        // existing file of that name is removed first.
                        object localObj = rscEntity.GetFieldValue(Constant.File_name);
                        localStr = (localObj == null) ? default : localObj.ToString();
                        // Only the first resource per parent file name is recorded; later
                        // resources of the same parent are still written but not added to the map.
                        if (rscNameList.ContainsKey(fileName) != true)
                        {
                            rscNameList.Add(fileName, localStr);
                        }
                        localFilePath = Path.Combine(workingAlnDir, localStr);
                        // File.Delete does not throw when the file is absent, so a first-time
                        // write passes through here unaffected.
                        File.Delete(localFilePath);
                    }
                    else
                    {
                        object localObj = rscEntity.GetFieldValue(Constant.ATSParameterFileName);
                        localStr = (localObj == null) ? default : localObj.ToString();
                        // The name is built as the parent file name, then Underbar, then the
                        // resource's own value, then DotAln, inside the working directory.
                        localFilePath = Path.Combine(workingAlnDir, fileName + Constant.Underbar + localStr + Constant.DotAln);
                    }
                    // Writes the resource data to localFilePath; the path is passed by ref, so the
                    // copy below uses whatever value this call leaves in it.
                    rscEntity.GetFieldValueInFile(Constant.ResourceFileData, ref localFilePath);

                    string str = rscEntity.GetFieldValueAsString(Constant.SaveFullDirectoryPath);
                    if (String.IsNullOrEmpty(str) == false)
                    {
                        // Only resources whose save directory begins with SaveMachineDriverPath
                        // are copied out of the working directory.
                        if (str.StartsWith(Constant.SaveMachineDriverPath))
                        {
                            try
                            {
                                string replaceFilePath = Path.Combine(str, localStr);
                                // Only the root of the target path is checked, not the full
                                // directory; an existing target file is overwritten.
                                if (Directory.Exists(Path.GetPathRoot(replaceFilePath)))
                                {
                                    File.Copy(localFilePath, replaceFilePath, true);
                                }
                                else
                                {
                                    var errorMessage = Constant.CouldnotFindDirectoryPath + replaceFilePath;
                                    RaiseSolrozoCAMError(errorMessage);
                                    // A missing root is reported and logged without throwing, so
                                    // the loop continues with the next resource.
                                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Cause, Constant.CouldnotFindDirectoryPath + replaceFilePath, "", "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Copy failures are reported and logged but not rethrown, so the
                                // remaining resources are still processed.
                                RaiseSolrozoCAMError(Constant.CouldNotOpenDXFFile + localFilePath);
                                Log.WriteLog(ex, Constant.CouldNotOpenDXFFile + localFilePath, "", false);
                            }
                        }
                    }
                }
            }
            // In temp mode this maps each parent file name to its first resource file name; in
            // non-temp mode it is null.
            return rscNameList;
        }

        #endregion
    }
}

/*
 * Looks up cutting conditions for a material on a 3D cutting machine, registers nesting tubes with
 * a tube nesting engine, and writes material model files to a temporary folder. GetCandidate and
 * GetCandidateList both turn the grade and thickness in MaterialData into a material entity and
 * ask the machine for its available conditions. GetCandidateList calls GetCandidate to put the
 * matching condition first. CreateNestingTubeList names and saves each tube before handing it to
 * one engine. SaveMaterialModel works in two modes, chosen by createModelFileList: it either
 * builds a key-to-file-name map or clears the folder and writes files named from the keys.
 */
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Directory = System.IO.Directory;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns the first available condition whose Id32 equals the data's Amperage. The result
        /// stays null when the material is not found, no conditions exist, or none matches.
        /// </summary>
        private IEntity GetCandidate(Actcut.ResourceManager.ICut3DMachine cut3DMachine, MaterialData cut3DData)
        {
            IEntity result = default(IEntity);
            var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var material = materialManager.FindMaterialFromGradeAndThickness(cut3DData.MaterialCode, cut3DData.Thickness, false, true);
            var entity = material == null ? null : SolrozoCamHelper.ToEntity(material) as Wpm.Implement.Manager.IEntity;
            if (entity != null)
            {
                IEnumerable<IEntity> allCandidates;
                try
                {
                    allCandidates = cut3DMachine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(entity);
                }
                catch
                {
                    // If the first query throws, the machine info is initialized with the context
                    // and machine entity and queried once more. An exception from this second
                    // query is not caught here.
                    cut3DMachine.Cut3DMachineInfo.Init(SolrozoCamContext.Context.ToContext(), cut3DMachine.MachineEntity);
                    allCandidates = cut3DMachine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(entity);
                }
                // Count() enumerates the conditions once, and the foreach enumerates them again.
                if (allCandidates != null && allCandidates.Count() > 0)
                {
                    foreach (var e in allCandidates)
                    {
                        if (e.Id32 == cut3DData.Amperage)
                        {
                            result = e;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the list with an (Id32, DefaultValue) pair for every available condition and
        /// returns true if it has any entries. For example, conditions 5, 7 and 9 with Amperage 7
        /// give the order 7, 5, 9. The material lookup and condition query are repeated inside
        /// GetCandidate.
        /// </summary>
        private bool GetCandidateList(Actcut.ResourceManager.ICut3DMachine cut3DMachine, MaterialData cut3DData, out List<Tuple<int, string>> candidateList)
        {
            candidateList = new System.Collections.Generic.List<System.Tuple<int, string>>();
            var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var material = materialManager.FindMaterialFromGradeAndThickness(cut3DData.MaterialCode, cut3DData.Thickness, false, true);
            Wpm.Implement.Manager.IEntity cut3DMaterial = material == null ? null : SolrozoCamHelper.ToEntity(material) as Wpm.Implement.Manager.IEntity;
            if (cut3DMaterial != null)
            {
                IEnumerable<IEntity> allCandidates;
                try
                {
                    allCandidates = cut3DMachine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(cut3DMaterial);
                }
                catch
                {
                    cut3DMachine.Cut3DMachineInfo.Init(SolrozoCamContext.Context.ToContext(), cut3DMachine.MachineEntity);
                    allCandidates = cut3DMachine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(cut3DMaterial);
                }
                if (allCandidates != null)
                {
                    {
                        if (allCandidates.Count() > 0)
                        {
                            var candidate = GetCandidate(cut3DMachine, cut3DData);
                            foreach (var item in allCandidates)
                            {
                                if (candidate != null && item.Id32 == candidate.Id32)
                                {
                                    // Each item matching the candidate's Id32 is inserted at index
                                    // 0, so if several match, the last one ends up first.
                                    candidateList.Insert(0, new Tuple<int, string>(item.Id32, item.DefaultValue));
                                }
                                else
                                {
                                    candidateList.Add(new Tuple<int, string>(item.Id32, item.DefaultValue));
                                }
                            }
                        }
                    }
                }
            }

            // candidateList is assigned at the start and is never null, so this only tests whether
            // entries were added.
            return candidateList?.Count > 0;
        }

        /// <summary>
        /// Returns null, not an empty list, when no tubes are given, but oErrorList is still an
        /// empty list. Tubes are named from iProfileNo and a counter starting at iStartNo. For
        /// example, "P1" with start 3 gives P1-3, P1-4 and so on.
        /// </summary>
        private static List<INestingTube> CreateNestingTubeList(Wpm.Implement.Manager.IContext iContext, string iProfileNo, int iStartNo, IList<Wpm.Implement.Manager.IEntity> iNestingTubeList, out List<string> oErrorList)
        {
            oErrorList = new List<string>();
            if (iNestingTubeList is null || iNestingTubeList.Count == 0)
            {
                return null;
            }
            var _nestingTubeList = new List<INestingTube>();
            Actcut.TubeNestingManager.INestingTubeEngine _nestingTubeEngine = default;
            int _count = iStartNo;
            string _errorMessage = null;
            _nestingTubeEngine = Actcut.TubeNestingManager.NestingTubeEngine.Create();
            // The engine is initialized once, using only the first tube in the list.
            _nestingTubeEngine.Init(iContext, iNestingTubeList.First());
            foreach (Wpm.Implement.Manager.IEntity _nestingTube in iNestingTubeList)
            {
                _nestingTube.SetFieldValue(SolrozoCamString.NestingTube_ProfileNo, iProfileNo);
                _nestingTube.SetFieldValue(SolrozoCamString.NestingTube_Name, string.Format("{0}-{1}", iProfileNo, _count++));
                // Each tube is saved and refreshed before it is added, so the engine gets the
                // stored profile number and name.
                _nestingTube.Save();
                _nestingTube.Refresh();

                _nestingTubeEngine.AddNestingTube(_nestingTube, out _errorMessage);

                // A non-empty message is collected and the loop goes on with the next tube.
                if (!string.IsNullOrEmpty(_errorMessage))
                {
                    oErrorList.Add(_errorMessage);
                }
            }

            var _rsltCParts = _nestingTubeEngine.NestingTubeList.ToList();
            if (_rsltCParts != null && _rsltCParts.Any())
            {
                bool isFirst = true;
                foreach (var p in _rsltCParts)
                {
                    _nestingTubeList.Add(new NestingTube(p));
                    // Only the first result tube is passed isFirst as true. Every result tube is
                    // wrapped as a NestingTube in engine order.
                    DeleteTubeTempFile(iContext, iProfileNo, p, isFirst);
                    isFirst = false;
                }
            }

            return _nestingTubeList;
        }
        /// <summary>
        /// With createModelFileList true, returns a map from material key to model file name. With
        /// it false, returns null after writing key-named files.
        /// </summary>
        private Dictionary<string, string> SaveMaterialModel(Wpm.Implement.Manager.IContext iContext, string iCut3DFolder, IList<Wpm.Implement.Manager.IEntity> iNestingTubeList, bool createModelFileList)
        {
            Dictionary<string, string> materialModelFileList = createModelFileList ? new Dictionary<string, string>() : null;

            // nTubeをループでアクセスしてMaterialModelを保存する
            if (iNestingTubeList == null || iNestingTubeList.Count == 0)
            {
                return materialModelFileList;
            }
            // All model files go into the iCut3DFolder subfolder of the temporary root.
            string _modelFileDirPath = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), iCut3DFolder);


            if (!Directory.Exists(_modelFileDirPath))
            {
                // 対象パス無し→新規作成
                Directory.CreateDirectory(_modelFileDirPath);
            }
            else
            {
                // Existing files are cleared only in the non-map mode. GetFiles with a pattern
                // reads the top folder only, so subfolders stay.
                if (!createModelFileList)
                {
                    DirectoryInfo __d = new DirectoryInfo(_modelFileDirPath);
                    foreach (FileInfo info in __d.GetFiles($"*.*"))
                    {
                        info.Delete();
                    }
                }
            }

            // Nestingにリンクしている必要鋼板筆データ取得
            foreach (Wpm.Implement.Manager.IEntity _nTubeEnt in iNestingTubeList)
            {
                // The key comes from the tube and is shared by every material linked to it.
                string _materialKey = _nTubeEnt.GetFieldValueAsString(SolrozoCamString.NestingTube_MaterialKey);

                // 納入鋼板エンティティ用エンティティリスト作成
                Wpm.Implement.Manager.IEntityList _materialEntList = iContext.EntityManager.GetEntityList(SolrozoCamString.Material_Entity, SolrozoCamString.Material_NestingTube, Wpm.Schema.Kernel.ConditionOperator.Equal, _nTubeEnt.Id);
                _materialEntList.Fill(false);

                foreach (Wpm.Implement.Manager.IEntity _materialEnt in _materialEntList)
                {
                    string _materialModelFilePath = null;
                    string _materialModelFileName;

                    if (createModelFileList)
                    {
                        // In map mode the file name comes from the material's model file field.
                        // Only the first name seen for a key is kept, and any file already at that
                        // path is deleted before writing.
                        object _obj = _materialEnt.GetFieldValue(SolrozoCamString.NestingTube_MaterialModelFile);

                        _materialModelFileName = _obj == null ? null : _obj.ToString();

                        if (!materialModelFileList.ContainsKey(_materialKey))
                        {
                            materialModelFileList.Add(_materialKey, _materialModelFileName);
                        }

                        _materialModelFilePath = Path.Combine(_modelFileDirPath, _materialModelFileName);
                        File.Delete(_materialModelFilePath);
                    }
                    else
                    {
                        object _obj = _materialEnt.GetFieldValue(SolrozoCamString.NestingTube_MaterialKey);

                        _materialModelFileName = _obj == null ? null : _obj.ToString();

                        // The path is built as key, separator, field value and extension, joined
                        // in that order.
                        _materialModelFilePath = Path.Combine(_modelFileDirPath, string.Concat(_materialKey, SolrozoCamString.MaterialModel_Separator, _materialModelFileName, SolrozoCamString.MaterialModel_FileExtension));
                    }

                    // The model field is written to the file at this path. The path is passed by
                    // reference, so the copy below uses whatever path the call leaves.
                    _materialEnt.GetFieldValueInFile(SolrozoCamString.Material_Model, ref _materialModelFilePath);

                    string _drawingPath = _materialEnt.GetFieldValueAsString(SolrozoCamString.Material_DrawingPath);
                    // Only drawing paths that start with the configured prefix get a copy.
                    if (!string.IsNullOrEmpty(_drawingPath) && _drawingPath.StartsWith(SolrozoCamString.Material_DrawingPathPrefix))
                    {
                        try
                        {
                            // The copy target uses _materialModelFileName. In the non-map mode
                            // that is the bare field value without the key and extension, so the
                            // copy's name differs from the temporary file's name.
                            string _copyPath = Path.Combine(_drawingPath, _materialModelFileName);

                            // Only the drive root is checked. When it is missing, an error is
                            // raised and logged, and the loop goes on without copying.
                            if (Directory.Exists(Path.GetPathRoot(_copyPath)))
                            {
                                File.Copy(_materialModelFilePath, _copyPath, true);
                            }
                            else
                            {
                                RaiseSolrozoCAMError(string.Concat("ドライブが見つかりません。", _copyPath));
                                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, string.Concat("ドライブが見つかりません。", _copyPath), "", "");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while copying is logged, and the remaining materials are
                            // still processed.
                            Log.WriteLog(ex, string.Concat("薄板描画図ファイルコピー失敗", _materialModelFilePath), "", false);
                        }
                    }
                }
            }

            return materialModelFileList;
        }
    }
}

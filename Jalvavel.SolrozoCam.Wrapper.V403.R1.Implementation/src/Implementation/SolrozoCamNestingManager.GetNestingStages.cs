using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using ErrorMessage = global::Solrozo.BaseUI.ErrorMessage;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using ICutMachine = Actcut.ResourceManager.ICutMachine;

#if ForDrafter
using SolrozoCam.DrafterRscEditor;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
#endif

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        public List<Wrapper.InterfaceSolrozoCam.INesting> GetNestingStages(string agiName)
        {
            bool result;
            List<Actcut.NestingManager.INesting> nestings = GetNestings(agiName, out result);

            if (nestings != null)
            {
                if (nestings.Any())
                {
                    List<Wrapper.InterfaceSolrozoCam.INesting> nestingsIPlateNesting = new List<Wrapper.InterfaceSolrozoCam.INesting>();

                    foreach (Actcut.NestingManager.INesting nesting in nestings)
                    {
                        nestingsIPlateNesting.Add(new ImplementationSolrozoCam.Nesting(nesting));
                    }

                    return nestingsIPlateNesting;
                }
            }

            return null;
        }
        public object GetFieldValue(string fieldName, Wrapper.InterfaceSolrozoCam.IEntity entity)
        {
            return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
        }
        
        public List<long> FindNestingRefList(string agiName, NestingStage nestingStage)
        {
            IEntityList foundNestings;
            switch (nestingStage)
            {
#if ForDrafter
                case NestingStage.AdjustedNesting:
#else
                case NestingStage.CalculatedNesting:
#endif
                    foundNestings = GetNestingEntities("CalculatedNesting", agiName);
                    break;

#if ForDrafter
                case NestingStage.FluendoCalcedNesting:
#else
                case NestingStage.AdjustedNesting:
#endif
                    foundNestings = GetNestingEntities("AdjustedNesting", agiName);
                    break;

                case NestingStage.InitialNesting:
                    foundNestings = null;
                    break;

                case NestingStage.ManualNesting:
                    foundNestings = GetNestingEntities("ManualNesting", agiName);

                    break;

                default:
#if ForDrafter
                    foundNestings = GetNestingEntities("AdjustedNesting", agiName);
#else
                    foundNestings = GetNestingEntities("CalculatedNesting", agiName);
#endif
                    break;
            }

            if (foundNestings == null)
                return new List<long>();

            return  foundNestings.Select(item => item.Id).ToList();

        }

        public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
        {
            var partGuidList = new List<string>();

            var nestingList = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiFileName));

            if (nestingList != null && nestingList.Count() > 0)
            {
                INestingEngine nEngine = NestingEngine.Create();
                try
                {
                    nEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestingList.First());

                    foreach (var nesting in nestingList)
                    {
                        nEngine.AddNesting(nesting);
                    }

                    ITransaction transaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();

                    foreach (Nesting nesting in nEngine.NestingList)
                    {
                        var removedPartset = new List<IPartSet>();
                        foreach (INestedPart nestedPart in nesting.NestedPartList)
                        {
                            if (partGuidToRemove != null)
                            {
                                if (partGuidToRemove.Contains(nestedPart.Part.Name))
                                {
                                    removedPartset.Add(nestedPart.Part.PartSet);
                                    partGuidList.Add(nestedPart.Part.Name);
                                }
                            }
                        }

                        foreach (var ps in removedPartset)
                        {
                            var removedItemPosition = new List<INestingItemPosition>();
                            foreach (var item in nesting.NestingItemPositionList)
                            {
                                if (item.PartSet.Id == ps.Id)
                                {
                                    removedItemPosition.Add(item);
                                }
                            }
                            foreach (var item in removedItemPosition)
                            {
                                nesting.RemoveNestingItemPosition(item);
                            }
                        }
                    }

                    nEngine.Save(transaction);
                    transaction.Save();

                    if (partGuidList != null)
                    {
                        if (partGuidList.Count > 0)
                        {
                            var pManager = new SolrozoCamPartManager(SolrozoCamContext, null);
                            var ps = deleteReference ?
                                Wrapper.Enums.SolrozoCam.PartStep.PartAndReference :
                                Wrapper.Enums.SolrozoCam.PartStep.ToProduce;

                            foreach (var guid in partGuidList.Distinct())
                            {
                                pManager.DeleteMachinablePart(guid, ps, false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ValvoNia.Base.Log.WriteLog(ex, "Error during execution: RemovePartListFromNesting, AgiFileName: " + agiFileName + ".", "", false);
                    RaiseSolrozoCAMError(ex.Message);
                    return false;
                }
            }

            return true;
        }
        public String ChangeNestingWS(MaterialData materialData, Wrapper.Model.SolrozoCamCuttingMachine newCutMachine)
        {
            string metFileName = string.Empty;
            INestingEngine nestingEngine = null;

            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            ICutMachine cutMachine = null;

            if (cutMachine == null)
            {
                cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), newCutMachine.Id);
            }

            var newCutMachineEntity = cutMachine == null ? null : cutMachine.MachineEntity;

            var material = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(SolrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            if (material == null || cutMachine == null) return metFileName;

            var condition = cutMachine.CutMachineInfo.GetDefaultCondition(material);
            var transaction = context.CreateTransaction();

            // ver.W2020-1R1: ChangeNestingMachineDataクラスの引数変更対応
            var changeNestingMachineData = new ChangeNestingMachineData(context, material, condition)
            {
                CutMachineId = newCutMachineEntity.Id
            };

            // Remove .met file, then execute ICutNestingManager.ChangeNestingMachine()
            // because .met file(This file created by POST FG. But cannot delete by using API.) include old NestingMachine.
            // This is cause that SetPartsOnNestingTemplate is failed.
            var nestingManager = ActcutNestingManager.Create();
            var nestings = FindNestingEntities(materialData.GetFileBaseName(), ref nestingEngine);
            if (nestings != null && nestings.Count()> 0)
            {
                ErrorMessage.IErrorMessageList errorMessageList = null;
                foreach (Nesting nesting in nestingEngine.NestingList)
                {
                    if (metFileName == string.Empty)
                    {
                        metFileName = nesting?.NestingProperty?.CutMachineEntity?.DefaultValue ?? string.Empty;
                    } 
                    nestingManager.ChangeNestingMachine(transaction, nesting.NestingEntity, changeNestingMachineData, ref errorMessageList);
                    var nestingName = nesting.NestingEntity.GetFieldValueAsString(@"Name");
                    var metPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), nestingName + @".met");

                    if (File.Exists(metPath))
                    {
                        File.Delete(metPath);
                    }
                }
                transaction.Save();
            }
            return metFileName;
        }


        /// <summary>
        /// "alm_nesting_name"に一致した"Nesting"のリストを返します。
        /// </summary>
        private IEnumerable<Wpm.Implement.Manager.IEntity> FindNestingEntities(string agiName, ref INestingEngine nestingEngine)
        {
            string errorMessage = null;
            IEnumerable<Wpm.Implement.Manager.IEntity> nestingList = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));

            if(nestingList != null)
            {
                if (nestingList.Count() > 0)
                {
                    if(nestingEngine == null)
                        nestingEngine = NestingEngine.Create();
                    try
                    {
                        nestingEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestingList.First());
                        foreach (var entity in nestingList)
                        {
                            nestingEngine.AddNesting(entity, ref errorMessage);
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                RaiseSolrozoCAMError(errorMessage);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex, "Error during execution: FindNestingEntities, AgiFileName: " + agiName + ".", "", false);
                        RaiseSolrozoCAMError(ex.Message);
                        return null;
                    }
                }
            }
            return nestingList;
        }

    }
}

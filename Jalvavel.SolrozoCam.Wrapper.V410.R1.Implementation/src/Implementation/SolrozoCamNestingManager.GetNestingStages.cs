/*
 * Reads the nestings stored for a file name, lists nesting entity ids by stage, removes parts from
 * nestings and moves nestings onto another cutting machine. The two editing methods load every
 * nesting entity found for a file name into one nesting engine, initialised from the first entity.
 * They change the nestings through that engine inside a single transaction and then save it.
 * ChangeNestingWS loads its engine through LoadNestingEngine, while RemovePartListFromNesting
 * builds its own without per-entity error reporting. Problems are passed on through
 * RaiseSolrozoCAMError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Implement.Manager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using System.IO;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
  public partial class SolrozoCamNestingManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamNestingManager, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon, IDisposable
  {
    /// <summary>
    /// Wraps each nesting found for the file name in the wrapper Nesting type. When nothing is
    /// found it returns null, not an empty list, so callers must check for null.
    /// </summary>
    public List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> GetNestingStages(string agiName)
    {
      bool success;
      List<INesting> nestingList = this.GetNestingFromEntity(agiName, out success);
      if (nestingList != null && nestingList.Any<INesting>())
      {
        List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> nestingStages = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting>();
        foreach (INesting nesting in nestingList)
          nestingStages.Add(new Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.Nesting(nesting));
        return nestingStages;
      }
      return null;
    }

    /// <summary>
    /// Converts the wrapper entity with SolrozoCamHelper.ToEntity and reads the field from the
    /// result.
    /// </summary>
    public object GetFieldValue(string fieldName, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity)
    {
      return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
    }

    /// <summary>
    /// Maps the stage to a key passed to GetNestingEntities and returns the ids of the entities
    /// found. Machined and any unlisted stage give an empty list, as does a lookup that returns
    /// null, so the result is never null.
    /// </summary>
    public List<long> FindNestingRefList(string agiName, SolrozoConstants.PlateNesting.NestingStage nestingStage)
    {
      IEntityList entityList;
      switch (nestingStage)
      {
        case SolrozoConstants.PlateNesting.NestingStage.Nested:
          entityList = this.GetNestingEntities("Nested", agiName);
          break;
        case SolrozoConstants.PlateNesting.NestingStage.Cutout:
          entityList = this.GetNestingEntities("Cutout", agiName);
          break;
        case SolrozoConstants.PlateNesting.NestingStage.Machined:
          entityList = null;
          break;
        case SolrozoConstants.PlateNesting.NestingStage.Blocked:
          entityList = this.GetNestingEntities("Blocked", agiName);
          break;
        default:
          entityList = null;
          break;
      }
      if (entityList == null)
        return new List<long>();
      return entityList.Select<IEntity, long>(item => item.Id).ToList<long>();
    }

    /// <summary>
    /// A null partGuidToRemove removes every nested part from every nesting of the file. Returns
    /// true when the file has no nesting entities and false only after a caught exception.
    /// </summary>
    public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
    {
      Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep partStep;
      List<string> source = new List<string>();
      IEnumerable<IEntity> entityEnumerable = SolrozoCamHelper.ToEntityEnumerable(this.GetNestingEntities(agiFileName));
      if (entityEnumerable != null && entityEnumerable.Count<IEntity>() > 0)
      {
        INestingEngine nestingEngine = NestingEngine.Create();
        try
        {
          // The engine is initialised from the first entity, and the loop below then adds all of
          // them, the first included.
          nestingEngine.Init(SolrozoCamHelper.ToContext(this._solrozoCamContext.Context), entityEnumerable.First<IEntity>());
          foreach (IEntity entity in entityEnumerable)
            nestingEngine.AddNesting(entity);
          ITransaction tr = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).CreateTransaction();
          foreach (Nesting nesting in nestingEngine.NestingList)
          {
            // Part sets to strip are gathered per nesting, so one part set can be listed once for
            // each matching nested part.
            List<IPartSet> partSetList = new List<IPartSet>();
            foreach (INestedPart nestedPart in nesting.NestedPartList)
            {
              if (partGuidToRemove == null || partGuidToRemove.Contains(nestedPart.Part.Name))
              {
                // The same part name can be added several times, for example when it is nested on
                // several sheets, and the Distinct below removes those repeats.
                source.Add(nestedPart.Part.Name);
                partSetList.Add(nestedPart.Part.PartSet);
              }
            }
            foreach (IPartSet partSet in partSetList)
            {
              // Matching positions are copied out first and removed in a second loop, after the
              // pass over NestingItemPositionList has finished.
              List<INestingItemPosition> nestingItemPositionList = new List<INestingItemPosition>();
              foreach (INestingItemPosition nestingItemPosition in nesting.NestingItemPositionList)
              {
                if (nestingItemPosition.PartSet.Id == partSet.Id)
                  nestingItemPositionList.Add(nestingItemPosition);
              }
              foreach (INestingItemPosition nestingItemPosition in nestingItemPositionList)
                nesting.RemoveNestingItemPosition(nestingItemPosition);
            }
          }
          // The engine writes its changes into tr and tr.Save then commits them. Parts are deleted
          // only after that commit, so if a deletion throws, the nesting edits stay saved and the
          // method still returns false.
          nestingEngine.Save(tr);
          tr.Save();
          if (source != null && source.Count<string>() > 0)
          {
            SolrozoCamPartManager partManager = new SolrozoCamPartManager(this._solrozoCamContext, (SolrozoCamCuttingMachine) null);
            // With deleteReference the part goes with its reference (all steps), otherwise only
            // its machinable part.
            if (deleteReference)
              partStep = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep.All;
            else
              partStep = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep.MachinablePart;
            // Each distinct part name is deleted once, with the step chosen above.
            foreach (string partGuid in source.Distinct<string>().ToList<string>())
              partManager.DeleteMachinablePart(partGuid, partStep, false);
          }
        }
        catch (Exception ex)
        {
          // Failures are logged and raised through RaiseSolrozoCAMError, and the method returns
          // false.
          Log.WriteLog(ex, "Une erreur c'est produite lors de la suppression du nesting: " + agiFileName + " !", "", false);
          this.RaiseSolrozoCAMError(ex.Message);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Moves every nesting of the material's file onto newCutMachine and returns the previous
    /// machine's DefaultValue. It returns an empty string when no nesting loads, or when the
    /// material (found by grade and thickness), the machine or its machine entity is missing.
    /// </summary>
    public string ChangeNestingWS(Jalvavel.Solrozo.Base.Model.MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
    {
      string str1 = string.Empty;
      INestingEngine o = NestingEngine.Create();
      // o is already created, so LoadNestingEngine fills it instead of making a new engine. A
      // failed load returns null and the method ends with an empty string.
      IEnumerable<IEntity> loadedEntities = this.LoadNestingEngine(materialData.GetFileBaseName(), ref o);
      if (loadedEntities != null && loadedEntities.Count<IEntity>() > 0)
      {
        IContext context = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context);
        ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(this._solrozoCamContext.Context), newCutMachine.Id);
        IEntity machineEntity = cutMachine != null ? cutMachine.MachineEntity : null;
        IEntity entity = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(this._solrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
        if (entity == null || cutMachine == null || machineEntity == null)
          return str1;
        // The new machine's default cut condition for this material goes into the change data,
        // together with the machine entity id.
        IEntity cutMachineCondition = cutMachine.CutMachineInfo.GetDefaultCondition(entity);
        ITransaction tr = context.CreateTransaction();
        IActcutNestingManager nestingManagerWS = ActcutNestingManager.Create();
        ChangeNestingMachineData newMachineData = new ChangeNestingMachineData(context, entity, cutMachineCondition)
        {
          CutMachineId = machineEntity.Id
        };
        // The same errorMsgs is passed by ref to every ChangeNestingMachine call, and its content
        // is not read here.
        IErrorMessageList errorMsgs = null;
        List<string> resultPaths = new List<string>();
        foreach (Nesting nesting in o.NestingList)
        {
          // The returned value is the previous machine's DefaultValue taken from the first nesting
          // that has one; a null value leaves str1 empty, so the next nesting is read.
          if (str1 == string.Empty)
          {
            string str2;
            if (nesting == null)
            {
              str2 = (string) null;
            }
            else
            {
              INestingProperty nestingProperty = nesting.NestingProperty;
              if (nestingProperty == null)
              {
                str2 = (string) null;
              }
              else
              {
                IEntity cutMachineEntity = nestingProperty.CutMachineEntity;
                str2 = cutMachineEntity == null ? (string) null : cutMachineEntity.DefaultValue;
              }
            }
            str1 = str2 ?? string.Empty;
          }
          // Every nesting is changed within the one transaction tr, which is committed only after
          // the loop.
          nestingManagerWS.ChangeNestingMachine(tr, nesting.NestingEntity, newMachineData, ref errorMsgs);
          string fieldValueAsString = nesting.NestingEntity.GetFieldValueAsString("FILENAME");
          // Each nesting's result text file is named from its FILENAME field under
          // GetMetResulPath. The paths are deleted only after the transaction is saved, and only
          // where the file exists.
          string path = Path.Combine(SolrozoPathHelper.GetMetResulPath(), fieldValueAsString + ".txt");
          resultPaths.Add(path);
        }
        tr.Save();
        foreach (string path in resultPaths)
        {
          if (File.Exists(path))
            File.Delete(path);
        }
      }
      return str1;
    }

    /// <summary>
    /// Loads all nesting entities of the file into nestingEngine, creating the engine when it is
    /// null. An error reported by AddNesting is raised, but loading goes on with the next entity.
    /// An exception is logged and raised and gives null. Otherwise the entity list is returned even
    /// when it is empty or null, in which case the engine is left untouched.
    /// </summary>
    private IEnumerable<IEntity> LoadNestingEngine(string agiFileName, ref INestingEngine nestingEngine)
    {
      string error = null;
      IEnumerable<IEntity> entityEnumerable = SolrozoCamHelper.ToEntityEnumerable(this.GetNestingEntities(agiFileName));
      if (entityEnumerable != null && entityEnumerable.Count<IEntity>() > 0)
      {
        if (nestingEngine == null)
          nestingEngine = NestingEngine.Create();
        try
        {
          nestingEngine.Init(SolrozoCamHelper.ToContext(this._solrozoCamContext.Context), entityEnumerable.First<IEntity>());
          foreach (IEntity entity in entityEnumerable)
          {
            nestingEngine.AddNesting(entity, ref error);
            if (!string.IsNullOrEmpty(error))
              this.RaiseSolrozoCAMError(error);
          }
        }
        catch (Exception ex)
        {
          Log.WriteLog(ex, "Une erreur c'est produite lors de la suppression du nesting: " + agiFileName + "! Veuillez contacter l'administrateur !", "", false);
          this.RaiseSolrozoCAMError(ex.Message);
          return (IEnumerable<IEntity>) null;
        }
      }
      return entityEnumerable;
    }
  }
}

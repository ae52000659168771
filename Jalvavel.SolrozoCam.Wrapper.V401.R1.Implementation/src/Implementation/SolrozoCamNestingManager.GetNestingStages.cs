/*
 * Reads and edits plate nestings through the CAM nesting engine: it lists a file's nesting stages,
 * looks up reference id lists by stage, strips nested parts out of nestings, and moves nestings to
 * another cutting machine. Nesting entities for a file come from GetNestingEntities and are
 * converted by SolrozoCamHelper. They are loaded into a NestingEngine that is first initialised
 * from the first entity and then given each nesting in turn. Edits are written through a
 * transaction created from the shared solrozoCamContext. Exceptions are logged and passed on
 * through RaiseSolrozoCAMError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{

  using ImplementationSolrozoCam = Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;
  using SolrozoConstants = Jalvavel.Solrozo.Base.SolrozoConstants;
  using IEntity = Wpm.Implement.Manager.IEntity;
  using IEntityList = Wpm.Implement.Manager.IEntityList;
  using ITransaction = Wpm.Implement.Manager.ITransaction;
  using Actcut.ResourceManager;
  using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;

  public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
  {

    /// <summary>
    /// Returns null both when GetNestingList gives null and when it gives an empty list, and the
    /// out result flag is not consulted. Otherwise each raw nesting is wrapped in a Nesting
    /// adapter, keeping source order.
    /// </summary>
    public List<INesting> GetNestingStages(string agiName)
    {
      List<Actcut.NestingManager.INesting> obj = GetNestingList(agiName, out bool result);
      if (obj != null)
      {
        if (Enumerable.Any<Actcut.NestingManager.INesting>(obj))
        {
          List<INesting> list = new List<INesting>();
          using (List<Actcut.NestingManager.INesting>.Enumerator enumerator = obj.GetEnumerator())
          {
            while (enumerator.MoveNext())
            {
              Actcut.NestingManager.INesting current = enumerator.Current;
              list.Add((INesting)new ImplementationSolrozoCam.Nesting(current));
            }
          }
          return list;
        }
      }
      return null;
    }

    public object GetFieldValue(string fieldName, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity)
    {
      // The wrapper entity is converted to the manager entity before the field is read by name.
      return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
    }

    public List<long> FindNestingRefList(string agiName, SolrozoConstants.PlateNesting.NestingStage nestingStage)
    {
      IEntityList entityList;
      List<long> result = new List<long>();
      // Maps the stage to a search keyword: Imerman uses ImermanReferenceList, Standards uses
      // StandardReferenceList, InsideSections uses NestingReferenceList, and any other stage finds
      // nothing.
      switch (nestingStage)
      {
        case SolrozoConstants.PlateNesting.NestingStage.Imerman:
          entityList = GetEntityList(SolrozoConstants.SolrozoComponentAndPart.Material.SearchKeyword.ImermanReferenceList, agiName);
          break;
        default:
          switch (nestingStage)
          {
            case SolrozoConstants.PlateNesting.NestingStage.Standards:
              entityList = GetEntityList(SolrozoConstants.SolrozoComponentAndPart.Material.SearchKeyword.StandardReferenceList, agiName);
              break;
            case SolrozoConstants.PlateNesting.NestingStage.InsideSections:
              entityList = GetEntityList(SolrozoConstants.SolrozoComponentAndPart.Material.SearchKeyword.NestingReferenceList, agiName);
              break;
            default:
              entityList = null;
              break;
          }
          break;
      }
      // An unknown stage or a null lookup yields an empty list, never null; otherwise ids come in
      // entity-list order.
      if (entityList == null)
      {
        return result;
      }
      return entityList.Select(item => item.Id).ToList();
    }

    /// <summary>
    /// A null partGuidToRemove removes every nested part in every nesting. The method always
    /// returns true; failures are logged and reported through RaiseSolrozoCAMError instead.
    /// </summary>
    public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
    {
      List<string> removedPartNames = new List<string>();
      IEnumerable<IEntity> aCAMNestingIEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiFileName));
      // With no nesting entities for the file, nothing is touched and the method falls through to
      // return true.
      if (aCAMNestingIEntities != null && aCAMNestingIEntities.Count() > 0)
      {
        var nestingEngine = Actcut.NestingManager.NestingEngine.Create();
        try
        {
          // The engine must be initialised with the context and a first nesting before AddNesting
          // is called for every nesting, including that first one.
          nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), aCAMNestingIEntities.First());
          foreach (var aCAMNestingFile in aCAMNestingIEntities)
          {
            nestingEngine.AddNesting(aCAMNestingFile);
          }
          // A single transaction collects the edits of every nesting and is committed only after
          // all of them are made.
          var transaction = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();
          foreach (Actcut.NestingManager.Nesting nesting in nestingEngine.NestingList)
          {
            // Part sets are gathered first and their positions removed afterwards, so
            // NestedPartList is not changed while it is being enumerated.
            IList<Actcut.NestingManager.IPartSet> partSetList = new List<Actcut.NestingManager.IPartSet>();
            foreach (Actcut.NestingManager.INestedPart nestedPart in nesting.NestedPartList)
            {
              // Matching uses the part's Name, so the list must hold part names; a null list lets
              // every nested part through.
              if (partGuidToRemove != null && !partGuidToRemove.Contains(nestedPart.Part.Name))
              {
                continue;
              }
              partSetList.Add(nestedPart.Part.PartSet);
              removedPartNames.Add(nestedPart.Part.Name);
            }
            foreach (Actcut.NestingManager.IPartSet partSet in partSetList)
            {
              // Positions are matched by PartSet id, so every placement of a matching part set
              // goes; a set placed three times loses all three positions.
              IList<Actcut.NestingManager.INestingItemPosition> positionList = new List<Actcut.NestingManager.INestingItemPosition>();
              foreach (Actcut.NestingManager.INestingItemPosition position in nesting.NestingItemPositionList)
              {
                if (position.PartSet.Id == partSet.Id)
                {
                  positionList.Add(position);
                }
              }
              foreach (Actcut.NestingManager.INestingItemPosition position in positionList)
              {
                nesting.RemoveNestingItemPosition(position);
              }
            }
          }
          // The engine writes its changes into the transaction, and transaction.Save then commits
          // them, so the two calls must stay in this order.
          nestingEngine.Save(transaction);
          transaction.Save();
          if (removedPartNames.Count > 0)
          {
            var partManager = new SolrozoCamPartManager(solrozoCamContext, null);
            // Only the machinable part is deleted unless deleteReference asks for PartStep.All.
            Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep partStep = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep.MachinablePart;
            if (deleteReference)
            {
              partStep = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep.All;
            }
            // Distinct keeps a part that appears in several nestings, or several times in one,
            // from being deleted more than once.
            foreach (var guid in removedPartNames.Distinct())
            {
              partManager.DeleteMachinablePart(guid, partStep, false);
            }
          }
        }
        catch (Exception ex)
        {
          // Any exception, from loading through deletion, is logged with the file name, reported,
          // and turned into a false result.
          ValvoNia.Base.Log.WriteLog(ex, "RemovePartFromNesting failded : " + agiFileName + " ", "", false);
          RaiseSolrozoCAMError(ex.Message);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Returns the default condition of the old machine, read from the first nesting. It is empty
    /// when there are no nestings, the machine id is unknown or no material matches the grade and
    /// thickness, and it is null when the first nesting has no property or machine.
    /// </summary>
    public string ChangeNestingWS(Jalvavel.Solrozo.Base.Model.MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
    {
      IEnumerable<IEntity> nestingIEntities = default;
      IEntity materialEntity = default;
      IEntity immEntity = default;
      var defCondition = string.Empty;
      Actcut.NestingManager.INestingEngine agiNestingEngine = Actcut.NestingManager.NestingEngine.Create();
      // getNestingIEntities loads the nestings into agiNestingEngine through the ref parameter and
      // returns null if loading throws.
      nestingIEntities = this.getNestingIEntities(materialData.GetFileBaseName(), ref agiNestingEngine);

      if (nestingIEntities == null || Enumerable.Count<IEntity>(nestingIEntities) <= 0)
      {
        return defCondition;

      }
      var context = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context);
      var machineManager = MachineManager.Create();
      ICutMachine iCutMachine = machineManager.GetCutMachine(context, newCutMachine.Id);
      if (iCutMachine == null)
      {
        return defCondition;
      }
      IEntity iEntity = iCutMachine.MachineEntity;
      var solrozoMaterialManager = new SolrozoCamMaterialManager(solrozoCamContext);
      // The material is looked up by grade code and thickness; a miss stops the change before any
      // transaction is opened.
      immEntity = SolrozoCamHelper.ToEntity(solrozoMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
      if (immEntity == null)
      {
        return defCondition;

      }
      // The new machine's default condition for this material is what ChangeNestingMachineData
      // carries to every nesting.
      materialEntity = iCutMachine.CutMachineInfo.GetDefaultCondition(immEntity);

      ITransaction transaction = context.CreateTransaction();

      var recticulationSizeOperator = Actcut.ActcutModelManager.ActcutNestingManager.Create();
      global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList actcutNestingMessageList = null;
      var argument = new Actcut.ActcutModelManager.ChangeNestingMachineData(context, immEntity, materialEntity)
      {
        CutMachineId = iEntity.Id
      };
      foreach (var nestingItem in agiNestingEngine.NestingList)
      {
        var iNesting = (Actcut.NestingManager.Nesting)nestingItem;
        // Only the first nesting sets defCondition; if that value is null, the string.Empty test
        // fails from then on and null is returned.
        if (defCondition == string.Empty)
        {
          var iNestingProp = iNesting?.NestingProperty;
          string value;
          if (iNestingProp == null)
          {
            value = null;
          }
          else
          {
            var iNestingMachine = iNestingProp.CutMachineEntity;
            value = iNestingMachine?.DefaultValue;
          }
          defCondition = value;
        }
        // All nestings share the same argument, message list and transaction, so the machine
        // change is committed as one save.
        recticulationSizeOperator
          .ChangeNestingMachine(transaction, iNesting.NestingEntity, argument, ref actcutNestingMessageList);
        // Removes any .part file named after the nesting in the result path; a nesting named N1
        // deletes N1.part if it exists.
        var materialNameToUse = iNesting.NestingEntity.GetFieldValueAsString("Name");
        var partPath = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetResulPath(), materialNameToUse + ".part");
        if (File.Exists(partPath))
        {
          File.Delete(partPath);
        }
      }
      transaction.Save();

      return defCondition;
    }

    /// <summary>
    /// Creates the engine if the caller passed null, then returns the loaded entities, or null when
    /// initialising or adding throws.
    /// </summary>
    private IEnumerable<IEntity> getNestingIEntities(string materialFileName, ref Actcut.NestingManager.INestingEngine agiNestingEngine)
    {
      var errMsg = default(string);
      IEnumerable<IEntity> aCAMNestingIEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(materialFileName));
      if (aCAMNestingIEntities != null && aCAMNestingIEntities.Count() > 0)
      {
        if (agiNestingEngine == null)
        {
          agiNestingEngine = Actcut.NestingManager.NestingEngine.Create();
        }
        try
        {
          agiNestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), aCAMNestingIEntities.First());

          foreach (var aCAMNestingIEntity in aCAMNestingIEntities)
          {
            // An error message from AddNesting is reported but does not stop the remaining
            // nestings from loading.
            agiNestingEngine.AddNesting(aCAMNestingIEntity, ref errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
              RaiseSolrozoCAMError(errMsg);
            }
          }
        }
        catch (Exception ex)
        {
          ValvoNia.Base.Log.WriteLog(ex, "SolrozoCamNestingManager : " + materialFileName + " ", "", false);
          RaiseSolrozoCAMError(ex.Message);
          return null;
        }
      }
      return aCAMNestingIEntities;
    }
  }
}

/*
 * Turns the nest parts of a material file into saved reference tube entities, picks cutting
 * conditions for a 3D cutting machine from the file's grade and thickness, and passes reference
 * tubes to a tube nesting engine. The list that CreateReferenceTubes fills is the kind of input
 * CreateNestingTubes takes. Each condition helper looks up the material through
 * SolrozoCamMaterialManager. If the machine info throws on first use, the helper initialises it
 * with the context and machine entity and retries once. GetAvailableConditions calls
 * FindDefaultCondition so the default condition can be placed first, and BuildErrorSummary
 * condenses an error list into counted lines.
 */
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using IContext = Wpm.Implement.Manager.IContext;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Class that implement ISolrozoCamTubeManager
    /// </summary>
    public partial class SolrozoCamTubeManager
        : SolrozoCamBase
        , ISolrozoCamTubeManager
    {
        #region Methods
        /// <summary>
        /// Create reference tube, that use in NC generation
        /// </summary>
        /// <param name="context">SolrozoCam context</param>
        /// <param name="materialFile">
        /// XmlDocument pre-load with materialFile.xml
        /// This file must contains the geometry information of workpiece to treat. 
        /// This information must be defined according to the schema is given in the file SchemaMaterial.xsd
        /// </param>
        /// <param name="referenceTubeList">[out] List of created reference blank</param>
        /// <returns></returns>
        private bool CreateReferenceTubes(
          IContext context
        , MaterialData materialFile
        , out List<IEntity> referenceTubeList)
        {
            // The out list is created before the loop, so the caller gets an empty list when
            // NestParts is empty; the method returns true whenever it completes, and per-part
            // problems show only as messages or skipped parts.
            referenceTubeList = new List<IEntity>();
            IEntity wpm;

            // One-based counter shown as "index of total" in progress messages; it advances for
            // every part that gets past the Guid parse, including parts whose tube creation fails.
            int index = 1;
            foreach (NestPart nestPart in materialFile.NestParts)
            {
                // need to find Entity from wpm ID Entity
                long guid;
                // A part whose Guid is not a valid long is skipped with no message and without
                // advancing index, so with three parts where the second has a non-numeric Guid the
                // messages read 1 of 3 and 2 of 3.
                if (!long.TryParse(nestPart.Guid, out guid))
                {
                    continue;
                }

                // The lookup is restricted to entities of the profile description type named here.
                wpm = context.EntityManager.GetEntity(guid, "pgm.profiledesc/PGMProfileDesc");
                if (wpm == null)
                {
                    // can't find Entity WPM
                    RaiseSolrozoCAMError(string.Format("l_CantFindEntity", guid, materialFile.WsName));
                }

                IEntity referenceTube = EntityCreationHelper.CreateToProduceReferenceTube(context, wpm, nestPart.Quantity);
                if (referenceTube != null)
                {
                    // Nest part fields are written onto the tube before the Save below, so that
                    // save covers them.
                    SetNestPartFields(nestPart, referenceTube, this.encoder);

                    // Add to the list of reference blank
                    referenceTubeList.Add(referenceTube);

                    referenceTube.Save();
                    RaiseSolrozoMessageEvent(
                        string.Format(
                        "l_CreateToProduceReferenceTube",
                        index,
                        materialFile.NestParts.Count,
                        referenceTube.DefaultValue));
                }
                else
                {
                    // When the helper returns null, nothing is added to the list and the progress
                    // message carries the translated error word where the tube name would be.
                    RaiseSolrozoMessageEvent(
                        string.Format(
                        "l_CreateToProduceReferenceTube",
                        index,
                        materialFile.NestParts.Count,
                        Traduction.TradWord("l_Error")));
                }
                index++;
            }
            return true;
        }

        /// <summary>
        /// Groups errors by message text and writes one "(count) message" line per distinct text
        /// after a leading newline; for example two "Timeout" errors and one "No path" produce the
        /// lines "(2) Timeout" and "(1) No path".
        /// </summary>
        private static System.Text.StringBuilder BuildErrorSummary(IErrorMessageList errors)
        {
            var errorGroup = errors
                .GroupBy(x => x.Message)
                .ToDictionary(x => x.Key, x => x.Count());

            System.Text.StringBuilder stringError = new System.Text.StringBuilder(Environment.NewLine);
            foreach (var errorItem in errorGroup)
            {
                stringError.AppendLine(string.Format("({0}) {1}", errorItem.Value, errorItem.Key));
            }

            return stringError;
        }

        /// <summary>
        /// Returns true only when a default condition was found; bestCondition stays null when the
        /// material is not found or the machine has no default for it.
        /// </summary>
        private bool FindDefaultCondition(
            ICut3DMachine           c3dm, 
            MaterialData            materialFile,
            out IEntity             bestCondition)
        {
            
            bestCondition = null;
            
            //Find material from the grade of material file
            SolrozoCamMaterialManager solrozoCamMM = new SolrozoCamMaterialManager(SolrozoCamContext);
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity materialItem = solrozoCamMM.FindMaterialFromGradeAndThickness(materialFile.MaterialCode, materialFile.Thickness, false, true);
                        
            IEntity material = materialItem == null ? null : materialItem.ToEntity();
            if (material != null)
            {
                
                // The first call may throw when the machine info is not initialised; any exception
                // triggers Init and a single retry, and a failure in the retry propagates to the
                // caller.
                try
                {
                    bestCondition = c3dm.Cut3DMachineInfo.GetDefaultCondition(material);
                }
                catch
                {
                    c3dm.Cut3DMachineInfo.Init(this.SolrozoCamContext.Context.ToContext(), c3dm.MachineEntity);
                    bestCondition = c3dm.Cut3DMachineInfo.GetDefaultCondition(material);
                }
            }

            return bestCondition != null;
        }


        // Return the condition that corresponds with the amperage
        private IEntity FindConditionByAmperage(
            ICut3DMachine           c3dm, 
            MaterialData            materialFile)
        {
            // Returns the first available condition whose Id32 equals the file's Amperage, or null
            // when the material or a match is missing; with Amperage 130 and conditions with Id32
            // 80 and 130, the second one is returned.
            IEntity conditionEntity = null;
            SolrozoCamMaterialManager solrozoCamMM = new SolrozoCamMaterialManager(SolrozoCamContext);
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity materialItem 
                = solrozoCamMM.FindMaterialFromGradeAndThickness(materialFile.MaterialCode, materialFile.Thickness, false, true);

            IEntity material = materialItem == null ? null : materialItem.ToEntity();
            if (material != null)
            {
                IEnumerable<IEntity> conditionList;

                // Same initialise-and-retry pattern as FindDefaultCondition; an exception from the
                // retry is not caught here.
                try
                {
                    conditionList = c3dm.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);
                }
                catch
                {
                    c3dm.Cut3DMachineInfo.Init(this.SolrozoCamContext.Context.ToContext(), c3dm.MachineEntity);
                    conditionList = c3dm.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);
                }

                if (conditionList != null && conditionList.Count() > 0)
                {
                    foreach (IEntity condition in conditionList)
                    {
                        if (condition.Id32 == materialFile.Amperage)
                        {
                            //If condition use has same amperage that I use into my XML file
                            // I remember this condition
                            conditionEntity = condition;
                            break;
                        }
                    }
                }
            }

            return conditionEntity;
        }

        // This function return all condition available from grade and thickness of my xml file,
        // the default condition first
        private bool GetAvailableConditions(
            ICut3DMachine                               c3dm,
            MaterialData                                materialFile,
            out List<Tuple<int, string>>                conditionList)
        {
            // Each entry pairs a condition's Id32 with its DefaultValue.
            conditionList = new List<Tuple<int, string>>();
            IEntity defaultCondition = null;

            SolrozoCamMaterialManager solrozoCamMM = new SolrozoCamMaterialManager(SolrozoCamContext);
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity materialItem
                = solrozoCamMM.FindMaterialFromGradeAndThickness(materialFile.MaterialCode, materialFile.Thickness, false, true);

            IEntity material = materialItem == null ? null : materialItem.ToEntity();
            if (material != null)
            {
                IEnumerable<IEntity> conditionAvailableList;

                try
                {
                    conditionAvailableList = c3dm.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);
                }
                catch
                {
                    c3dm.Cut3DMachineInfo.Init(this.SolrozoCamContext.Context.ToContext(), c3dm.MachineEntity);
                    conditionAvailableList = c3dm.Cut3DMachineInfo.GetAvailableConditionForMaterialList(material);
                }

                if (conditionAvailableList != null && conditionAvailableList.Count() > 0)
                {
                    // The boolean result is ignored; if no default is found, defaultCondition
                    // stays null and the conditions keep the order the machine returned them in.
                    FindDefaultCondition(c3dm, materialFile, out defaultCondition);

                    foreach (IEntity condition in conditionAvailableList)
                    {
                        // A condition matching the default is inserted at the front, so available
                        // A(5), B(7), C(9) with default 7 gives (7,B), (5,A), (9,C); if several
                        // share the default Id32, the last one seen ends up first.
                        if (defaultCondition != null && condition.Id32 == defaultCondition.Id32)
                        {
                            conditionList.Insert(0, new Tuple<int, string>(condition.Id32, condition.DefaultValue));
                        }
                        else
                        {
                            conditionList.Add(new Tuple<int, string>(condition.Id32, condition.DefaultValue));
                        }
                    }
                }
            }

            // conditionList is assigned at the top and never set to null, so the result is simply
            // whether any condition was collected.
            return conditionList is null ? false : conditionList.Count() > 0;
        }

        private static List<INestingTube> CreateNestingTubes(
            IContext    context,
            string      materialCode,
            int         maxNumberOfBlank,
            IList<IEntity>       referenceTubeList,
            out List<string>     createdNestingTubeIdList)
        {
            createdNestingTubeIdList = new List<string>();
            // With no reference tubes the method returns null rather than an empty list, and the
            // id list stays empty.
            if (referenceTubeList == null || referenceTubeList.Count == 0)
                return null;


            List<INestingTube> result_file = new List<INestingTube>();


            INestingTubeEngine nestingEngine = NestingTubeEngine.Create();
            // The engine is initialised once from the first reference tube before any tube is
            // added.
            nestingEngine.Init(context, referenceTubeList.First());

            string createdNestingTubeId = null;
            int index = 1;

            foreach (IEntity referenceTube in referenceTubeList)
            {
                // Each tube is marked with the material code and a running one-based number, for
                // example S235_1, S235_2, and saved before it is handed to the engine.
                referenceTube.SetFieldValue("Identification marking", string.Format("{0}_{1}", materialCode, index++));
                referenceTube.Save();

                nestingEngine.AddNestingTube(referenceTube, out createdNestingTubeId);

                referenceTube.SetFieldValue("Main marking number", materialCode);
                referenceTube.Refresh();

                // Only non-empty ids are recorded, so this list can be shorter than the reference
                // tube list.
                if (!string.IsNullOrEmpty(createdNestingTubeId))
                    createdNestingTubeIdList.Add(createdNestingTubeId);

            }


            // The nesting tubes produced by the engine are read only after every reference tube
            // has been added.
            var tubeList = nestingEngine.NestingTubeList.ToList();

            if (tubeList != null && tubeList.Any())
            {
                // Only the first nesting tube is written with firstTube set to true, and every
                // later one with false; each engine tube is wrapped in a NestingTube and returned
                // in the engine's order.
                bool firstTube = true;
                foreach (var nestTube in tubeList)
                {
                    WriteNestingTubeFile(context, materialCode, nestTube, firstTube);
                    result_file.Add(new NestingTube(nestTube));
                    firstTube = false;
                }
            }


            return result_file;
        }
        #endregion
    }
}

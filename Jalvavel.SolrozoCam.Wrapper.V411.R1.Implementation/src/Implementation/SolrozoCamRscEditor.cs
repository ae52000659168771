/*
 * Reads and edits the resource of one cutting machine. Every public method looks the machine up
 * again through a new machine manager, using the converted context and the stored machine Id, then
 * works on that machine's resource or techno. The read methods turn techno data into tool lists,
 * techno parameter rows per material set, a trap door and a style list. The check methods compare
 * resource parameters with fixed values, with techno values or with an XML file. When asked to
 * fix, they add customized parameters under the "Rsc.Norm" functionality, write values and save.
 * Some writes go through a freshly fetched resource that is saved at once, so callers refetch the
 * machine after such saves to see the new state.
 */
using Actcut.ResourceManager;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using Wpm.Implement.Manager;

using Actcut.ResourceModel;
using ARsc40;




namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
    {
        #region variables

        /// <summary>
        /// Context used to build the machine lookup context. It must be set before any public
        /// method is called.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        /// <summary>
        /// Machine whose Id selects the cut machine and entity in every lookup.
        /// </summary>
        private SolrozoCamCuttingMachine solrozoCamCuttingMachine;

        #region properties

        public ISolrozoCamContext SolrozoCamContext
        {
            get { return solrozoCamContext; }
            set { solrozoCamContext = value; }
        }

        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get { return solrozoCamCuttingMachine; }
            set { solrozoCamCuttingMachine = value; }
        }


        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// Leaves both fields null, so they must be assigned through the properties before the
        /// editor is used.
        /// </summary>
        public SolrozoCamRscEditor(): base()
        {
        }

        /// <summary>
        /// Stores the context and machine that every later lookup uses.
        /// </summary>
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
            this.solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Looks the key up first as a simple parameter of the machine resource and falls back to
        /// the techno only when that gives null. A stored empty string counts as found and is
        /// returned as is. The result is null when neither source has the key or the machine has no
        /// techno.
        /// </summary>
        public object GetParameter(string parameterKey)
        {
            ICutMachine cutMachine = null;
            // The machine is fetched again on each call, so the value reflects the resource as it
            // is saved at that moment.
            cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            object value = cutMachine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);
            if (value == null)
            {
                value = cutMachine.Techno?.GetParameterValue(parameterKey);
            }

            return value;
        }


        /// <summary>
        /// Uses the same lookup order as GetParameter: resource simple parameter first, then the
        /// techno.
        /// </summary>
        public object GetUserParameter(string parameterKey)
        {
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            object value = cutMachine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);
            if (value == null)
            {
                value = cutMachine.Techno?.GetParameterValue(parameterKey);
            }

            return value;
        }

        /// <summary>
        /// Builds one combined list of tools for the requested types. Each type maps to its tool
        /// codes through SolrozoConstants.ToolCodes, and FillGenericTool supplies the tools for
        /// each code. Returns null when no context is set, and an empty list for an empty type
        /// array.
        /// </summary>
        public GenericToolList GetToolList(ToolType[] toolTypes)
        {
            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
                ICutMachineResource resource = cutMachine.GetCutMachineResource(true);
                Techno rscTechno = (Techno)cutMachine.Techno;

                GenericToolList toolList = new GenericToolList();
                for (int i = 0; i < toolTypes.Length; ++i)
                {
                    ToolType toolType = toolTypes[i];
                    List<ActcutToolCodes> actcutToolCodes = SolrozoConstants.ToolCodes.GetByType(toolType);
                    // A type with no mapped codes adds nothing and is skipped silently.
                    if ((actcutToolCodes != null) && (actcutToolCodes.Count > 0))
                    {
                        foreach (ActcutToolCodes actcutToolCode in actcutToolCodes)
                        {
                            GenericToolList val = FillGenericTool(toolType, rscTechno, actcutToolCode);
                            // FillGenericTool removes duplicates only within one code's list, so
                            // the combined list keeps whatever each code returns.
                            toolList.AddRange(val);
                        }
                    }
                }
                return toolList;
            }
            return null;
        }


        /// <summary>
        /// Produces one row per material set of each quality set. Each row is keyed by the quality
        /// set's default value as material code and by the set's thickness, and holds gaps and
        /// margins read from the resource. Returns null without a context or when the quality set
        /// list is null. Returns an empty list when the machine has no angle entity.
        /// </summary>
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            if (solrozoCamContext != null)
            {
                GenericTechnoParamsList technoParamsList = new GenericTechnoParamsList();
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);
                if (cutMachine.QualitySetEntityList == null)
                {
                    return null;
                }
                // Entity of this machine, passed as context to every resource parameter lookup
                // below.
                IEntity entityContext = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(this.solrozoCamCuttingMachine.Id, Actcut.ResourceManager.CutMachine.EntityTypeKey);

                // May be null when no tool class has that default value. CommonCut then uses the
                // plain lookup without tool class and angle.
                IEntity entityToolClass = cutMachine.ToolClassEntityList.FirstOrDefault(tc => tc.DefaultValue == "Tool_CUT_DEF_050");
                if (cutMachine.AngleEntityList.Any())
                {
                    // Only the first angle entity is used for the CommonCut lookup.
                    IEntity firstAngle = cutMachine.AngleEntityList.First();
                    ICutMachineResource resource = cutMachine.GetCutMachineResource(true);
                    foreach (IEntity qualitySet in cutMachine.QualitySetEntityList)
                    {
                        String materialSetCode = qualitySet.DefaultValue;

                        // A material set belongs to a quality set when its "Quality_id_id" field
                        // equals the quality set's Id.
                        foreach (IEntity materialSetEntity in cutMachine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt("Quality_id_id") == qualitySet.Id))
                        {
                            // Description carries the material set's entity Id as text.
                            GenericTechnoParams technoParameters = new GenericTechnoParams { MaterialCode = materialSetCode, Thickness = materialSetEntity.GetFieldValueAsDouble("MaterialSetPic_thickness")
                                , Description = materialSetEntity.Id.ToString() };

                            // The list's TechnoType decides which gap is filled. With TP only
                            // SkeletonGap is read, otherwise only DefaultGap, and the other gap
                            // keeps its default.
                            if (technoParamsList.TechnoType != SolrozoConstants.TechnoType.TP)
                            {
                                //Recuperation du Qualityset_minToolWidth
                                technoParameters.DefaultGap = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_MinToolWidthPic");
                            }
                            else
                            {
                                technoParameters.SkeletonGap = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_MinskeletonWidth");
                            }

                            //Recuperation du Edge_Left
                            technoParameters.EdgeGapLeft = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_EdgeMargeLeft");

                            // Each margin is read separately. A missing or non-numeric value
                            // becomes 0 through getTechnoParameterValue.
                            technoParameters.EdgeGapBottom = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_EdgeMargeBottom");

                            technoParameters.EdgeGapRight = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_EdgeMargeRight");

                            technoParameters.EdgeGapTop = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_EdgeMargeTop");

                            //Recuperation du Qualityset_CommonCut
                            technoParameters.CommonCut = getTechnoParameterValue(resource, entityContext, materialSetEntity, "Techno_MinToolWidthPic", entityToolClass, firstAngle);

                            // Rows are added in quality-set order, then in material-set order
                            // within each quality set.
                            technoParamsList.Add(technoParameters);
                        }
                    }
                }
                return technoParamsList;
            }
            return null;
        }

        /// <summary>
        /// Returns null when there is no context, no resource or no trap. When traps exist, the
        /// result is trap 11 with MinLength set to the length of trap 10. Without trap 11 the
        /// result is null.
        /// </summary>
        public TrapDoor GetTrapDoor()
        {
            // Stays null unless a trap numbered 11 is found.
            TrapDoor trapDoor = null;

            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);

                ICutMachineResource resource = cutMachine.GetCutMachineResource(true);

                if (resource != null)
                {

                    bool isTrapFront = false;
                    bool isTrapBack = false;
                    double length = 0;

                    // The null-conditional chain makes a missing evacuation, trap block or trap
                    // list compare as false, so the loop is skipped.
                    if (resource.Evacuation?.EvacuationTrap?.TrapList?.Count > 0)
                    {
                        foreach (ITrap trap in resource.Evacuation.EvacuationTrap.TrapList)
                        {
                            // Trap 10 only supplies a length. If trap 11 was already built, its
                            // MinLength is updated in place, otherwise the length is kept for when
                            // trap 11 appears. For example, traps [11 with length 500, 10 with
                            // length 300] give trap 11 with MinLength 0 and then 300.
                            if (trap.Number == 10)
                            {
                                length = ToTrapDoor(trap).Length;
                                if (trapDoor != null)
                                {
                                    trapDoor.MinLength = length;
                                }
                                isTrapFront = true;
                            }

                            if (trap.Number == 11)
                            {
                                trapDoor = ToTrapDoor(trap);
                                // If trap 10 has not been seen yet, length is still 0 here.
                                trapDoor.MinLength = length;
                                isTrapBack = true;
                            }

                            // Stops as soon as both numbers have been seen. Otherwise the whole
                            // list is walked, and a later trap 11 replaces the earlier one.
                            if (isTrapFront && isTrapBack)
                            {
                                break; // On sort de la boucle, les trap front et back sont trouvées
                            }
                        }
                    }
                }
            }

            return trapDoor;
        }

        /// <summary>
        /// Returns true when any checked value differed, or when a parameter was fixed or created.
        /// Fixes are saved only when fixError is set. An exception is logged, and whatever result
        /// was gathered before it is returned.
        /// </summary>
        public bool CheckMachineConfiguration(bool fixError)
        {

            ICutMachineResource resource = default;
            bool result = false;
            try
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
                resource = cutMachine.GetCutMachineResource(true);

                // The expected values are 1 as long and true as bool. The |= makes the result true
                // if either check finds a difference.
                result = CheckMachineParameterValueWithType<long>(fixError, resource, "Techno_MinToolWidthPic", 1);

                result |= CheckMachineParameterValueWithType<bool>(fixError, resource, "Techno_ActivationDeclinaisonLaser", true);

                // SetSimpleParameterValue calls in the checks only change the resource in memory,
                // so this save makes them persistent.
                if (result && fixError)
                {
                    resource.Save();
                }
                string attributeName = "Parameter_Name";
                string attributeType = "Parameter_Type";
                // The three strings are passed, in order, as the resource parameter name, the
                // techno parameter name and the default value.
                MachineParameterStatus status = CompareAndFillTechnoParameterValue(fixError, cutMachine, resource, attributeName, attributeType, "Parameter_DefaultValue");
                // A Fixed value was written into this resource without saving, hence the save. A
                // Created value was already saved through a fresh resource. ToFix and Unchanged
                // leave the result as it was.
                if (status == MachineParameterStatus.Fixed)
                {
                    result = true;
                    if (fixError)
                    {
                        resource.Save();
                    }
                }
                else if (status == MachineParameterStatus.Created)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SolrozoCamRscEditor.CheckMachineConfiguration", "", false);
            }
            return result;
        }

        /// <summary>
        /// Checks the parameters described by an XML file against the machine resource. In fix mode
        /// it first copies resource values back into the file and removes the user parameters. It
        /// then compares every Simple node and its InfosEntities children, saves direct fixes, and
        /// writes the queued values again on a freshly fetched resource. Returns false when the
        /// file is missing.
        /// </summary>
        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {

            ICutMachine cutMachine = default;
            ICutMachineResource resource = default;
            XmlDocument doc = default;
            XmlNode baseNode = default;
            bool hasChanged = false;
            Dictionary<string, object> dicOfParamsAddAgain = default;

            bool returnValue = false;

            if (fixError)
            {
                // The check-only pass decides whether fixing is needed at all. If it finds
                // nothing, fix mode returns false and touches neither the file nor the resource.
                if (!this.CheckMachineUserParamConfiguration(false, filePath))
                {
                    return false;
                }
            }

            // A missing file returns false in both modes.
            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    IMachineManager machineManager = MachineManager.Create();

                    cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);
                    resource = cutMachine.GetCutMachineResource(true);

                    doc = new XmlDocument();
                    doc.Load(filePath);

                    // The root element is taken as the base, so an XML declaration or a comment
                    // before it is skipped.
                    baseNode = doc.DocumentElement; //baseNode correspond au noeud "Rsc"

                    // The order matters. Custom values are copied from the resource into the file
                    // before the parameters are removed, so the file keeps the values that will be
                    // written back at the end.
                    if (fixError)
                    {
                        // The file is written only when at least one custom value changed.
                        if (UpdateCustomValuesFromResource(resource, baseNode))
                        {
                            doc.Save(filePath);
                        }

                        // RemoveUserParameters returns true in every case shown, so in fix mode
                        // the resource is always saved and the machine fetched again. The
                        // comparisons below then see the resource without the removed parameters.
                        if (RemoveUserParameters(resource, baseNode))
                        {
                            resource.Save();
                            cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);
                            resource = cutMachine.GetCutMachineResource(true);
                        }
                    }

                    dicOfParamsAddAgain = new Dictionary<string, object>();

                    // On traite les simpleParam
                    foreach (XmlNode simpleParamNode in baseNode.SelectNodes("Simple"))
                    {
                        // on regarde si le param existe déjà dans la rsc
                        if (simpleParamNode.Attributes["Parameter_Name"] != null)
                        {
                            // Nodes without a name attribute, or with an empty one, skip the
                            // comparison but still have their InfosEntities processed.
                            if (!string.IsNullOrEmpty(simpleParamNode.Attributes["Parameter_Name"].Value))
                            {
                                string simpleParamName = simpleParamNode.Attributes["Parameter_Name"].Value;
                                // The default value is the name in brackets, for example "Foo"
                                // gives "[Foo]".
                                string simpleParamDefaultValue = "[" + simpleParamName + "]";

                                // Simple node parameters are always created as bool parameters.
                                var compareResult = this.CompareAndFillMachineParameterValueWithType(fixError, cutMachine, resource,
                                    simpleParamName, simpleParamDefaultValue, MachineParameterType.ParamBool);
                                // Fixed means the value was written into this resource without
                                // saving, so hasChanged triggers a save later. Created was already
                                // saved, so only the value is queued.
                                if (compareResult == MachineParameterStatus.Fixed)
                                {
                                    returnValue = true;
                                    if (fixError)
                                    {
                                        hasChanged = true;
                                        // Simple parameters are queued to be set to false. A name
                                        // that repeats in the file makes Dictionary.Add throw. The
                                        // catch then logs it, and the queued values are not
                                        // written.
                                        dicOfParamsAddAgain.Add(simpleParamName, false);
                                    }
                                }
                                else if (compareResult == MachineParameterStatus.Created)
                                {
                                    returnValue = true;
                                    if (fixError)
                                    {
                                        dicOfParamsAddAgain.Add(simpleParamName, false);
                                    }
                                }
                            }

                        }
                       

                        // on traite les paramètres de la rsc

                        foreach (XmlNode simpleFieldInfoPropList in simpleParamNode.SelectNodes("InfosEntities"))
                        {
                            // The child element's name is passed as the parameter name.
                            var simpleFieldName = simpleFieldInfoPropList.Name;

                            // A missing pattern or type attribute throws, and the outer catch ends
                            // the whole check.
                            string defaultValuePattern = simpleFieldInfoPropList.Attributes["Parameter_DefaultValuePattern"].Value;

                            var simpleFieldType = simpleFieldInfoPropList.Attributes["Parameter_Type"].Value.ToEnumType<MachineParameterType>();

                            var compareResult = this.CompareAndFillMachineParameterValueWithType(fixError, cutMachine, resource,
                                simpleFieldName, defaultValuePattern, simpleFieldType);

                            // Fixed and Created follow the same handling as for Simple nodes, but
                            // the queued value is the file's "Parameter_CustomValue" attribute.
                            if (compareResult == MachineParameterStatus.Fixed)
                            {
                                returnValue = true;
                                if (fixError)
                                {
                                    hasChanged = true;
                                    dicOfParamsAddAgain.Add(simpleFieldName, simpleFieldInfoPropList.Attributes["Parameter_CustomValue"].Value);
                                }
                            }
                            else if (compareResult == MachineParameterStatus.Created || compareResult == MachineParameterStatus.ToFix)
                            {
                                // Here ToFix also counts as a finding. In check mode this covers a
                                // missing value, and in fix mode it still queues the custom value.
                                returnValue = true;
                                if (fixError)
                                {
                                    dicOfParamsAddAgain.Add(simpleFieldName, simpleFieldInfoPropList.Attributes["Parameter_CustomValue"].Value);
                                }
                            }
                        }
                    }

                    // Saves values written directly by Fixed comparisons before the resource is
                    // fetched again.
                    if (hasChanged) 
                    {
                        resource.Save();
                    }

                    // Queued values are written through a freshly fetched resource. This resource
                    // also holds the parameters created and saved during the comparisons.
                    if (dicOfParamsAddAgain.Count > 0) 
                    {
                        machineManager = MachineManager.Create();
                        cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);
                        if (cutMachine != null) 
                        {
                            ICutMachineResource machineResource = cutMachine.GetCutMachineResource(true);
                            if (machineResource != null) 
                            {
                                foreach(var keyValue in dicOfParamsAddAgain) 
                                {
                                    // Values are written in the order they were queued, and the
                                    // resource is saved once after all of them.
                                    machineResource.SetSimpleParameterValue(keyValue.Key, keyValue.Value);
                                }

                                machineResource.Save();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "SolrozoCamRscEditor.GetUserParameter", "", false);
                }

                // True when any difference, fix or creation was found before an exception or the
                // end.
                return returnValue;

            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any code of the requested types has a tool with the given main
        /// code that carries a slave tool. Returns false without a context, for an empty type
        /// array, or when no match is found.
        /// </summary>
        public bool IsSlaveToolPresent(string parentIdentString, ToolType[] toolTypes)
        {
            if (solrozoCamContext != null)
            {
                //Récuperation du machine manager 
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);
                ICutMachineResource resource = cutMachine.GetCutMachineResource(true);

                Techno rscTechno = (Techno)cutMachine.Techno;

                for (int i = 0; i < toolTypes.Length; i++)
                {
                    ToolType toolType = toolTypes[i];
                    List<ActcutToolCodes> actcutToolCodes = SolrozoConstants.ToolCodes.GetByType(toolType);

                    if (actcutToolCodes != null && actcutToolCodes.Count() > 0)
                    {
                        foreach (ActcutToolCodes actcutToolCode in actcutToolCodes)
                        {
                            // A false result ends only the search within that code, so the
                            // remaining codes and types are still checked.
                            if (HasSlaveTool(parentIdentString, toolType, rscTechno, actcutToolCode))
                            {
                                return true;
                            }
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Returns the techno's styles, or null when no context is set.
        /// </summary>
        public TechnoStyleList GetTechnoStyleList()
        {
            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);

                // The techno is cast to the concrete Techno type to reach its style list.
                Techno rscTechno = (Techno)cutMachine.Techno;
                return GetTechnoStyles(rscTechno);
            }
            return null;
        }

        #endregion



        #region private methods


        /// <summary>
        /// Copies each non-empty resource value into the matching element's "Parameter_CustomValue"
        /// attribute. Returns whether any attribute changed, so the caller can write the file only
        /// in that case.
        /// </summary>
        private bool UpdateCustomValuesFromResource(ICutMachineResource resource, XmlNode baseNode)
        {
            bool hasChanged = false;

            foreach (XmlNode simpleParamNode in baseNode.SelectNodes("Simple"))
            {
                foreach (XmlNode simpleFieldInfoPropList in simpleParamNode.SelectNodes("InfosEntities"))
                {
                    string simpleFieldName = simpleFieldInfoPropList.Name;
                    object parameterValue = resource.GetSimpleParameterValue(simpleFieldName);

                    // Null or empty resource values leave the attribute as it is in the file.
                    if (parameterValue != null && !string.IsNullOrEmpty(parameterValue.ToString()))
                    {
                        // Values are compared as strings. For example, a stored 2.5 and an
                        // attribute "2.50" differ, so the attribute is rewritten as "2.5". A
                        // missing attribute throws.
                        if (!parameterValue.ToString().Equals(simpleFieldInfoPropList.Attributes["Parameter_CustomValue"].Value))
                        {
                            simpleFieldInfoPropList.Attributes["Parameter_CustomValue"].Value = parameterValue.ToString();
                            hasChanged = true;
                        }
                    }
                }
            }

            return hasChanged;
        }

        /// <summary>
        /// Acts only when the resource has the "Rsc.Norm" functionality. It removes the customized
        /// parameter for every InfosEntities element and every named Simple node, then removes norm
        /// parameters that match a Simple node's name. The name prefix "ParameterGlobal_" becomes
        /// "Rule_", so "ParameterGlobal_Speed" targets "Rule_Speed". Customization is saved after
        /// every single removal.
        /// </summary>
        private bool RemoveUserParameters(ICutMachineResource resource, XmlNode baseNode)
        {
            IFunctionnality functionNorm = resource.MachineResourceModel.FunctionnalityList.TryGetValue("Rsc.Norm");
            if (functionNorm != null)
            {
                foreach (XmlNode simpleParamNode in baseNode.SelectNodes("Simple"))
                {
                    foreach (XmlNode simpleFieldInfoPropList in simpleParamNode.SelectNodes("InfosEntities"))
                    {
                        // Removal runs for each element even when no such customized parameter
                        // exists.
                        resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(simpleFieldInfoPropList.Name.Replace("ParameterGlobal_", "Rule_"));
                        resource.MachineResourceModel.SaveCustomization();
                    }

                    if (simpleParamNode.Attributes["Parameter_Name"] != null)
                    {
                        if (!string.IsNullOrEmpty(simpleParamNode.Attributes["Parameter_Name"].Value))
                        {
                            string simpleParamName = simpleParamNode.Attributes["Parameter_Name"].Value;
                            simpleParamName = simpleParamName.Replace("ParameterGlobal_", "Rule_");
                            resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(simpleParamName);
                            resource.MachineResourceModel.SaveCustomization();
                        }
                    }
                }

                // Second pass over the norm's own parameters. It catches parameters whose key is
                // the renamed name, or whose display name contains the raw Simple name.
                foreach (IResourceSimpleParameter simpleParameter in functionNorm.ResourceSimpleParameterList)
                {
                    foreach (XmlNode simpleParamNode in baseNode.SelectNodes("Simple"))
                    {
                        if (simpleParamNode.Attributes["Parameter_Name"] != null)
                        {
                            if (!string.IsNullOrEmpty(simpleParamNode.Attributes["Parameter_Name"].Value))
                            {
                                string simpleParamName = simpleParamNode.Attributes["Parameter_Name"].Value;
                                // The Name test is a substring match. For example, the Simple name
                                // "Speed" also matches a norm parameter named "MaxSpeed".
                                if (simpleParameter.Key == simpleParamName.Replace("ParameterGlobal_", "Rule_") || simpleParameter.Name.Contains(simpleParamName))
                                {
                                    resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(simpleParameter.Key);
                                    resource.MachineResourceModel.SaveCustomization();
                                    // At most one removal per norm parameter. The break moves on
                                    // to the next norm parameter.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // True is returned whether or not anything was removed, even when "Rsc.Norm" is
            // absent.
            return true;
        }

        /// <summary>
        /// Returns true when the stored value differs from compareValue, and writes compareValue
        /// when fixing. The stored value must be boxed as exactly T0, or be null, which reads as
        /// default(T0). For instance, a boxed int read as long throws, and the exception reaches
        /// the caller's catch.
        /// </summary>
        private bool CheckMachineParameterValueWithType<T0>(bool fixError, ICutMachineResource resource, string parameterName, T0 compareValue)
        {
            object storedValue = resource.GetSimpleParameterValue(parameterName);
            T0 parameterValue = storedValue == null ? default(T0) : (T0)storedValue;
            // For example, a null stored value checked against 1L reads as 0, which differs from
            // 1, so the result is true.
            bool result = !EqualityComparer<T0>.Default.Equals(compareValue, parameterValue);

            if (fixError && result)
            {
                // Writes only to the resource in memory. The caller saves it.
                resource.SetSimpleParameterValue(parameterName, compareValue);
            }
            return result;
        }

        /// <summary>
        /// Compares one resource parameter with the techno value of the same concept. It returns
        /// Unchanged when the resource already holds a non-empty value or the techno has none. It
        /// returns ToFix when a fix is needed but not done, including when a new parameter cannot
        /// be added without "Rsc.Norm". It returns Created after adding a string parameter and
        /// writing the value through a fresh, saved resource. It returns Fixed after writing into
        /// the given resource without saving.
        /// </summary>
        private MachineParameterStatus CompareAndFillTechnoParameterValue(bool fix, ICutMachine cutMachine, ICutMachineResource resource, string parameterName, string technoParameterName, string defaultValue)
        {
            object parameterValue = resource.GetSimpleParameterValue(parameterName);
            // Unlike CompareAndFillMachineParameterValueWithType, an empty string counts as
            // missing here.
            if (parameterValue != null && !string.IsNullOrEmpty(parameterValue.ToString()))
            {
                return MachineParameterStatus.Unchanged;
            }

            parameterValue = cutMachine.Techno?.GetParameterValue(technoParameterName);
            if (parameterValue != null)
            {
                if (fix)
                {
                    // A parameter that exists but is empty is only written. A parameter that does
                    // not exist is first added as a string customization with the default value.
                    if (!resource.SimpleParameterExist(parameterName))
                    {
                        IFunctionnality functionNorm = resource.MachineResourceModel.FunctionnalityList.TryGetValue("Rsc.Norm");
                        if (functionNorm != null)
                        {
                            string fakeValue = null;
                            resource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(parameterName, defaultValue, functionNorm, ref fakeValue);
                            resource.MachineResourceModel.SaveCustomization();
                            // Passing null makes SetParameterValues fetch the machine again, write
                            // the value and save. This runs after the new customization has been
                            // saved.
                            this.SetParameterValues(null, parameterName, parameterValue);
                            return MachineParameterStatus.Created;
                        }
                    }
                    else
                    {
                        this.SetParameterValues(resource, parameterName, parameterValue);
                        return MachineParameterStatus.Fixed;
                    }
                }
                return MachineParameterStatus.ToFix;
            }
            return MachineParameterStatus.Unchanged;
        }

        /// <summary>
        /// With a resource, it writes the value only in memory and leaves saving to the caller.
        /// With null, it fetches the machine again, writes and saves at once. A missing machine or
        /// resource makes the null case do nothing.
        /// </summary>
        private void SetParameterValues(ICutMachineResource resource, string nameMachine, object valueUser)
        {
            if (resource == null) 
            {
                IMachineManager machineManager = MachineManager.Create();

                ICutMachine cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), this.solrozoCamCuttingMachine.Id);
                if (cutMachine != null) 
                {
                    ICutMachineResource machineResource = cutMachine.GetCutMachineResource(true);
                    if (machineResource != null) 
                    {
                        machineResource.SetSimpleParameterValue(nameMachine, valueUser);
                        machineResource.Save();
                    }
                }

                return;
            }

            resource.SetSimpleParameterValue(nameMachine, valueUser);
        }

        /// <summary>
        /// Checks one parameter, with the "ParameterGlobal_" prefix of its name replaced by
        /// "Rule_". Only a null value counts as missing, so an empty string returns Unchanged. When
        /// missing and not fixing, or when "Rsc.Norm" is absent for a new parameter, it returns
        /// ToFix. In fix mode, a missing parameter is added with valueUser as its default and
        /// returns Created. An existing parameter with a null value is overwritten with
        /// ValueNotPresent and returns Fixed.
        /// </summary>
        private MachineParameterStatus CompareAndFillMachineParameterValueWithType(
            bool fix,
            ICutMachine cutMachine, 
            ICutMachineResource resource, 
            string machineParameterName, 
            string valueUser, 
            MachineParameterType machineParameterType, 
            object ValueNotPresent = null)
        {
            // For example, "ParameterGlobal_Speed" becomes "Rule_Speed". Names without the prefix
            // stay the same.
            string filteredNameMachineParameter = machineParameterName.Replace("ParameterGlobal_", "Rule_");
            
            if (resource.GetSimpleParameterValue(filteredNameMachineParameter) == null)
            {
                if (fix)
                {
                    if (!resource.SimpleParameterExist(filteredNameMachineParameter))
                    {
                        // Ajout d'un nouveau parametre machine 
                        IFunctionnality functionNorm = resource.MachineResourceModel.FunctionnalityList.TryGetValue("Rsc.Norm");
                        if (functionNorm != null)
                        {
                            string fakeValue = null;
                            // The type chooses how the parameter is added. Any type not listed is
                            // added as a string, the same as String.
                            switch (machineParameterType)
                            {
                                case MachineParameterType.String:
                                    resource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(filteredNameMachineParameter, valueUser, functionNorm, ref fakeValue);
                                    break;
                                case MachineParameterType.ParamDouble:
                                    // The double variant also takes two extra string arguments,
                                    // passed empty here.
                                    resource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(filteredNameMachineParameter, valueUser, functionNorm, string.Empty, string.Empty, ref fakeValue);
                                    break;
                                case MachineParameterType.ParamLong:
                                    resource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(filteredNameMachineParameter, valueUser, functionNorm, ref fakeValue);
                                    break;
                                case MachineParameterType.ParamBool:
                                    resource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(filteredNameMachineParameter, valueUser, functionNorm, ref fakeValue);
                                    break;
                                default:
                                    resource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(filteredNameMachineParameter, valueUser, functionNorm, ref fakeValue);
                                    break;
                            }
                            
                            // The new parameter only becomes part of the resource model once the
                            // customization is saved.
                            resource.MachineResourceModel.SaveCustomization();
                            
                            // si la valeur est nul, on la met en doublon pour avoir la même en mémoire
                            if (ValueNotPresent != null) 
                            {
                                this.SetParameterValues(null, filteredNameMachineParameter, ValueNotPresent);
                            }

                            return MachineParameterStatus.Created;
                        }
                    }
                    else
                    {
                        // Neither call in this class passes ValueNotPresent, so here null is
                        // written into the resource, and the result still reports Fixed.
                        this.SetParameterValues(resource, filteredNameMachineParameter, ValueNotPresent);
                        return MachineParameterStatus.Fixed;
                    }
                }

                return MachineParameterStatus.ToFix;
            }
            
            return MachineParameterStatus.Unchanged;
        }



        /// <summary>
        /// Reads a techno parameter for a material set and machine entity. The tool class and angle
        /// are added to the lookup only when a tool class is given. The value is parsed as a double
        /// from its string form with the current culture. Null or text that cannot be parsed gives
        /// 0, because TryParse sets its output to 0 on failure.
        /// </summary>
        private static double getTechnoParameterValue(ICutMachineResource resource, IEntity entityContext, IEntity materialSetEntity, String technoParameterName, IEntity entityToolClass = null, IEntity angleEntity = null)
        {
            Object parameterValueAsObject = null;
            if (entityToolClass == null)
            {
                parameterValueAsObject = resource.GetParameterValue(technoParameterName, materialSetEntity, entityContext);
            }
            else
            {
                parameterValueAsObject = resource.GetParameterValue(technoParameterName, materialSetEntity, entityContext, entityToolClass, angleEntity);
            }

            Double parameterValueAsDouble;
            Double.TryParse(parameterValueAsObject != null ? parameterValueAsObject.ToString() : null, out parameterValueAsDouble);

            return parameterValueAsDouble;
        }

        protected TrapDoor ToTrapDoor(ITrap trap)
        {
            // Number and Position are cast to int, and the number's text form becomes the key.
            return new TrapDoor
            {
                Key = trap.Number.ToString(),
                Length = trap.LengthTrap,
                Name = trap.Name,
                Number = (int)trap.Number,
                Position = (int)trap.Position,
                Width = trap.WidthTrap
            };
        }

        /// <summary>
        /// Returns the tools of the class found by the code's Code and MainCode, keeping only tools
        /// whose OrientationFlag equals the code's ClassToolCode. Tool members are read through
        /// dynamic, so a missing member throws at run time. A missing class or tool list gives an
        /// empty list.
        /// </summary>
        private GenericToolList FillGenericTool(ToolType toolType, Techno rscTechno, ActcutToolCodes actcutToolCode)
        {
            GenericToolList newGenericToolList = new GenericToolList();
            ToolClass toolClass = rscTechno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);

            if (toolClass != null)
            {
                if (toolClass.ToolList != null)
                {
                    foreach (dynamic rscTool in toolClass.ToolList)
                    {
                        if (rscTool.OrientationFlag == actcutToolCode.ClassToolCode)
                        {
                            GenericTool genericTool = new GenericTool();
                            genericTool.Description = rscTool.DescriptorString;
                            genericTool.Name = rscTool.Description;
                            // Diameter starts as the height. Only milling keeps it that way, since
                            // other types overwrite it with the tool's diameter below.
                            genericTool.Diameter = genericTool.Height = rscTool.Height;
                            genericTool.Width = rscTool.Width;
                            // Angles are sorted in ascending order and joined with "°/". For
                            // example, 45, -45 and 0 give "-45°/0°/45", with no sign after the
                            // last angle. A non-empty list that is not a FixationAngleList leaves
                            // ListeAngles unset.
                            if (rscTool.FixationAngleList?.Count > 0)
                            {
                                FixationAngleList fixationAngles = rscTool.FixationAngleList as FixationAngleList;
                                if (fixationAngles != null)
                                {
                                    List<double> fixationAnglesList = new List<double>();
                                    foreach (var item in fixationAngles)
                                    {
                                        FixationAngle fixationAngle = (FixationAngle)item;
                                        fixationAnglesList.Add(fixationAngle.Angle);
                                    }
                                    fixationAnglesList.Sort();
                                    genericTool.ListeAngles = string.Join("°/", fixationAnglesList.Select(elem => elem.ToString()));
                                }
                            }
                            else
                            {
                                // Tools without fixation angles get this fixed default text.
                                genericTool.ListeAngles = "-45°/0°/45°";
                            }

                            if (toolType != ToolType.Milling)
                            {
                                genericTool.Diameter = rscTool.Diameter;
                            }

                            genericTool.Type = toolType;
                            genericTool.MainCode = actcutToolCode.MainCode;
                            // A name starting with "*" marks the tool as disabled. A null name
                            // throws.
                            genericTool.Disabled = genericTool.Name.StartsWith("*");

                            // Drilling, tapping and countersink tools with a PPC parameter list
                            // take their code from PPC parameter 1. All other tools use the class
                            // tool code.
                            if (new[] { ToolType.Drilling, ToolType.Tapping, ToolType.Countersink }.Contains(toolType) && rscTool?.PPCParameterList != null)
                            {
                                Tool drill = rscTool as Tool;
                                Parameter parameter = drill.get_PPCParameter(1);
                                if (parameter != null)
                                {
                                    int intCode;
                                    // A value that is not an integer is logged as a warning and
                                    // treated as 0.
                                    if (!int.TryParse(parameter.GetValue().ToString(), out intCode))
                                    {
                                        Log.WriteLog(LogEventType.Warning, "La valeur du parametre PPCParameterList[1] de l'outil " + genericTool.Description + " n'est pas valide", "", "");
                                        intCode = 0;
                                    }
                                    // Zero or negative codes fall back to the code's default. For
                                    // example, "-3" or "abc" both give DefaultToolCode.
                                    if (intCode <= 0)
                                    {
                                        intCode = actcutToolCode.DefaultToolCode;
                                    }

                                    genericTool.Code = intCode.ToString();
                                }

                                // Parameter 10 is read only when it exists and is titled
                                // "DRILLTYPE". Blank values and "NONE" leave DrillType unset.
                                if (drill.NbPPCParameters >= 10)
                                {
                                    Parameter drillType = drill.get_PPCParameter(10);
                                    if (drillType != null)
                                    {
                                        if (drillType.Title == "DRILLTYPE")
                                        {
                                            string strValue = Convert.ToString(drillType.GetValue());
                                            if (!string.IsNullOrWhiteSpace(strValue))
                                            {
                                                if (strValue != "NONE")
                                                {
                                                    genericTool.DrillType = strValue;
                                                }
                                            }
                                        }
                                    }
                                }

                                // A drilling tool is flagged for HMilling only when its additional
                                // ident reads "1-MILL" in any case and the tool passes
                                // IsHMillPrefix.
                                if ((toolType == ToolType.Drilling) &&
                                    (drill.AdditionalIdentString.ToUpperInvariant() == "1-MILL") &&
                                    genericTool.IsHMillPrefix())
                                {
                                    genericTool.Properties |= ToolProperty.HMilling;
                                }
                            }
                            else
                            {
                                // For tools outside the PPC branch, the code is the orientation
                                // class code as text.
                                genericTool.Code = actcutToolCode.ClassToolCode.ToString();
                            }

                            // The list's Contains check keeps a tool from being added twice.
                            if (!newGenericToolList.Contains(genericTool))
                            {
                                newGenericToolList.Add(genericTool);
                            }
                        }
                    }
                }
            }
            return newGenericToolList;
        }

        /// <summary>
        /// The answer comes from the first tool that matches both the orientation class code and
        /// the parent main code. That tool's slave decides true or false, and later tools are not
        /// examined. Returns false when no class, tool list or match exists.
        /// </summary>
        private bool HasSlaveTool(string parentIdentString, ToolType toolType, Techno rscTechno, ActcutToolCodes actcutToolCode)
        {
            ToolClass toolClass = rscTechno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);

            if (toolClass != null)
            {
                if (toolClass.ToolList != null)
                {
                    foreach (dynamic rscTool in toolClass.ToolList)
                    {
                        // Il st important de déterminer ClassToolCode avant de determiner ca MainCode, si l'on determine 
                        // le MainCode en premier, on pourrai obtenir l'outil Driver (M3) au lieu de l'outil Driver (M6)
                        if (rscTool.OrientationFlag == actcutToolCode.ClassToolCode)
                        {
                            if (parentIdentString == rscTool.MainCode)
                            {
                                if (rscTool.SlaveTool != null)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies every techno style into a new list in the techno's order, mapping TailX and TailY
        /// to SizeX and SizeY.
        /// </summary>
        private TechnoStyleList GetTechnoStyles(Techno rscTechno)
        {
            TechnoStyleList technoStyleList = new TechnoStyleList();
            foreach (var item in rscTechno.StyleList)
            {
                // Each item is cast to Style, so an item of another type throws.
                Style rscStyle = (Style)item;
                TechnoStyle technoStyle = new TechnoStyle
                {
                    FontName = rscStyle.FontName,
                    Name = rscStyle.Name,
                    Key = rscStyle.Key,
                    SizeX = rscStyle.TailX,
                    SizeY = rscStyle.TailY
                };

                technoStyleList.Add(technoStyle);
            }

            return technoStyleList;
        }

        #endregion



    }
}

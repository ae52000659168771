/*
 * Reads tool, technology-parameter, trap-door and style data from one cutting machine's resource,
 * and checks or repairs that resource's simple parameters through the machine manager. Each public
 * method resolves the machine again from the stored context and the cutting machine's Id, so both
 * must be set first. It then reads from that ICutMachine, its resource and its Techno. The check
 * methods follow one pattern: with fixError false they only report parameters that are missing or
 * differ. With fixError true they declare missing parameters as customized ones under the
 * "Unknown" functionality, write the values and save. CheckMachineUserParamConfiguration drives
 * this from an XML file of simpleParameterGroup and value nodes, and sends the recorded defaults
 * to a freshly loaded resource at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using Actcut.ResourceManager;
using Actcut.ResourceModel;
using ARsc40;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Wpm.Implement.Manager;

using MachineParameterStatus = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.MachineParameterStatus;
using MachineParameterType = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.MachineParameterType;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    /// <summary>
    /// SolrozoCamRscEditor
    /// </summary>
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
    {
        #region Variables

        /// <summary>
        /// Context whose Context member is converted by SolrozoCamHelper.ToContext on every call.
        /// The methods that check it for null return null or false when it is unset; the other
        /// methods dereference it directly.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;

        /// <summary>
        /// Supplies the Id used both to look up the ICutMachine and, in GetTechnoParametersList, to
        /// fetch the "MaterialThicknessParameters" entity.
        /// </summary>
        private SolrozoCamCuttingMachine solrozoCamCuttingMachine;

        #endregion Variables

        #region Properties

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

        #endregion Properties

        #region Methods

        #region Constructor

        /// <summary>
        /// Leaves both fields null. The properties must be assigned before any method that reaches
        /// the machine is called.
        /// </summary>
        public SolrozoCamRscEditor()
        {
        }

        /// <summary>
        /// SolrozoCamRscEditor
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        /// <param name="solrozoCamCuttingMachine"></param>
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            // Both references are stored as given, with no null check. A null cutting machine only
            // fails later, when its Id is read.
            this.solrozoCamContext = solrozoCamContext;
            this.solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        #endregion Constructor

        #region GetParameter

        public object GetParameter(string parameterKey)
        {
            // The machine is fetched anew for each call, so the value reflects the resource as
            // currently stored.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

            // The resource's own simple parameter takes precedence. For example, a stored value of
            // 5 is returned even if the technology option's default is 3.
            object value = cutMachine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);
            if (value is null)
            {
                // Only when the resource has no value does it fall back to the Techno option's
                // default. If there is no Techno or no such option, the null-conditional chain
                // yields null and the method returns null.
                value = cutMachine.Techno?.GetOptionValue(parameterKey)?.Default();
            }
            return value;
        }

        #endregion GetParameter

        #region GetUserParameter

        public object GetUserParameter(string parameterKey)
        {
            // Uses the same two-step lookup as GetParameter: the resource value first, then the
            // Techno option default, then null.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

            object value = cutMachine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);
            if (value is null)
            {
                value = cutMachine.Techno?.GetOptionValue(parameterKey)?.Default();
            }
            return value;
        }

        #endregion GetUserParameter

        #region GetToolList

        /// <summary>
        /// GetToolList
        /// </summary>
        /// <param name="toolTypes"></param>
        /// <returns></returns>
        public GenericToolList GetToolList(ToolType[] toolTypes)
        {
            // A missing context yields null rather than an empty list, so callers must tell these
            // two results apart.
            if (this.solrozoCamContext is null)
            {
                return null;
            }

            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

            // The resource is fetched before the Techno is read and cast to the concrete Techno
            // type. The returned resource itself is not used here.
            cutMachine.GetCutMachineResource(true);
            Techno techno = (Techno)cutMachine.Techno;

            GenericToolList genericToolList = new GenericToolList();

            // An empty toolTypes array gives an empty list, and a null array throws when its
            // Length is read.
            int i = 0;
            for (; i < toolTypes.Length; i++)
            {
                ToolType toolType = toolTypes[i];

                List<ActcutToolCodes> actcutToolCodesList = SolrozoConstants.ToolCodes.GetByType(toolType);

                // Tool types with no registered code list, or with an empty one, add nothing and
                // the loop moves to the next type.
                if (actcutToolCodesList is null)
                {
                    continue;
                }

                if (actcutToolCodesList.Count <= 0)
                {
                    continue;
                }

                foreach (ActcutToolCodes actcutToolCodes in actcutToolCodesList)
                {
                    // Each code contributes its own list. Duplicates are filtered inside
                    // GetGenericToolList only, so a tool reached through two codes can appear
                    // twice here.
                    GenericToolList toolList = GetGenericToolList(toolType, techno, actcutToolCodes);
                    genericToolList.AddRange(toolList);
                }
            }

            return genericToolList;
        }

        #endregion GetToolList

        #region GetTechnoParametersList

        /// <summary>
        /// GetTechnoParametersList
        /// </summary>
        /// <returns></returns>
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            // Returns null, not an empty list, both when the context is missing and when the
            // machine has no quality-set list.
            if (this.solrozoCamContext is null)
            {
                return null;
            }

            GenericTechnoParamsList genericTechnoParamsList = new GenericTechnoParamsList();

            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

            if (cutMachine.QualitySetEntityList == null)
            {
                return null;
            }

            // This entity is passed to every parameter lookup below as the parameter-scope entity
            // for the material set being read.
            IEntity entity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(this.SolrozoCamCuttingMachine.Id, "MaterialThicknessParameters");

            // Picks the first tool class whose DefaultValue is "52". When none exists the variable
            // is null, and the CommonCut lookup then uses the shorter overload without tool class
            // and angle.
            IEntity toolClassEntity = cutMachine.ToolClassEntityList.FirstOrDefault((IEntity tc) => (tc.DefaultValue == "52"));

            // Without any angle entity the loops are skipped and an empty list is returned. Only
            // the first angle entity is ever used.
            if (cutMachine.AngleEntityList.Any())
            {
                IEntity angleEntity = cutMachine.AngleEntityList.First();

                ICutMachineResource machineResource = cutMachine.GetCutMachineResource(true);

                // Each quality set supplies the material code, its DefaultValue. Its Id links it
                // to the material sets whose "MaterialTypeDn" field equals that Id.
                foreach (IEntity qualitySet in cutMachine.QualitySetEntityList)
                {
                    string id = qualitySet.DefaultValue;

                    // The filter gives one entry per matching material set. For example, quality
                    // set Id 7 with three material sets whose MaterialTypeDn is 7 yields three
                    // entries, each with its own CuttingThickness.
                    foreach (IEntity materialSet in from ms in cutMachine.MaterialSetEntityList
                                                    where ms.GetFieldValueAsInt("MaterialTypeDn") == qualitySet.Id
                                                    select ms)
                    {
                        materialSet.GetFieldValueAsInt("BeamCuttingSpeed");
                        GenericTechnoParams technoParams = new GenericTechnoParams
                        {
                            MaterialCode = id,
                            Thickness = materialSet.GetFieldValueAsDouble("CuttingThickness")
                        };
                        long materialSetId = materialSet.Id;
                        // The material set's numeric Id, as text, is used as the description, so
                        // each entry can be traced back to its material set.
                        technoParams.Description = materialSetId.ToString();
                        // Only one of DefaultGap and SkeletonGap is filled per entry, depending on
                        // the list's TechnoType. When it is TP, "SkeletonGap" is read instead of
                        // "PartitionWidth".
                        if (genericTechnoParamsList.TechnoType != SolrozoConstants.TechnoType.TP)
                        {
                            technoParams.DefaultGap = GetParameterValue(machineResource, entity, materialSet, "PartitionWidth");
                        }
                        else
                        {
                            technoParams.SkeletonGap = GetParameterValue(machineResource, entity, materialSet, "SkeletonGap");
                        }
                        // Every gap value goes through GetParameterValue, so a missing or
                        // non-numeric parameter becomes 0 rather than an error.
                        technoParams.EdgeGapLeft = GetParameterValue(machineResource, entity, materialSet, "PartitionLeftClearance");
                        
                        technoParams.EdgeGapRight = GetParameterValue(machineResource, entity, materialSet, "PartitionRightClearance");
                        technoParams.EdgeGapBottom = GetParameterValue(machineResource, entity, materialSet, "PartitionBottomClearance");
                        // CommonCut is the only value looked up with the tool class and angle
                        // entities as well.
                        technoParams.CommonCut = GetParameterValue(machineResource, entity, materialSet, "CommonCut", toolClassEntity, angleEntity);
                       
                        technoParams.EdgeGapTop = GetParameterValue(machineResource, entity, materialSet, "PartitionTopClearance");
                        genericTechnoParamsList.Add(technoParams);
                    }
                }
            }

            return genericTechnoParamsList;
        }

        #endregion GetTechnoParametersList

        #region GetTrapDoor

        /// <summary>
        /// GetTrapDoor
        /// </summary>
        /// <returns></returns>
        public TrapDoor GetTrapDoor()
        {
            // minLength keeps the length of trap 10 in case it is seen before trap 11. The two
            // flags let the loop stop once both have been seen.
            double minLength = 0.0;
            bool minTrapFound = false;
            bool trapFound = false;
            TrapDoor trapDoor = null;
            if (this.solrozoCamContext is not null)
            {
                ICutMachineResource machineResource = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id).GetCutMachineResource(true);
                // Returns null when the context, resource, evacuation data or trap list is
                // missing, or when the list is empty.
                if (machineResource is not null && machineResource.Evacuation?.EvacuationTrap?.TrapList?.Count > 0)
                {
                    foreach (ITrap trap in machineResource.Evacuation.EvacuationTrap.TrapList)
                    {
                        // Trap number 10 contributes only its length, which becomes MinLength of
                        // the returned trap door.
                        if (trap.Number == 10L)
                        {
                            minLength = ToTrapDoor(trap).Length;
                            // Handles trap 10 arriving after trap 11. For example, with list [11
                            // with length 500, 10 with length 200], the door is built from 11 with
                            // MinLength 0, then updated to 200.
                            if (trapDoor != null)
                            {
                                trapDoor.MinLength = minLength;
                            }
                            minTrapFound = true;
                        }
                        if (trap.Number == 11L)
                        {
                            // Trap 11 is the trap door returned. Its MinLength is set from
                            // whatever trap-10 length was already seen, or 0.
                            trapDoor = ToTrapDoor(trap);
                            trapDoor.MinLength = minLength;
                            trapFound = true;
                        }
                        // Stops scanning once both traps are found. If trap 11 never appears, null
                        // is returned even when trap 10 exists.
                        if (minTrapFound && trapFound)
                        {
                            break;
                        }
                    }
                }
            }
            return trapDoor;
        }

        #endregion GetTrapDoor

        #region CheckMachineConfiguration

        public bool CheckMachineConfiguration(bool fixError)
        {
            ICutMachineResource machineResource = null;
            string attValue = default(string);
            MachineParameterStatus val = default(MachineParameterStatus);
            // ret becomes true when any checked parameter differed or was repaired. It is never
            // reset to false once set.
            bool ret = false;

            try
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

                //Attributes
                machineResource = cutMachine.GetCutMachineResource(true);
                // Each generic check only sets values on this resource. Nothing is stored until
                // the Save below.
                ret = this.CheckMachineSimpleParameter(fixError, machineResource, "CAM_CB_0ToolOptimization", 1L);
                // The |= keeps a difference found by the first check even when the second matches.
                ret |= this.CheckMachineSimpleParameter(fixError, machineResource, "CAM_CB_TapOptimization", true);

                //Save
                if (fixError && ret)
                {
                    // Saving only when fixing and something differed avoids writing an unchanged
                    // resource. In check-only mode nothing was set.
                    machineResource.Save();
                }

                string attKey = "CAM_CB_Slave tool xp string";
                attValue = "CAM_CB_Slave tool xp";
                // Checks the string parameter against the Techno option's default and uses the
                // given label if the parameter has to be declared.
                val = this.CheckMachineSimpleParameter(fixError, cutMachine, machineResource, attKey, attValue, "Slave tool xp");
                // Fixed means the value was set on this resource, so it must be saved here.
                if (val == MachineParameterStatus.Fixed)
                {
                    ret = true;
                    if (fixError)
                    {
                        machineResource.Save();
                    }
                }
                else if (val == MachineParameterStatus.WrongConfiguration)
                {
                    // WrongConfiguration means the option overload already declared the parameter
                    // and wrote its value through a freshly loaded resource that it saved itself,
                    // so no save is needed here.
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the ret gathered so far is returned, so a failure
                // part-way can still report earlier differences.
                Log.WriteLog(ex, "SolrozoCamRscEditor.CheckMachineConfiguration", "", false);
            }

            return ret;
        }

        #endregion CheckMachineConfiguration

        #region CheckMachineUserParamConfiguration

        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {
            ICutMachine cutMachine = null;
            ICutMachineResource machineResource = null;
            XmlDocument xmlDocument = null;
            XmlNode xmlNode = null;
            bool ret = false;

            if (fixError)
            {
                // A fix run first does a check-only pass of itself. If that finds nothing to
                // repair, or fails, the method returns false without touching the file or the
                // machine.
                if (CheckMachineUserParamConfiguration(false, filePath) == false)
                {
                    return false;
                }
            }

            try
            {
                // A missing file is reported as nothing to fix.
                if (File.Exists(filePath) == false)
                {
                    return (false);
                }
                IMachineManager machineManager = MachineManager.Create();

                xmlDocument = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                xmlDocument.XmlResolver = null;
                cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);
                xmlDocument.Load(filePath);
                machineResource = cutMachine.GetCutMachineResource(true);
                // The root element is taken, so a leading XML declaration or comment is skipped.
                xmlNode = xmlDocument.DocumentElement;

                //Apply machine user param setting
                if (fixError)
                {
                    // Copies the machine's current values into the file's defaultValue attributes
                    // before CheckFunctionalities removes the customized parameters. The defaults
                    // recorded below therefore carry the machine's previous values.
                    if (this.CheckSimpleParameterValues(machineResource, xmlNode))
                    {
                        xmlDocument.Save(filePath);
                    }
                    if (this.CheckFunctionalities(machineResource, xmlNode))
                    {
                        // After removing customized parameters, the machine and resource are
                        // reloaded so the checks below see the saved state.
                        machineResource.Save();
                        cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);
                        machineResource = cutMachine.GetCutMachineResource(true);
                    }
                }

                //Check
                MachineParameterStatus status = MachineParameterStatus.OK;
                // Collects keys whose values are written in one final pass through a fresh
                // resource after all declarations are saved.
                Dictionary<string, object> simpleParameters = new Dictionary<string, object>();

                bool change = false;

                foreach (XmlNode grpNode in xmlNode.SelectNodes("simpleParameterGroup"))
                {
                    // A group's non-empty prefix attribute names a Bool parameter whose
                    // description text is "Use <prefix> parameters". This acts as the group's
                    // on/off parameter.
                    if (grpNode.Attributes["prefix"] != null)
                    {
                        if (!String.IsNullOrEmpty(grpNode.Attributes["prefix"].Value))
                        {
                            string grpPrefix = grpNode.Attributes["prefix"].Value;
                            string grpDescription = "Use " + grpPrefix + " parameters";
                            status = this.CheckMachineSimpleParameter(fixError, cutMachine, machineResource, grpPrefix, grpDescription, MachineParameterType.Bool, null);

                            if (status == MachineParameterStatus.Fixed)
                            {
                                ret = true;
                                if (fixError)
                                {
                                    change = true;
                                    // Group parameters that were fixed or newly declared are
                                    // recorded as false, so the final pass writes false to them.
                                    simpleParameters.Add(grpPrefix, false);
                                }
                            }
                            else if (status == MachineParameterStatus.WrongConfiguration)
                            {
                                ret = true;
                                if (fixError)
                                {
                                    simpleParameters.Add(grpPrefix, false);
                                }
                            }
                        }
                    }
                    // Each value node must carry defaultValue and type attributes. A missing one
                    // throws, and the catch logs it and returns ret as it stood.
                    foreach (XmlNode valueNode in grpNode.SelectNodes("value"))
                    {
                        string key = valueNode.Name;
                        string defaultValue = valueNode.Attributes["defaultValue"].Value;
                        MachineParameterType type = valueNode.Attributes["type"].Value.ToEnumType<MachineParameterType>();
                        // currentValue is null here, so the check itself writes no value. The XML
                        // default is applied by the final pass instead.
                        status = this.CheckMachineSimpleParameter(fixError, cutMachine, machineResource, key, defaultValue, type, null);
                        if (status == MachineParameterStatus.Fixed)
                        {
                            ret = true;
                            if (fixError)
                            {
                                change = true;
                                simpleParameters.Add(key, valueNode.Attributes["defaultValue"].Value);
                            }
                        }
                        else if (status == MachineParameterStatus.WrongConfiguration || status == MachineParameterStatus.NotInitialized)
                        {
                            // NotInitialized also counts as a difference. Under fixError it occurs
                            // when the "Unknown" functionality is missing, and the default is then
                            // still recorded.
                            ret = true;
                            if (fixError)
                            {
                                // Dictionary.Add throws if the same key is recorded twice. The
                                // catch then logs it, and the final write and its save are
                                // skipped.
                                simpleParameters.Add(key, valueNode.Attributes["defaultValue"].Value);
                            }
                        }
                    }
                }

                // change is set only for Fixed results, whose values were set on this resource.
                if (change)
                    machineResource.Save();

                if (simpleParameters.Count > 0)
                {
                    // The values are written through a freshly created manager and machine, so
                    // they go to the resource as saved with the new declarations.
                    machineManager = MachineManager.Create();
                    cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

                    if (cutMachine is not null)
                    {
                        ICutMachineResource cutMachineResource = cutMachine.GetCutMachineResource(true);

                        if (cutMachineResource != null)
                        {
                            foreach (KeyValuePair<string, object> item in simpleParameters)
                            {
                                // Keys are mapped back to the "(A+B+C+D+E)" form because XML
                                // element names cannot contain parentheses or plus signs.
                                cutMachineResource.SetSimpleParameterValue(item.Key.Replace("Plus_A_Plus_B_Plus_C_Plus_D_Plus_E", "(A+B+C+D+E)"), item.Value);
                            }

                            cutMachineResource.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the method returns whatever ret held at
                // that moment.
                Log.WriteLog(ex, "SolrozoCamRscEditor.CheckMachineUserParamConfiguration", "", false);
            }

            return ret;
        }

        #endregion CheckMachineUserParamConfiguration

        #region IsSlaveToolPresent

        /// <summary>
        /// IsSlaveToolPresent
        /// </summary>
        /// <param name="parentIdentString"></param>
        /// <param name="toolTypes"></param>
        /// <returns></returns>
        public bool IsSlaveToolPresent(string parentIdentString,
                                       ToolType[] toolTypes)
        {
            // Returns false, not an error, when no context is set.
            if (this.solrozoCamContext is null)
            {
                return false;
            }

            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);

            cutMachine.GetCutMachineResource(true);

            Techno techno = (Techno)cutMachine.Techno;
            int i = 0;

            for (; i < toolTypes.Length; i++)
            {
                ToolType toolType = toolTypes[i];

                List<ActcutToolCodes> codes = SolrozoConstants.ToolCodes.GetByType(toolType);

                if (codes is null)
                {
                    continue;
                }

                if (codes.Count <= 0)
                {
                    continue;
                }

                foreach (ActcutToolCodes actcutToolCodes in codes)
                {
                    // Returns true as soon as any tool type and code pair finds the named parent
                    // with a slave tool. Otherwise it goes on to the remaining codes and types.
                    if (this.IsSlaveToolPresent(parentIdentString, toolType, techno, actcutToolCodes))
                    {
                        return true;
                    }
                }
            }

            // Reached when no code in any requested type has a matching parent with a slave tool,
            // or when toolTypes is empty.
            return false;
        }

        #endregion IsSlaveToolPresent

        #region GetTechnoStyleList

        /// <summary>
        /// GetTechnoStyleList
        /// </summary>
        /// <returns></returns>
        public TechnoStyleList GetTechnoStyleList()
        {
            // Returns null when no context is set. Otherwise the Techno's styles are mapped by the
            // private overload.
            if (this.solrozoCamContext is not null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);
                Techno techno = (Techno)cutMachine.Techno;
                return GetTechnoStyleList(techno);
            }
            return null;
        }

        #endregion GetTechnoStyleList

        #region Private methods

        #region CheckSimpleParameterValues

        private bool CheckSimpleParameterValues(ICutMachineResource machineResource,
                                                XmlNode rootNode)
        {
            bool ret = false;
            // Walks every value node of every group and returns true if at least one defaultValue
            // attribute was rewritten.
            foreach (XmlNode groupNode in rootNode.SelectNodes("simpleParameterGroup"))
            {
                foreach (XmlNode valueNode in groupNode.SelectNodes("value"))
                {
                    // Maps the XML-safe token back to "(A+B+C+D+E)" before the key is looked up in
                    // the resource.
                    string key = valueNode.Name.Replace("Plus_A_Plus_B_Plus_C_Plus_D_Plus_E", "(A+B+C+D+E)");
                    valueNode.Attributes["type"].Value.ToEnumType<MachineParameterType>();
                    object value = machineResource.GetSimpleParameterValue(key);

                    // A null or empty machine value leaves the XML default unchanged.
                    if (value != null)
                    {
                        if (!String.IsNullOrEmpty(value.ToString()))
                        {
                            // The comparison is an exact string match, so "2" and "2.0" count as
                            // different and the attribute is overwritten. For example, machine "3"
                            // and XML "2" make the attribute "3" and the result true.
                            if (!value.ToString().Equals(valueNode.Attributes["defaultValue"].Value))
                            {
                                valueNode.Attributes["defaultValue"].Value = value.ToString();
                                ret = true;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        #endregion CheckSimpleParameterValues

        #region CheckFunctionalities

        private bool CheckFunctionalities(ICutMachineResource machineResource,
                                      XmlNode groupNode)
        {
            // All removals apply only when the resource model has a functionality named "Unknown".
            // Without it the method changes nothing.
            IFunctionnality userFunctionnality = ((IBaseList<IFunctionnality>)machineResource.MachineResourceModel.FunctionnalityList).TryGetValue("Unknown");

            if (userFunctionnality is not null)
            {
                //Add simple parameters
                foreach (XmlNode childNode in groupNode.SelectNodes("simpleParameterGroup"))
                {
                    // Removes the customized parameter for each value node and saves the
                    // customization after each removal, one at a time.
                    foreach (XmlNode grandchildNode in childNode.SelectNodes("value"))
                    {
                        machineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(grandchildNode.Name.Replace("Plus_A_Plus_B_Plus_C_Plus_D_Plus_E", "(A+B+C+D+E)"));
                        machineResource.MachineResourceModel.SaveCustomization();
                    }
                    // The group's prefix parameter is removed as well, using the same name
                    // mapping.
                    if (childNode.Attributes["prefix"] != null)
                    {
                        if (!String.IsNullOrEmpty(childNode.Attributes["prefix"].Value))
                        {
                            string prefix = childNode.Attributes["prefix"].Value;
                            prefix = prefix.Replace("Plus_A_Plus_B_Plus_C_Plus_D_Plus_E", "(A+B+C+D+E)");
                            machineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(prefix);
                            machineResource.MachineResourceModel.SaveCustomization();
                        }
                    }
                }

                // Further removes any parameter of the "Unknown" functionality that belongs to a
                // prefixed group.
                foreach (IResourceSimpleParameter item in userFunctionnality.ResourceSimpleParameterList)
                {
                    foreach (XmlNode childNode in groupNode.SelectNodes("simpleParameterGroup"))
                    {
                        if (childNode.Attributes["prefix"] != null)
                        {
                            if (!String.IsNullOrEmpty(childNode.Attributes["prefix"].Value))
                            {
                                string prefix = childNode.Attributes["prefix"].Value;
                                // A parameter belongs to a group when its key equals the mapped
                                // prefix, or when its Name contains the raw prefix. Otherwise the
                                // next group is tried.
                                if (!item.Key.Equals(prefix.Replace("Plus_A_Plus_B_Plus_C_Plus_D_Plus_E", "(A+B+C+D+E)")))
                                {
                                    if (item.Name.Contains(prefix) == false)
                                        continue;
                                }

                                // After one removal the inner loop breaks, so each parameter is
                                // removed at most once.
                                machineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(item.Key);
                                machineResource.MachineResourceModel.SaveCustomization();
                                break;
                            }
                        }
                    }
                }
            }

            // Returns true in every case that completes normally, so the caller saves and reloads
            // the resource each time fixError is set.
            return true;
        }

        #endregion CheckFunctionalities

        #region CheckMachineSimpleParameter

        private bool CheckMachineSimpleParameter<T>(bool fixError,
                                                    ICutMachineResource machineResource,
                                                    string key,
                                                    T expectedValue)
        {
            // The stored value is cast straight to T, so its runtime type must match. For example,
            // a long parameter is checked with a long expected value such as 1L.
            T currentValue = (T)machineResource.GetSimpleParameterValue(key);
            // EqualityComparer<T>.Default compares by value. For example, a stored 0L against an
            // expected 1L makes changed true.
            bool changed = !EqualityComparer<T>.Default.Equals(expectedValue, currentValue);

            // The value is only set here, not saved. The caller saves after all checks.
            if (fixError && changed)
            {
                machineResource.SetSimpleParameterValue(key, expectedValue);
            }
            // Reports the difference whether or not it was fixed, so a check-only run returns true
            // for each mismatch.
            return changed;
        }

        #endregion CheckMachineSimpleParameter

        #region CheckMachineSimpleParameter

        private MachineParameterStatus CheckMachineSimpleParameter(bool fixError,
                                                                   ICutMachine cutMachine,
                                                                   ICutMachineResource machineResource,
                                                                   string key,
                                                                   string optionKey,
                                                                   string label)
        {
            string errorMessage = null;
            object value = machineResource.GetSimpleParameterValue(key);

            // Only a missing or empty stored value is acted on. Any non-empty value, even a
            // different one, returns OK.
            if (value == null || String.IsNullOrEmpty(value.ToString()))
            {
                // The replacement comes from the Techno option's default. If there is none, the
                // method returns OK, because there is nothing to apply.
                value = cutMachine.Techno?.GetOptionValue(optionKey)?.Default();

                if (value != null)
                {
                    if (fixError)
                    {
                        // An undeclared parameter must first be added as a customized string
                        // parameter under the "Unknown" functionality before it can hold a value.
                        if (machineResource.SimpleParameterExist(key) == false)
                        {
                            IFunctionnality functionnality = ((IBaseList<IFunctionnality>)machineResource.MachineResourceModel.FunctionnalityList).TryGetValue("Unknown");
                            if (functionnality != null)
                            {
                                machineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(key, label, functionnality, ref errorMessage);
                                machineResource.MachineResourceModel.SaveCustomization();
                                // Passing null makes SetSimpleParameterValue load and save a fresh
                                // resource instead of writing to the caller's one.
                                SetSimpleParameterValue(null, key, value);

                                return MachineParameterStatus.WrongConfiguration;
                            }
                        }
                        else
                        {
                            // The parameter already exists and is only empty, so the value goes
                            // onto the caller's resource and the caller is responsible for saving.
                            SetSimpleParameterValue(machineResource, key, value);
                            return MachineParameterStatus.Fixed;
                        }
                    }

                    // Returned in check-only mode, and also under fixError when the parameter is
                    // undeclared and no "Unknown" functionality exists.
                    return MachineParameterStatus.NotInitialized;
                }
            }
            return MachineParameterStatus.OK;
        }

        #endregion CheckMachineSimpleParameter

        #region SetSimpleParameterValue

        private void SetSimpleParameterValue(ICutMachineResource machineResource,
                                             string key,
                                             object value)
        {
            // With a resource given, the value is only set. The caller decides when to save.
            if (machineResource is not null)
            {
                machineResource.SetSimpleParameterValue(key, value);
            }
            else
            {
                // With null, the machine and its resource are loaded again, the value is set and
                // then saved at once.
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), this.SolrozoCamCuttingMachine.Id);
                if (cutMachine is not null)
                {
                    ICutMachineResource cutMachineResource = cutMachine.GetCutMachineResource(true);

                    if (cutMachineResource != null)
                    {
                        cutMachineResource.SetSimpleParameterValue(key, value);
                        cutMachineResource.Save();
                    }
                }
            }
        }

        #endregion SetSimpleParameterValue

        #region CheckMachineSimpleParameter

        private MachineParameterStatus CheckMachineSimpleParameter(bool fixError,
                                                                   ICutMachine cutMachine,
                                                                   ICutMachineResource machineResource,
                                                                   string key,
                                                                   string value,
                                                                   MachineParameterType type,
                                                                   object currentValue)
        {
            string errorMessage = null;
            // Keys may arrive in the XML-safe form and are mapped to "(A+B+C+D+E)" before any
            // lookup.
            key = key.Replace("Plus_A_Plus_B_Plus_C_Plus_D_Plus_E", "(A+B+C+D+E)");

            // Only a null stored value triggers handling. An empty string counts as present here
            // and returns OK.
            if (machineResource.GetSimpleParameterValue(key) == null)
            {
                if (fixError)
                {
                    if (machineResource.SimpleParameterExist(key) == false)
                    {
                        IFunctionnality functionnality = ((IBaseList<IFunctionnality>)machineResource.MachineResourceModel.FunctionnalityList).TryGetValue("Unknown");
                        if (functionnality != null)
                        {
                            // The declared parameter type follows the XML type attribute. String
                            // and any unlisted type are declared as string parameters.
                            switch (type)
                            {
                                case MachineParameterType.String:
                                default:
                                    machineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(key, value, functionnality, ref errorMessage);
                                    break;

                                case MachineParameterType.Double:
                                    // Double parameters take two extra empty string arguments that
                                    // the other declarations do not have.
                                    machineResource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(key, value, functionnality, "", "", ref errorMessage);
                                    break;

                                case MachineParameterType.Long:
                                    machineResource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(key, value, functionnality, ref errorMessage);
                                    break;

                                case MachineParameterType.Bool:
                                    machineResource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(key, value, functionnality, ref errorMessage);
                                    break;
                            }
                            machineResource.MachineResourceModel.SaveCustomization();

                            // In this class callers pass null for currentValue, so after a new
                            // declaration no value is written here and the caller writes the XML
                            // default later.
                            if (currentValue != null)
                            {
                                SetSimpleParameterValue(null, key, currentValue);
                            }
                            return MachineParameterStatus.WrongConfiguration;
                        }
                    }
                    else
                    {
                        // With a null currentValue this sets the existing parameter to null on the
                        // caller's resource. It still reports Fixed.
                        SetSimpleParameterValue(machineResource, key, currentValue);
                        return MachineParameterStatus.Fixed;
                    }
                }
                // Returned when not fixing, or when fixing an undeclared parameter without an
                // "Unknown" functionality.
                return MachineParameterStatus.NotInitialized;
            }
            return MachineParameterStatus.OK;
        }

        #endregion CheckMachineSimpleParameter

        #region GetParameterValue

        private static double GetParameterValue(ICutMachineResource machineResource,
                                                IEntity entity,
                                                IEntity mainEntity,
                                                string key,
                                                IEntity toolClassEntity = null,
                                                IEntity angleEntity = null)
        {
            object value = null;

            // The overload is chosen by whether a tool class entity is given. A null tool class
            // uses the shorter lookup even if an angle entity is passed.
            if (toolClassEntity is null)
            {
                value = machineResource.GetParameterValue(key, mainEntity, entity);
            }
            else
            {
                value = machineResource.GetParameterValue(key, mainEntity, entity, toolClassEntity, angleEntity);
            }

            double d;
            // The discarded TryParse result leaves d at 0 on failure. So null, an empty value or
            // non-numeric text all give 0. Parsing follows the current culture, for example "2.5"
            // gives 2.5 where '.' is the decimal separator.
            _ = Double.TryParse(value != null ? value.ToString() : null, out d);
            return d;
        }

        #endregion GetParameterValue

        #region ToTrapDoor

        protected TrapDoor ToTrapDoor(ITrap trap)
        {
            // The trap's number serves both as the Key, in text form, and as the int Number.
            // Position is narrowed to int as well.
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

        #endregion ToTrapDoor

        #region GetGenericToolList

        /// <summary>
        /// GetGenericToolList
        /// </summary>
        private GenericToolList GetGenericToolList(ToolType toolType,
                                                   ARsc40.Techno techno,
                                                   ActcutToolCodes actcutToolCodes)
        {
            GenericToolList genericToolList = new GenericToolList();

            // Looks up the tool class by the code pair. A missing class or tool list yields an
            // empty list.
            ARsc40.ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(actcutToolCodes.Code, actcutToolCodes.MainCode);
            if (toolClass is not null)
            {
                if (toolClass.ToolList is not null)
                {
                    // Tools are read through dynamic, so their members are resolved at run time
                    // and a missing member throws then.
                    foreach (dynamic current in toolClass.ToolList)
                    {
                        // Only tools whose class tool code matches the requested code are
                        // converted.
                        if (current.Tool.ClassToolCode == actcutToolCodes.ClassToolCode)
                        {
                            GenericTool genericTool = new GenericTool(ToolCompareType.ByCode);
                            genericTool.Key = current.Tool.Code;
                            genericTool.Name = current.Tool.Name;
                            genericTool.Description = current.Description;

                            // Saw tools of class codes 53 or 52 use their diameter as both Height
                            // and Diameter, and also get a width and an angle list.
                            if (actcutToolCodes.ToolType == ToolType.Saw && (actcutToolCodes.ClassToolCode == 53 || actcutToolCodes.ClassToolCode == 52))
                            {
                                double diameter = current.Tool.Diameter;
                                genericTool.Height = diameter;
                                genericTool.Diameter = diameter;
                                genericTool.Width = current.Tool.Width;

                                if (current.Tool.HasFixationAngles)
                                {
                                    ARsc40.FixationAngleList fixationAngleList = current.Tool.FixationAngleList;

                                    if (fixationAngleList is not null)
                                    {
                                        List<double> list = new List<double>();

                                        foreach (ARsc40.FixationAngle fixationAngle in fixationAngleList)
                                        {
                                            list.Add(fixationAngle.Angle);
                                        }

                                        list.Sort();

                                        // Angles are sorted ascending and joined with "/". For
                                        // example, fixation angles 90, 0 and 45 give "0/45/90".
                                        genericTool.ListeAngles = string.Join("/", list.Select(elem => elem.ToString()));
                                    }
                                }
                                else
                                {
                                    // Without fixation angles the list defaults to "0/90".
                                    genericTool.ListeAngles = "0/90";
                                }
                            }
                            else if (actcutToolCodes.ToolType != ToolType.NotIdentified)
                            {
                                // Other identified tool types get only the diameter. NotIdentified
                                // tools get no dimensions.
                                genericTool.Diameter = current.Tool.Diameter;
                            }

                            genericTool.Type = new ToolType?(toolType);

                            genericTool.MainCode = actcutToolCodes.MainCode;
                            // A leading "*" in the tool name marks the tool as disabled.
                            genericTool.Disabled = genericTool.Name.StartsWith("*");

                            // For these three tool types the code comes from the tool's PPC
                            // parameters. All other types use the class tool code as their code.
                            if (new ToolType[] { ToolType.HandDrill, ToolType.Sawset, ToolType.SawScribe }.Contains(toolType))
                            {
                                if (current.Tool != null)
                                {
                                    ARsc40.Tool tool = current.Tool;
                                    ARsc40.Parameter ppcParam = tool.get_PPCParameter(1);

                                    if (ppcParam != null)
                                    {
                                        // A first PPC parameter that is not an integer is logged
                                        // as a warning and treated as 0.
                                        if (int.TryParse(ppcParam.GetValue().ToString(), out int val) == false)
                                        {
                                            Log.WriteLog(LogEventType.Warning, $"SolrozoCamRscEditor.GetToolList: the first ppc routine of tool {genericTool.Description} has no numeric number", "", "");
                                            val = 0;
                                        }
                                        // Zero or negative values fall back to the code's
                                        // DefaultToolCode. For example, "12" gives code "12",
                                        // while "0" or "-3" give the default code.
                                        if (val <= 0)
                                        {
                                            val = actcutToolCodes.DefaultToolCode;
                                        }
                                        genericTool.Code = val.ToString();
                                    }

                                    // Parameter 10 exists only when the tool has at least ten PPC
                                    // parameters, and it is read only if its title matches
                                    // exactly.
                                    if (tool.NbPPCParameters >= 10)
                                    {
                                        ARsc40.Parameter parameter10 = tool.get_PPCParameter(10);

                                        if (parameter10 != null)
                                        {
                                            if (parameter10.Title == "Type de foret")
                                            {
                                                string drillType = Convert.ToString(parameter10.GetValue());
                                                if (!string.IsNullOrWhiteSpace(drillType))
                                                {
                                                    // An empty value or "0" leaves DrillType unset.
                                                    if (drillType != "0") //0 = irrelevant
                                                    {
                                                        genericTool.DrillType = drillType;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (toolType == ToolType.HandDrill)
                                    {
                                        // A hand drill is flagged Custom when its additional ident
                                        // string is "MILL," in any letter case and IsHMillPrefix
                                        // holds. The flag is combined with any existing
                                        // properties.
                                        if (tool.AdditionalIdentString.ToUpperInvariant() == "MILL," && genericTool.IsHMillPrefix())
                                        {
                                            genericTool.Properties |= ToolProperty.Custom;
                                        }
                                    }
                                }
                                else
                                {
                                    genericTool.Code = actcutToolCodes.ClassToolCode.ToString();
                                }
                            }
                            else
                            {
                                genericTool.Code = actcutToolCodes.ClassToolCode.ToString();
                            }

                            // Tools that the list already reports as contained are not added
                            // twice, within this one code's list.
                            if (!genericToolList.Contains(genericTool))
                            {
                                genericToolList.Add(genericTool);
                            }
                        }
                    }
                }
            }

            return genericToolList;
        }

        #endregion GetGenericToolList

        #region IsSlaveToolPresent

        private bool IsSlaveToolPresent(string parentIdentString,
                                        ToolType toolType,
                                        ARsc40.Techno techno,
                                        ActcutToolCodes actcutToolCodes)
        {
            // Uses the same tool class lookup and class-code filter as GetGenericToolList.
            ARsc40.ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(actcutToolCodes.Code, actcutToolCodes.MainCode);

            if (toolClass is not null)
            {
                if (toolClass.ToolList is not null)
                {
                    foreach (dynamic current in toolClass.ToolList)
                    {
                        if (current.Tool.ClassToolCode == actcutToolCodes.ClassToolCode)
                        {
                            // The first matching tool whose Name equals parentIdentString decides
                            // the result for this code.
                            if (current.Name == parentIdentString)
                            {
                                ARsc40.Tool tool = current.Tool;
                                if (tool.SlaveTool is not null)
                                {
                                    return(true);
                                }
                                // A matching parent without a slave tool ends the search for this
                                // code with false. Later tools of the same class are not checked.
                                return false;
                            }
                        }
                    }
                }
            }

            return false;
        }

        #endregion IsSlaveToolPresent

        #region GetTechnoStyleList

        private TechnoStyleList GetTechnoStyleList(ARsc40.Techno techno)
        {
            TechnoStyle technoStyle = null;
            TechnoStyleList ret = new TechnoStyleList();

            // Maps every style of the Techno in its stored order. A Techno with no styles gives an
            // empty list.
            foreach (ARsc40.Style current in techno.StyleList)
            {
                technoStyle = new TechnoStyle();
                technoStyle.FontName = current.FontName;
                technoStyle.Key = current.Key;
                technoStyle.Name = current.Name;
                // SizeX and SizeY are taken from the style's TailX and TailY.
                technoStyle.SizeX = current.TailX;
                technoStyle.SizeY = current.TailY;
                ret.Add(technoStyle);
            }

            return ret;
        }
        #endregion GetTechnoStyleList
        
        #endregion Private methods

        #endregion Methods
    }
}

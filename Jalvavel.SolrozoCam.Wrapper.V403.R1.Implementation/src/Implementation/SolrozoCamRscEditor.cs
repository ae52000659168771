/*
 * Reads tooling, technology and evacuation data for one cutting machine, and checks or repairs its
 * resource parameters. Every public method reloads the machine through
 * MachineManager.Create().GetCutMachine, using the context's ToContext() and the machine's Id,
 * then works on its resource (GetCutMachineResource(true)) or on its Techno object. The checking
 * methods compare stored simple parameters with expected values. When fixError is true they also
 * create customized parameters, write values and save. Both fields must be set before any other
 * member is called. GetToolList, GetTechnoParametersList, GetTrapDoor, IsSlaveToolPresent and
 * GetTechnoStyleList return null or false when the context is null; the remaining methods
 * dereference it directly.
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
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Wpm.Implement.Manager;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
    {
        /// <summary>
        /// Supplies, through Context.ToContext(), the context for every machine lookup and for the
        /// entity lookup in GetTechnoParametersList.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;
        /// <summary>
        /// Only its Id is read; it selects the cut machine and the "Machine" entity.
        /// </summary>
        private SolrozoCamCuttingMachine _solrozoCamCuttingMachine;

        /// <summary>
        /// The setters let an instance made with the parameterless constructor be configured
        /// afterwards; nothing checks the values when they are assigned.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get => _solrozoCamContext;
            set => _solrozoCamContext = value;
        }

        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get => _solrozoCamCuttingMachine;
            set => _solrozoCamCuttingMachine = value;
        }

        /// <summary>
        /// Leaves both fields null, so the properties must be assigned before use.
        /// </summary>
        public SolrozoCamRscEditor()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor and then stores both collaborators, which is the
        /// usual way to get a usable instance.
        /// </summary>
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            _solrozoCamContext = solrozoCamContext;
            _solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        /// <summary>
        /// Looks in two places. The resource's simple parameter comes first; only when that is null
        /// is the techno's Parameters(key).Value() asked. Returns null when neither has a value.
        /// </summary>
        public object GetParameter(string parameterKey)
        {
            var cutMachine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
            var cutMachineResource = cutMachine.GetCutMachineResource(true);

            // The key is passed as given, without the '_' to '$' conversion used by the checking
            // methods.
            var result = cutMachineResource.GetSimpleParameterValue(parameterKey);
            if (result == null)
            {
                // Dynamic binding resolves Parameters and Value at run time, so a techno lacking
                // them raises a runtime binder exception rather than a compile error. The
                // null-conditional calls turn a missing techno or parameter into null.
                dynamic technoFunctionnality = cutMachine.Techno;
                dynamic parameters = technoFunctionnality?.Parameters(parameterKey);
                dynamic value = parameters?.Value();
                result = value;
            }

            return result;
        }

        /// <summary>
        /// Uses the same two-step lookup as GetParameter, so both return the same value for the
        /// same key.
        /// </summary>
        public object GetUserParameter(string parameterKey)
        {
            var cutMachine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
            var cutMachineResource = cutMachine.GetCutMachineResource(true);

            var result = cutMachineResource.GetSimpleParameterValue(parameterKey);
            if (result == null)
            {
                dynamic technoFunctionnality = cutMachine.Techno;
                dynamic parameters = technoFunctionnality?.Parameters(parameterKey);
                dynamic value = parameters?.Value();
                result = value;
            }

            return result;
        }

        /// <summary>
        /// Builds one combined list. For each requested tool type, every tool code registered for
        /// it in SolrozoConstants.ToolCodes adds the list returned by GetToolListFinal. A null
        /// context gives null; an empty type array gives an empty list.
        /// </summary>
        public GenericToolList GetToolList(ToolType[] toolTypes)
        {
            if (_solrozoCamContext == null)
                return null;

            GenericToolList structTools = new GenericToolList();
            var cutMachine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
            var cutMachineResource = cutMachine.GetCutMachineResource(true);

            // The explicit cast throws InvalidCastException if the machine's Techno is not a
            // Techno instance.
            var technoFunctionnality = (Techno) cutMachine.Techno;

            int i = 0;

            while (i < toolTypes.Length)
            {
                ToolType t = toolTypes[i];

                // GetByType may yield null or an empty list; the property pattern skips both, so
                // such a type contributes no tools.
                List<ActcutToolCodes> codesList = SolrozoConstants.ToolCodes.GetByType(t);

                if (codesList is { Count: > 0 })
                {
                    foreach (var code in codesList)
                    {
                        var list = GetToolListFinal(t, technoFunctionnality, code);
                        // Removal of duplicates happens inside GetToolListFinal for each code
                        // separately, not across codes.
                        structTools.AddRange(list);
                    }
                }

                ++i;
            }

            return structTools;
        }

        /// <summary>
        /// Produces one GenericTechnoParams per material-set line of each quality set. Returns null
        /// when the context is null or the machine has no quality set list. Returns an empty list
        /// when the machine has no angle entities.
        /// </summary>
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            if (_solrozoCamContext != null)
            {
                GenericTechnoParamsList paramList = new GenericTechnoParamsList();
                var    cutMachine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);

                if (cutMachine.QualitySetEntityList == null)
                    return null;

                // This entity is the machine argument of every resource parameter lookup below.
                var machine        = _solrozoCamContext.Context.ToContext().EntityManager.GetEntity(_solrozoCamCuttingMachine.Id, "Machine");
                // May be null. When it is, the common-cut lookup in GetDoubleTechnoParam falls
                // back to the three-argument form and the angle is ignored.
                var toolClassEntity = cutMachine.ToolClassEntityList.FirstOrDefault(tc => tc.DefaultValue == "Angle");

                // Without angle entities the loop is skipped entirely, so the list stays empty
                // even when quality sets exist.
                if (cutMachine.AngleEntityList.Any())
                {
                    // Only the first angle entity is used, for every common-cut lookup.
                    var angleEntity        = cutMachine.AngleEntityList.First();
                    var cutMachineResource = cutMachine.GetCutMachineResource(true);

                    foreach (var qualitySet in cutMachine.QualitySetEntityList)
                    {
                        // The quality set's DefaultValue becomes the material code of every entry
                        // built from it.
                        var idMaterial = qualitySet.DefaultValue;

                        // A material-set line belongs to the quality set when its IDSOLIDITY field
                        // equals the quality set's Id; each such line yields one entry with its
                        // THICKNESS and its Id as description.
                        foreach (var qMLine in cutMachine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt("IDSOLIDITY") == qualitySet.Id))
                        {
                            qMLine.GetFieldValueAsInt("TRAPREF");

                            GenericTechnoParams parametersStruct = new GenericTechnoParams
                            {
                                MaterialCode = idMaterial,
                                Thickness    = qMLine.GetFieldValueAsDouble("THICKNESS"),
                                Description  = qMLine.Id.ToString()
                            };

                            // The techno type of the list decides the gap field. Punching reads
                            // SPACE1 into SkeletonGap; any other type reads SPACE into DefaultGap.
                            if (paramList.TechnoType != SolrozoConstants.TechnoType.Punching)
                                parametersStruct.DefaultGap = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "SPACE");
                            else
                                parametersStruct.SkeletonGap = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "SPACE1");

                            // Each edge gap is a separate lookup; a value that is missing or does
                            // not parse comes back as 0.
                            parametersStruct.EdgeGapLeft = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "SPACE2");
                            parametersStruct.EdgeGapRight = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "TECHNOSPACERIGHT");
                            parametersStruct.EdgeGapTop = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "SPACETOP");
                            parametersStruct.EdgeGapBottom = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "SPACEBOTTOM");
                            // Common cut is the only lookup qualified by the tool class and the
                            // angle entity.
                            parametersStruct.CommonCut = GetDoubleTechnoParam(cutMachineResource, machine, qMLine, "DEFDISTANCE", toolClassEntity, angleEntity);
                            paramList.Add(parametersStruct);
                        }
                    }
                }

                return paramList;
            }
            else
                return null;
        }

        /// <summary>
        /// Combines two traps into one door. Trap 11 gives the door data and trap 10 gives its
        /// MinLength, taken from trap 10's Length. List order does not matter: 10 updates an
        /// existing door, and 11 copies any length already seen. Example: trap 10 with Length 300
        /// and trap 11 with Length 500 and Width 200 give trap 11's door with MinLength 300.
        /// Returns null without a trap 11; without a trap 10, MinLength stays 0.
        /// </summary>
        public TrapDoor GetTrapDoor()
        {
            double currentMinLength = 0;
            bool currentTrapLength = false, currentTrapWidth = false;
            TrapDoor trapData = null;

            if (_solrozoCamContext != null)
            {
                var cutMachineResource = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id).GetCutMachineResource(true);

                if (cutMachineResource != null)
                {
                    // The null-conditional chain yields null when the evacuation, trap section or
                    // list is missing, and `is > 0` is false for null.
                    var count = cutMachineResource.Evacuation?.EvacuationTrap?.TrapList?.Count;
                    if (count is > 0)
                    {
                        foreach (ITrap trap in cutMachineResource.Evacuation.EvacuationTrap.TrapList)
                        {
                            if (trap.Number == 10)
                            {
                                currentMinLength = ToTrapDoor(trap).Length;
                                if (trapData != null)
                                    trapData.MinLength = currentMinLength;
                                currentTrapLength = true;
                            }

                            if (trap.Number == 11)
                            {
                                trapData = ToTrapDoor(trap);
                                trapData.MinLength = currentMinLength;
                                currentTrapWidth = true;
                            }

                            // Stops scanning once both traps have been seen, so later duplicates
                            // of 10 or 11 are ignored.
                            if (currentTrapLength && currentTrapWidth)
                                break;
                        }
                    }
                }
            }

            return trapData;
        }

        /// <summary>
        /// Returns true when any checked value differs from its expected value, or when the
        /// tool-configuration parameter was created or modified. Any exception is logged and the
        /// result reached so far is returned.
        /// </summary>
        public bool CheckMachineConfiguration(bool fixError)
        {
            var result = false;

            try
            {
                var machine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
                var cutMachineResource = machine.GetCutMachineResource(true);

                // The literal 1L makes T long, so the stored value must be a boxed long. A value
                // of another type makes the unboxing cast throw, which the catch below logs.
                result = CheckSimpleParameterValue(fixError, cutMachineResource, "MACHINE_BACKJUMP_STEP", 1L);
                // The OR keeps a true from the first check.
                result |= CheckSimpleParameterValue(fixError, cutMachineResource, "MACHINE_BACKJUMP_CATCHING", true);

                // The checks only set values on this resource object; Save persists them, and runs
                // only in repair mode when something differed.
                if (fixError && result)
                {
                    cutMachineResource.Save();
                }

                // The file name "DEFAULT_TOOL_CONFIG.xml" is used as the resource parameter key,
                // and "RSC_TOOLS.xml" as the techno simple-parameter key whose value fills it.
                var toolDefaultConfig = "DEFAULT_TOOL_CONFIG.xml";
                var toolDataFile = "RSC_TOOLS.xml";
                var status = CheckMachineParamValue(fixError, machine, cutMachineResource, toolDefaultConfig, toolDataFile, "Default tool configuration");

                // Modified means the value was written to this resource object and still needs
                // saving. Created means FixMachineValue already saved a freshly loaded resource.
                // In check-only mode only NotFound or Unchanged come back, so this section never
                // changes the result there.
                if (status == MachineParameterStatus.Modified)
                {
                    if (fixError)
                    {
                        cutMachineResource.Save();
                    }
                    result = true;
                }
                else if (status == MachineParameterStatus.Created)
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "SolrozoCamRscEditor.CheckMachineConfiguration", "", false);
            }

            return result;
        }

        /// <summary>
        /// Checks the parameters declared in the XML at filePath: a Key attribute on each
        /// MachineSimpleParameters/Parameter (a bool parameter), and GENERICHOLES elements with
        /// Description, Type and DefaultValue. Returns true when something is missing or was
        /// changed; a missing file gives false.
        /// </summary>
        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {
            var result = false;

            if (fixError)
            {
                // In repair mode it first runs itself in check-only mode, which does not recurse
                // again, and returns false without touching anything when that check finds
                // nothing.
                if (!CheckMachineUserParamConfiguration(false, filePath))
                    return false;
            }

            try
            {
                if (!File.Exists(filePath))
                    return false;

                var machineManager = MachineManager.Create();
                var cutMachine = machineManager.GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
                var cutMachineResource = cutMachine.GetCutMachineResource(true);

                var doc = new XmlDocument();

                doc.Load(filePath);

                // The parameter definitions are read from the root element of the document, so a
                // declaration or comment placed before it is skipped.
                var node = doc.DocumentElement;

                // Repair-mode order matters. Resource values are first copied into the XML
                // defaults, then the declared customized parameters are removed, so the loop below
                // sees them as missing and recreates them.
                if (fixError)
                {
                    // The XML file is rewritten only when at least one DefaultValue changed.
                    if (CheckSimpleParameterValue(cutMachineResource, node))
                        doc.Save(filePath);

                    // CheckFunctionality returns true, so in repair mode the resource is always
                    // saved and reloaded here, and the checks below read the state after the
                    // removals.
                    if (CheckFunctionality(cutMachineResource, node))
                    {
                        cutMachineResource.Save();
                        cutMachine = machineManager.GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
                        cutMachineResource = cutMachine.GetCutMachineResource(true);
                    }
                }

                MachineParameterStatus machineParamValueFile = MachineParameterStatus.Unchanged;
                var resourceChanged = false;
                // Values are collected here and written only after the saves below, on a freshly
                // loaded resource. Dictionary.Add throws on a repeated key; the catch then logs it
                // and the result reached so far is returned.
                var valuesToSet = new Dictionary<string, object>();

                foreach (XmlNode childNode in node.SelectNodes("MachineSimpleParameters/Parameter"))
                {
                    if (childNode.Attributes["Key"] != null)
                    {
                        if (!string.IsNullOrEmpty(childNode.Attributes["Key"].Value))
                        {
                            // The key is converted, e.g. "A_B" becomes "A$B", both inside
                            // CheckMachineParamValueFile and for the queued value.
                            var pName = childNode.Attributes["Key"].Value;
                            var description = "Parameter " + pName + " enabled";

                            // Declared as a bool parameter with no initial value, so a newly
                            // created parameter receives its value only from the queued false.
                            machineParamValueFile = this.CheckMachineParamValueFile(fixError, cutMachine, cutMachineResource, pName, description, MachineParameterType.Bool, null);

                            if (machineParamValueFile == MachineParameterStatus.Modified)
                            {
                                result = true;

                                if (fixError)
                                {
                                    resourceChanged = true;
                                    // In the Modified case CheckMachineParamValueFile has already
                                    // set the value to null on this resource; the queued false
                                    // then overwrites it after the save.
                                    valuesToSet.Add(pName.Replace("_", "$"), false);
                                }
                            }
                            else if (machineParamValueFile == MachineParameterStatus.Created)
                            {
                                result = true;

                                if (fixError)
                                {
                                    valuesToSet.Add(pName.Replace("_", "$"), false);
                                }
                            }
                        }
                    }

                    // Because of the path, the element name and so the key is always
                    // "GENERICHOLES". A GENERICHOLES element without Description, Type or
                    // DefaultValue raises a null reference, which is caught and logged.
                    foreach (XmlNode genericNode in childNode.SelectNodes("GenericParameters/GENERICHOLES"))
                    {
                        var key = genericNode.Name;
                        var description = genericNode.Attributes["Description"].Value;
                        var type = genericNode.Attributes["Type"].Value.ToEnumType<MachineParameterType>();

                        machineParamValueFile = this.CheckMachineParamValueFile(fixError, cutMachine, cutMachineResource, key, description, type, null);

                        if (machineParamValueFile == MachineParameterStatus.Modified)
                        {
                            result = true;

                            if (fixError)
                            {
                                resourceChanged = true;
                                valuesToSet.Add(key.Replace("_", "$"), genericNode.Attributes["DefaultValue"].Value);
                            }
                        }
                        else if (machineParamValueFile == MachineParameterStatus.Created || machineParamValueFile == MachineParameterStatus.NotFound)
                        {
                            result = true;

                            if (fixError)
                            {
                                valuesToSet.Add(key.Replace("_", "$"), genericNode.Attributes["DefaultValue"].Value);
                            }
                        }
                    }
                }

                // Saved only when a Modified result wrote to this resource object.
                if (resourceChanged)
                {
                    cutMachineResource.Save();
                }

                // Reloads the machine so the queued values are written to a resource that includes
                // the parameters created and saved earlier, and saves once after all of them are
                // set.
                if (valuesToSet.Count > 0)
                {
                    machineManager = MachineManager.Create();
                    cutMachine = machineManager.GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);

                    if (cutMachine != null)
                    {
                        var savedResource = cutMachine.GetCutMachineResource(true);

                        if (savedResource != null)
                        {
                            foreach (var pair in valuesToSet)
                            {
                                savedResource.SetSimpleParameterValue(pair.Key, pair.Value);
                            }

                            savedResource.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SolrozoCAM4_03_R1_Wrapper.SolrozoCamRscEditor.CheckMachineUserParamConfiguration", "", false);
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first tool code, across all requested types, whose matching tool has
        /// a slave tool. Returns false for a null context or when nothing matches.
        /// </summary>
        public bool IsSlaveToolPresent(string parentIdentString, ToolType[] toolTypes)
        {
            if (_solrozoCamContext != null)
            {
                var cutMachine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
                cutMachine.GetCutMachineResource(true);
                var technoFunctionnality = (Techno)cutMachine.Techno;

                for (var i = 0; i < toolTypes.Length; ++i)
                {
                    var t = toolTypes[i];
                    var codesList = SolrozoConstants.ToolCodes.GetByType(t);

                    if (codesList is { Count: > 0 })
                    {
                        foreach (var code in codesList)
                        {
                            if (IsSlaveToolPresent(parentIdentString, t, technoFunctionnality, code))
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
        /// Returns null for a null context; otherwise one entry per style of the machine's techno.
        /// </summary>
        public TechnoStyleList GetTechnoStyleList()
        {
            if (_solrozoCamContext != null)
            {
                var technoFunctionnality = (Techno)MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id).Techno;
                return ExtractStyleList(technoFunctionnality);
            }

            return null;
        }

        #region Methods not for WS

        /// <summary>
        /// Remove from the resource the customized parameters declared in XML, not implemented for WS
        /// </summary>
        /// <returns></returns>
        private bool CheckFunctionality(ICutMachineResource cutMachineResource, XmlNode node)
        {
            // Without a "MACHINE" functionality nothing is removed, yet the method still returns
            // true, which is the only value it returns.
            var funcnality = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue("MACHINE");

            if (funcnality != null)
            {
                // First pass: removes the customized parameters named in the XML, i.e. each
                // GENERICHOLES element name and each Key with '_' turned into '$', saving the
                // customization after every removal.
                foreach (XmlNode childNode in node.SelectNodes("MachineSimpleParameters/Parameter"))
                {
                    foreach (XmlNode genericNode in childNode.SelectNodes("GenericParameters/GENERICHOLES"))
                    {
                        cutMachineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(genericNode.Name.Replace("_", "$"));
                        cutMachineResource.MachineResourceModel.SaveCustomization();
                    }

                    if (childNode.Attributes["Key"] != null)
                    {
                        if (!string.IsNullOrEmpty(childNode.Attributes["Key"].Value))
                        {
                            var key = childNode.Attributes["Key"].Value;
                            key = key.Replace("_", "$");
                            cutMachineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(key);
                            cutMachineResource.MachineResourceModel.SaveCustomization();
                        }
                    }
                }

                // Second pass: removes any MACHINE parameter whose key equals a converted XML key
                // or whose name contains the raw key. For example, Key "DRILL_MODE" matches key
                // "DRILL$MODE" or any name containing "DRILL_MODE".
                foreach (IResourceSimpleParameter parameter in funcnality.ResourceSimpleParameterList)
                {
                    foreach (XmlNode childNode in node.SelectNodes("MachineSimpleParameters/Parameter"))
                    {
                        if (childNode.Attributes["Key"] != null)
                        {
                            if (!string.IsNullOrEmpty(childNode.Attributes["Key"].Value))
                            {
                                var name = childNode.Attributes["Key"].Value;

                                if (parameter.Key != name.Replace("_", "$") && !parameter.Name.Contains(name))
                                    continue;

                                cutMachineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(parameter.Key);
                                cutMachineResource.MachineResourceModel.SaveCustomization();

                                // Stops at the first matching XML entry, so each resource
                                // parameter is removed at most once in this pass.
                                break;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The stored value is cast straight to T; a missing parameter reads as default(T). A value
        /// stored as a different type throws InvalidCastException.
        /// </summary>
        private bool CheckSimpleParameterValue<T>(bool fix, ICutMachineResource cutMachineResource, string key, T defaultValue)
        {
            object storedValue = cutMachineResource.GetSimpleParameterValue(key);
            T value = storedValue == null ? default(T) : (T)storedValue;
            // Worked cases. With default 1L and stored 2L, changed is true. With stored null the
            // value reads as 0, so the 1L default also counts as changed. With default true, a
            // null reads as false and counts as changed.
            bool changed = !EqualityComparer<T>.Default.Equals(defaultValue, value);

            if (fix && changed)
            {
                cutMachineResource.SetSimpleParameterValue(key, defaultValue);
            }

            return changed;
        }

        /// <summary>
        /// Fills an empty resource parameter from a techno simple parameter. Unchanged: the
        /// resource value is non-empty, or the techno has none. NotFound: not in repair mode, or
        /// the MACHINE functionality is absent. Created: a string customized parameter was added
        /// and the value saved through a reloaded resource. Modified: the parameter existed but was
        /// empty, and the value was set on the given resource, which the caller must save.
        /// </summary>
        private MachineParameterStatus CheckMachineParamValue(bool fix, ICutMachine cutMachine, ICutMachineResource cutMachineResource,
            string key, string technoKey, string description)
        {
            object valueFromUserParam = cutMachineResource.GetSimpleParameterValue(key);

            // An empty string counts as missing, just like null.
            if (valueFromUserParam == null || String.IsNullOrEmpty(valueFromUserParam.ToString()))
            {
                // Dynamic call resolved at run time; the null-conditionals give null when there is
                // no techno or no such parameter, and then Unchanged is returned.
                object valueFromConfig = ((dynamic)cutMachine.Techno)?.SimpleParameters(technoKey)?.Value();

                if (valueFromConfig != null)
                {
                    if (fix)
                    {
                        if (!cutMachineResource.SimpleParameterExist(key))
                        {
                            var func = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue("MACHINE");

                            if (func != null)
                            {
                                string valueString = null;
                                cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(key, description, func, ref valueString);
                                cutMachineResource.MachineResourceModel.SaveCustomization();

                                // Passing null makes FixMachineValue load a fresh resource, set
                                // the value and save it, after the new customization has been
                                // saved.
                                FixMachineValue(null, key, valueFromConfig);

                                return MachineParameterStatus.Created;
                            }
                        }
                        else
                        {
                            FixMachineValue(cutMachineResource, key, valueFromConfig);

                            return MachineParameterStatus.Modified;
                        }
                    }

                    return MachineParameterStatus.NotFound;
                }
            }

            return MachineParameterStatus.Unchanged;
        }

        /// <summary>
        /// Ensures a parameter exists under its '$' key, e.g. "MACHINE_X" becomes "MACHINE$X". Any
        /// non-null stored value gives Unchanged. A null value gives NotFound in check-only mode.
        /// In repair mode a missing parameter is created with the type-specific Add method (unknown
        /// types become strings) and returns Created. An existing parameter with a null value gets
        /// the given value set on this resource and returns Modified.
        /// </summary>
        private MachineParameterStatus CheckMachineParamValueFile(bool fix, ICutMachine machine, ICutMachineResource cutMachineResource, string key,
            string description, MachineParameterType type, object value)
        {
            key = key.Replace("_", "$");

            // Each Add method receives its own ref variable, starting as null.
            string valueString = null, valueDouble = null, valueLong = null, valueBool = null, valueStr = null;

            if (cutMachineResource.GetSimpleParameterValue(key) == null)
            {
                if (fix)
                {
                    if (!cutMachineResource.SimpleParameterExist(key))
                    {
                        var func = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue("MACHINE");

                        if (func != null)
                        {
                            switch (type)
                            {
                                case MachineParameterType.String:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(key, description, func, ref valueString);
                                    break;
                                case MachineParameterType.Double:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(key, description, func, "", "", ref valueDouble);
                                    break;
                                case MachineParameterType.Long:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(key, description, func, ref valueLong);
                                    break;
                                case MachineParameterType.Bool:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(key, description, func, ref valueBool);
                                    break;
                                default:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(key, description, func, ref valueStr);
                                    break;
                            }
                            cutMachineResource.MachineResourceModel.SaveCustomization();

                            // With a null value the created parameter keeps whatever its Add call
                            // set, and no extra load or save happens.
                            if (value != null)
                            {
                                FixMachineValue(null, key, value);
                            }

                            return MachineParameterStatus.Created;
                        }
                    }
                    else
                    {
                        // The value may be null here; the caller is responsible for saving this
                        // resource.
                        FixMachineValue(cutMachineResource, key, value);

                        return MachineParameterStatus.Modified;
                    }
                }

                return MachineParameterStatus.NotFound;
            }

            return MachineParameterStatus.Unchanged;
        }

        /// <summary>
        /// With a resource it only sets the value and leaves saving to the caller. With null it
        /// reloads the machine, sets the value and saves. If the machine or resource cannot be
        /// loaded, nothing happens and nothing is reported.
        /// </summary>
        private void FixMachineValue(ICutMachineResource cutMachineResource, string key, object value)
        {
            if (cutMachineResource != null)
            {
                cutMachineResource.SetSimpleParameterValue(key, value);
            }
            else
            {
                var machineManager = MachineManager.Create();
                var cutMachine = machineManager.GetCutMachine(_solrozoCamContext.Context.ToContext(), _solrozoCamCuttingMachine.Id);
                if (cutMachine != null)
                {
                    var cutMachineResource1 = cutMachine.GetCutMachineResource(true);
                    if (cutMachineResource1 != null)
                    {
                        cutMachineResource1.SetSimpleParameterValue(key, value);
                        cutMachineResource1.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Copy the resource values of the parameters declared in XML into their default values, not implemented for WS
        /// </summary>
        /// <returns>True when the XML was changed</returns>
        private bool CheckSimpleParameterValue(ICutMachineResource cutMachineResource, XmlNode node)
        {
            var changed = false;

            foreach (XmlNode childNode in node.SelectNodes("MachineSimpleParameters/Parameter"))
            {
                foreach (XmlNode genericNode in childNode.SelectNodes("GenericParameters/GENERICHOLES"))
                {
                    // The key is the element name, "GENERICHOLES", looked up as is, without the
                    // '_' to '$' conversion.
                    var key = genericNode.Name;
                    genericNode.Attributes["Type"].Value.ToEnumType<MachineParameterType>();
                    object valueFromResource = cutMachineResource.GetSimpleParameterValue(key);

                    // A null or empty resource value leaves the XML untouched. Otherwise the
                    // comparison is an ordinal string match, so stored 2.5 against DefaultValue
                    // "2.50" differs and rewrites it to the resource's ToString() text.
                    if (valueFromResource != null && !string.IsNullOrEmpty(valueFromResource.ToString()))
                    {
                        if (!valueFromResource.ToString().Equals(genericNode.Attributes["DefaultValue"].Value))
                        {
                            genericNode.Attributes["DefaultValue"].Value = valueFromResource.ToString();
                            changed = true;
                        }
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Converts the tools of the class found by the code's Code and MainCode whose
        /// ClassToolCode matches. Returns an empty list when no class or tool list exists.
        /// </summary>
        private GenericToolList GetToolListFinal(ToolType type, Techno technoFunctionnality, ActcutToolCodes code)
        {
            double diameter;

            var structToolList = new GenericToolList();

            var toolClass = technoFunctionnality.ToolClassList.GetByCodeMainCode(code.Code, code.MainCode);

            if (toolClass != null)
            {
                if (toolClass.ToolList != null)
                {
                    foreach (dynamic t1 in toolClass.ToolList)
                    {
                        if (t1.Tool.ClassToolCode == code.ClassToolCode)
                        {
                            var structTool = new GenericTool(ToolCompareType.KEEP)
                            {
                                Key = t1.Tool.Key,
                                Name = t1.Tool.Name,
                                Description = t1.Description,
                            };

                            var codeToolType = code.ToolType;

                            // Grabbers with class code 52 or 53 take height, diameter and width
                            // from the tool entry. Their fixation angles are sorted ascending and
                            // joined with ';', e.g. 90, 0, 180 gives "0;90;180". Without fixation
                            // angles the text "Erreur ListeAngles" is stored instead.
                            if (codeToolType == ToolType.NGRABBER && (code.ClassToolCode == 53 || code.ClassToolCode == 52))
                            {
                                diameter = t1.Height;
                                structTool.Height = diameter;
                                structTool.Diameter = diameter;
                                structTool.Width = t1.Width;

                                if (t1.Tool.HasFixationAngles)
                                {
                                    ARsc40.FixationAngleList fixationAngleList = t1.Tool.FixationAngleList;
                                    if (fixationAngleList != null)
                                    {
                                        var numList = new List<double>();
                                        foreach (ARsc40.FixationAngle fixationAngle in fixationAngleList)
                                        {
                                            numList.Add(fixationAngle.Angle);
                                        }
                                        numList.Sort();
                                        structTool.ListeAngles = string.Join(";", numList.Select(elem => elem.ToString()));
                                    }
                                }
                                else
                                {
                                    structTool.ListeAngles = "Erreur ListeAngles";
                                }
                            }
                            else if (code.ToolType != ToolType.CutHole)
                            {
                                structTool.Diameter = t1.Diameter;
                            }

                            structTool.Type = type;
                            structTool.MainCode = code.MainCode;
                            // A tool whose name starts with '*' is marked disabled.
                            structTool.Disabled = structTool.Name.StartsWith("*");

                            // Punching, marking and drilling tools take their code from PPC
                            // parameter 1 when present. Other types, or entries without a tool,
                            // use the class tool code.
                            if (new[] { ToolType.Punching, ToolType.Marking, ToolType.Drilling }.Contains(type))
                            {
                                if (t1.Tool != null)
                                {
                                    ARsc40.Tool tool = t1.Tool;
                                    var parameter = tool.get_PPCParameter(1);

                                    if (parameter != null)
                                    {
                                        int i;
                                        // A value that is not an integer, or an integer of 0 or
                                        // below, falls back to the code's DefaultToolCode. So "12"
                                        // gives "12", while "abc" or "0" gives the default. When
                                        // parameter 1 is null, Code is left unset.
                                        if (!int.TryParse(parameter.GetValue().ToString(), out i))
                                        {
                                            Log.WriteLog(LogEventType.Debug, "CheckSimpleParameterValue - pas de valeur 'MACHINE_DRILL_MODE' dans la desciption de " + structTool.Description + ".", "", "");
                                            i = 0;
                                        }
                                        if (i <= 0)
                                        {
                                            i = code.DefaultToolCode;
                                        }

                                        structTool.Code = i.ToString();
                                    }

                                    // Parameter 10 is read only when the tool has at least ten PPC
                                    // parameters and its title is DRILL_TYPE; blank or "NONE"
                                    // values leave DrillType unset.
                                    if (tool.NbPPCParameters >= 10)
                                    {
                                        parameter = tool.get_PPCParameter(10);

                                        if (parameter != null && parameter.Title == "DRILL_TYPE")
                                        {
                                            var drillType = Convert.ToString(parameter.GetValue());

                                            if (!string.IsNullOrWhiteSpace(drillType) && drillType != "NONE")
                                            {
                                                structTool.DrillType = drillType;
                                            }
                                        }
                                    }

                                    if (type == ToolType.Punching)
                                    {
                                        // The ident comparison is upper-cased with the invariant
                                        // culture, so "hmill" also matches; the tool must also
                                        // pass IsHMillPrefix.
                                        if (tool.AdditionalIdentString.ToUpperInvariant() == "HMILL" && structTool.IsHMillPrefix())
                                        {
                                            structTool.Properties |= ToolProperty.HMilling;
                                        }
                                    }
                                }
                                else
                                {
                                    structTool.Code = code.ClassToolCode.ToString();
                                }
                            }
                            else
                            {
                                structTool.Code = code.ClassToolCode.ToString();
                            }

                            // Duplicates, as judged by GenericTool's own equality, are kept out
                            // within this code's list.
                            if (!structToolList.Contains(structTool))
                                structToolList.Add(structTool);
                        }
                    }
                }
            }

            return structToolList;
        }

        /// <summary>
        /// The first tool entry matching both the class tool code and parentIdentString decides the
        /// answer: true only if its tool has a slave tool. Later entries are not examined.
        /// </summary>
        private bool IsSlaveToolPresent(string parentIdentString, ToolType type, Techno technoFunctionnality, ActcutToolCodes code)
        {
            var toolClass = technoFunctionnality.ToolClassList.GetByCodeMainCode(code.Code, code.MainCode);

            if (toolClass != null)
            {
                if (toolClass.ToolList != null)
                {
                    foreach (dynamic t1 in toolClass.ToolList)
                    {
                        if (t1.Tool.ClassToolCode == code.ClassToolCode && t1.IdentString == parentIdentString)
                        {
                            ARsc40.Tool tool = t1.Tool;

                            if (tool.SlaveTool != null)
                            {
                                return true;
                            }

                            return false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the three-argument lookup when specificCut is null, otherwise the five-argument one
        /// with specificAngle. The value's text is parsed with double.TryParse under the current
        /// culture, so null or unparsable text yields 0.
        /// </summary>
        private static double GetDoubleTechnoParam(ICutMachineResource Rsc, IEntity machine, IEntity materialSteelLine, string paramName, IEntity specificCut = null, IEntity specificAngle = null)
        {
            object paramValue = null;

            if (specificCut == null)
            {
                paramValue = Rsc.GetParameterValue(paramName, materialSteelLine, machine);
            }
            else
            {
                paramValue = Rsc.GetParameterValue(paramName, materialSteelLine, machine, specificCut, specificAngle);
            }

            double.TryParse(paramValue?.ToString(), out double result);

            return result;
        }

        /// <summary>
        /// The trap number also becomes the key, e.g. trap 11 gives Key "11"; MinLength is left for
        /// GetTrapDoor to set.
        /// </summary>
        protected TrapDoor ToTrapDoor(ITrap trap)
        {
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
        /// Extract the style list of the given techno
        /// </summary>
        /// <param name="techno">Techno whose styles are extracted</param>
        /// <returns>The list of the techno's styles</returns>
        private TechnoStyleList ExtractStyleList(Techno techno)
        {
            TechnoStyle structStyle;

            var structStyleList = new TechnoStyleList();

            // One TechnoStyle per style in the techno's order, with TailX and TailY becoming SizeX
            // and SizeY; an empty style list gives an empty result.
            foreach (ARsc40.Style s in techno.StyleList)
            {
                structStyle = new TechnoStyle();
                structStyle.FontName = s.FontName;
                structStyle.Key = s.Key;
                structStyle.Name = s.Name;
                structStyle.SizeX = s.TailX;
                structStyle.SizeY = s.TailY;

                structStyleList.Add(structStyle);
            }

            return structStyleList;
        }

        #endregion

    }
}

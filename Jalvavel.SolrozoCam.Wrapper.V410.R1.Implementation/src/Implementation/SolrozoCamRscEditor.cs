/*
 * Reads, checks and repairs the cutting-machine resource of one CAM machine, found by the context
 * and machine id set on this editor. Every public method loads a fresh machine through
 * MachineManager for those two properties, so both must be set before any call. The checking
 * methods share one pattern: a test-only pass reports whether anything differs, and a fix pass
 * writes values, saves the resource and reloads it where later steps need the saved state. User
 * parameters come from an XML file whose ParamUserExtension groups list the extra parameters to
 * create. Read-only methods turn technology data (tools, styles, gaps, trap doors) into the
 * wrapper's model types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
    {
        #region Properties

        /// <summary>
        /// Context used by every public method to resolve the machine; GetToolList,
        /// GetTechnoParametersList, GetTrapDoor, IsSlaveToolPresent and GetTechnoStyleList return
        /// null or false when it is null, while the configuration checks rely on their catch
        /// blocks.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        /// <summary>
        /// Supplies the Id that every machine lookup uses; it is not null-checked before use.
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }
        public SolrozoCamRscEditor()
        {
        }

        /// <summary>
        /// Sets both properties so the instance can resolve its machine straight away.
        /// </summary>
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        #endregion

        #region Support methods

        /// <summary>
        /// Compares the stored value of a simple parameter with newValue and returns true when they
        /// differ; it writes the value only when onlyTest is false and a change is needed, and it
        /// never saves the resource.
        /// </summary>
        private bool SetSimpleParameter<T>(bool onlyTest, ICutMachineResource resource, string parameter, T newValue)
        {
            var storedValue = resource.GetSimpleParameterValue(parameter);
            // A missing value counts as default(T), so for bool a missing value equals false and
            // setting false reports no change; unboxing needs the stored object to be exactly T,
            // so CheckMachineConfiguration passes 1L for a long parameter.
            var value = storedValue == null ? default(T) : (T) storedValue;
            var isSettingNeeded = !EqualityComparer<T>.Default.Equals(newValue, value);

            if (!onlyTest)
                if (isSettingNeeded)
                    resource.SetSimpleParameterValue(parameter, newValue);

            return isSettingNeeded;
        }

        /// <summary>
        /// Copies current resource values into the Default attribute of the file's MachineUserParam
        /// nodes and returns true if any attribute changed, so the caller saves the XML only then.
        /// </summary>
        private bool UpdateFileDefaultValues(ICutMachineResource resource, XmlNode xmlNodeGroupParamMachine)
        {
            var isUpdated = false;

            // Only MachineTags children of the root whose Name attribute is ParamUserExtension are
            // visited; the same XPath is used in every method that walks the file.
            foreach (XmlNode groupParam in xmlNodeGroupParamMachine.SelectNodes("MachineTags[(@Name='ParamUserExtension')]"))
            {
                foreach (XmlNode parameter in groupParam.SelectNodes("MachineUserParam[@Name]"))
                {
                    var parameterName = parameter.Name;
                    parameter.Attributes["Type"].Value.ToEnumType<MachineParameterType>();
                    var value = resource.GetSimpleParameterValue(parameterName);

                    // Null or empty resource values leave the file's default unchanged, so a blank
                    // value never overwrites a default.
                    if (value != null)
                    {
                        if (!string.IsNullOrEmpty(value.ToString()))
                        {
                            if (!value.ToString().Equals(parameter.Attributes["Default"].Value))
                            {
                                parameter.Attributes["Default"].Value = value.ToString();
                                isUpdated = true;
                            }
                        }
                    }
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Removes the customized simple parameters named in the file, and related ones in the
        /// ParamMachineExtension functionality, so the later check pass can recreate them. It
        /// returns true whenever it completes, so the caller always saves and reloads the resource
        /// after it.
        /// </summary>
        private bool RemoveUserParametersCustomization(ICutMachineResource resource, XmlNode xmlNodeGroupParamMachine)
        {
            var functionnality = resource.MachineResourceModel.FunctionnalityList.TryGetValue("ParamMachineExtension");
            // Without the ParamMachineExtension functionality nothing is removed, but true is
            // still returned.
            if (functionnality != null)
            {
                foreach (XmlNode groupParam in xmlNodeGroupParamMachine.SelectNodes("MachineTags[(@Name='ParamUserExtension')]"))
                {
                    foreach (XmlNode parameter in groupParam.SelectNodes("MachineUserParam[@Name]"))
                    {
                        // The file names use Parameter.Slash as a separator while the stored keys
                        // use ParameterMdb.Slash, so each name is converted before removal; the
                        // customization is saved after every single removal.
                        resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(parameter.Name.Replace(SolrozoConstants.Storage.Parameter.Slash,
                            SolrozoConstants.Storage.ParameterMdb.Slash));
                        resource.MachineResourceModel.SaveCustomization();
                    }

                    // Each group's own name is also a customized parameter: the Bool enable flag
                    // that the user-parameter check creates. It is removed here as well.
                    if (groupParam.Attributes["Name"] != null)
                    {
                        if (!String.IsNullOrEmpty(groupParam.Attributes["Name"].Value))
                        {
                            var functionnalityName = groupParam.Attributes["Name"].Value;
                            functionnalityName = functionnalityName.Replace(SolrozoConstants.Storage.Parameter.Slash,
                                SolrozoConstants.Storage.ParameterMdb.Slash);
                            resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(functionnalityName);
                            resource.MachineResourceModel.SaveCustomization();
                        }
                    }
                }

                // Also removes the functionality's parameters whose key equals the converted group
                // name or whose name contains the group name; break stops at the first matching
                // group for each parameter, so no parameter is removed twice.
                foreach (var simpleParameter in functionnality.ResourceSimpleParameterList)
                {
                    foreach (XmlNode groupParam in xmlNodeGroupParamMachine.SelectNodes("MachineTags[(@Name='ParamUserExtension')]"))
                    {
                        if (groupParam.Attributes["Name"] != null)
                        {
                            if (!String.IsNullOrEmpty(groupParam.Attributes["Name"].Value))
                            {
                                var functionnalityName = groupParam.Attributes["Name"].Value;

                                if (simpleParameter.Key == functionnalityName.Replace(SolrozoConstants.Storage.Parameter.Slash, SolrozoConstants.Storage.ParameterMdb.Slash)
                                    || simpleParameter.Name.Contains(functionnalityName))
                                {
                                    resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(simpleParameter.Key);
                                    resource.MachineResourceModel.SaveCustomization();
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns OK when the database parameter already has a non-empty value or the technology
        /// gives no default. Otherwise it returns ToFix, or with fixError set writes the default
        /// and returns Fixed (existing parameter) or Created (new parameter).
        /// </summary>
        private MachineParameterStatus CheckBasicMachineParameter(bool fixError, ICutMachine machine, ICutMachineResource resource, string paramNameInDataBase, string paramNameInTechno, string description)
        {
            var oldValue = resource.GetSimpleParameterValue(paramNameInDataBase);

            if (oldValue != null && !string.IsNullOrEmpty(oldValue.ToString()))
                return MachineParameterStatus.OK;

            var techno = machine.Techno;
            // The default comes from the technology entity named paramNameInTechno, which can
            // differ from the database name; a missing techno or entity gives null and so OK.
            object defaultValue = techno?.GetParameterEntity(paramNameInTechno)?.DefaultValue();

            if (defaultValue != null)
            {
                // Fixing error
                if (fixError)
                {
                    // When the parameter is missing, it is created as a string customization under
                    // ParamMachineExtension; if that functionality is absent, the code falls
                    // through to ToFix even in fix mode.
                    if (!resource.SimpleParameterExist(paramNameInDataBase))
                    {
                        var groupParam = resource.MachineResourceModel.FunctionnalityList.TryGetValue("ParamMachineExtension");
                        if (groupParam != null)
                        {
                            string createdName = null;
                            resource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(paramNameInDataBase, description, groupParam, ref createdName);

                            resource.MachineResourceModel.SaveCustomization();

                            // Passing null makes SetBasicMachineParameter reload the machine and
                            // save. The resource held here predates the new customization, so it
                            // is not used for the write.
                            SetBasicMachineParameter(null, paramNameInDataBase, defaultValue);

                            return MachineParameterStatus.Created;
                        }
                    }
                    else // Write the default value
                    {
                        // Writes on the caller's resource without saving, so the caller must save
                        // after a Fixed result, as CheckMachineConfiguration does.
                        SetBasicMachineParameter(resource, paramNameInDataBase, defaultValue);
                        return MachineParameterStatus.Fixed;
                    }
                }

                return MachineParameterStatus.ToFix;
            }

            return MachineParameterStatus.OK;
        }

        /// <summary>
        /// With a resource it only sets the value, leaving the save to the caller. With null it
        /// loads a fresh machine and resource for the current context and id, sets the value and
        /// saves it, and does nothing if either lookup returns null.
        /// </summary>
        private void SetBasicMachineParameter(ICutMachineResource resource, string paramNameInDataBase, object value)
        {
            if (resource != null)
                resource.SetSimpleParameterValue(paramNameInDataBase, value);
            else
            {
                var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                if (machine != null)
                {
                    resource = machine.GetCutMachineResource(true);
                    if (resource != null)
                    {
                        resource.SetSimpleParameterValue(paramNameInDataBase, value);
                        resource.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Same status contract as CheckBasicMachineParameter for a user parameter from the file,
        /// with three differences. Only a null value counts as missing, the type of a newly created
        /// parameter follows paramType, and the default is the caller's argument rather than a
        /// technology value.
        /// </summary>
        private MachineParameterStatus CheckMachineUserYmlParam(bool fixError, ICutMachine machine, ICutMachineResource resource, string paramName, string description, MachineParameterType paramType, object defaultValue = null)
        {
            // Converts the file's separator to the database one; for example a/b would become a
            // followed by the ParameterMdb separator and b. All reads and writes below use the
            // converted name.
            var paramNameInDbMdb = paramName.Replace(SolrozoConstants.Storage.Parameter.Slash,
                SolrozoConstants.Storage.ParameterMdb.Slash);

            if (resource.GetSimpleParameterValue(paramNameInDbMdb) == null)
            {
                if (fixError)
                {
                    if (!resource.SimpleParameterExist(paramNameInDbMdb))
                    {
                        var groupParam = resource.MachineResourceModel.FunctionnalityList.TryGetValue("ParamMachineExtension");
                        if (groupParam != null)
                        {
                            string createdName = null;

                            // Types outside String, Double, Long and Bool are created as strings,
                            // like String itself.
                            switch (paramType)
                            {
                                case MachineParameterType.String:
                                    resource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(paramNameInDbMdb, description, groupParam, ref createdName);
                                    break;
                                case MachineParameterType.Double:
                                    resource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(paramNameInDbMdb, description, groupParam, "", "", ref createdName);
                                    break;
                                case MachineParameterType.Long:
                                    resource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(paramNameInDbMdb, description, groupParam, ref createdName);
                                    break;
                                case MachineParameterType.Bool:
                                    resource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(paramNameInDbMdb, description, groupParam, ref createdName);
                                    break;
                                default:
                                    resource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(paramNameInDbMdb, description, groupParam, ref createdName);
                                    break;
                            }

                            resource.MachineResourceModel.SaveCustomization();

                            // A null default leaves the new parameter unset after creation; the
                            // caller writes the file's default later through its own list.
                            if (defaultValue != null)
                                SetBasicMachineParameter(null, paramNameInDbMdb, defaultValue);

                            return MachineParameterStatus.Created;
                        }
                    }
                    else // Write the default value
                    {
                        // Writes defaultValue to the existing parameter on the caller's resource
                        // without saving, and the caller saves when it sees Fixed.
                        SetBasicMachineParameter(resource, paramNameInDbMdb, defaultValue);
                        return MachineParameterStatus.Fixed;
                    }
                }

                return MachineParameterStatus.ToFix;
            }
            return MachineParameterStatus.OK;
        }

        /// <summary>
        ///     Retrieve a technology parameter value of a material set
        /// </summary>
        /// <param name="resource"> Current machine resource </param>
        /// <param name="entityMachine"> Machine entity </param>
        /// <param name="entityPart"> Material set entity </param>
        /// <param name="holeType"> Name of the parameter </param>
        /// <param name="useExtType"> Optional hole type entity </param>
        /// <param name="angle1"> Optional angle entity </param>
        /// <returns> The parsed value, 0 when it cannot be read </returns>
        private static double GetParameter(ICutMachineResource resource, IEntity entityMachine, IEntity entityPart, string holeType, IEntity useExtType = null, IEntity angle1 = null)
        {
            object getValueParam = null;

            // Without a hole type entity the three-argument lookup is used and angle1 is ignored;
            // a null hole type therefore also selects this path.
            if (useExtType == null)
                getValueParam = resource.GetParameterValue(holeType, entityPart, entityMachine);
            else
                getValueParam = resource.GetParameterValue(holeType, entityPart, entityMachine, useExtType, angle1);

            var val = getValueParam != null ? getValueParam.ToString() : null;
            double result;

            // A null or unparsable value leaves result at 0, as TryParse does on failure; parsing
            // uses the current culture, so a value of 2.5 stored as text parses only where the
            // culture's decimal separator matches.
            double.TryParse(val, out result);
            return result;
        }

        /// <summary>
        /// Maps a technology trap to the wrapper's TrapDoor. Key is the trap number as text, and
        /// number and position are cast to int.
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
        /// Builds the wrapper's tools for one tool-code entry. It finds the tool class by Code and
        /// MainCode, keeps tools whose ClassToolCode matches, fills size, angle and code data by
        /// tool type, and returns an empty list when the class or its tool list is missing.
        /// </summary>
        private GenericToolList GetToolList(ToolType toolType, ARsc40.Techno techno, ActcutToolCodes actcutToolCodes)
        {
            var tmpGenericToolList = new GenericToolList();

            var toolClassResult = techno.ToolClassList.GetByCodeMainCode(actcutToolCodes.Code, actcutToolCodes.MainCode);

            if (toolClassResult != null)
            {
                if (toolClassResult.ToolList != null)
                {
                    // The tool items are dynamic, so every member access below is bound at run
                    // time and a missing member throws instead of failing to compile.
                    foreach (dynamic itemToolId in toolClassResult.ToolList)
                    {
                        if (itemToolId.Tool.ClassToolCode == actcutToolCodes.ClassToolCode)
                        {
                            var genericTool = new GenericTool(ToolCompareType.MainCode)
                            {
                                Key = itemToolId.Tool.Id,
                                Name = itemToolId.Tool.Name,
                                Description = itemToolId.Description
                            };

                            // Fixed tools of class codes 52 or 53 take both Diameter and Height
                            // from the item height and keep Width. Other non-bending tools take
                            // only Diameter, and bending tools get no size at all.
                            if (actcutToolCodes.ToolType == ToolType.FixedTool && (actcutToolCodes.ClassToolCode == 53 || actcutToolCodes.ClassToolCode == 52))
                            {
                                genericTool.Diameter = genericTool.Height = itemToolId.Height;
                                genericTool.Width = itemToolId.Width;

                                if (itemToolId.Tool.FixationAngleEnabled)
                                {
                                    ARsc40.FixationAngleList fixationAngleList = itemToolId.Tool.FixationAngleList;

                                    if (fixationAngleList != null)
                                    {
                                        var listeAngle = new List<double>();

                                        // Fixation angles are sorted and joined with semicolons,
                                        // so angles 90, 0 and 45 give 0;45;90. A tool without
                                        // fixation angles gets 0, and an enabled tool with a null
                                        // angle list keeps no value.
                                        foreach (ARsc40.FixationAngle ItemAngle in fixationAngleList)
                                            listeAngle.Add(ItemAngle.Angle);

                                        listeAngle.Sort();
                                        genericTool.ListeAngles = string.Join(";", listeAngle.Select(elem => elem.ToString()));
                                    }
                                }
                                else
                                    genericTool.ListeAngles = "0";
                            }
                            else if (actcutToolCodes.ToolType != ToolType.BendingTool)
                                genericTool.Diameter = itemToolId.Diameter;

                            genericTool.Type = toolType;
                            genericTool.MainCode = actcutToolCodes.MainCode;
                            // A tool name beginning with an asterisk marks the tool as disabled
                            // while still listing it.
                            genericTool.Disabled = genericTool.Name.StartsWith("*");

                            // Only drill and circle-milling types take their Code from the tool's
                            // PPC parameters; every other type uses the class tool code as Code.
                            if (new[] { ToolType.MainDrill, ToolType.CircleMilling, ToolType.DoubleCircleMilling }.Contains(toolType))
                            {
                                if (itemToolId.Tool != null)
                                {
                                    ARsc40.Tool tool = itemToolId.Tool;

                                    // PPC parameter 1 holds the speed. A non-integer value is
                                    // logged and treated as 0, and any value of 0 or below is
                                    // replaced by the code entry's DefaultToolCode. For example,
                                    // abc logs, becomes 0, then becomes DefaultToolCode.
                                    var parameter = tool.get_PPCParameter(1);
                                    if (parameter != null)
                                    {
                                        int iRpm;
                                        if (!int.TryParse(parameter.GetValue().ToString(), out iRpm))
                                        {
                                            Log.WriteLog(LogEventType.ToCheck, String.Concat(SolrozoConstants.Log.Message.TurretRpmError, genericTool.Description, SolrozoConstants.Log.Message.TurretSetDefaultRpm), String.Empty, String.Empty);
                                            iRpm = 0;
                                        }
                                        if (iRpm <= 0)
                                            iRpm = actcutToolCodes.DefaultToolCode;

                                        genericTool.Code = iRpm.ToString();
                                    }

                                    // Parameter 10 is read only when it exists and is titled
                                    // DrillType. A blank value or the literal Tool leaves
                                    // DrillType unset.
                                    if (tool.NbPPCParameters >= 10)
                                    {
                                        parameter = tool.get_PPCParameter(10);
                                        if (parameter != null)
                                        {
                                            if (parameter.Title == "DrillType")
                                            {
                                                var drillType = Convert.ToString(parameter.GetValue());
                                                if (!string.IsNullOrEmpty(drillType?.Trim()))
                                                {
                                                    if (drillType != "Tool")
                                                    {
                                                        genericTool.DrillType = drillType;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (toolType == ToolType.MainDrill)
                                    {
                                        // A main drill whose additional ident string is H, in any
                                        // case, is flagged MainToolToCenterIt unless IsHMillPrefix
                                        // reports true; the flag is OR-ed in, so other properties
                                        // are kept.
                                        if (tool.AdditionalIdentString.ToUpperInvariant() == "H")
                                        {
                                            if (!genericTool.IsHMillPrefix())
                                            {
                                                genericTool.Properties |= ToolProperty.MainToolToCenterIt;
                                            }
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
                                //We take the behavior type which be already set = the class tool code
                                genericTool.Code = actcutToolCodes.ClassToolCode.ToString();
                            }

                            // Duplicates within one tool class are skipped using the list's own
                            // Contains, and the tool was built with ToolCompareType.MainCode.
                            if (!tmpGenericToolList.Contains(genericTool))
                            {
                                tmpGenericToolList.Add(genericTool);
                            }
                        }
                    }
                }
            }
            return tmpGenericToolList;
        }


        /// <summary>
        /// Returns true only when a tool of the matching class has IdentString equal to
        /// parentIdentString and has a slave tool; the first tool with that ident string decides,
        /// even when it has no slave.
        /// </summary>
        private bool IsTool(ToolType toolType, ActcutToolCodes actcutToolCodes, ARsc40.Techno techno, string parentIdentString)
        {
            var toolClassResult = techno.ToolClassList.GetByCodeMainCode(actcutToolCodes.Code, actcutToolCodes.MainCode);

            if (toolClassResult != null)
            {
                if (toolClassResult.ToolList != null)
                {
                    foreach (dynamic itemToolId in toolClassResult.ToolList)
                    {
                        if (itemToolId.Tool.ClassToolCode == actcutToolCodes.ClassToolCode)
                        {
                            if (itemToolId.IdentString == parentIdentString)
                            {
                                ARsc40.Tool tool = itemToolId.Tool;
                                if (tool.SlaveTool != null)
                                    return true;
                                return false;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies every technology style into the wrapper list in the techno's order. TailY becomes
        /// SizeY and TailX becomes SizeX.
        /// </summary>
        private TechnoStyleList GetTechnoStyleList(ARsc40.Techno techno)
        {
            var tmpList = new TechnoStyleList();

            foreach (ARsc40.Style style in techno.StyleList)
            {
                var tmpTechnoStyle = new TechnoStyle
                {
                    Key = style.Key,
                    Name = style.Name,
                    FontName = style.FontName,
                    SizeY = style.TailY,
                    SizeX = style.TailX
                };

                tmpList.Add(tmpTechnoStyle);
            }

            return tmpList;
        }

        #endregion

        #region Interface Implementation : ISolrozoCamRscEditor

        /// <summary>
        /// Returns the stored simple value for the key, or when it is null the default of the
        /// technology parameter entity with that name. An empty stored string is returned as is,
        /// and a null machine throws.
        /// </summary>
        public object GetParameter(string parameterKey)
        {
            var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
            var param = machine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);

            if (param == null)
            {
                var techno = machine.Techno;
                var entity = techno?.GetParameterEntity(parameterKey);
                param = entity?.DefaultValue();
            }

            return param;
        }

        /// <summary>
        /// Same lookup as GetParameter, but the fallback default comes from the technology's user
        /// parameter entity.
        /// </summary>
        public object GetUserParameter(string parameterKey)
        {
            var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
            var param = machine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);

            if (param == null)
            {
                var techno = machine.Techno;
                var entity = techno?.GetParameterUserEntity(parameterKey);
                param = entity?.DefaultValue();
            }

            return param;
        }


        /// <summary>
        /// Concatenates, in the order of toolTypes and then of each type's code entries, the tools
        /// found for every code entry; a type with no code entries adds nothing.
        /// </summary>
        public GenericToolList GetToolList(ToolType[] toolTypes)
        {
            if (SolrozoCamContext != null)
            {
                var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                var resource = machine.GetCutMachineResource(true);
                var techno = (ARsc40.Techno)machine.Techno;

                var tmpGenericToolList = new GenericToolList();

                foreach (var toolType in toolTypes)
                {
                    // Code entries come from the shared ToolCodes table, so one tool type can map
                    // to several class codes, and each is searched separately.
                    var listOfActcutToolCodes = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.GetByType(toolType);
                    if (listOfActcutToolCodes != null && listOfActcutToolCodes.Count > 0)
                    {
                        foreach (var actcutToolCodes in listOfActcutToolCodes)
                        {
                            var tmpGenericToolList2 = GetToolList(toolType, techno, actcutToolCodes);
                            tmpGenericToolList.AddRange(tmpGenericToolList2);
                        }
                    }
                }

                return tmpGenericToolList;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds one gap record per material set per quality set. It returns null without a
        /// context or without quality sets, and an empty list when the machine has no angle entity.
        /// </summary>
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            if (SolrozoCamContext != null)
            {
                var tmpList = new GenericTechnoParamsList();
                var machineResource = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                if (machineResource.QualitySetEntityList == null)
                    return null;

                // The ThemIE entity is looked up under the machine id and passed as the machine
                // entity to every parameter read below.
                var themIe = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(SolrozoCamCuttingMachine.Id, SolrozoConstants.Storage.ThemIE);

                // The flat hole type is found by DefaultValue; if none exists it is null, and
                // CommonCut is then read with the plain three-argument lookup.
                var holeTypeFlat = machineResource.ToolClassEntityList.FirstOrDefault(tc => tc.DefaultValue == SolrozoConstants.Storage.HoleType.Flat);

                if (machineResource.AngleEntityList.Any())
                {
                    // Only the first angle entity is used, and only for CommonCut.
                    var angle = machineResource.AngleEntityList.First();
                    var cutMachineResource = machineResource.GetCutMachineResource(true);

                    foreach (var qualitySet in machineResource.QualitySetEntityList)
                    {
                        var idXAutomateStyle = qualitySet.DefaultValue;

                        // A material set belongs to a quality set when its QualitySetId field
                        // equals the quality set's Id. The quality set's DefaultValue becomes
                        // MaterialCode and the material set Id becomes Description.
                        foreach (var materialSet in machineResource.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(SolrozoConstants.Storage.QualitySetId) == qualitySet.Id))
                        {
                            var tmpParams = new GenericTechnoParams
                            {
                                MaterialCode = idXAutomateStyle,
                                Thickness = materialSet.GetFieldValueAsDouble(SolrozoConstants.Storage.Thickness),
                                Description = materialSet.Id.ToString()
                            };


                            tmpParams.SkeletonGap = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.SkeletonGap);

                            var useExtType = materialSet.GetFieldValueAsInt(SolrozoConstants.Storage.Parameter.UseExtType);


                            // DefaultGap is read unless the list's TechnoType is Tube; otherwise
                            // it stays at its initial value. Every other gap is read for every
                            // record, and unreadable values come back as 0.
                            if (tmpList.TechnoType != Jalvavel.Solrozo.Base.SolrozoConstants.TechnoType.Tube)
                                tmpParams.DefaultGap = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.DefaultGap);

                            tmpParams.EdgeGapLeft = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.EdgeGapLeft);
                            tmpParams.EdgeGapRight = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.EdgeGapRight);
                            tmpParams.CommonCut = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.CommonCut, holeTypeFlat, angle);
                            tmpParams.EdgeGapTop = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.EdgeGapTop);
                            tmpParams.EdgeGapBottom = GetParameter(cutMachineResource, themIe, materialSet, SolrozoConstants.Storage.Parameter.EdgeGapBottom);

                            tmpList.Add(tmpParams);
                        }
                    }
                }

                return tmpList;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the trap door from trap 11 and sets its MinLength from the length of trap 10. It
        /// returns null when there are no traps, when the resource or any link in the evacuation
        /// chain is null, or when trap 11 is absent.
        /// </summary>
        public TrapDoor GetTrapDoor()
        {
            if (SolrozoCamContext != null)
            {
                var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                var resource = machine.GetCutMachineResource(true);
                // The null-conditional chain turns a missing resource, evacuation, trap section or
                // list into a count of 0, so the later loop only runs when traps exist.
                var numberOfTrap = (int?) resource?.Evacuation?.EvacuationTrap?.TrapList?.Count ?? 0;

                if (numberOfTrap > 0)
                {
                    TrapDoor tmpTrapDoor = null;

                    Boolean bShort = false, bLong = false;
                    double dMinLength = 0;

                    foreach (var trap in resource.Evacuation.EvacuationTrap.TrapList)
                    {
                        // Trap 10 may come before or after trap 11. If it comes first, its length
                        // is kept and copied when trap 11 is built. If it comes after, the door
                        // already built is updated. For example, traps 11 then 10 with length 300
                        // give MinLength 300.
                        if (trap.Number == 10)
                        {
                            dMinLength = ToTrapDoor(trap).Length;
                            if (tmpTrapDoor != null)
                                tmpTrapDoor.MinLength = dMinLength;

                            bShort = true;
                        }

                        if (trap.Number == 11)
                        {
                            tmpTrapDoor = ToTrapDoor(trap);
                            tmpTrapDoor.MinLength = dMinLength;

                            bLong = true;
                        }

                        // The loop stops once both traps are seen; a second trap 11 after that
                        // would otherwise replace the door.
                        if (bShort && bLong)
                            break;
                    }
                    // Without trap 11 no door is returned.
                    return tmpTrapDoor;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the turret storage settings and the number-of-cells parameter and returns true
        /// when something needs or received a change. With fixError false nothing is written. Any
        /// exception is logged and the value reached so far is returned.
        /// </summary>
        public Boolean CheckMachineConfiguration(Boolean fixError)
        {
            ICutMachineResource resource;

            var result = false;

            try
            {
                var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                resource = machine.GetCutMachineResource(true);

                //Tools storage
                result = SetSimpleParameter(!fixError, resource, SolrozoConstants.Storage.Turret.MinimumTurretPosition, 1L);
                // Test-only mode is the inverse of fixError, and the two results are OR-ed so
                // either difference reports true; the resource is saved only when fixing and
                // something changed.
                result |= SetSimpleParameter(!fixError, resource, SolrozoConstants.Storage.Turret.ManualRackSetting, true);

                if (fixError)
                {
                    if (result == true)
                        resource.Save();
                }

                // The number of cells is stored under a Turret name in the database but read from
                // the technology under its Mdb name to get the default.
                var checkParameterResult = CheckBasicMachineParameter(fixError, machine, resource, SolrozoConstants.Storage.Turret.NumberOfCells, SolrozoConstants.Storage.ParameterMdb.Turret.NumberOfCells, "Number of cells");

                // Fixed wrote to this resource, so it must be saved here. Created already saved
                // through a reloaded resource, so no save is needed.
                if (checkParameterResult == MachineParameterStatus.Fixed)
                {
                    result = true;

                    if (fixError)
                        resource.Save();
                }
                else if (checkParameterResult == MachineParameterStatus.Created)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex,SolrozoConstants.Log.Message.CheckMachineConfiguration , "", false);
            }

            return result;
        }

        /// <summary>
        /// Checks, and with fixError repairs, the user parameters declared in the XML file. A
        /// missing file returns false, and exceptions are logged and the accumulated result
        /// returned.
        /// </summary>
        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {
            // The fix pass runs only after a test-only pass of the same method reports work to do;
            // a false from that pass (nothing to do, no file or a logged exception) returns false
            // with no change.
            if (fixError)
            {
                if (CheckMachineUserParamConfiguration(false, filePath) == false)
                    return false;
            }

            var result = false;


            try
            {
                if (File.Exists(filePath))
                {
                    MachineParameterStatus checkParameterResult;

                    #region Basic
                    var manager = MachineManager.Create();
                    var machine = manager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                    var resource = machine.GetCutMachineResource(true);

                    var cSolrozoMachineParameterFile = new XmlDocument();

                    cSolrozoMachineParameterFile.Load(filePath);

                    // The root element of the document is taken as the root group of machine
                    // parameters, so a leading XML declaration or comment is skipped.
                    var xmlNodeGroupParamMachine = cSolrozoMachineParameterFile.DocumentElement;

                    // In fix mode, resource values are first copied into the file's defaults, then
                    // all file-driven customizations are removed.
                    if (fixError)
                    {
                        if (UpdateFileDefaultValues(resource, xmlNodeGroupParamMachine))
                            cSolrozoMachineParameterFile.Save(filePath);

                        if (RemoveUserParametersCustomization(resource, xmlNodeGroupParamMachine))
                        {
                            resource.Save();
                            // The machine and resource are reloaded after the removal was saved,
                            // so the checks below see the parameters as missing and recreate them.
                            machine = manager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                            resource = machine.GetCutMachineResource(true);
                        }
                    }

                    #endregion

                    #region User parameters
                    // Each group yields a Bool enable flag named after the group, and each
                    // MachineUserParam child yields a parameter of the type in its Type attribute.
                    // Values to write are queued in listOfParameters and applied only after a
                    // reload at the end.
                    checkParameterResult = MachineParameterStatus.OK;

                    var hasSetOnce = false;
                    var listOfParameters = new Dictionary<string, object>();

                    foreach (XmlNode groupParam in xmlNodeGroupParamMachine.SelectNodes("MachineTags[(@Name='ParamUserExtension')]"))
                    {
                        if (groupParam.Attributes["Name"] != null)
                        {
                            if (!String.IsNullOrEmpty(groupParam.Attributes["Name"].Value))
                            {
                                // Because the XPath selects groups by Name equal to
                                // ParamUserExtension, that is the name read here, and the flag's
                                // description reads Enable ParamUserExtension parameters.
                                var functionnalityName = groupParam.Attributes["Name"].Value;
                                var functionnalityDescription = "Enable " + functionnalityName + " parameters";

                                checkParameterResult = CheckMachineUserYmlParam(fixError, machine, resource, functionnalityName, functionnalityDescription, MachineParameterType.Bool, null);

                                // A flag that was fixed or created is queued with false, so a
                                // recreated group starts disabled.
                                if (checkParameterResult == MachineParameterStatus.Fixed)
                                {
                                    result = true;

                                    if (fixError)
                                    {
                                        hasSetOnce = true;
                                        listOfParameters.Add(functionnalityName, false);
                                    }
                                }
                                else if (checkParameterResult == MachineParameterStatus.Created)
                                {
                                    result = true;

                                    if (fixError)
                                        listOfParameters.Add(functionnalityName, false);
                                }
                            }
                        }

                        foreach (XmlNode parameter in groupParam.SelectNodes("MachineUserParam[@Name]"))
                        {
                            var key = parameter.Name;
                            var description = parameter.Attributes["Description"].Value;
                            var parameterType = parameter.Attributes["Type"].Value.ToEnumType<MachineParameterType>();

                            // The check passes a null default, so even created parameters get
                            // their value only from the queued file Default below.
                            checkParameterResult = CheckMachineUserYmlParam(fixError, machine, resource, key, description, parameterType, null);

                            if (checkParameterResult == MachineParameterStatus.Fixed)
                            {
                                result = true;

                                if (fixError)
                                {
                                    hasSetOnce = true;
                                    listOfParameters.Add(key, parameter.Attributes["Default"].Value);
                                }
                            }
                            else if (checkParameterResult == MachineParameterStatus.Created || checkParameterResult == MachineParameterStatus.ToFix)
                            {
                                // For parameters, ToFix also counts, so in test-only mode any
                                // missing parameter makes the method return true and triggers the
                                // fix pass. Queuing uses Add, so a key that is already queued
                                // throws, and the catch below logs it.
                                result = true;

                                if (fixError)
                                    listOfParameters.Add(key, parameter.Attributes["Default"].Value);
                            }
                        }
                    }

                    // Fixed results wrote through the current resource, so it is saved before the
                    // reload below.
                    if (hasSetOnce)
                    {
                        resource.Save();
                    }
                    #endregion User params

                    // Queued values are written to a freshly loaded machine, because Created
                    // parameters were saved through other resource instances. The file defaults
                    // are written as strings, and a single save follows.
                    if (listOfParameters.Count > 0)
                    {
                        manager = MachineManager.Create();
                        machine = manager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);

                        if (machine != null)
                        {
                            resource = machine.GetCutMachineResource(true);
                            if (resource != null)
                            {
                                foreach (var post in listOfParameters)
                                {
                                    resource.SetSimpleParameterValue(post.Key, post.Value);
                                }

                                resource.Save();
                            }
                        }
                    }
                }
                else
                {
                    // Returns false when the file does not exist; the catch is not reached.
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, SolrozoConstants.Log.Message.CheckMachineUserParamConfiguration, "", false);
            }



            return result;

        }

        /// <summary>
        /// Returns true as soon as any code entry of any given tool type has a tool with the parent
        /// ident string and a slave tool; it returns false without a context or when nothing
        /// matches.
        /// </summary>
        public Boolean IsSlaveToolPresent(string parentIdentString, ToolType[] toolTypes)
        {
            if (SolrozoCamContext != null)
            {
                var machine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context),
                    SolrozoCamCuttingMachine.Id);
                machine.GetCutMachineResource(true);

                var techno = (ARsc40.Techno)machine.Techno;

                foreach (var item in toolTypes)
                {
                    var listOfToolCodes = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.GetByType(item);

                    if (listOfToolCodes != null && listOfToolCodes.Count > 0)
                    {
                        foreach (var itemListOfToolCodes in listOfToolCodes)
                        {
                            if (IsTool(item, itemListOfToolCodes, techno, parentIdentString))
                                return true;
                        }
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns the technology styles of the current machine, or null without a context.
        /// </summary>
        public TechnoStyleList GetTechnoStyleList()
        {
            if (SolrozoCamContext != null)
            {
                var techno = (ARsc40.Techno)MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id).Techno;
                return GetTechnoStyleList(techno);
            }
            return null;
        }


        #endregion Interface Implementation : ISolrozoCamRscEditor

    }
}

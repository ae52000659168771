/*
 * Reads and adjusts the configuration of one cutting machine held by the resource manager. It
 * looks up parameter values, builds tool, techno-parameter, trap-door and style lists from the
 * machine's techno, and checks or repairs machine and user parameters. Every public method fetches
 * a fresh ICutMachine through MachineManager.Create() using the shared context and the machine's
 * Id, so both must be set before any call. The check methods have two modes: with fixError false
 * they only report differences or absent parameters, and with it true they add customized
 * parameters, set values and save the resource. CheckMachineUserParamConfiguration drives a
 * user-parameter XML file through UpdateUserParameterValues, CheckUserParameter and the
 * CheckParameter overload, then writes the collected values on a freshly loaded resource.
 */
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
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Wpm.Implement.Manager;
using ActcutToolCodes = Jalvavel.Solrozo.Base.ActcutToolCodes;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
    {
        #region Members

        /// <summary>
        /// Supplies the context, converted with ToContext, for every machine lookup; the public
        /// methods that test it return null or false while it is null.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        /// <summary>
        /// Its Id selects the cut machine in every MachineManager lookup, so it must be set
        /// whenever the context is.
        /// </summary>
        private SolrozoCamCuttingMachine solrozoCamCuttingMachine;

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

        #region Constructor

        /// <summary>
        /// Leaves both fields null, so the properties must be assigned before calling any method
        /// that reads them.
        /// </summary>
        public SolrozoCamRscEditor() { }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="solrozoCamContext">ISolrozoCamContext instance</param>
        /// <param name="solrozoCamCuttingMachine">SolrozoCamCuttingMachine instance</param>
        public SolrozoCamRscEditor(
            ISolrozoCamContext solrozoCamContext,
            SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this()
        {
            this.solrozoCamContext = solrozoCamContext;
            this.solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        #endregion

        #region Methodes
        /// <summary>
        ///     Get the parameter value of the cut machine
        /// </summary>
        /// <param name="parameterKey">Parameter key</param>
        /// <returns>Parameter value object</returns>
        public object GetParameter(string parameterKey)
        {
            // This method has no null guard, so a null context or machine throws here. The value
            // stored on the machine resource wins, and the techno is read only when that lookup
            // returns null, so an empty string on the machine is returned as is.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);

            //Get the parameter on the machine
            object paramVal = cutMachine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);

            //if the parameter is null on the machine, get it on the techno
            if (paramVal == null)
            {
                dynamic techno = cutMachine.Techno;
                // The techno and the found parameter are both dynamic; the null-conditional calls
                // make a missing techno or parameter yield null instead of throwing, and Value()
                // unwraps the parameter object into its value.
                paramVal = techno?.GetSimpleParameterValue(parameterKey);
                paramVal = ((dynamic)paramVal)?.Value();
            }

            return paramVal;
        }

        /// <summary>
        /// Get the User parameter value of the cut machine
        /// </summary>
        /// <param name="parameterKey">Parameter key</param>
        /// <returns></returns>
        public object GetUserParameter(string parameterKey)
        {
            // Same lookup order and null behaviour as GetParameter; only the techno fallback
            // differs, using GetFirstSimpleParameter instead of GetSimpleParameterValue.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);

            //Get the parameter on the machine
            object paramVal = cutMachine.GetCutMachineResource(true).GetSimpleParameterValue(parameterKey);

            //if the parameter is null on the machine, get it on the techno
            if (paramVal == null)
            {
                dynamic techno = cutMachine.Techno;
                paramVal = techno?.GetFirstSimpleParameter(parameterKey);
                paramVal = ((dynamic)paramVal)?.Value();
            }
            return paramVal;
        }

        /// <summary>
        /// Get generic tool list joint to the machine
        /// </summary>
        /// <param name="toolTypes"></param>
        /// <returns></returns>
        public GenericToolList GetToolList(ToolType[] toolTypes)
        {
            // Returns null without a context; otherwise an empty list comes back when no tool type
            // maps to any tool code set.
            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);

                cutMachine.GetCutMachineResource(true);
                // The cast expects the concrete Techno class; a techno of another type throws
                // InvalidCastException.
                Techno techno = (Techno)cutMachine.Techno;

                var toolG = new GenericToolList();
                for (int i = 0; i < toolTypes.Length; i++)
                {
                    var toolType = toolTypes[i];

                    // One tool type can map to several tool code sets; each set is searched on its
                    // own and its matches appended, so the result follows the order of toolTypes
                    // and then of the code sets.
                    var toolClassList = SolrozoConstants.ToolCodes.GetByType(toolType);
                    if (toolClassList != null && toolClassList.Count > 0)
                    {
                        foreach (var toolClass in toolClassList)
                        {
                            var toolGG = GetGenericTool(toolType, techno, toolClass);
                            toolG.AddRange(toolGG);
                        }
                    }
                }

                return toolG;
            }
            return null;
        }

        /// <summary>
        /// Get a generic list of techno parameters
        /// </summary>
        /// <returns></returns>
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            // Returns null without a context.
            if (solrozoCamContext != null)
            {
                GenericTechnoParamsList res = new GenericTechnoParamsList();

                var context = this.solrozoCamContext.Context.ToContext();
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), SolrozoCamCuttingMachine.Id);

                // A machine without quality sets yields null, while a machine with no angle entity
                // yields an empty list.
                if (cutMachine.QualitySetEntityList == null) return null;

                // The default material entity, found under the machine's Id, is passed along with
                // each specific material to every parameter lookup below.
                IEntity matDefaultEntity = context.EntityManager.GetEntity(this.SolrozoCamCuttingMachine.Id, "DEFAULTMATERIALENTITY");

                // May be null when no tool class has default value Pierce1;
                // GetParameterValueAsDouble then uses the lookup without tool class and angle for
                // COMMONCUT.
                var toolClassPierce1 = cutMachine.ToolClassEntityList.FirstOrDefault(tc => tc.DefaultValue == "Pierce1");

                if (cutMachine.AngleEntityList.Any())
                {
                    // Only the first angle entity is used, for every COMMONCUT lookup.
                    IEntity angleEntity = cutMachine.AngleEntityList.First();
                    ICutMachineResource cutMachineResource = cutMachine.GetCutMachineResource(true);

                    foreach (var qualitySet in cutMachine.QualitySetEntityList)
                    {
                        var qualityValue = qualitySet.DefaultValue;
                        // Materials belong to a quality set through their ID_QUALITYSET field. For
                        // example, the quality set with Id 7 collects every material whose
                        // ID_QUALITYSET is 7, giving one entry per material, while a quality set
                        // with none adds no entries.
                        var resultingMatEntities = cutMachine.MaterialSetEntityList
                            .Where(ms => ms.GetFieldValueAsInt("ID_QUALITYSET") == qualitySet.Id);

                        foreach (var materialEntity in resultingMatEntities)
                        {
                            var techValues = new GenericTechnoParams
                            {
                                MaterialCode = qualityValue,
                                Thickness = materialEntity.GetFieldValueAsDouble("THICKNESS")
                            };
                            // Description carries the material entity's Id as text. TechnoType is
                            // then read from the list created just above, so the gap branch
                            // follows that list's initial TechnoType, and only one of SkeletonGap
                            // and DefaultGap is filled per entry.
                            techValues.Description = materialEntity.Id.ToString();

                            //Get Spacing parameters
                            if (res.TechnoType == SolrozoConstants.TechnoType.TubeLogic)
                                techValues.SkeletonGap = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "SkeletonGap1");
                            else
                                techValues.DefaultGap = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "DEFAULTGAP");
                            // Each lookup returns 0 when the value is missing or not numeric, so
                            // an unset gap reads the same as a gap of 0.
                            techValues.EdgeGapLeft = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "EDGEGAPLEFT");
                            techValues.EdgeGapTop = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "EDGEGAPTOP");
                            techValues.EdgeGapBottom = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "EDGEGAPBOTTOM");
                            techValues.EdgeGapRight = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "EDGEGAPRIGHT");

                            // Common cut is the only value looked up with the Pierce1 tool class
                            // and the first angle, as it depends on tool and angle as well as
                            // material.
                            techValues.CommonCut = GetParameterValueAsDouble(cutMachineResource, matDefaultEntity, materialEntity, "COMMONCUT", toolClassPierce1, angleEntity);

                            res.Add(techValues);
                        }
                    }
                }

                return res;
            }
            return null;
        }

        /// <summary>
        /// Return trap door if there is one
        /// </summary>
        /// <returns></returns>
        public TrapDoor GetTrapDoor()
        {
            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                var cutMachineResource = cutMachine.GetCutMachineResource(true);

                if (cutMachineResource == null) return null;

                // Any null in the Evacuation, EvacuationTrap or TrapList chain gives a null count;
                // the lifted comparison null > 0 is false, so that case returns null just like an
                // empty list.
                var count = cutMachineResource.Evacuation?.EvacuationTrap?.TrapList?.Count;
                if (!(count > 0)) return null;

                // Trap 11 becomes the returned door and trap 10 supplies only its MinLength; the
                // two flags let the loop stop once both have been seen.
                TrapDoor trap = null;
                bool leftFetch = false,
                    rightFetch = false;
                double minLen = 0;

                foreach (ITrap item in cutMachineResource.Evacuation.EvacuationTrap.TrapList)
                {
                    // Either order works. If trap 10 comes first, minLen is held and applied when
                    // trap 11 is built; if it comes later, it is written into the existing trap.
                    // For example, trap 10 of length 500 gives MinLength 500 in both orders, and
                    // without trap 10 MinLength stays 0.
                    if (item.Number == 10)
                    {
                        minLen = ToTrapDoor(item).Length;
                        if (trap != null)
                            trap.MinLength = minLen;
                        leftFetch = true;
                    }
                    if (item.Number == 11)
                    {
                        // A second trap 11 met before trap 10 replaces the first one, since the
                        // loop only stops once both flags are set.
                        trap = ToTrapDoor(item);
                        trap.MinLength = minLen;
                        rightFetch = true;
                    }
                    if (leftFetch && rightFetch)
                        break;
                }

                // Without trap 11 the result is null.
                return trap;
            }
            return null;
        }

        /// <summary>
        /// Check and fix the machine configuration if needed
        /// </summary>
        /// <param name="fixError">True to fix parameters, fale to just check.</param>
        /// <returns></returns>
        public bool CheckMachineConfiguration(bool fixError)
        {
            // Returns true when any checked parameter differs or had to be added. In fix mode the
            // resource is saved after each stage that changed something.
            ICutMachine cutMachine = null;
            ICutMachineResource cutMachineResource = null;
            bool parametersToSet = false;

            try
            {
                var machineManager = MachineManager.Create();
                cutMachine = machineManager.GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);

                cutMachineResource = cutMachine.GetCutMachineResource(true);
                // Evacuation_TrapType must equal 1L and USE_TRAPDOOR must be true, and |= keeps a
                // true from the first check. The generic check unboxes the stored value to T, so a
                // value stored with another boxed type throws and ends in the catch, making the
                // result true.
                parametersToSet |= CheckParameter(fixError, cutMachineResource, "Evacuation_TrapType", 1L);
                parametersToSet |= CheckParameter(fixError, cutMachineResource, "USE_TRAPDOOR", true);

                // The resource is saved only in fix mode and only when a value differed, because
                // CheckParameter<T> sets values only in that case.
                if (fixError)
                {
                    if (parametersToSet)
                        cutMachineResource.Save();
                }

                string toolClassName = "Pierce1";
                string additionalIdentString = "HMill";
                // Checks that the machine has a non-empty Pierce1 parameter. When it is empty or
                // absent, its value comes from the techno parameter HMill.
                MachineParameterStatus paramStatus = CheckTechnoParameter(fixError, cutMachine, cutMachineResource, toolClassName, additionalIdentString, "");

                // In check-only mode CheckTechnoParameter returns only Exist or NotFound, and
                // NotFound does not raise the flag here; Modify and ToDelete arise only in fix
                // mode. ToDelete needs no save here because that path already saved a freshly
                // loaded resource.
                if (paramStatus == MachineParameterStatus.Modify)
                {
                    parametersToSet = true;
                    if (fixError)
                        cutMachineResource.Save();
                }
                else if (paramStatus == MachineParameterStatus.ToDelete)
                    parametersToSet = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. The method then reports that parameters
                // must be set, since the check did not complete.
                Log.WriteLog(ex, "CheckAndFixMachineConfiguration", "");
                parametersToSet = true;
            }

            return parametersToSet;
        }

        /// <summary>
        /// Check and fix the machine user parameters configuration if needed
        /// </summary>
        /// <param name="fixError">True to fix parameters, fale to just check.</param>
        /// <returns></returns>
        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {
            ICutMachine cutMachine = null;
            ICutMachineResource cutMachineResource = null;
            XmlDocument xdoc = null;
            XmlNode xnodeRoot = null;
            bool parametersToSet = false;

            // In fix mode a check-only pass runs first; when it reports nothing to set, the method
            // returns false without changing the file or the machine.
            if (fixError)
            {
                if (!CheckMachineUserParamConfiguration(false, filePath))
                    return false;
            }

            try
            {
                // A missing file returns false in both modes.
                if (!File.Exists(filePath)) return false;

                var machineManager = MachineManager.Create();

                cutMachine = machineManager.GetCutMachine(solrozoCamContext.Context.ToContext(), SolrozoCamCuttingMachine.Id);
                cutMachineResource = cutMachine.GetCutMachineResource(true);
                xdoc = new XmlDocument();
                // With XmlResolver cleared, the loader does not fetch external entities or a DTD
                // referenced by the file.
                xdoc.XmlResolver = null;
                xdoc.Load(filePath);
                // The root element is taken, so an XML declaration or a comment before it is
                // skipped.
                xnodeRoot = xdoc.DocumentElement;

                if (fixError)
                {
                    // The file is brought up to date first. Each Parameter node takes the
                    // machine's current non-empty value, and the file is written only if a node
                    // changed.
                    if (UpdateUserParameterValues(cutMachineResource, xnodeRoot))
                        xdoc.Save(filePath);

                    // CheckUserParameter returns true whenever it completes, so fix mode always
                    // saves and reloads the machine here. The loop below then works on a resource
                    // that reflects the removed customizations.
                    if (CheckUserParameter(cutMachineResource, xnodeRoot))
                    {
                        cutMachineResource.Save();
                        cutMachine = machineManager.GetCutMachine(solrozoCamContext.Context.ToContext(), SolrozoCamCuttingMachine.Id);
                        cutMachineResource = cutMachine.GetCutMachineResource(true);
                    }
                }

                // saveNeeded tracks values set directly on cutMachineResource (Modify).
                // userParameters collects values to apply after a reload, including those for
                // newly added parameters (ToDelete).
                bool saveNeeded = false;
                var userParameters = new Dictionary<string, object>();

                // A UserParam with a non-empty identString is checked as a Bool tool-class
                // parameter named after it, with the description "Tool class <name> enabled".
                foreach (XmlNode _xParameter in xnodeRoot.SelectNodes("UserParam"))
                {
                    if (_xParameter.Attributes["identString"] != null)
                    {
                        if (!string.IsNullOrEmpty(_xParameter.Attributes["identString"].Value))
                        {
                            string tcName = _xParameter.Attributes["identString"].Value;
                            string tcDescription = "Tool class " + tcName + " enabled";
                            // In check-only mode this returns NotFound or Exist, and neither
                            // raises the flag, so tool classes change the result only in fix mode,
                            // where the value false is queued for them.
                            var toolClassStatus = CheckParameter(fixError, cutMachine, cutMachineResource, tcName, tcDescription, MachineParameterType.Bool);

                            if (toolClassStatus == MachineParameterStatus.Modify)
                            {
                                parametersToSet = true;
                                if (fixError)
                                {
                                    saveNeeded = true;
                                    // Dictionary.Add throws when a key is already queued, for
                                    // example the same name appearing twice in the file; the catch
                                    // below logs it and the method returns the flag reached so
                                    // far.
                                    userParameters.Add(tcName, false);
                                }
                            }
                            else if (toolClassStatus == MachineParameterStatus.ToDelete)
                            {
                                parametersToSet = true;
                                if (fixError)
                                    userParameters.Add(tcName, false);
                            }
                        }
                    }

                    // parameter loop
                    foreach (XmlNode _xUserParam in _xParameter.SelectNodes("Parameter"))
                    {
                        string parameterKey = _xUserParam.Name;
                        // A Parameter node without a Value or type attribute throws a
                        // NullReferenceException, which ends the whole pass in the catch below.
                        string parameterValue = _xUserParam.Attributes["Value"].Value;
                        // The type text is converted to MachineParameterType with ToEnumType, and
                        // that type decides which Add*CustomizeSimpleParameter call CheckParameter
                        // makes.
                        var type = _xUserParam.Attributes["type"].Value.ToEnumType<MachineParameterType>();

                        MachineParameterStatus parameterStatus = CheckParameter(fixError, cutMachine, cutMachineResource, parameterKey, parameterValue, type);

                        if (parameterStatus == MachineParameterStatus.Modify)
                        {
                            parametersToSet = true;
                            if (fixError)
                            {
                                saveNeeded = true;
                                userParameters.Add(parameterKey, _xUserParam.Attributes["Value"].Value);
                            }
                        }
                        else if (parameterStatus == MachineParameterStatus.ToDelete || parameterStatus == MachineParameterStatus.NotFound)
                        {
                            // Unlike the tool-class case, NotFound counts here too, so in
                            // check-only mode any parameter whose machine value is null makes the
                            // result true.
                            parametersToSet = true;
                            if (fixError)
                                userParameters.Add(parameterKey, _xUserParam.Attributes["Value"].Value);
                        }
                    }
                }

                // Saves the values set directly on the resource through Modify before the machine
                // is reloaded below.
                if (saveNeeded)
                    cutMachineResource.Save();

                if (userParameters.Count > 0)
                {
                    // A fresh manager and resource are loaded, so the queued values are set on a
                    // resource read after the customizations and saves above; all of them are then
                    // saved in one call.
                    machineManager = MachineManager.Create();
                    cutMachine = machineManager.GetCutMachine(solrozoCamContext.Context.ToContext(), SolrozoCamCuttingMachine.Id);
                    if (cutMachine != null)
                    {
                        var cutMachineRes = cutMachine.GetCutMachineResource(true);
                        if (cutMachineRes != null)
                        {
                            foreach (var item in userParameters)
                            {
                                cutMachineRes.SetSimpleParameterValue(item.Key, item.Value);
                            }
                            cutMachineRes.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. Unlike CheckMachineConfiguration, the result is
                // not forced to true, so it keeps whatever flag was reached before the failure.
                Log.WriteLog(ex, "CheckAndFixMachineUserParamConfiguration", string.Empty);
            }

            return parametersToSet;
        }

        /// <summary>
        /// Check if tool is slave of the master synthesis
        /// </summary>
        /// <param name="parentIdentString">Master synthesis ident string</param>
        /// <param name="toolTypes">Tool types</param>
        /// <returns>True if tool is slave, false otherwise</returns>
        public bool IsSlaveToolPresent(string parentIdentString, ToolType[] toolTypes)
        {
            // Returns true at the first tool class holding a matching tool that has a slave;
            // returns false without a context or when nothing matches.
            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                cutMachine.GetCutMachineResource(true);
                // Same cast rule as in GetToolList: a techno of another type throws
                // InvalidCastException.
                Techno techno = (Techno)cutMachine.Techno;

                for (int i = 0; i < toolTypes.Length; i++)
                {
                    var toolType = toolTypes[i];
                    var toolClassList = SolrozoConstants.ToolCodes.GetByType(toolType);
                    if (toolClassList != null && toolClassList.Count > 0)
                    {
                        foreach (var toolClass in toolClassList)
                        {
                            var isSlave = IsSlaveTool(parentIdentString, toolType, techno, toolClass);
                            if (isSlave)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Get techno style list
        /// </summary>
        /// <returns></returns>
        public TechnoStyleList GetTechnoStyleList()
        {
            if (solrozoCamContext != null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                // Returns null without a context; the cast follows the same rule as in
                // GetToolList.
                Techno techno = (Techno)cutMachine.Techno;

                return GetTechnoStyleList(techno);
            }
            return null;
        }

        #endregion

        #region Private/Protected methods
        /// <summary>
        /// Copy the machine values of the user parameters into the configuration nodes
        /// </summary>
        /// <param name="cutMachineResource">ICutMachineResource instance</param>
        /// <param name="xmlNode">Configuration root node</param>
        /// <returns>True if a node value has been changed</returns>
        private bool UpdateUserParameterValues(ICutMachineResource cutMachineResource, XmlNode xmlNode)
        {
            // Returns true if any Value attribute was rewritten. For example, a machine value 2.5
            // against a file value 1 sets the node to 2.5, while a null or empty machine value
            // leaves the node unchanged.
            bool modified = false;
            foreach (XmlNode _xParameter in xmlNode.SelectNodes("UserParam"))
            {
                foreach (XmlNode _xUserParam in _xParameter.SelectNodes("Parameter"))
                {
                    string parameterKey = _xUserParam.Name;
                    _xUserParam.Attributes["type"].Value.ToEnumType<MachineParameterType>();
                    object currentValue = cutMachineResource.GetSimpleParameterValue(parameterKey);

                    if (currentValue != null && !string.IsNullOrEmpty(currentValue.ToString()))
                    {
                        // string.Equals compares ordinally, so values equal as numbers but written
                        // differently, such as 1 and 1.0, still count as a change.
                        if (!currentValue.ToString().Equals(_xUserParam.Attributes["Value"].Value))
                        {
                            _xUserParam.Attributes["Value"].Value = currentValue.ToString();
                            modified = true;
                        }
                    }
                }
            }
            return modified;
        }

        /// <summary>
        /// Remove the customized user parameters declared in the configuration
        /// </summary>
        /// <param name="cutMachineResource"></param>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        private bool CheckUserParameter(ICutMachineResource cutMachineResource, XmlNode xmlNode)
        {
            // Runs only when the resource model has the FORMLOADERPARAMETERS functionality;
            // otherwise nothing is removed, yet true is still returned.
            var cutMachineResourceModel = cutMachineResource.MachineResourceModel;
            IFunctionnality formLoaderParameters = cutMachineResourceModel.FunctionnalityList.TryGetValue("FORMLOADERPARAMETERS");
            if (formLoaderParameters != null)
            {
                // These are the UserParam nodes. The inner search finds their Parameter
                // children.
                XmlNodeList nodes = xmlNode.SelectNodes("UserParam");
                foreach (XmlNode _xParameter in nodes)
                {
                    foreach (XmlNode _xUserParam in _xParameter.SelectNodes("Parameter"))
                    {
                        // Keys in the file use '>' where the resource uses '.', so they are
                        // converted back before removal. The customization is saved after each
                        // removal, not once at the end.
                        cutMachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(_xUserParam.Name.Replace(">", "."));
                        cutMachineResourceModel.SaveCustomization();
                    }

                    // A non-empty identString on the UserParam also names a customized parameter,
                    // which is removed the same way.
                    if (_xParameter.Attributes["identString"] != null)
                    {
                        if (!string.IsNullOrEmpty(_xParameter.Attributes["identString"].Value))
                        {
                            string additionalIdentString = _xParameter.Attributes["identString"].Value;
                            additionalIdentString = additionalIdentString.Replace(">", ".");
                            cutMachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(additionalIdentString);
                            cutMachineResourceModel.SaveCustomization();
                        }
                    }
                }

                // Second pass over the form-loader parameters. Each one is removed when some
                // Parameter node's identString matches its key after '>' becomes '.', or appears
                // within its name. The break stops at the first matching node, so each resource
                // parameter is removed at most once.
                foreach (var resourceSimpleParameter in formLoaderParameters.ResourceSimpleParameterList)
                {
                    // The XPath UserParam/Parameter selects the Parameter children of every
                    // UserParam, and it is queried again for each resource parameter.
                    XmlNodeList nodes2 = xmlNode.SelectNodes("UserParam/Parameter");
                    foreach (XmlNode _xUserParam in nodes2)
                    {
                        if (_xUserParam.Attributes["identString"] != null)
                        {
                            if (!string.IsNullOrEmpty(_xUserParam.Attributes["identString"].Value))
                            {
                                var val = _xUserParam.Attributes["identString"].Value;
                                // For example, an identString of A>B matches a key A.B, and also
                                // any parameter whose name contains the raw text A>B.
                                if (!(resourceSimpleParameter.Key == val.Replace(">", "."))
                                    && !resourceSimpleParameter.Name.Contains(val))
                                    continue;
                                cutMachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(resourceSimpleParameter.Key);
                                cutMachineResourceModel.SaveCustomization();
                                break;
                            }
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Check and fix a machine parameter
        /// </summary>
        /// <param name="bSetIfNeeded">True to set the parameter, false otherwise</param>
        /// <param name="cutMachineResource">ICutMachineResource instance</param>
        /// <param name="paramKey">Parameter key name</param>
        /// <param name="paramValue">Parameter value</param>
        /// <returns>True if the machine value differs from the expected one</returns>
        private bool CheckParameter<T>(bool bSetIfNeeded, ICutMachineResource cutMachineResource, string paramKey, T paramValue)
        {
            // A null stored value compares as default(T), such as false for bool or 0 for long, so
            // an unset USE_TRAPDOOR checked against true counts as a difference. A non-null value
            // is unboxed to T, which needs the exact boxed type, so a stored int checked as long
            // throws InvalidCastException.
            object storedVal = cutMachineResource.GetSimpleParameterValue(paramKey);
            T curVal = storedVal == null ? default(T) : (T)storedVal;
            bool bRes = !EqualityComparer<T>.Default.Equals(paramValue, curVal);

            if (bSetIfNeeded)
            {
                // Only sets the value in memory; callers decide whether to save the resource.
                if (bRes)
                    cutMachineResource.SetSimpleParameterValue(paramKey, paramValue);
            }
            return bRes;
        }

        /// <summary>
        /// Check technology string parameter
        /// </summary>
        /// <param name="fixError">True to set the parameter false otherwise</param>
        /// <param name="cutMachine">ICutMachine instance</param>
        /// <param name="cutMachineResource">ICutMachineResource instance</param>
        /// <param name="paramKey">Parameter key name</param>
        /// <param name="technoParamKey">Parameter key on the techno</param>
        /// <param name="description">Parameter description</param>
        /// <returns></returns>
        private MachineParameterStatus CheckTechnoParameter(bool fixError, ICutMachine cutMachine, ICutMachineResource cutMachineResource, string paramKey, string technoParamKey, string description)
        {
            // Exist is returned both when the machine already holds a non-empty value and when the
            // techno has no value to copy, so Exist means there is nothing to do.
            object parameterValueObj = cutMachineResource.GetSimpleParameterValue(paramKey);

            if (parameterValueObj != null && !string.IsNullOrEmpty(parameterValueObj.ToString()))
                return MachineParameterStatus.Exist;

            dynamic techno = cutMachine.Techno;
            parameterValueObj = techno?.GetSimpleParameterValue(technoParamKey);
            // The dynamic null-conditional calls give null when the techno or its parameter is
            // missing; Value() unwraps the parameter object into its value.
            parameterValueObj = ((dynamic)parameterValueObj)?.Value();

            if (parameterValueObj == null)
                return MachineParameterStatus.Exist;

            // In check-only mode, a missing value with a techno value available yields NotFound.
            if (fixError)
            {
                // An undeclared parameter is added as a string customization and saved, then given
                // the techno value on a freshly loaded resource that setSimpleParameterRes saves
                // itself; ToDelete marks it as added by the configuration. Without the
                // SIMPLEPARAMETERS functionality nothing is added, and NotFound is returned.
                if (!cutMachineResource.SimpleParameterExist(paramKey))
                {
                    IFunctionnality userCutMachineParameters = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue("SIMPLEPARAMETERS");
                    if (userCutMachineParameters != null)
                    {
                        string val = null;
                        cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(paramKey, description, userCutMachineParameters, ref val);
                        cutMachineResource.MachineResourceModel.SaveCustomization();
                        setSimpleParameterRes(null, paramKey, parameterValueObj);
                        return MachineParameterStatus.ToDelete;
                    }
                }
                else
                {
                    // A declared but empty parameter gets the techno value on the caller's
                    // resource; Modify tells the caller to save it.
                    setSimpleParameterRes(cutMachineResource, paramKey, parameterValueObj);
                    return MachineParameterStatus.Modify;
                }
            }
            return MachineParameterStatus.NotFound;
        }

        /// <summary>
        /// Set a simple parameter value, on a freshly loaded resource when none is given
        /// </summary>
        /// <param name="cutMachineResource">ICutMachineResource instance or null</param>
        /// <param name="paramKey">Parameter key name</param>
        /// <param name="paramValue">Parameter value</param>
        private void setSimpleParameterRes(ICutMachineResource cutMachineResource, string paramKey, object paramValue)
        {
            // With no resource given, the machine is reloaded so the value lands on a resource
            // read after the preceding SaveCustomization, and that resource is saved here. With a
            // resource given, the value is only set in memory.
            if (cutMachineResource == null)
            {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                if (cutMachine != null)
                {
                    var newCutMachineResource = cutMachine.GetCutMachineResource(true);
                    if (newCutMachineResource != null)
                    {
                        newCutMachineResource.SetSimpleParameterValue(paramKey, paramValue);
                        newCutMachineResource.Save();
                    }
                }
            }
            else
            {
                cutMachineResource.SetSimpleParameterValue(paramKey, paramValue);
            }
        }

        /// <summary>
        /// Check and fix machine parameter
        /// </summary>
        /// <param name="fixError">True to add or set the parameter, false to just check</param>
        /// <param name="cutMachine">ICutMachine instance</param>
        /// <param name="cutMachineResource">ICutMachineResource instance</param>
        /// <param name="paramKey">Parameter key name</param>
        /// <param name="paramValue">Parameter description</param>
        /// <param name="type">Parameter type</param>
        /// <param name="value">Value to set</param>
        /// <returns></returns>
        private MachineParameterStatus CheckParameter(bool fixError, ICutMachine cutMachine, ICutMachineResource cutMachineResource, string paramKey, string paramValue, MachineParameterType type, object value = null)
        {
            // Keys are stored with '>' in place of '.', so a key A.B is looked up and added as
            // A>B.
            var paramName = paramKey.Replace(".", ">");
            // Only a null machine value counts as missing; an empty string counts as present and
            // returns Exist.
            if (cutMachineResource.GetSimpleParameterValue(paramName) == null)
            {
                if (fixError)
                {
                    // SimpleParameterExist separates a declared parameter whose value is null,
                    // which is set and reported as Modify, from one not declared at all, which is
                    // added as a customization and reported as ToDelete.
                    if (!cutMachineResource.SimpleParameterExist(paramName))
                    {
                        IFunctionnality userCutMachineParameters = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue("SIMPLEPARAMETERS");
                        if (userCutMachineParameters != null)
                        {
                            string val = null;
                            // The type picks the typed add call, and any type other than String,
                            // Double, Long and Bool falls back to a string parameter.
                            switch (type)
                            {
                                case MachineParameterType.String:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(paramName, paramValue, userCutMachineParameters, ref val);
                                    break;
                                case MachineParameterType.Double:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(paramName, paramValue, userCutMachineParameters, "", "", ref val);
                                    break;
                                case MachineParameterType.Long:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(paramName, paramValue, userCutMachineParameters, ref val);
                                    break;
                                case MachineParameterType.Bool:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(paramName, paramValue, userCutMachineParameters, ref val);
                                    break;
                                default:
                                    cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(paramName, paramValue, userCutMachineParameters, ref val);
                                    break;
                            }
                            cutMachineResource.MachineResourceModel.SaveCustomization();

                            // A value is written only when the caller passes one; the calls in
                            // this class pass none, so no value is set here for new parameters.
                            if (value != null)
                                setSimpleParameterRes(null, paramName, value);

                            //The parameter has been added by the configuration
                            return MachineParameterStatus.ToDelete;
                        }
                    }
                    else
                    {
                        // Sets the value argument, null when omitted, on the caller's resource
                        // without saving it.
                        setSimpleParameterRes(cutMachineResource, paramName, value);
                        return MachineParameterStatus.Modify;
                    }
                }

                // Reached in check-only mode, or in fix mode when the SIMPLEPARAMETERS
                // functionality is missing for an undeclared parameter.
                return MachineParameterStatus.NotFound;
            }

            //if the param exists, return MachineParameterStatus.Exist not to save it in Config and not to set it again
            return MachineParameterStatus.Exist;
        }

        /// <summary>
        /// Get parameter value
        /// </summary>
        /// <param name="cutMachineResource">ICutMachineResource instance</param>
        /// <param name="defaultMaterialEntity">Default material IEntity instance</param>
        /// <param name="materialEntity">Material IEntity instance</param>
        /// <param name="parameterKey">Parameter key</param>
        /// <param name="toolClassEntity">Tool class IEntity instance</param>
        /// <param name="angleEntity">Angle IEntity instance</param>
        /// <returns></returns>
        private static double GetParameterValueAsDouble(
            ICutMachineResource cutMachineResource,
            IEntity defaultMaterialEntity,
            IEntity materialEntity,
            string parameterKey,
            IEntity toolClassEntity = null,
            IEntity angleEntity = null)
        {
            // The tool class decides the overload: with a tool class the angle entity is passed as
            // well, and without one only the material pair is used.
            object v = null;
            if (toolClassEntity == null)
                v = cutMachineResource.GetParameterValue(parameterKey, materialEntity, defaultMaterialEntity);
            else
                v = cutMachineResource.GetParameterValue(parameterKey, materialEntity, defaultMaterialEntity, toolClassEntity, angleEntity);

            // TryParse leaves res at 0 for a null value or text that does not parse, so missing
            // and non-numeric values both read as 0. Parsing follows the current culture, so a
            // decimal separator can parse differently from one locale to another.
            double.TryParse(v != null ? v.ToString() : null, out double res);

            return res;
        }

        /// <summary>
        /// Convert to TrapDoor
        /// </summary>
        /// <param name="trap"></param>
        /// <returns></returns>
        protected TrapDoor ToTrapDoor(ITrap trap)
        {
            // Key is the trap number as text, so number 11 gives key "11"; number and position are
            // cast to int.
            return new TrapDoor()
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
        /// Return Tool generic object list by given tool type and techno
        /// </summary>
        /// <param name="toolType"></param>
        /// <param name="techno"></param>
        /// <param name="toolCodes"></param>
        /// <returns></returns>
        private GenericToolList GetGenericTool(
            ToolType toolType,
            Techno techno,
            ActcutToolCodes toolCodes)
        {
            // Looks the tool class up by code and main code; a missing class or tool list yields
            // an empty list.
            var toolGenericList = new GenericToolList();

            ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(toolCodes.Code, toolCodes.MainCode);
            if (toolClass != null)
            {
                if (toolClass.ToolList != null)
                {
                    foreach (dynamic tool in toolClass.ToolList)
                    {
                        // Only tools whose Type equals the class tool code of the code set are
                        // converted.
                        if (tool.Type == toolCodes.ClassToolCode)
                        {
                            var toolG = new GenericTool(ToolCompareType.None);
                            toolG.Key = tool.Key;
                            toolG.Name = tool.Name;
                            toolG.Description = tool.Description;

                            // Marking and bevel tools take Height as both height and diameter;
                            // mill tools, and custom tools with class tool code 56, take WidthTool
                            // as their width.
                            if (toolType == ToolType.Marking || toolType == ToolType.Bevel)
                            {
                                toolG.Height = tool.Height;
                                toolG.Diameter = toolG.Height;
                            }
                            if (toolType == ToolType.Mill || (toolType == ToolType.Custom && toolCodes.ClassToolCode == 56))
                            {
                                toolG.Width = tool.WidthTool;
                            }

                            // When the techno has an AngleEntity parameter, the tool's fixation
                            // angles are sorted and joined with '|', so angles 90 and 0 give
                            // "0|90", which is also used when the list is null. Without that
                            // parameter, every type except Custom takes DiaTool as diameter, which
                            // replaces the Height-based diameter of marking and bevel tools.
                            if (techno.GetParameterValue("AngleEntity") != null)
                            {
                                var fixationAngles = tool.FixationAngleList;
                                if (fixationAngles != null)
                                {
                                    var angles = new List<double>();
                                    foreach (ARsc40.FixationAngle angle in fixationAngles)
                                        angles.Add(angle.Angle);

                                    angles.Sort();
                                    toolG.ListeAngles = string.Join("|", angles.Select(elem => elem.ToString()).ToList());
                                }
                                else
                                {
                                    toolG.ListeAngles = "0|90";
                                }
                            }
                            else
                            {
                                if (toolType != ToolType.Custom)
                                    toolG.Diameter = tool.DiaTool;
                            }
                            toolG.Type = toolType;

                            if (toolCodes.MainCode.ToString() != string.Empty)
                                toolG.MainCode = toolCodes.MainCode;

                            // A name starting with '*' marks the tool as disabled.
                            toolG.Disabled = toolG.Name.StartsWith("*");

                            //Unique number for each sub-type of the tool
                            if (new[] { ToolType.Mill, ToolType.TubeMill, ToolType.Custom }.Contains(toolType))
                            {
                                //The code is the ClassToolCode
                                toolG.Code = toolCodes.ClassToolCode.ToString();
                            }
                            else
                            {
                                // Other types take their code from PPC parameter 1. A non-numeric
                                // value is logged and treated as 0, and 0 or less falls back to
                                // DefaultToolCode; for example "12" gives code 12, while "0" or
                                // "abc" gives the default. A null parameter leaves Code unset.
                                var parameter = tool.get_PPCParameter(1);
                                if (parameter != null)
                                {
                                    if (!int.TryParse(parameter.GetValue().ToString(), out int res))
                                    {
                                        Log.WriteLog(LogEventType.Critical, "El valor del parametro: " + toolG.Description + " no es un numero, se usará el valor por defecto: ", "", "");
                                        res = 0;
                                    }
                                    if (res <= 0)
                                        res = toolCodes.DefaultToolCode;

                                    toolG.Code = res.ToString();
                                }

                                // PPC parameter 10, when titled BloFerTyp, sets DrillType unless
                                // its value is blank or "undef"; the count check keeps index 10
                                // within the tool's parameters.
                                if (tool.NbPPCParameters >= 10)
                                {
                                    parameter = tool.get_PPCParameter(10);
                                    if (parameter != null)
                                    {
                                        if (parameter.Title == "BloFerTyp")
                                        {
                                            string sValue = Convert.ToString(parameter.GetValue());
                                            if (!string.IsNullOrWhiteSpace(sValue))
                                            {
                                                if (sValue != "undef")
                                                {
                                                    toolG.DrillType = sValue;
                                                }
                                            }
                                        }
                                    }
                                }
                                // A non-marking tool whose AdditionalIdentString is PIERCE1, in
                                // any letter case, gets TwoAxisCompensation when IsHMillPrefix
                                // holds for the generic tool; |= keeps any other property flags.
                                if (toolType != ToolType.Marking)
                                {
                                    if (tool.AdditionalIdentString.ToUpperInvariant() == "PIERCE1")
                                    {
                                        if (toolG.IsHMillPrefix())
                                        {
                                            toolG.Properties |= ToolProperty.TwoAxisCompensation;
                                        }
                                    }
                                }
                            }

                            // Contains relies on GenericTool equality, so duplicates are dropped
                            // only within this list; GetToolList appends the lists of several code
                            // sets without this check.
                            if (!toolGenericList.Contains(toolG))
                                toolGenericList.Add(toolG);
                        }
                    }
                }
            }

            return toolGenericList;
        }

        /// <summary>
        /// Check weither the given tool of the master synthesis has a slave tool
        /// </summary>
        /// <param name="parentIdentString">Maste ident string</param>
        /// <param name="toolType"></param>
        /// <param name="techno"></param>
        /// <param name="toolCodes"></param>
        /// <returns></returns>
        private bool IsSlaveTool(
            string parentIdentString,
            ToolType toolType,
            Techno techno,
            ActcutToolCodes toolCodes)
        {
            // The first tool of the right type whose AdditionalIdentString equals the parent
            // decides the answer, and later tools with the same ident string are not examined.
            // When both values are strings, the comparison is case-sensitive.
            var toolClass = techno.ToolClassList.GetByCodeMainCode(toolCodes.Code, toolCodes.MainCode);
            if (toolClass != null)
            {
                if (toolClass.ToolList != null)
                {
                    foreach (dynamic tool in toolClass.ToolList)
                    {
                        if (tool.Type == toolCodes.ClassToolCode)
                        {
                            if (tool.AdditionalIdentString == parentIdentString)
                            {
                                if (tool.SlaveTool != null)
                                {
                                    return true;
                                }
                                return false;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Return a generic object of TechnoStyle list
        /// </summary>
        /// <param name="techno"></param>
        /// <returns></returns>
        private TechnoStyleList GetTechnoStyleList(Techno techno)
        {
            TechnoStyleList result = new TechnoStyleList();
            // Copies the name, key and font of each style in list order, with TailY and TailX
            // becoming SizeY and SizeX.
            foreach (Style styleItem in techno.StyleList)
            {
                TechnoStyle style = new TechnoStyle();
                style.Name = styleItem.Name;
                style.Key = styleItem.Key;
                style.FontName = styleItem.FontName;
                style.SizeY = styleItem.TailY;
                style.SizeX = styleItem.TailX;
                result.Add(style);
            }
            return result;
        }
        #endregion
    }
}

/*
 * Reads and adjusts the cutting-machine resource of one machine, chosen by
 * SolrozoCamCuttingMachine.Id within SolrozoCamContext. It turns the machine's techno data into
 * the wrapper's model objects: tool lists, techno parameter sets, a trap door, text styles and
 * single parameter values. Every public method loads the machine again through
 * MachineManager.Create().GetCutMachine, so only the two properties carry state and both must be
 * set for any result. Values missing from the simple parameters are looked up on the techno object
 * through reflection. The two configuration checks compare the resource with expected values or
 * with an XML file and return true when something differs. When asked to fix, they also write the
 * corrections and save the resource.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Actcut.ResourceManager;
    using Actcut.ResourceModel;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using Wpm.Implement.Manager;
    using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.Model;
    using System.Xml;

    
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor {
        #region Propriétés
        
        /// <summary>
        /// Passed through SolrozoCamHelper.ToContext on every call; the methods that test it return
        /// null or false when it is null, and the rest throw or log the failure.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        /// <summary>
        /// Only its Id is used, to select the machine each time a method runs.
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

        #endregion

        #region Constructeurs
        
        /// <summary>
        /// Leaves both properties null, so they must be assigned before any method is called.
        /// </summary>
        public SolrozoCamRscEditor() { }
        
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this() {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }        

        #endregion
        
        #region Méthodes statiques
        
        /// <summary>
        /// Reads a technology parameter and converts it to double. Without a second extra entity
        /// the short GetParameterValue overload is used and parentEntity3 is ignored. A null value,
        /// or text that double.TryParse cannot read under the current culture, gives 0, so a
        /// missing parameter looks the same as a real zero.
        /// </summary>
        private static double GetParameterDoubleValueFromTechno(ICutMachineResource cutMachineResource, IEntity entity, IEntity parentEntity, string key, IEntity parentEntity2 = null, IEntity parentEntity3 = null) {
            object returnValue = null;
            
            if (parentEntity2 == null) {
                returnValue = cutMachineResource.GetParameterValue(key, parentEntity, entity);
            } else {
                returnValue = cutMachineResource.GetParameterValue(key, parentEntity, entity, parentEntity2, parentEntity3);
            }
            
            double.TryParse(returnValue != null ? returnValue.ToString() : null, out double doubleValue);
            return doubleValue;
        }        
        
        /// <summary>
        /// Reads a property by name through reflection, so members of the tool objects can be
        /// fetched without a compile-time type; an absent property makes InvokeMember throw.
        /// </summary>
        private static object GetDynamicMemberValue(object source, string memberName) {
            return source.GetType().InvokeMember(memberName, System.Reflection.BindingFlags.GetProperty, null, source, null);
        }
        
        #endregion
        
        #region Méthodes
        
        /// <summary>
        /// Returns the simple parameter when the resource has one. Otherwise it makes two
        /// reflective calls on the techno object, named by string resources: first for a parameter
        /// object, then for its value. A null techno or a null intermediate result gives null.
        /// </summary>
        public object GetParameter(string parameterKey) {
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
            object value = cutMachine.GetCutMachineResource().GetSimpleParameterValue(parameterKey);

            if (value == null) {
                object techno = cutMachine.Techno;
                object technoValue = techno?.GetType().InvokeMember(StringResources.GetString(36798), System.Reflection.BindingFlags.InvokeMethod, null, techno, new object[] {parameterKey});
                value = technoValue?.GetType().InvokeMember(StringResources.GetString(35905), System.Reflection.BindingFlags.InvokeMethod, null, technoValue, new object[] { });
            }
            
            return value;
        }
        
        /// <summary>
        /// Same lookup as GetParameter, except that the techno fallback calls the user-parameter
        /// methods named in the code.
        /// </summary>
        public object GetUserParameter(string parameterKey) {
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
            object value = cutMachine.GetCutMachineResource().GetSimpleParameterValue(parameterKey);

            if (value == null) {
                object techno = cutMachine.Techno;
                object technoValue = techno?.GetType().InvokeMember("GetUserSimpleParameterValue", System.Reflection.BindingFlags.InvokeMethod, null, techno, new object[] {parameterKey});
                value = technoValue?.GetType().InvokeMember("GetUserEveryMachineFunctionnalitiesValue", System.Reflection.BindingFlags.InvokeMethod, null, technoValue, new object[] { });
            }
            
            return value;
        }        
        
        /// <summary>
        /// Returns null without a context. For each requested tool type, every code pair registered
        /// for it in SolrozoConstants.ToolCodes is matched against the techno tool classes, and the
        /// tools found are appended in request order; types with no codes add nothing.
        /// </summary>
        public GenericToolList GetToolList(ToolType[] toolTypes) {
            if (SolrozoCamContext != null) {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                cutMachine.GetCutMachineResource();
                // The techno must be an ARsc40.Techno, otherwise the cast throws.
                ARsc40.Techno techno = (ARsc40.Techno) cutMachine.Techno;
                GenericToolList toolList = new GenericToolList();

                for (int i = 0; i < toolTypes.Length; i++) {
                    ToolType toolType = toolTypes[i];
                    List<ActcutToolCodes> actcutCodes = SolrozoConstants.ToolCodes.GetByType(toolType);

                    if (actcutCodes != null && actcutCodes.Count > 0) {
                        foreach (ActcutToolCodes actcutCode in actcutCodes) {
                            toolList.AddRange(ToGenericToolList(toolType, techno, actcutCode));
                        }
                    }
                }
                
                return toolList;
            } 

            return null;
        }        
        
        /// <summary>
        /// Builds one entry per material set, pairing it with the quality set whose Id is stored in
        /// the material set's linking field. Returns null without a context or when the machine has
        /// no quality set list, and an empty list when it has no angle entity.
        /// </summary>
        public GenericTechnoParamsList GetTechnoParametersList() {
            if (SolrozoCamContext != null) {
                GenericTechnoParamsList technoParamsList = new GenericTechnoParamsList();
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                
                if (cutMachine.QualitySetEntityList == null) {
                    return null;
                }
                            
                IEntity techno = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(SolrozoCamCuttingMachine.Id, "Techno");
                // The tool is the tool class whose default value is "Tools". When there is none it
                // stays null, and the CommonCut lookup below falls back to the short overload
                // without tool or angle.
                IEntity tool = cutMachine.ToolClassEntityList.FirstOrDefault(tc => tc.DefaultValue == "Tools");   
                
                if (cutMachine.AngleEntityList.Any()) {
                    // Only the first angle entity is used, and only for the common-cut lookup.
                    IEntity angle = cutMachine.AngleEntityList.First();
                    ICutMachineResource cutMachineResource = cutMachine.GetCutMachineResource();

                    foreach (IEntity qualitySet in cutMachine.QualitySetEntityList) {
                        // The quality set's default value becomes the material code of every entry
                        // built for it.
                        string material = qualitySet.DefaultValue;

                        foreach (IEntity materialSet in cutMachine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(StringResources.GetString(36779)) == qualitySet.Id)) {                            
                            // Thickness comes from a field of the material set, and Description
                            // holds the material set's Id as text.
                            GenericTechnoParams technoParams = new GenericTechnoParams {
                                MaterialCode = material,
                                Thickness = materialSet.GetFieldValueAsDouble(StringResources.GetString(35981)),
                                Description = materialSet.Id.ToString(),
                            };
                           
                            materialSet.GetFieldValueAsInt(StringResources.GetString(36000)); // Note : nous n'utilisons pas ce paramètre actuellement

                            // TechnoType is read from the list just created, so the choice between
                            // skeleton gap and default gap follows the value the list starts with.
                            if (technoParamsList.TechnoType == SolrozoConstants.TechnoType.MULTITUB) {
                                technoParams.SkeletonGap = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36029));
                            } else {
                                technoParams.DefaultGap = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36160));
                            }
                            
                            technoParams.EdgeGapLeft = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36179));
                            technoParams.EdgeGapTop = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36200));
                            technoParams.EdgeGapRight = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36314));
                            // Common cut is the only value looked up with the tool class and the
                            // angle as extra entities.
                            technoParams.CommonCut = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36351), tool, angle);
                            technoParams.EdgeGapBottom = GetParameterDoubleValueFromTechno(cutMachineResource, techno, materialSet, StringResources.GetString(36232));

                            technoParamsList.Add(technoParams);
                        }
                    }
                }

                return technoParamsList;
            } 

            return null;
        }        
        
        /// <summary>
        /// Returns null when there is no context, no resource or no traps, and when there is no
        /// trap number 11.
        /// </summary>
        public TrapDoor GetTrapDoor() {
            // Holds the length of trap 10 so it can become the minimum length of trap 11,
            // whichever of the two comes first in the list.
            double length = 0;
            bool firstTrapFound = false;
            bool lastTrapFound = false;
            TrapDoor trapDoor = null;
            
            if (SolrozoCamContext != null) {
                ICutMachineResource cutMachineResource = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id).GetCutMachineResource();

                if (cutMachineResource != null) {
                    IRscEvacuation evacuation = cutMachineResource.Evacuation;
                    
                    // Null-conditional access makes a missing evacuation, trap group or list, and
                    // also an empty list, skip the search.
                    if (evacuation?.EvacuationTrap?.TrapList?.Count > 0) {
                        foreach (ITrap trap in cutMachineResource.Evacuation.EvacuationTrap.TrapList) {
                            // When trap 10 follows trap 11, the door already built is patched.
                            // Example: traps 11 (length 500) then 10 (length 300) give a door of
                            // length 500 whose MinLength is 0 at first and then 300.
                            if (trap.Number == 10) {
                                length = ToTrapDoor(trap).Length;
                                if (trapDoor != null) {
                                    trapDoor.MinLength = length;
                                }
                                
                                firstTrapFound = true;
                            }
                            
                            if (trap.Number == 11) {
                                // Trap 11 is the door returned. Its MinLength is the trap-10
                                // length seen so far, or 0 if trap 10 has not appeared yet.
                                trapDoor = ToTrapDoor(trap);
                                trapDoor.MinLength = length;
                                lastTrapFound = true;
                            }
                            
                            // The scan stops once both traps have been seen; a later trap 11 met
                            // before that point replaces the door.
                            if (firstTrapFound && lastTrapFound) break;                            
                        }
                    }
                }
            }
            
            return trapDoor;
        }

        /// <summary>
        /// Returns true when any checked setting differs from its expected value or was created,
        /// and with fixError it also writes the corrections. Any exception, including one from a
        /// null context, is logged, and the method returns what it had collected, false if nothing.
        /// </summary>
        public bool CheckMachineConfiguration(bool fixError) {
            bool returnValue = false;
                       
            try {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                ICutMachineResource cutMachineResource = cutMachine.GetCutMachineResource();

                returnValue = CheckSimpleParameterValue<long>(fixError, cutMachineResource, StringResources.GetString(33675), 1L);
                // The |= operator keeps the second check running even when the first one has
                // already found a difference.
                returnValue |= CheckSimpleParameterValue<bool>(fixError, cutMachineResource, StringResources.GetString(33744), true);

                // Both simple parameters are set on the same resource, so one save covers both.
                if (fixError && returnValue) {
                    cutMachineResource.Save();
                }

                string parameterKey = StringResources.GetString(33697);
                string technoKey = StringResources.GetString(33715);
                // The third setting is filled from the techno when it is empty; the last resource
                // string is the default for a newly created customized parameter.
                MachineParameterStatus parameterResult = CheckMachineConfigurationParameter(fixError, cutMachine, cutMachineResource, parameterKey, technoKey, StringResources.GetString(32846));

                // Only Modified needs a save here, because Created has already saved through
                // SetActParameterValue on a freshly loaded resource.
                if (parameterResult == MachineParameterStatus.Modified) {
                    returnValue = true;

                    if (fixError) {
                        cutMachineResource.Save();
                    }
                } else if (parameterResult == MachineParameterStatus.Created) {
                    returnValue = true;
                }
            } catch (Exception ex) {
                Log.WriteLog(ex, StringResources.GetString(32866), "", false);
            }
            
            return returnValue;
        }

        /// <summary>
        /// Compares the machine with the XML file's Functionality_Level_2 entries and their
        /// Parameter children, and returns true when something is missing or was changed.
        /// </summary>
        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath) {
            bool returnValue = false;
            
            // With fixError, a check-only pass runs first; if it finds nothing to fix, the method
            // returns false without touching the file or the machine.
            if (fixError) {
                if (CheckMachineUserParamConfiguration(false, filePath) == false) {
                    return false;
                }
            }
            
            try {                
                // A missing file returns false directly.
                if (File.Exists(filePath) == false) {
                    return false;
                }

                IMachineManager machineManager = MachineManager.Create();
                ICutMachine cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                ICutMachineResource cutMachineResource = cutMachine.GetCutMachineResource();                    
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(filePath);
                XmlNode firstChild = xmlDocument.DocumentElement;

                if (fixError) {
                    // The XML file is rewritten only when a machine value was copied into it.
                    if (UpdateXmlParameterValues(cutMachineResource, firstChild)) {
                        xmlDocument.Save(filePath);
                    }

                    // After the customized parameters are removed, the resource is saved and the
                    // machine reloaded, so the checks below see the resource without them.
                    if (RemoveCustomizedParameters(cutMachineResource, firstChild)) {
                        cutMachineResource.Save();
                        cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                        cutMachineResource = cutMachine.GetCutMachineResource();
                    }
                }

                bool changeParam = false;
                // Values collected here are written after the loop to a freshly loaded resource.
                // Add throws on a repeated name, and the catch below logs it.
                Dictionary<string, object> updateDictionary = new Dictionary<string, object>();

                foreach (XmlNode subFunctionalityNode in firstChild.SelectNodes("Functionality/Functionality_Level_2")) {
                    if (subFunctionalityNode.Attributes["Name"] != null && !string.IsNullOrEmpty(subFunctionalityNode.Attributes["Name"].Value)) {
                        string subFunctionalityName = subFunctionalityNode.Attributes["Name"].Value;
                        // A missing sub-functionality is created as a Bool customized parameter,
                        // with a default built by wrapping its name between two resource strings.
                        string subFunctionalityValue = StringResources.GetString(39257) + subFunctionalityName + StringResources.GetString(39383);
                        MachineParameterStatus parameterResult = CheckMachineUserConfigurationParameter(fixError, cutMachine, cutMachineResource, subFunctionalityName, subFunctionalityValue, MachineParameterType.Bool, null);

                        // Only Modified and Created count here. A sub-functionality reported
                        // NotFound, which is what the check-only pass returns for a missing one,
                        // does not set the result.
                        if (parameterResult == MachineParameterStatus.Modified) {
                            returnValue = true;

                            if (fixError) {
                                changeParam = true;
                                // Each sub-functionality is switched to false once it exists.
                                updateDictionary.Add(subFunctionalityName, false);
                            }
                        } else if (parameterResult == MachineParameterStatus.Created) {
                            returnValue = true;

                            if (fixError) {
                                updateDictionary.Add(subFunctionalityName, false);
                            }
                        }
                    }

                    foreach (XmlNode functionalityParameter in subFunctionalityNode.SelectNodes("Parameter")) {
                        string parameterName = functionalityParameter.Name;
                        // A parameter node without a Value or Type attribute throws, which ends
                        // the whole check through the catch.
                        string parameterValue = functionalityParameter.Attributes["Value"].Value;
                        MachineParameterType parameterType = functionalityParameter.Attributes["Type"].Value.ToEnumType<MachineParameterType>();
                        
                        MachineParameterStatus parameterResult = CheckMachineUserConfigurationParameter(fixError, cutMachine, cutMachineResource, parameterName, parameterValue, parameterType, null);
                        
                        if (parameterResult == MachineParameterStatus.Modified) {
                            returnValue = true;

                            if (fixError) {
                                changeParam = true;
                                updateDictionary.Add(parameterName, functionalityParameter.Attributes["Value"].Value);
                            }
                        } else if (parameterResult == MachineParameterStatus.Created || parameterResult == MachineParameterStatus.NotFound) {
                            // For parameters NotFound also counts, so the check-only pass reports
                            // any missing parameter and the fix pass goes ahead.
                            returnValue = true;

                            if (fixError) {
                                updateDictionary.Add(parameterName, functionalityParameter.Attributes["Value"].Value);
                            }
                        }
                    }
                }

                // changeParam is set only for Modified results, whose values were written on the
                // current resource.
                if (changeParam) {
                    cutMachineResource.Save();
                }

                if (updateDictionary.Count > 0) {
                    // The machine is fetched again through a new manager, so the writes apply to
                    // the state saved above.
                    machineManager = MachineManager.Create();
                    cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                    if (cutMachine != null) {
                        ICutMachineResource updatedCutMachineResource = cutMachine.GetCutMachineResource();
                        if (updatedCutMachineResource != null) {
                            foreach (KeyValuePair<string, object> ParamValue in updateDictionary) {
                                updatedCutMachineResource.SetSimpleParameterValue(ParamValue.Key, ParamValue.Value);
                            }

                            updatedCutMachineResource.Save();
                        }
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(ex, StringResources.GetString(40547), "", false);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns false without a context. It tries every code pair of every requested type and
        /// stops at the first tool under parentIdentString that has a slave tool.
        /// </summary>
        public bool IsSlaveToolPresent(string parentIdentString, ToolType[] toolTypes) {
            if (SolrozoCamContext != null) {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                cutMachine.GetCutMachineResource();
                ARsc40.Techno techno = (ARsc40.Techno) cutMachine.Techno;

                for (int i = 0; i < toolTypes.Length; i++) {
                    ToolType toolType = toolTypes[i];
                    List<ActcutToolCodes> actcutCodes = SolrozoConstants.ToolCodes.GetByType(toolType);

                    if (actcutCodes != null && actcutCodes.Count > 0) {
                        foreach (ActcutToolCodes actcutCode in actcutCodes) {
                            if (IsSlaveToolPresent(parentIdentString, toolType, techno, actcutCode)) {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        public TechnoStyleList GetTechnoStyleList() {
            if (SolrozoCamContext != null) {
                // Returns null without a context; otherwise copies every style of the techno.
                ARsc40.Techno techno = (ARsc40.Techno) MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id).Techno;
                return ToTechnoStyles(techno);
            }

            return null;
        }

        /// <summary>
        /// Reporte dans le fichier de configuration les valeurs des paramètres de l'équipement
        /// </summary>
        private bool UpdateXmlParameterValues(ICutMachineResource cutMachineResource, XmlNode rootNode) {
            // Copies each current machine value into the Value attribute of the matching XML
            // parameter, using the node's element name as the key. Empty or missing machine values
            // leave the file unchanged. The result tells whether any attribute changed.
            bool changeXmlFile = false;
            string valueAttribute = StringResources.GetString(40147);

            foreach (XmlNode functionalityNode in rootNode.SelectNodes(StringResources.GetString(39976))) {
                foreach (XmlNode parameterNode in functionalityNode.SelectNodes(StringResources.GetString(40130))) {
                    string parameterName = parameterNode.Name;
                    parameterNode.Attributes[StringResources.GetString(40141)].Value.ToEnumType<MachineParameterType>();
                    object parameterValue = cutMachineResource.GetSimpleParameterValue(parameterName);

                    if (parameterValue != null && !string.IsNullOrEmpty(parameterValue.ToString())) {
                        if (!parameterValue.ToString().Equals(parameterNode.Attributes[valueAttribute].Value)) {
                            parameterNode.Attributes[valueAttribute].Value = parameterValue.ToString();
                            changeXmlFile = true;
                        }
                    }
                }
            }

            return changeXmlFile;
        }

        /// <summary>
        /// Supprime les paramètres personnalisés de l'équipement correspondant aux fonctionnalités du fichier de configuration
        /// </summary>
        private bool RemoveCustomizedParameters(ICutMachineResource cutMachineResource, XmlNode rootNode) {
            // Without the functionality named by this resource key, nothing is removed. The method
            // still returns true on every path, so the caller always saves and reloads after
            // calling it.
            IFunctionnality functionnality = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue(StringResources.GetString(40173));

            if (functionnality != null) {
                string functionalityPath = StringResources.GetString(40176);
                string nameAttribute = StringResources.GetString(40261);
                string oldValue = StringResources.GetString(40103);
                string newValue = StringResources.GetString(40263);

                foreach (XmlNode functionalityNode in rootNode.SelectNodes(functionalityPath)) {
                    foreach (XmlNode parameterNode in functionalityNode.SelectNodes(StringResources.GetString(40074))) {
                        // Each parameter node's name, with one resource substring replaced by
                        // another, names the customized parameter to remove; the customization is
                        // saved after every single removal.
                        cutMachineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(parameterNode.Name.Replace(oldValue, newValue));
                        cutMachineResource.MachineResourceModel.SaveCustomization();
                    }

                    // The functionality node's own Name attribute, transformed the same way, names
                    // one more removal.
                    if (functionalityNode.Attributes[nameAttribute] != null && !string.IsNullOrEmpty(functionalityNode.Attributes[nameAttribute].Value)) {
                        string functionalityName = functionalityNode.Attributes[nameAttribute].Value;
                        functionalityName = functionalityName.Replace(oldValue, newValue);
                        cutMachineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(functionalityName);
                        cutMachineResource.MachineResourceModel.SaveCustomization();
                    }
                }

                // Second sweep: a parameter of the functionality is removed when its key equals a
                // transformed functionality name or its display name contains the raw one. The
                // break stops at the first matching node.
                foreach (IResourceSimpleParameter simpleParameter in functionnality.ResourceSimpleParameterList) {
                    foreach (XmlNode functionalityNode in rootNode.SelectNodes(functionalityPath)) {
                        if (functionalityNode.Attributes[nameAttribute] != null && !string.IsNullOrEmpty(functionalityNode.Attributes[nameAttribute].Value)) {
                            string functionalityName = functionalityNode.Attributes[nameAttribute].Value;

                            if (simpleParameter.Key == functionalityName.Replace(oldValue, newValue) || simpleParameter.Name.Contains(functionalityName)) {
                                cutMachineResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(simpleParameter.Key);
                                cutMachineResource.MachineResourceModel.SaveCustomization();
                                break;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Indique si la valeur du paramètre diffère de la valeur attendue et la corrige si demandé
        /// </summary>
        private bool CheckSimpleParameterValue<T>(bool fixError, ICutMachineResource cutMachineResource, string key, T value) {
            // Unboxes the stored value straight to T, so a null or a value of another boxed type
            // throws, which CheckMachineConfiguration catches. The new value is only set here, not
            // saved.
            T currentValue = (T) cutMachineResource.GetSimpleParameterValue(key);
            bool changed = !EqualityComparer<T>.Default.Equals(value, currentValue);

            if (fixError && changed) {
                cutMachineResource.SetSimpleParameterValue(key, value);
            }

            return changed;
        }

        private MachineParameterStatus CheckMachineConfigurationParameter(bool fixError, ICutMachine cutMachine, ICutMachineResource cutMachineResource, string key, string technoKey, string defaultValue) {
            // Any non-empty value already present leaves the parameter Unchanged, whatever that
            // value is.
            object value = cutMachineResource.GetSimpleParameterValue(key);

            if (value != null && !string.IsNullOrEmpty(value.ToString())) {
                return MachineParameterStatus.Unchanged;
            }

            object techno = cutMachine.Techno;
            object technoValue = techno?.GetType().InvokeMember(StringResources.GetString(37407), System.Reflection.BindingFlags.InvokeMethod, null, techno, new object[] { technoKey });
            // The techno value is fetched through two reflective calls named by resource strings;
            // a null at any step ends in Unchanged.
            value = technoValue?.GetType().InvokeMember(StringResources.GetString(37422), System.Reflection.BindingFlags.InvokeMethod, null, technoValue, new object[] { });

            if (value != null) {
                // Without fixError, a value found on the techno is reported as NotFound, which
                // CheckMachineConfiguration does not count as a difference.
                if (fixError) {
                    if (cutMachineResource.SimpleParameterExist(key)) {
                        // The parameter exists but is empty, so the value is set on this resource
                        // and the caller saves it.
                        SetActParameterValue(cutMachineResource, key, value);
                        return MachineParameterStatus.Modified;
                    }

                    IFunctionnality functionnality = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue(StringResources.GetString(37429));
                    if (functionnality != null) {
                        string stringValue = null;
                        // Otherwise a string customized parameter is added under the functionality
                        // and the customization saved. The value is then written through a fresh
                        // resource that is saved at once.
                        cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(key, defaultValue, functionnality, ref stringValue);
                        cutMachineResource.MachineResourceModel.SaveCustomization();
                        SetActParameterValue(null, key, value);

                        return MachineParameterStatus.Created;
                    }
                }

                return MachineParameterStatus.NotFound;
            }

            return MachineParameterStatus.Unchanged;
        }
        
        /// <summary>
        /// Affecte la valeur d'un paramètre de l'équipement
        /// </summary>
        private void SetActParameterValue(ICutMachineResource cutMachineResource, string key, object objval) {
            // With a null resource, a fresh one is loaded, written and saved at once. With a given
            // resource the value is only set, and the caller must save.
            if (cutMachineResource == null) {
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamCuttingMachine.Id);
                if (cutMachine != null) {
                    ICutMachineResource newCutMachineResource = cutMachine.GetCutMachineResource();
                    if (newCutMachineResource != null) {
                        newCutMachineResource.SetSimpleParameterValue(key, objval);
                        newCutMachineResource.Save();
                    }
                }
            } else {
                cutMachineResource.SetSimpleParameterValue(key, objval);
            }
        }
        
        private MachineParameterStatus CheckMachineUserConfigurationParameter(bool fixError, ICutMachine cutMachine, ICutMachineResource cutMachineResource, string key, string value, MachineParameterType type, object objval) {
            // The key is derived by replacing one resource substring with another in the name
            // given.
            string parameterKey = key.Replace(StringResources.GetString(36881), StringResources.GetString(36895));

            // On vérifie que le paramètre n'existe pas et on le met en place si nécessaire
            if (cutMachineResource.GetSimpleParameterValue(parameterKey) == null) {
                // Only a null value counts as missing here, unlike the non-empty test in
                // CheckMachineConfigurationParameter. Without fixError, a missing parameter comes
                // back as NotFound.
                if (fixError) {
                    if (cutMachineResource.SimpleParameterExist(parameterKey)) {
                        SetActParameterValue(cutMachineResource, parameterKey, objval);
                        return MachineParameterStatus.Modified;
                    }

                    IFunctionnality functionnality = cutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue(StringResources.GetString(36926));
                    if (functionnality != null) {
                        // The type picks the kind of customized parameter, value serves as its
                        // default, and unknown types fall back to string.
                        switch (type) {
                            case MachineParameterType.String:
                                string stringValue = null;
                                cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(parameterKey, value, functionnality, ref stringValue);
                                break;
                            case MachineParameterType.Double:
                                string doubleValue = null;
                                cutMachineResource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(parameterKey, value, functionnality, "", "", ref doubleValue);
                                break;
                            case MachineParameterType.Long:
                                string longValue = null;
                                cutMachineResource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(parameterKey, value, functionnality, ref longValue);
                                break;
                            case MachineParameterType.Bool:
                                string boolValue = null;
                                cutMachineResource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(parameterKey, value, functionnality, ref boolValue);
                                break;
                            default:
                                string defaultValue = null;
                                cutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(parameterKey, value, functionnality, ref defaultValue);
                                break;
                        }
                        
                        cutMachineResource.MachineResourceModel.SaveCustomization();
                        
                        // Both callers in this class pass a null objval, so the values they need
                        // are written afterwards from their update dictionary.
                        if (objval != null) {
                            SetActParameterValue(null, parameterKey, objval);
                        }
                        
                        return MachineParameterStatus.Created;
                    }
                }

                return MachineParameterStatus.NotFound;
            }

            return MachineParameterStatus.Unchanged;
        }        
        
        /// <summary>
        /// Key is the trap number as text, and the number and position are cast to int.
        /// </summary>
        protected TrapDoor ToTrapDoor(ITrap trap) {
            return new TrapDoor {
                Key = trap.Number.ToString(), 
                Length = trap.LengthTrap, 
                Name = trap.Name, 
                Number = (int) trap.Number, 
                Position = (int) trap.Position, 
                Width = trap.WidthTrap,
            };
        }
        
        /// <summary>
        /// Returns the tools of the class matching the code and main code whose nested tool class
        /// code equals ClassToolCode, without duplicates under GenericTool equality. An unknown
        /// class or a null tool list gives an empty list.
        /// </summary>
        private GenericToolList ToGenericToolList(ToolType toolType, ARsc40.Techno techno, ActcutToolCodes actcutCode) {
            GenericToolList toolList = new GenericToolList();
            ARsc40.ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(actcutCode.Code, actcutCode.MainCode);
                
            if (toolClass != null) {
                if (toolClass.ToolList != null) {
                    string toolMember = StringResources.GetString(37016);

                    foreach (object toolItem in toolClass.ToolList) {
                        if (System.Convert.ToInt32(GetDynamicMemberValue(GetDynamicMemberValue(toolItem, toolMember), StringResources.GetString(36997))) == actcutCode.ClassToolCode) {
                            GenericTool genericTool = new GenericTool(ToolCompareType.KEEP);
                            genericTool.Key = (string) GetDynamicMemberValue(GetDynamicMemberValue(toolItem, toolMember), StringResources.GetString(37186));
                            genericTool.Name = (string) GetDynamicMemberValue(GetDynamicMemberValue(toolItem, toolMember), StringResources.GetString(37222));
                            genericTool.Description = (string) GetDynamicMemberValue(toolItem, StringResources.GetString(37234));
                            
                            // NGRABBER tools of class 52 or 53 take diameter and height from one
                            // member and width from another, and also get their fixation angles.
                            if (actcutCode.ToolType.GetValueOrDefault() == ToolType.NGRABBER && (actcutCode.ClassToolCode == 53 || actcutCode.ClassToolCode == 52)) {
                                genericTool.Diameter = genericTool.Height = System.Convert.ToDouble(GetDynamicMemberValue(toolItem, StringResources.GetString(37141)));
                                genericTool.Width = System.Convert.ToDouble(GetDynamicMemberValue(toolItem, StringResources.GetString(37183)));

                                // Il faut que l'on donne la Liste des Angles de fixations dans des paramètres techno dédiés.
                                if (System.Convert.ToBoolean(GetDynamicMemberValue(GetDynamicMemberValue(toolItem, toolMember), StringResources.GetString(37351)))) {
                                    ARsc40.FixationAngleList anglesFix = (ARsc40.FixationAngleList) GetDynamicMemberValue(GetDynamicMemberValue(toolItem, toolMember), StringResources.GetString(37310));

                                    if (anglesFix != null) {
                                        List<double> angles = new List<double>();

                                        foreach (ARsc40.FixationAngle angle in anglesFix) {
                                            angles.Add(angle.Angle);
                                        }

                                        // Angles are sorted in ascending order and joined with
                                        // semicolons; for example, angles 90, 0 and 45 give
                                        // "0;45;90".
                                        angles.Sort();

                                        genericTool.ListeAngles = string.Join(";", angles.Select(elem => elem.ToString()));
                                    }
                                } else {
                                    // Without fixation angles, the angle list is an empty string.
                                    genericTool.ListeAngles = "";
                                }
                            } else if (actcutCode.ToolType.GetValueOrDefault() != ToolType.CutHole) {
                                genericTool.Diameter = System.Convert.ToDouble(GetDynamicMemberValue(toolItem, StringResources.GetString(38524)));
                            }
                            
                            genericTool.Type = toolType;
                            genericTool.MainCode = actcutCode.MainCode;
                            // A name that starts with an asterisk marks the tool as disabled.
                            genericTool.Disabled = genericTool.Name.StartsWith("*");

                            // Types None, RouterCutting and EXTERNAL_MILLING_HEAD take their code
                            // from PPC parameter 1 of the nested tool; all other types use
                            // ClassToolCode.
                            if (new [] { ToolType.None, ToolType.RouterCutting, ToolType.EXTERNAL_MILLING_HEAD }.Contains(toolType) && GetDynamicMemberValue(toolItem, toolMember) != null) {
                                ARsc40.Tool tool = (ARsc40.Tool) GetDynamicMemberValue(toolItem, toolMember);
                                ARsc40.Parameter parameter = tool.get_PPCParameter(1);
                                
                                if (parameter != null) {
                                    // Text that is not an integer logs a warning and becomes 0,
                                    // and a zero or negative code falls back to DefaultToolCode.
                                    // Example: "12" gives 12, while "abc" and "-3" both give
                                    // DefaultToolCode. With no parameter 1, Code stays unset.
                                    if (int.TryParse(parameter.GetValue().ToString(), out int defaultCodeSlaveTool) == false) {
                                        Log.WriteLog(LogEventType.WARNING, "La fraise outil " + genericTool.Description + " a un code invalide, on le remplace par le code outil par défaut", "", "");
                                        defaultCodeSlaveTool = 0;
                                    }
                                    if (defaultCodeSlaveTool <= 0) defaultCodeSlaveTool = actcutCode.DefaultToolCode;
                                    genericTool.Code = defaultCodeSlaveTool.ToString();
                                }

                                // Parameter 10 is read only when it exists and is titled "Master
                                // Group"; a blank value or "None" leaves DrillType unset.
                                if (tool.NbPPCParameters >= 10) {
                                    parameter = tool.get_PPCParameter(10);
                                    if (parameter != null && parameter.Title == "Master Group") {
                                        string drillType = System.Convert.ToString(parameter.GetValue());
                                        if (string.IsNullOrWhiteSpace(drillType) == false) {
                                            if (drillType != "None") {
                                                genericTool.DrillType = drillType;
                                            }
                                        }
                                    }
                                }

                                // Plain tools flagged HMILL, compared case-insensitively, get the
                                // HMilling property only when the tool also passes IsHMillPrefix.
                                if (toolType == ToolType.None) {
                                    if (tool.AdditionalIdentString.ToUpperInvariant() == "HMILL") {
                                        if (genericTool.IsHMillPrefix()) {
                                            genericTool.Properties = genericTool.Properties | ToolProperty.HMilling;
                                        }
                                    }
                                }
                            } else {
                                genericTool.Code = actcutCode.ClassToolCode.ToString();
                            }
                            
                            // Contains relies on GenericTool equality, so a tool already collected
                            // from this class is not added twice.
                            if (toolList.Contains(genericTool) == false) {
                                toolList.Add(genericTool);
                            }
                        }
                    }
                }
            }
            
            return toolList;
        }
        
        /// <summary>
        /// The first item whose class code and identifier both match decides the result, which is
        /// true only if its nested tool has a slave tool. No match gives false.
        /// </summary>
        private bool IsSlaveToolPresent(string parentIdentString, ToolType toolType, ARsc40.Techno techno, ActcutToolCodes actcutCode) {
            ARsc40.ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(actcutCode.Code, actcutCode.MainCode);
                
            if (toolClass != null) {
                if (toolClass.ToolList != null) {
                    string toolMember = StringResources.GetString(41933);

                    foreach (object toolItem in toolClass.ToolList) {
                        if (System.Convert.ToInt32(GetDynamicMemberValue(GetDynamicMemberValue(toolItem, toolMember), StringResources.GetString(41781))) == actcutCode.ClassToolCode) {
                            // object.Equals compares the identifier by value, and a null
                            // identifier matches only a null parentIdentString.
                            if (object.Equals(GetDynamicMemberValue(toolItem, StringResources.GetString(41972)), parentIdentString)) {
                                return ((ARsc40.Tool) GetDynamicMemberValue(toolItem, toolMember)).SlaveTool != null;
                            }
                        }
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Copies each techno style, with TailX and TailY becoming SizeX and SizeY.
        /// </summary>
        private TechnoStyleList ToTechnoStyles(ARsc40.Techno techno) {
            TechnoStyleList technoStyles = new TechnoStyleList();
            
            foreach (ARsc40.Style technoStyle in techno.StyleList) {
                TechnoStyle style = new TechnoStyle();
                style.FontName = technoStyle.FontName;
                style.Key = technoStyle.Key;
                style.Name = technoStyle.Name;
                style.SizeX = technoStyle.TailX;
                style.SizeY = technoStyle.TailY;
                technoStyles.Add(style);
            }
            
            return technoStyles;
        }
        #endregion
    }
}

/*
 * Reads and adjusts the configuration of one cutting machine: it looks up parameters, lists tools,
 * techno parameters per material set, trap doors and text styles, and checks or repairs customized
 * machine parameters. Every public method loads the machine again through
 * MachineManager.Create().GetCutMachine with the context and machine id held in the two
 * properties, so the class keeps no other resource state between calls. The check methods run in
 * two modes: with fixError false they only report what differs, and with fixError true they create
 * customized parameters, set values and save the resource. CheckMachineUserParamConfiguration
 * drives this from an XML definition file, using CheckFonctionalites, RemoveFonctionalites,
 * FixMachineParameter and FixSetupParameter in turn.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Actcut.NestingManager;
using Actcut.ResourceModel;
using ARsc40;
using Actcut.ResourceManager;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// This class is used to call specific functions of almacam for resource editor (machine maintenance)
    /// </summary>
    public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
    {
        /// <summary>
        /// Number of the evacuation trap whose length GetTrapDoor copies into the returned trap
        /// door's MinLength.
        /// </summary>
        private const long DecouplingTrapNumber = 10L;
        /// <summary>
        /// Number of the evacuation trap that GetTrapDoor converts and returns; without a trap with
        /// this number the result is null.
        /// </summary>
        private const long PunchTrapNumber = 11L;

        #region accessor
        /// <summary>
        /// Context whose Context member is converted with ToContext for every machine lookup; the
        /// public methods dereference it, and several of them return null or false when it is null.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }

        /// <summary>
        /// Machine whose Id selects the cut machine and its entity; every method dereferences it
        /// without a null check, so it must be set before any call.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }
        #endregion
        #region constructor
        public SolrozoCamRscEditor()
        {
        }

        /// <summary>
        /// Sets both properties, which every other member needs; the parameterless constructor
        /// leaves them null until they are assigned.
        /// </summary>
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            this.SolrozoCamContext = solrozoCamContext;
            this.SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        #endregion

        #region public methods
        /// <summary>
        /// Returns the value of a machine parameter, reading the machine resource first and falling
        /// back to the techno's raw parameter. The result is null when neither source holds the
        /// key.
        /// </summary>
        public object GetParameter(string parameterKey)
        {
            // The machine is loaded again on each call, so a value saved by another method is read
            // back here.
            ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
            object val = pCutMachine.GetCutMachineResource().GetSimpleParameterValue(parameterKey);

            // The techno is consulted only when the resource has no value; a value stored on the
            // resource always wins.
            if (val is null)
            {
                object pTechno = pCutMachine.Techno;
                if (!(pTechno is null))
                {
                    // The techno is reached through dynamic binding, so a techno type without
                    // GetParameterRaw fails at run time, and a null raw parameter yields null
                    // through the conditional call.
                    val = ((dynamic)pTechno).GetParameterRaw(parameterKey)?.GetValue();
                }
            }
            return val;
        }
        /// <summary>
        /// Same lookup as GetParameter, except that the techno fallback goes through
        /// GetUserParameterRaw instead of GetParameterRaw.
        /// </summary>
        public object GetUserParameter(string parameterKey)
        {
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
            object val = cutMachine.GetCutMachineResource().GetSimpleParameterValue(parameterKey);

            if (val is null)
            {
                object techno = cutMachine.Techno;
                if (!(techno is null))
                {
                    // Dynamic call as in GetParameter; a missing raw user parameter gives null
                    // instead of an exception.
                    val = ((dynamic)techno).GetUserParameterRaw(parameterKey)?.GetValue();
                }
            }
            return val;
        }

        /// <summary>
        /// Builds one tool list from every tool code mapped to each requested tool type, returning
        /// null when there is no context. For example, two requested types with three codes each
        /// give six calls to GetToolListForCode, whose results are appended in that order.
        /// </summary>
        public Jalvavel.Solrozo.Base.Model.GenericToolList GetToolList(ToolType[] toolTypes)
        {
            // Only the context is checked; a null toolTypes array or machine throws.
            if (this.SolrozoCamContext != null)
            {

                Actcut.ResourceManager.ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                Actcut.ResourceManager.IMachine pMachine = pCutMachine.GetCutMachineResource();

                // The direct cast requires the techno to be an ARsc40.Techno; any other type
                // throws InvalidCastException.
                ARsc40.Techno pTechno = (ARsc40.Techno)pCutMachine.Techno;
                Jalvavel.Solrozo.Base.Model.GenericToolList oGenericToolList = new Jalvavel.Solrozo.Base.Model.GenericToolList();

                // Types with no mapped codes, or a null code list, add nothing to the result.
                for (int o = 0; o < toolTypes.Length; o++)
                {
                    ToolType currentToolType = toolTypes[o];
                    List<Jalvavel.Solrozo.Base.ActcutToolCodes> ltrdbs = SolrozoConstants.ToolCodes.GetByType(currentToolType);

                    if (ltrdbs != null && ltrdbs.Count > 0)
                    {
                        foreach (Jalvavel.Solrozo.Base.ActcutToolCodes actcutToolCode in ltrdbs)
                        {
                            Jalvavel.Solrozo.Base.Model.GenericToolList liste = GetToolListForCode(currentToolType, pTechno, actcutToolCode);
                            // Each code's list is appended as it is; duplicates are removed only
                            // within one code's list, inside GetToolListForCode.
                            oGenericToolList.AddRange(liste);
                        }
                    }
                }

                return oGenericToolList;
            }
            return null;
        }

        /// <summary>
        /// Builds one GenericTechnoParams entry for each material set of each quality set, reading
        /// gaps and common cut from the machine resource. It returns null without a context or when
        /// the machine has no quality set list, and an empty list when the machine has no angle
        /// entity.
        /// </summary>
        public Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList GetTechnoParametersList()
        {
            if (this.SolrozoCamContext != null)
            {
                Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList paramsList = new Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList();

                ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);


                // Returns null here, not an empty list, so callers can tell an unconfigured
                // machine apart from one with no entries.
                if (pCutMachine.QualitySetEntityList == null) return null;
                // The machine entity is passed to every parameter read below as the second entity
                // argument of GetParameterValue.
                IEntity pMachineEntity = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(this.SolrozoCamCuttingMachine.Id, SpCommonStdCstesIds.classid_pme);


                // The first tool class entity whose DefaultValue is the literal "BAZ"; when none
                // exists it is null, and the common cut read below then falls back to the overload
                // without quality set and angle.
                IEntity DefaultQuaSet = pCutMachine.ToolClassEntityList.FirstOrDefault(tc => tc.DefaultValue == "BAZ");

                // Without any angle entity no entry is built, because the common cut read needs an
                // angle.
                if (pCutMachine.AngleEntityList.Any())
                {
                    // Only the first angle entity is used; further angles are ignored.
                    IEntity HEAD_A = pCutMachine.AngleEntityList.First();
                    ICutMachineResource pCutMachineResource = pCutMachine.GetCutMachineResource();

                    foreach (IEntity itemQuaSet in pCutMachine.QualitySetEntityList)
                    {
                        string MaterialCode = itemQuaSet.DefaultValue;
                        // A material set belongs to a quality set when its reference entity id
                        // field equals the quality set's Id, so one quality set can give several
                        // entries, one per thickness.
                        foreach (IEntity itemMatSet in pCutMachine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(SpCommonStdCstesDescripteurIds.did_entReferenceEntityId) == itemQuaSet.Id))
                        {
                            // The material code comes from the quality set's DefaultValue, the
                            // thickness from the material set, and Description holds the material
                            // set Id as text.
                            Jalvavel.Solrozo.Base.Model.GenericTechnoParams genericTechnoParams = new Jalvavel.Solrozo.Base.Model.GenericTechnoParams()
                            {
                                MaterialCode = MaterialCode,

                                Thickness = itemMatSet.GetFieldValueAsDouble(SpCommonStdCstesDescripteurIds.did_entPlatineEpaisseur),

                                Description = itemMatSet.Id.ToString()
                            };

                            // Hybrid technos fill SkeletonGap from the cut distance parameter; all
                            // others fill DefaultGap from the default cut distance parameter, so
                            // only one of the two is set per entry.
                            if (paramsList.TechnoType == Jalvavel.Solrozo.Base.SolrozoConstants.TechnoType.HYBRID)
                                genericTechnoParams.SkeletonGap = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscSimpStringDistCoup, null, null);
                            else
                                genericTechnoParams.DefaultGap = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscSimpStringDefautDistCoup, null, null);

                            // The four edge gaps use the overload without quality set, so they
                            // depend only on the material set and machine entity; each unparsable
                            // or missing value becomes 0.
                            genericTechnoParams.EdgeGapLeft = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscEssaisMGS);
                            genericTechnoParams.EdgeGapRight = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscEssaisMDS);
                            genericTechnoParams.EdgeGapBottom = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscEssaisMBS);
                            genericTechnoParams.EdgeGapTop = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscEssaisMHS);

                            // Same parameter as the hybrid skeleton gap, but read with the default
                            // quality set and first angle, which can give a different value.
                            genericTechnoParams.CommonCut = GetDoubleFromStringValue(pCutMachineResource, pMachineEntity, itemMatSet, ARscConstants.SimpleParameters.ARscSimpStringDistCoup, DefaultQuaSet, HEAD_A);


                            paramsList.Add(genericTechnoParams);
                        }
                    }
                }
                // Entries keep the order of quality sets, then of the material sets under each.
                return paramsList;
            }
            return null;
        }

        /// <summary>
        /// Scans the machine's evacuation traps for the punch trap and the decoupling trap. It
        /// returns the punch trap converted by ToTrapDoor, with MinLength set to the decoupling
        /// trap's length, or 0 when there is no decoupling trap.
        /// </summary>
        public Jalvavel.Solrozo.Base.Model.TrapDoor GetTrapDoor()
        {
            // Holds the decoupling trap's length for a punch trap found later; it stays 0 until
            // the decoupling trap is seen.
            double trapDoorLength = 0;
            bool trapDoorSearchFlag = false;
            bool trapDecSearchFlag = false;
            bool trapPunchFlag = false;
            Jalvavel.Solrozo.Base.Model.TrapDoor trapDoorRetour = null;

            if (this.SolrozoCamContext != null)
            {
                ICutMachineResource pMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id).GetCutMachineResource();
                if (pMachine != null)
                {
                    Actcut.ResourceManager.IRscEvacuation trapDef = pMachine.Evacuation;

                    // The null-conditional chain makes a missing evacuation, trap definition or
                    // list, as well as an empty list, all return null.
                    if (trapDef?.EvacuationTrap?.TrapList?.Count > 0)
                    {
                        foreach (Actcut.ResourceManager.ITrap trap in pMachine.Evacuation.EvacuationTrap.TrapList)
                        {
                            // When the decoupling trap comes after the punch trap, this branch
                            // updates the trap door already built.
                            if (trap.Number == DecouplingTrapNumber)
                            {
                                trapDoorLength = ToTrapDoor(trap).Length;
                                if (!(trapDoorRetour is null))
                                {
                                    trapDoorRetour.MinLength = trapDoorLength;
                                }
                                trapDecSearchFlag = true;
                            }
                            if (trap.Number == PunchTrapNumber)
                            {
                                // When trap 11 is met before trap 10, its MinLength is first set
                                // to 0 and then overwritten when trap 10 is found; if no trap 11
                                // exists, null is returned.
                                trapDoorRetour = ToTrapDoor(trap);
                                trapDoorRetour.MinLength = trapDoorLength;
                                trapPunchFlag = true;
                            }
                            // The loop stops as soon as both traps have been seen; until then a
                            // later trap with the punch number replaces the earlier result.
                            if (trapDecSearchFlag && trapPunchFlag)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return trapDoorRetour;
        }

        /// <summary>
        /// Checks the machine configuration to add SolrozoCAM specific parameters
        /// </summary>
        public bool CheckMachineConfiguration(bool fixError)
        {
            // Checks two fixed machine parameters and the user parameter definition file, and
            // repairs them when fixError is true. It returns true when anything differs or was
            // changed; any exception is logged, and the value reached so far is returned.
            bool lbOut = false;
            try
            {
                ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                ICutMachineResource pCutMachineResource = pCutMachine.GetCutMachineResource();

                // The first check assigns and the second ORs, so the result is true if either
                // parameter differs from its expected value.
                lbOut = this.CheckAndFixMachineParameter(fixError, pCutMachineResource, MachineParamterId.NAME_BSURFACAGE, 1L);
                lbOut |= this.CheckAndFixMachineParameter(fixError, pCutMachineResource, MachineParamterId.NAME_SIMPLIFICATION_OUTIL, true);
                // Values set by CheckAndFixMachineParameter are only in memory until this save.
                if (fixError && lbOut)
                {
                    pCutMachineResource.Save();
                }

                string sParameterName = MachineParamterId.USERPARAMETER_DEFINITION_FILE;
                string sTechnoParameterName = MachineParamterId.PARAMETER_DEFINITION;
                // Copies the techno's definition parameter into the machine parameter when the
                // machine parameter is empty, creating the customized parameter if needed.
                MachineParameterStatus mpsStatus = this.FixUserPermissions(fixError, pCutMachine, pCutMachineResource, sParameterName, sTechnoParameterName, SetupParamterId.FILE_YALLU_PAROI_DEFINITION);

                // Fixed means the value was set on this resource instance, which still needs
                // saving; in check mode FixUserPermissions never returns Fixed.
                if (mpsStatus == MachineParameterStatus.Fixed)
                {
                    lbOut = true;
                    if (fixError)
                    {
                        pCutMachineResource.Save();
                    }
                }
                else if (mpsStatus == MachineParameterStatus.Created)
                {
                    // Created already saved through a freshly loaded resource in
                    // FixSetupParameter, so no save is done here. ToFix is not counted as a
                    // correction.
                    lbOut = true;
                }

            }
            catch (Exception pException)
            {
                // The log label is the same as in CheckMachineUserParamConfiguration, so the log
                // entry alone does not tell the two methods apart.
                ValvoNia.Base.Log.WriteLog(pException, "CheckMachineConfiguration");
            }
            return lbOut;
        }

        /// <summary>
        /// Fixes, displays or checks the machine user parameter configuration
        /// </summary>
        /// <param name="fixError">True to fix the found errors, false to display the found errors</param>
        /// <returns>True if a correction are done</returns>
        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {
            // Compares the machine's customized parameters with the XML definition file and, with
            // fixError true, creates or fills those that are missing. It returns true when any
            // parameter was reported or corrected.
            bool correctiondone = false;

            // Before fixing, the method calls itself in check mode; when nothing needs correcting,
            // it returns false and leaves the file and the machine untouched.
            if (fixError)
            {
                // A missing file also makes this inner call return false, so fix mode never runs
                // on a missing file.
                if (!this.CheckMachineUserParamConfiguration(false, filePath))
                    return false;
            }

            try
            {
                // A missing file returns false without logging.
                if (!System.IO.File.Exists(filePath)) return false;

                IMachineManager pIMachineManager = MachineManager.Create();
                ICutMachine pCutMachine = pIMachineManager.GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                ICutMachineResource pCutMachineResource = pCutMachine.GetCutMachineResource();
                XmlDocument pDoc = new XmlDocument();
                // A null resolver stops the document from loading external entities or DTDs during
                // Load.
                pDoc.XmlResolver = null;
                pDoc.Load(filePath);
                // The root element is taken, so a declaration or comment before it is skipped.
                XmlNode pNodeFile = pDoc.DocumentElement;

                // File and resource are changed only in fix mode; check mode goes straight to the
                // comparison loop.
                if (fixError)
                {
                    // Writes machine values back into the file's param nodes, and saves the file
                    // only when an attribute changed.
                    if (this.CheckFonctionalites(pCutMachineResource, pNodeFile))
                        pDoc.Save(filePath);
                    // RemoveFonctionalites always returns true, so this branch always saves and
                    // reloads the machine in fix mode.
                    if (this.RemoveFonctionalites(pCutMachineResource, pNodeFile))
                    {
                        pCutMachineResource.Save();

                        // The machine is loaded again after the save, so the checks below run on
                        // the resource with the customizations removed.
                        pCutMachine = pIMachineManager.GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                        pCutMachineResource = pCutMachine.GetCutMachineResource();
                    }
                }

                // The status is overwritten by every FixMachineParameter call; only the flags and
                // the dictionary keep results across nodes.
                MachineParameterStatus status = MachineParameterStatus.OK;

                bool correctionId = false;
                Dictionary<string, object> dico = new Dictionary<string, object>();

                // Each domaine node with a label4trad attribute becomes a boolean parameter named
                // after that label, with the label in brackets as its title, for example "[X] "
                // for label X.
                foreach (XmlNode nDomaine in pNodeFile.SelectNodes("domaine"))
                {
                    // A domaine without label4trad is not checked itself, but its ouvrage children
                    // still are.
                    if (!string.IsNullOrEmpty(nDomaine.Attributes["label4trad"]?.Value))
                    {
                        string sDomaine = nDomaine.Attributes["label4trad"].Value;
                        string sLabel = string.Format("[{0}] ", sDomaine);

                        // No value is passed, so creating the parameter leaves it unset; the
                        // dictionary below gives it its value after the loop.
                        status = this.FixMachineParameter(fixError, pCutMachine, pCutMachineResource, sDomaine, sLabel, MachineParameterType.ParamBool, null);
                        if (status == MachineParameterStatus.Fixed)
                        {
                            correctiondone = true;
                            if (fixError)
                            {
                                correctionId = true;
                                // Domain parameters get false. The dictionary rejects a duplicate
                                // key, so a name met twice throws, and the catch logs it and ends
                                // the pass.
                                dico.Add(sDomaine, false);
                            }
                        }
                        else if (status == MachineParameterStatus.Created)
                        {
                            correctiondone = true;
                            if (fixError)
                                dico.Add(sDomaine, false);
                        }
                    }

                    // Every ouvrage node needs the type, id and systeme attributes; a missing one
                    // throws, and the catch below logs it.
                    foreach (XmlNode nouvrage in nDomaine.SelectNodes("ouvrage"))
                    {
                        string name = nouvrage.Name;
                        // The type attribute is converted to MachineParameterType and selects
                        // which kind of customized parameter is created.
                        MachineParameterType typeId = nouvrage.Attributes["type"].Value.ToEnumType<MachineParameterType>();
                        string defaultValeur = nouvrage.Attributes["id"].Value;

                        // The id attribute is passed as the parameter label.
                        status = this.FixMachineParameter(fixError, pCutMachine, pCutMachineResource, name, defaultValeur, typeId, null);
                        if (status == MachineParameterStatus.Fixed)
                        {
                            correctiondone = true;
                            if (fixError)
                            {
                                correctionId = true;
                                dico.Add(name, nouvrage.Attributes["systeme"].Value);
                            }
                        }
                        else if (status == MachineParameterStatus.Created
                            || status == MachineParameterStatus.ToFix)
                        {
                            // Unlike domain nodes, ToFix also counts as a correction here, and in
                            // fix mode it queues the systeme value as well.
                            correctiondone = true;
                            if (fixError)
                                dico.Add(name, nouvrage.Attributes["systeme"].Value);
                        }
                    }
                }

                // Only the Fixed branch sets values on this resource instance, so only then does
                // it need saving before the reload.
                if (correctionId)
                {
                    pCutMachineResource.Save();
                }

                // Queued values are written on a freshly loaded machine, so they land after both
                // the creations and the save above, and are saved once at the end.
                if (dico.Count > 0)
                {
                    pIMachineManager = MachineManager.Create();
                    pCutMachine = pIMachineManager.GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                    if (pCutMachine != null)
                    {
                        ICutMachineResource pResource = pCutMachine.GetCutMachineResource();
                        if (pResource != null)
                        {
                            foreach (KeyValuePair<string, object> item in dico)
                            {
                                // Domain names receive false, ouvrage names receive their systeme
                                // attribute text.
                                pResource.SetSimpleParameterValue(item.Key, item.Value);
                            }
                            pResource.Save();
                        }
                    }
                }

            }
            catch (Exception pException)
            {
                // Exceptions are logged and the corrections recorded before the failure are still
                // reported.
                ValvoNia.Base.Log.WriteLog(pException, "CheckMachineConfiguration");
            }
            return correctiondone;
        }

        /// <summary>
        /// Returns true as soon as one tool code of the requested types has a tool named
        /// parentIdentString with a slave tool; returns false without a context or when no code
        /// matches.
        /// </summary>
        public bool IsSlaveToolPresent(string parentIdentString, ToolType[] toolTypes)
        {
            if (this.SolrozoCamContext != null)
            {
                Actcut.ResourceManager.ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                Actcut.ResourceManager.IMachine pMachine = pCutMachine.GetCutMachineResource();

                ARsc40.Techno _Techno = (ARsc40.Techno)pCutMachine.Techno;

                for (int o = 0; o < toolTypes.Length; o++)
                {
                    ToolType currentToolType = toolTypes[o];
                    List<Jalvavel.Solrozo.Base.ActcutToolCodes> ltrdbs = SolrozoConstants.ToolCodes.GetByType(currentToolType);
                    if (ltrdbs != null && ltrdbs.Count > 0)
                    {
                        foreach (Jalvavel.Solrozo.Base.ActcutToolCodes actcutToolCode in ltrdbs)
                        {
                            // Stops at the first positive code; codes whose first matching tool
                            // has no slave tool do not end the search.
                            if (IsSlaveToolPresentSpecificChara(parentIdentString, currentToolType, _Techno, actcutToolCode))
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
        /// Returns the techno's style list through GetTechnoStyleListSpecificChara, or null when
        /// there is no context; the techno must be an ARsc40.Techno for the cast to succeed.
        /// </summary>
        public Jalvavel.Solrozo.Base.Model.TechnoStyleList GetTechnoStyleList()
        {
            if (this.SolrozoCamContext != null)
            {
                Actcut.ResourceManager.ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);

                ARsc40.Techno pTechno = (ARsc40.Techno)pCutMachine.Techno;

                return GetTechnoStyleListSpecificChara(pTechno);
            }
            return null;
        }

        #endregion

        #region private methods
        /// <summary>
        /// Updates the parameter values of the XML file with the values of the machine resource
        /// </summary>
        /// <param name="pResource">Machine resource</param>
        /// <param name="pNodeFiche">XML root node to analyze</param>
        /// <returns>True if correction are done</returns>
        private bool CheckFonctionalites(ICutMachineResource pResource, XmlNode pNodeFiche)
        {
            // For every param node under fonctionnalites, copies the machine's value into the
            // systeme attribute when the value is non-null, non-empty and differs from it. The
            // type and systeme attributes must exist, otherwise reading them throws.
            bool correctionDone = false;

            foreach (XmlNode nodeFonctionnalite in pNodeFiche.SelectNodes("fonctionnalites"))
            {
                foreach (XmlNode nodeParam in nodeFonctionnalite.SelectNodes("param"))
                {
                    string paramName = nodeParam.Name;
                    nodeParam.Attributes["type"].Value.ToEnumType<MachineParameterType>();
                    // An unset or empty machine value leaves the attribute as it is, so the file
                    // keeps its own value.
                    object paramValue = pResource.GetSimpleParameterValue(paramName);
                    if (paramValue != null)
                    {
                        if (!string.IsNullOrEmpty(paramValue.ToString()))
                        {
                            // Values are compared as text, so 1 and "1" count as equal.
                            if (!paramValue.ToString().Equals(nodeParam.Attributes["systeme"].Value))
                            {
                                nodeParam.Attributes["systeme"].Value = paramValue.ToString();
                                correctionDone = true;
                            }
                        }
                    }
                }
            }
            return correctionDone;
        }

        /// <summary>
        /// Removes unused functionnality
        /// </summary>
        /// <param name="pResource">Machine resource</param>
        /// <param name="pNodeFiche">XML root node to analyze the functionnality to add</param>
        /// <returns>True if correction are done</returns>
        private bool RemoveFonctionalites(ICutMachineResource pResource, XmlNode pNodeFiche)
        {
            // Removes the customized parameters named in the fonctionnalites nodes, but only when
            // the machine has the functionality group; without it nothing is removed.
            IFunctionnality pFunctionnality = pResource.MachineResourceModel.FunctionnalityList.TryGetValue(MachineParamterId.FONCTIONNALITY);
            if (pFunctionnality != null)
            {
                foreach (XmlNode nodeFonctionnalite in pNodeFiche.SelectNodes("fonctionnalites"))
                {
                    foreach (XmlNode nodeParam in nodeFonctionnalite.SelectNodes("param"))
                    {
                        // Any "_omb" text is stripped from the node name before removal, for
                        // example "ABC_omb" becomes "ABC"; the customization is saved after each
                        // single removal.
                        pResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(nodeParam.Name.Replace("_omb", string.Empty));
                        pResource.MachineResourceModel.SaveCustomization();
                    }

                    // The fonctionnalites element's own name attribute is also removed as a
                    // parameter, again without "_omb".
                    if (nodeFonctionnalite.Attributes["name"] != null)
                    {
                        if (!string.IsNullOrEmpty(nodeFonctionnalite.Attributes["name"].Value))
                        {
                            string paramName = nodeFonctionnalite.Attributes["name"].Value;
                            paramName = paramName.Replace("_omb", string.Empty);

                            pResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(paramName);
                            pResource.MachineResourceModel.SaveCustomization();
                        }
                    }
                }

                // A second pass removes parameters of the functionality whose key equals a
                // stripped fonctionnalites name or whose title contains the unstripped name.
                foreach (IResourceSimpleParameter iResourceSimpleParameter in pFunctionnality.ResourceSimpleParameterList)
                {
                    foreach (XmlNode nodeFonctionnalite in pNodeFiche.SelectNodes("fonctionnalites"))
                    {
                        if (nodeFonctionnalite.Attributes["name"] != null)
                        {
                            if (!string.IsNullOrEmpty(nodeFonctionnalite.Attributes["name"].Value))
                            {
                                string paramName = nodeFonctionnalite.Attributes["name"].Value;

                                // The title test uses the name with "_omb" kept, while the key
                                // test uses it stripped.
                                if (iResourceSimpleParameter.Key == paramName.Replace("_omb", string.Empty) || iResourceSimpleParameter.Name.Contains(paramName))
                                {
                                    pResource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(iResourceSimpleParameter.Key);
                                    pResource.MachineResourceModel.SaveCustomization();
                                    // Stops at the first matching node, so each functionality
                                    // parameter is removed at most once.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The result does not depend on whether anything was removed.
            return true;
        }

        /// <summary>
        /// Checks a machine parameter against its expected value and fixes it if requested
        /// </summary>
        /// <param name="fixError">True to fix the found errors, false to display the found errors</param>
        /// <param name="pCutMachineResource">Machine resource</param>
        /// <param name="parameterName">Name of the parameter to fix</param>
        /// <param name="defaultValue">Expected value of the parameter</param>
        /// <returns>True if the parameter differs from the expected value</returns>
        private bool CheckAndFixMachineParameter<T>(bool fixError, ICutMachineResource pCutMachineResource, string parameterName, T defaultValue)
        {
            // The cast throws when the stored value has another type than T, for example a boxed
            // int compared against 1L; a parameter not set yet reads as default(T).
            object storedValue = pCutMachineResource.GetSimpleParameterValue(parameterName);
            T param = storedValue == null ? default(T) : (T)storedValue;
            // Uses the default equality of T, so with T long a stored 1L equals the expected 1L,
            // and an unset value, read as 0L, differs.
            bool isDifferent = !EqualityComparer<T>.Default.Equals(defaultValue, param);
            if (fixError && isDifferent)
            {
                // Only sets the value in memory; the caller saves the resource.
                pCutMachineResource.SetSimpleParameterValue(parameterName, defaultValue);
            }
            return isDifferent;
        }

        /// <summary>
        /// Fixes a setup parameter
        /// </summary>
        /// <param name="fixError">True to fix the found errors, false to display the found errors</param>
        /// <param name="pCutMachine">Machine</param>
        /// <param name="pCutMachineResource">Machine resource</param>
        /// <param name="parameterName">Name of the parameter to fix</param>
        /// <param name="parameterLabel">Label of the parameter</param>
        /// <param name="paramTypeId">Type of the parameter</param>
        /// <param name="value">Value to set, null to keep none</param>
        /// <returns>Status of the parameter</returns>
        private MachineParameterStatus FixMachineParameter(bool fixError, ICutMachine pCutMachine, ICutMachineResource pCutMachineResource, string parameterName, string parameterLabel, MachineParameterType paramTypeId, object value)
        {
            // Before any lookup or creation, every occurrence of the marker string in the name is
            // replaced by -1.
            string name = parameterName.Replace("#$@!", "-1");
            // A parameter that already has a value returns OK at once, whatever that value is.
            if (pCutMachineResource.GetSimpleParameterValue(name) == null)
            {
                if (fixError)
                {
                    // An existing parameter without a value is filled on this resource instance; a
                    // missing one is created in the functionality group.
                    if (!pCutMachineResource.SimpleParameterExist(name))
                    {
                        IFunctionnality pFunctionnality = pCutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue(MachineParamterId.FONCTIONNALITY);
                        if (pFunctionnality != null)
                        {
                            string errorMessage = null;
                            // The parameter type chooses the customized parameter kind; any
                            // unlisted type is created as a string parameter. Error messages from
                            // these calls are not examined.
                            switch (paramTypeId)
                            {
                                case MachineParameterType.ParamString:
                                    pCutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(name, parameterLabel, pFunctionnality, ref errorMessage);
                                    break;

                                case MachineParameterType.ParamDouble:
                                    pCutMachineResource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(name, parameterLabel, pFunctionnality, "", "", ref errorMessage);
                                    break;

                                case MachineParameterType.ParamLong:
                                    pCutMachineResource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(name, parameterLabel, pFunctionnality, ref errorMessage);
                                    break;

                                case MachineParameterType.ParamBool:
                                    pCutMachineResource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(name, parameterLabel, pFunctionnality, ref errorMessage);
                                    break;

                                default:
                                    pCutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(name, parameterLabel, pFunctionnality, ref errorMessage);
                                    break;
                            }
                            pCutMachineResource.MachineResourceModel.SaveCustomization();
                            // The value is written on a freshly loaded resource and saved there; a
                            // null value leaves the new parameter unset.
                            if (value != null)
                            {
                                FixSetupParameter(null, name, value);
                            }
                            // Created is returned only after the customization is saved.
                            return MachineParameterStatus.Created;
                        }
                    }
                    else
                    {
                        // The value, which may be null, is set only in memory here, so the caller
                        // must save the resource after Fixed.
                        FixSetupParameter(pCutMachineResource, name, value);
                        return MachineParameterStatus.Fixed;
                    }
                }
                // ToFix covers check mode and the fix case where the functionality group is
                // missing and nothing could be created.
                return MachineParameterStatus.ToFix;
            }
            return MachineParameterStatus.OK;
        }
        /// <summary>
        /// Fixes a setup parameter
        /// </summary>
        /// <param name="pCutMachineResource">Machine resource instance</param>
        /// <param name="name">Name of the parameter to fix</param>
        /// <param name="value">Value of the parameter</param>
        private void FixSetupParameter(ICutMachineResource pCutMachineResource, string name, object value)
        {
            // A null resource makes the method load the machine again, set the value and save at
            // once; no exception is raised when the machine or resource is missing.
            if (pCutMachineResource == null)
            {
                ICutMachine pCutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), this.SolrozoCamCuttingMachine.Id);
                if (pCutMachine != null)
                {
                    ICutMachineResource pRes = pCutMachine.GetCutMachineResource();
                    if (pRes != null)
                    {
                        pRes.SetSimpleParameterValue(name, value);
                        pRes.Save();
                    }
                }
            }
            else
            {
                // With a given resource the value is only set in memory, and saving is left to the
                // caller.
                pCutMachineResource.SetSimpleParameterValue(name, value);
            }
        }

        /// <summary>
        /// Fixes the user permission
        /// </summary>
        /// <param name="fixError">True to fix the found errors, false to display the found errors</param>
        /// <param name="pCutMachine">Machine</param>
        /// <param name="pCutMachineResource">Machine resource</param>
        /// <param name="parameterName">Name of the machine parameter</param>
        /// <param name="technoParameterName">Name of the techno parameter giving the value</param>
        /// <param name="parameterLabel">Label of the machine parameter</param>
        /// <returns>Status of the parameter</returns>
        private MachineParameterStatus FixUserPermissions(bool fixError, ICutMachine pCutMachine, ICutMachineResource pCutMachineResource, string parameterName, string technoParameterName, string parameterLabel)
        {
            // A non-empty current value returns OK with no change, so an existing setting is never
            // overwritten.
            object value = pCutMachineResource.GetSimpleParameterValue(parameterName);
            if (value != null && !string.IsNullOrEmpty(value.ToString()))
            {
                return MachineParameterStatus.OK;
            }

            object techno = pCutMachine.Techno;
            // The value to copy comes from the techno's raw parameter; a missing techno or
            // parameter gives null and the method returns OK.
            value = techno == null ? null : ((dynamic)techno).GetParameterRaw(technoParameterName)?.GetValue();
            if (value != null)
            {
                if (fixError)
                {
                    // Like FixMachineParameter, a missing parameter is created as a string
                    // parameter, while an existing one is filled on this resource instance.
                    if (!pCutMachineResource.SimpleParameterExist(parameterName))
                    {
                        IFunctionnality pFunctionnality = pCutMachineResource.MachineResourceModel.FunctionnalityList.TryGetValue(MachineParamterId.FONCTIONNALITY);
                        if (pFunctionnality != null)
                        {
                            string errorMessage = null;
                            pCutMachineResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(parameterName, parameterLabel, pFunctionnality, ref errorMessage);
                            pCutMachineResource.MachineResourceModel.SaveCustomization();
                            FixSetupParameter(null, parameterName, value);
                            // Created means the customization and the value were both saved, the
                            // value through a freshly loaded resource.
                            return MachineParameterStatus.Created;
                        }
                    }
                    else
                    {
                        FixSetupParameter(pCutMachineResource, parameterName, value);
                        return MachineParameterStatus.Fixed;
                    }
                }
                // Returned in check mode, and in fix mode when the functionality group is missing.
                return MachineParameterStatus.ToFix;
            }
            return MachineParameterStatus.OK;
        }

        /// <summary>
        /// Converts the tools of the tool class matching one code and main code into generic tools.
        /// It returns an empty list when the class is missing or has no tools.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.GenericToolList GetToolListForCode(ToolType toolType, ARsc40.Techno _Techno, ActcutToolCodes actcutToolCode)
        {
            Jalvavel.Solrozo.Base.Model.GenericToolList oGenericToolList = new Jalvavel.Solrozo.Base.Model.GenericToolList();

            // Classes are looked up by code and main code together, and tools are then filtered by
            // class tool code.
            ARsc40.ToolClass tClass = _Techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);
            if (tClass != null)
            {
                if (tClass.ToolList != null)
                {
                    foreach (ARsc40.Tool ritoztool in tClass.ToolList)
                    {
                        // Tools of the class with another class tool code are skipped.
                        if (ritoztool.ClassToolCode == actcutToolCode.ClassToolCode)
                        {
                            Jalvavel.Solrozo.Base.Model.GenericTool oGenericTool = new Jalvavel.Solrozo.Base.Model.GenericTool(Jalvavel.Solrozo.Base.Model.ToolCompareType.None);

                            oGenericTool.Key = ritoztool.Name;
                            oGenericTool.Name = ritoztool.Name;
                            oGenericTool.Description = ritoztool.Title;
                            double height;
                            // Height and, for now, Diameter both take the depth parameter; a
                            // missing or non-double value gives 0.
                            oGenericTool.Height = height = ritoztool.get_Parameter(ARscConstants.SimpleParameters.ARscSimpToolProfondeur) as double? ?? default(double);
                            oGenericTool.Diameter = height;
                            // Width takes the diameter parameter; with no value it is 0.
                            oGenericTool.Width = ritoztool.get_Parameter(ARscConstants.SimpleParameters.ARscSimpToolDiametre) as double? ?? default(double);

                            //FixationAngle
                            if (ritoztool.get_Parameter(ARscConstants.SimpleParameters.ARscSimpToolAngleFixation) != null)
                            {
                                ARsc40.FixationAngleList fixationAngleList = ritoztool.get_Parameter(ARscConstants.SimpleParameters.ARscSimpToolAngleFixation) as ARsc40.FixationAngleList;
                                // A fixation angle parameter that is not an angle list sets
                                // ListeAngles to the init flag text; no parameter leaves
                                // ListeAngles unset.
                                if (fixationAngleList is null)
                                {
                                    oGenericTool.ListeAngles = ARscConstants.ARscAngleAlmacamInitFlag.ARscAngleAlmacamInitFlagV1.ToString();
                                }
                                else
                                {
                                    List<double> angleList = new List<double>();
                                    foreach (ARsc40.FixationAngle fixationAngle in fixationAngleList)
                                    {
                                        angleList.Add(fixationAngle.Angle);
                                    }
                                    angleList.Sort();
                                    // Angles are sorted in ascending order and joined with
                                    // semicolons, for example 90, 0 and 45 give "0;45;90"; the
                                    // number format follows the current culture.
                                    oGenericTool.ListeAngles = string.Join(";", angleList.Select(elem => elem.ToString()));
                                }
                            }

                            // Every type except router replaces the depth in Diameter with the
                            // diameter parameter, so only routers keep the depth as diameter.
                            if (actcutToolCode.ToolType != ToolType.Router)
                            {
                                oGenericTool.Diameter = ritoztool.get_Parameter(ARscConstants.SimpleParameters.ARscSimpToolDiametre) as double? ?? default(double);
                            }

                            oGenericTool.Type = toolType;

                            // Saw, milling and drilling-milling tools get their code from the
                            // first PPC parameter; other types use the class tool code.
                            if (new[] { ToolType.Saw, ToolType.Milling, ToolType.DRILLING_MILLING }.Contains(toolType))
                            {
                                oGenericTool.MainCode = actcutToolCode.MainCode;
                                // A name starting with an asterisk marks the tool as disabled.
                                oGenericTool.Disabled = oGenericTool.Name.StartsWith("*".ToString());
                                ARsc40.Parameter pCodeParam = ritoztool.get_PPCParameter(1);
                                if (pCodeParam != null)
                                {
                                    // A value that is not an integer is logged as a warning and
                                    // treated as 0.
                                    if (!Int32.TryParse(pCodeParam.GetValue().ToString(), out int normalizedToAlmacamInitCode))
                                    {
                                        ValvoNia.Base.Log.WriteLog(LogEventType.WARNING, "WARNING tool code for " + oGenericTool.Description + "is not an integer for Almacam Init");
                                        normalizedToAlmacamInitCode = 0;
                                    }
                                    // Zero or negative falls back to the class tool code, for
                                    // example "0" gives the class code and "7" gives "7"; a null
                                    // first PPC parameter leaves Code unset.
                                    if (normalizedToAlmacamInitCode <= 0)
                                    {
                                        normalizedToAlmacamInitCode = actcutToolCode.ClassToolCode;
                                    }
                                    oGenericTool.Code = normalizedToAlmacamInitCode.ToString();
                                }

                                // The tenth PPC parameter is read only when at least ten exist.
                                if (ritoztool.NbPPCParameters >= 10)
                                {
                                    ARsc40.Parameter loHesitate7 = ritoztool.get_PPCParameter(10);
                                    if (loHesitate7 != null)
                                    {
                                        // The value is used only when that parameter has exactly
                                        // this title.
                                        if (loHesitate7.Title == "Methode de chariotage")
                                        {
                                            string p10Value = Convert.ToString(loHesitate7.GetValue());
                                            if (!string.IsNullOrWhiteSpace(p10Value))
                                            {
                                                // Blank values and the literal "<automatique>" leave
                                                // DrillType unset.
                                                if (p10Value != "<automatique>")
                                                {
                                                    oGenericTool.DrillType = p10Value;
                                                }
                                            }
                                        }
                                    }
                                }

                                // A drilling-milling tool whose additional ident is PERCAGE, in
                                // any case, and whose IsHMillPrefix check passes gets the
                                // historical priority center flag added.
                                if (toolType == ToolType.DRILLING_MILLING)
                                {
                                    if (ritoztool.AdditionalIdentString.ToUpperInvariant() == "PERCAGE")
                                    {
                                        if (oGenericTool.IsHMillPrefix())
                                        {
                                            oGenericTool.Properties |= ToolProperty.HISTORICAL_PRIORITY_CENTER;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Tools of other types always use the class tool code as their
                                // code.
                                oGenericTool.Code = actcutToolCode.ClassToolCode.ToString();
                            }

                            // Duplicates are dropped using the list's Contains, so what counts as
                            // a duplicate depends on GenericTool equality.
                            if (!oGenericToolList.Contains(oGenericTool))
                            {
                                oGenericToolList.Add(oGenericTool);
                            }
                        }
                    }
                }
            }

            return oGenericToolList;
        }

        /// <summary>
        /// Looks for the tool named parentIdentString among the tools of the matching class and
        /// tool code. The first such tool decides: true if it has a slave tool, false if it has
        /// none, with no further entries checked.
        /// </summary>
        private bool IsSlaveToolPresentSpecificChara(string parentIdentString, ToolType toolType, ARsc40.Techno _Techno, ActcutToolCodes actcutToolCode)
        {
            ARsc40.ToolClass pTClass = _Techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);
            if (pTClass != null)
            {
                if (pTClass.ToolList != null)
                {
                    // Entries are read through dynamic binding as items exposing Tool and Name, so
                    // a list element without these members fails at run time.
                    foreach (dynamic parentTool in pTClass.ToolList)
                    {
                        if (parentTool.Tool.ClassToolCode == actcutToolCode.ClassToolCode)
                        {
                            // The name comparison is exact and case-sensitive.
                            if (parentTool.Name == parentIdentString)
                            {
                                if (((ARsc40.Tool)parentTool.Tool).SlaveTool != null)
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
        /// Copies name, key, font and sizes of every techno style into a new list in the same
        /// order; no styles give an empty list.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.TechnoStyleList GetTechnoStyleListSpecificChara(ARsc40.Techno _Techno)
        {
            Jalvavel.Solrozo.Base.Model.TechnoStyle tmpStyle = null;
            Jalvavel.Solrozo.Base.Model.TechnoStyleList technoStyleList = new Jalvavel.Solrozo.Base.Model.TechnoStyleList();
            foreach (ARsc40.Style style in _Techno.StyleList)
            {
                tmpStyle = new Jalvavel.Solrozo.Base.Model.TechnoStyle();
                tmpStyle.Name = style.Name;
                tmpStyle.Key = style.Key;
                // SizeY comes from TailY and SizeX from TailX.
                tmpStyle.SizeY = style.TailY;
                tmpStyle.FontName = style.FontName;
                tmpStyle.SizeX = style.TailX;
                technoStyleList.Add(tmpStyle);
            }
            return technoStyleList;
        }

        #endregion

        #region utilities
        /// <summary>
        /// Reads a machine parameter value as a double
        /// </summary>
        /// <param name="quaSet">optional</param>
        /// <param name="HEAD_A">optional</param>
        private static double GetDoubleFromStringValue(ICutMachineResource cutmachRes, IEntity pEntity, IEntity pEntity2, string paramName, IEntity quaSet = null, IEntity HEAD_A = null)
        {
            // Reads a parameter for the given material set and machine entity and parses its text
            // as a double. A value that is missing or cannot be parsed gives 0.
            object paramValue = null;
            // Without a quality set the shorter overload is used, and HEAD_A is then ignored even
            // when given.
            if (quaSet is null)
            {
                paramValue = cutmachRes.GetParameterValue(paramName, pEntity2, pEntity);
            }
            else
            {
                paramValue = cutmachRes.GetParameterValue(paramName, pEntity2, pEntity, quaSet, HEAD_A);
            }
            // TryParse uses the current culture and sets the value to 0 on failure, so a null
            // value or text such as "abc" gives 0, while "2" gives 2.
            Double.TryParse(paramValue != null ? paramValue.ToString() : null, out double dLoho);
            return dLoho;
        }

        /// <summary>
        /// Converts an SolrozoCAM trap to a partagtrap TrapDoor oject
        /// </summary>
        /// <param name="trap">trapDef.EvacuationTrap.TrapList elem</param>
        /// <returns>TrapDoor instance</returns>
        protected Jalvavel.Solrozo.Base.Model.TrapDoor ToTrapDoor(Actcut.ResourceManager.ITrap trap)
        {

            // Number and Position are cast to int, and Key holds the trap number as text, so trap
            // 11 gets Key "11".
            return new Jalvavel.Solrozo.Base.Model.TrapDoor
            {
                Key = trap.Number.ToString(),
                Length = trap.LengthTrap,
                Name = trap.Name,
                Number = (int)trap.Number,
                Position = (int)trap.Position,
                Width = trap.WidthTrap,
            };
        }

        #endregion
    }//end of class

}


/*
 * Reads and adjusts the cut machine selected by solrozoCamCuttingMachine.Id in the context held by
 * solrozoCamContext. It turns parameter values, tool lists, gap values per quality and material
 * set, trap doors and writing styles into the generic model types. Every public method loads the
 * machine again through MachineManager.Create().GetCutMachine, so both fields must be set first,
 * usually through the two-argument constructor. CheckMachineConfiguration and
 * CheckMachineUserParamConfiguration compare stored resource parameters with required values or
 * with an XML file and report whether anything differs; when fixError is true they also write
 * values, add customized parameters and save the resource. ConfigureValue and the two
 * ConfigureList overloads do the per-parameter checks for those two methods, while ToGenericTools,
 * ToTrapDoor and ToTechnoStyleList map library objects to the model.
 */
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;

using Actcut.TubeNestingManager;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;


using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;

using System.IO;
using System.Linq;


using System.Security.AccessControl;


using System.Xml;

using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation;

/// <summary>
/// Classe Wrapper du CutMachine
/// </summary>
public partial class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
{
    #region Attributs
    /// <summary>
    /// Supplies the context given to MachineManager and to the entity manager. Several public
    /// methods return null or false when it is null, while GetParameter, GetUserParameter and both
    /// check methods dereference it directly; inside the check methods the resulting exception is
    /// caught and logged.
    /// </summary>
    ISolrozoCamContext solrozoCamContext;

    /// <summary>
    /// Only its Id is read here; it selects the cut machine loaded on every call and the CutMachine
    /// entity read in GetTechnoParametersList.
    /// </summary>
    Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine;
    #endregion Attributs

    #region Properties
    public ISolrozoCamContext SolrozoCamContext { get => solrozoCamContext; set => solrozoCamContext = value; }

    public Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get => solrozoCamCuttingMachine; set => solrozoCamCuttingMachine = value; }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Leaves both fields null; they must be assigned through the properties before any method that
    /// reaches the machine is called.
    /// </summary>
    public SolrozoCamRscEditor() { }

    public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        : this()
    {
        this.solrozoCamContext = solrozoCamContext;
        this.solrozoCamCuttingMachine = solrozoCamCuttingMachine;
    }
    #endregion Constructors

    #region Parameters

    /// <summary>
    /// Récupère la valeur du paramètre de la machine
    /// </summary>
    /// <param name="parameterKey">Clé</param>
    /// <returns>Valeur</returns>
    public object GetParameter(string parameterKey)
    {
        // The machine is loaded fresh from the context on every call, so values saved elsewhere
        // are seen. This method and the other public readers need solrozoCamContext and
        // solrozoCamCuttingMachine to be set; the parameterless constructor leaves them null.
        ICutMachine cutMachine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
        // The resource's simple parameters are checked first and the technology is queried only
        // when that gives null, so a resource value hides a technology value with the same key.
        var result = cutMachine.GetCutMachineResource().GetSimpleParameterValue(parameterKey);
        if (result == null)
        {
            // Techno is called through dynamic, so GetTechParameterValue is bound at run time and
            // a missing method throws. The null-conditional operators turn a null Techno or a null
            // value into null, and a found value comes back as its string form rather than its own
            // type.
            result = ((dynamic)cutMachine.Techno)?.GetTechParameterValue(parameterKey)?.ToString();
        }

        // Null means neither the resource nor the technology gave a value for the key.
        return result;
    }
#endregion
 

    #region GetUserParameter

    /// <summary>
    /// Métode de récupération d'une valeur d'un paramètre custom User de type uniquement string
    /// </summary>
    /// <param name="parameterKey">code clé du paramètre</param>
    public object GetUserParameter(string parameterKey)
    {
        // Same lookup and same precondition on the two fields as GetParameter, except that the
        // fallback asks the technology for a user parameter instead of a technical one.
        ICutMachine cutMachine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
        var result = cutMachine.GetCutMachineResource().GetSimpleParameterValue(parameterKey);
        if (result == null)
        {
            // Only the fallback result is converted to string, so callers receive either the
            // resource value as stored or a string.
            result = ((dynamic)cutMachine.Techno)?.GetUserParameterValue(parameterKey)?.ToString();
        }

        return result;
    }

    #endregion GetUserParameter

    #region GetToolList

    /// <summary>
    /// Collects the tools of every requested tool type: each type maps to zero or more tool codes,
    /// and ToGenericTools expands each code. A null or empty code list for a type adds nothing, the
    /// method returns null when there is no context, and a null toolTypes array throws.
    /// </summary>
    public Jalvavel.Solrozo.Base.Model.GenericToolList GetToolList(ValvoNia.Base.Enums.ToolType[] toolTypes)
    {


        if (this.solrozoCamContext != null)
        {
            Jalvavel.Solrozo.Base.Model.GenericToolList toolList = new Jalvavel.Solrozo.Base.Model.GenericToolList();

            ICutMachine machine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            var resource = machine.GetCutMachineResource();
            // The technology must be an ARsc40.Techno; the cast throws for any other type.
            ARsc40.Techno techno = (ARsc40.Techno)machine.Techno;
            for (int i = 0; i < toolTypes.Length; i++)
            {
                ValvoNia.Base.Enums.ToolType toolType = toolTypes[i];
                List<Jalvavel.Solrozo.Base.ActcutToolCodes> toolCodes = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.GetByType(toolType);
                if (toolCodes != null && toolCodes.Count > 0)
                {
                    foreach (Jalvavel.Solrozo.Base.ActcutToolCodes toolCode in toolCodes)
                    {
                        // Tools are appended in the order of toolTypes and then in the order of
                        // the codes returned for each type.
                        Jalvavel.Solrozo.Base.Model.GenericToolList genericTools = this.ToGenericTools(toolType, techno, toolCode);
                        if (genericTools != null)
                        {
                            toolList.AddRange(genericTools);
                        }
                    }
                }
            }



            return toolList;
        }

        return null;
    }
    #endregion

    #region GetTechnoParametersList

    public Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList GetTechnoParametersList()
    {
        

        if (this.solrozoCamContext != null)
        {
            Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList genericTechnoParamsList = new Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList();

            ICutMachine machine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            if (machine.QualitySetEntityList == null)
            {
                return null;
            }
            // The machine's own entity, looked up by Id under the CutMachine type name, is passed
            // to every parameter read as the machine-level entity.
            IEntity wpmCompositeObject = this.solrozoCamContext.Context.ToContext().EntityManager.GetEntity(solrozoCamCuttingMachine.Id, "CutMachine");

            IEntity cutTypeEntity = machine.ToolClassEntityList.FirstOrDefault(p => p.DefaultValue == "Cut");
            if (machine.AngleEntityList.Any())
            {
                // Only the first angle entity is used, and only in the CommonCutOuter read
                // together with the Cut tool class.
                IEntity anglePIN = machine.AngleEntityList.First();
                ICutMachineResource resource = machine.GetCutMachineResource();
                foreach (IEntity qualitySet in machine.QualitySetEntityList)
                {
                    string qualityLabel = qualitySet.DefaultValue;
                    // Example: a quality set with Id 7 gets every material set whose PpCutMachine
                    // is 7; a material set that points to no listed quality set never produces an
                    // entry.
                    foreach (var materialSet in machine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt("PpCutMachine") == qualitySet.Id))
                    {
                        var technoParams = new Jalvavel.Solrozo.Base.Model.GenericTechnoParams();

                        //Matériau
                        technoParams.MaterialCode = qualityLabel;
                        //Epaisseur
                        technoParams.Thickness = materialSet.GetFieldValueAsDouble("Thickness");
                        // Description carries the material set's Id as text, not a label.
                        technoParams.Description = materialSet.Id.ToString();
                        //Type of Techno
                        if (genericTechnoParamsList.TechnoType != Jalvavel.Solrozo.Base.SolrozoConstants.TechnoType.Laser)
                        {
                            // The test reads TechnoType of the list created just above, so the
                            // branch taken depends on the value GenericTechnoParamsList holds from
                            // its construction.
                            technoParams.DefaultGap = ToDouble(resource, wpmCompositeObject, materialSet, "DefaultGap");
                        }
                        else
                        {
                            // In the Laser branch the ReducedKerf value goes to SkeletonGap and
                            // DefaultGap keeps its default value.
                            technoParams.SkeletonGap = ToDouble(resource, wpmCompositeObject, materialSet, "ReducedKerf");
                        }

                        //Gap lead-in left
                        technoParams.EdgeGapLeft = ToDouble(resource, wpmCompositeObject, materialSet, "SkeletonEdgeCut");
                        //Gap lead-in right
                        technoParams.EdgeGapRight = ToDouble(resource, wpmCompositeObject, materialSet, "SkeletonEdgeCut");
                        // Only this read passes the Cut tool class and the angle as extra
                        // entities; the gap reads use only the material set and machine entities.
                        technoParams.CommonCut = ToDouble(resource, wpmCompositeObject, materialSet, "CommonCutOuter", cutTypeEntity, anglePIN);

                        //Possibilité d'avoir les marge Haut/bas
                        //Gap lead-in bottom
                        technoParams.EdgeGapBottom = ToDouble(resource, wpmCompositeObject, materialSet, "SkeletonEdgeCut");
                        //Gap lead-in top
                        technoParams.EdgeGapTop = ToDouble(resource, wpmCompositeObject, materialSet, "SkeletonEdgeCut");

                        // Entries follow the order of the quality sets and, within each, the order
                        // of the material sets.
                        genericTechnoParamsList.Add(technoParams);
                    }
                }
            }

            return genericTechnoParamsList;
        }

        return null;
    }
    #endregion

    #region GetTrapDoor

    /// <summary>
    /// Récupérer les information d'une trappe
    /// </summary>
    /// <returns>Element de type 'TrapDoor'</returns>
    public Jalvavel.Solrozo.Base.Model.TrapDoor GetTrapDoor()
    {
        // Stays 0 unless trap number 10 is seen, so a door returned without trap 10 has MinLength
        // 0.
        double minLength = 0;
        bool rectTrapFound = false, roundTrapFound = false;

        Jalvavel.Solrozo.Base.Model.TrapDoor trapDoor = null;

        if (this.solrozoCamContext != null)
        {
            Actcut.ResourceManager.ICutMachineResource machineResource =
                MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id).GetCutMachineResource();

            // The null-conditional chain makes a missing evacuation, trap part or list, and an
            // empty list, all skip the loop and give null.
            if (machineResource != null && machineResource.Evacuation?.EvacuationTrap?.TrapList?.Count > 0)
            {
                //Get Both rectangular & round traps
                foreach (ITrap trap in machineResource.Evacuation.EvacuationTrap.TrapList)
                {
                    // Trap 10 only supplies its length as the minimum. If trap 11 came earlier,
                    // its door is updated in place; otherwise the value waits in minLength for
                    // trap 11.
                    if (trap.Number == 10)
                    {
                        minLength = (this.ToTrapDoor(trap)).Length;
                        if (trapDoor != null) trapDoor.MinLength = minLength;

                        roundTrapFound = true;
                    }

                    if (trap.Number == 11)
                    {
                        // Trap 11 becomes the returned door, so without it the result is null.
                        trapDoor = (this.ToTrapDoor(trap));
                        // Example: traps listed as 10 with length 300 and then 11 give the door of
                        // trap 11 with MinLength 300; listed as 11 and then 10, the same result
                        // comes from the update above.
                        trapDoor.MinLength = minLength;

                        rectTrapFound = true;
                    }

                    // Once both numbers have been seen, no later trap is read, so a later trap 11
                    // cannot replace the door.
                    if (rectTrapFound && roundTrapFound)
                    {
                        break;
                    }
                }
            }
        }
        return trapDoor;
    }
    #endregion
    #region Machine Configuration
    /// <summary>
    /// Checks two fixed simple parameters and the layout format parameter, and returns true when
    /// any of them differed, was filled in or was created. With fixError the differing values are
    /// written and the resource saved; an exception is logged and the result gathered so far is
    /// returned.
    /// </summary>
    public bool CheckMachineConfiguration(bool fixError)
    {
        bool errorFound = false;
        ICutMachineResource cutResource = null;
        string globalStatus = null;
        MachineParameterStatus status;
        try
        {
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            cutResource = cutMachine.GetCutMachineResource();

            // The |= keeps errorFound true once any check finds a difference, and both checks
            // always run because |= on bool does not short-circuit.
            errorFound |= this.ConfigureValue(fixError, cutResource, "rscSIDE_ACTIVE_SL_ENABLE", true);
            // The 1L literal makes T long, so the stored value must unbox as long; a stored value
            // of another type makes the cast in ConfigureValue throw, and the catch below logs it.
            errorFound |= this.ConfigureValue(fixError, cutResource, "rscSL_CLEARANCE_ORDER_INDEX", 1L);

            if (fixError)
            {
                if (errorFound)
                {
                    // The save comes before the format check, so the values written by
                    // ConfigureValue are stored even if ConfigureList throws later.
                    cutResource.Save();
                }
            }
            globalStatus = "rscUsedLayoutFormat";
            // The six-argument overload checks rscUsedLayoutFormat in the resource. When it is
            // empty, the technology parameter Format supplies the value, and the string
            // rscUsedLayoutFormat is the extra argument used if the resource parameter has to be
            // created.
            status = this.ConfigureList(fixError, cutMachine, cutResource, globalStatus, "Format", "rscUsedLayoutFormat");
            // Fixed is returned only in fix mode and means the existing resource parameter got the
            // technology value in memory, so the save is needed to store it.
            if (status == MachineParameterStatus.Fixed)
            {
                errorFound = true;
                if (fixError)
                {
                    cutResource.Save();
                }
            }
            else if (status == MachineParameterStatus.Created)
            {
                // Created has already stored its value through SetResourceValueIfNotNull on a
                // freshly loaded resource, so no save is made here; ToFix and OK leave errorFound
                // unchanged.
                errorFound = true;
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one caused by a missing context, is logged, and the method
            // reports what it found before the failure.
            Log.WriteLog(ex, "SolrozoCamRscEditor.CheckMachineConfiguration", string.Empty, false);
        }

        return errorFound;
    }
    /// <summary>
    /// Compares the parameters described in the XML file at filePath with the resource and returns
    /// true when any of them needs a change. A fix run first runs the check and stops with false
    /// when the check reports nothing, then refreshes the file, removes customized evacuation
    /// parameters, creates or fills the listed parameters and writes the queued values.
    /// </summary>
    public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
    {
        bool errorFound = false;
        if (fixError)
        {
            // The inner call passes fixError false, so it does not recurse further and writes
            // nothing to the file or the resource.
            if (!this.CheckMachineUserParamConfiguration(false, filePath))
            {
                return false; // nothing to fix
            }
        }

        try
        {
            // A missing file gives false in both check and fix mode, so no error is reported for
            // it.
            if (!File.Exists(filePath))
            {
                return false;
            }

            IMachineManager manager = MachineManager.Create();
            ICutMachine rscMachine = manager.GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            ICutMachineResource rscResource = rscMachine.GetCutMachineResource();


            XmlDocument dom = new XmlDocument();
            // Load throws on malformed XML; the catch below logs it and false is returned.
            dom.Load(filePath);
            // The root element is taken as the root, so an XML declaration or a comment before it
            // is skipped.
            XmlNode xmlRootNode = dom.DocumentElement;
            if (fixError)
            {
                // In fix mode, descriptions in the file are refreshed from resource values, and
                // the file is rewritten only when at least one description changed.
                if (this.UpdateDescriptions(rscResource, xmlRootNode))
                {
                    dom.Save(filePath);
                }

                // checkEvacStart returns true on every path, so this branch always saves, then
                // reloads the machine and resource, and the loop below reads the state left after
                // the removals.
                if (this.checkEvacStart(rscResource, xmlRootNode))
                {
                    rscResource.Save();
                    rscMachine = manager.GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
                    rscResource = rscMachine.GetCutMachineResource();
                }
            }



            MachineParameterStatus status;

            // Collects key and value pairs that are written together on a freshly loaded resource
            // after the loop; Add throws on a duplicate key, which ends the run in the catch.
            Dictionary<string, object> parametersToLaunchSetup2D = new Dictionary<string, object>();
            // Set only when an existing parameter was fixed, so that the resource changed in
            // memory by ConfigureList is saved before the reload.
            bool mustLaunchSetup2D = false;
            foreach (XmlNode xmlNodeClass in xmlRootNode.SelectNodes("ParamClasses/ParamClass"))
            {
                // A class with a non-empty SpecificParamStorageVersion attribute leads to a
                // boolean parameter named after the version, with the text "Version <version>
                // active" as its definition value.
                if (xmlNodeClass.Attributes["SpecificParamStorageVersion"] != null && !string.IsNullOrEmpty(xmlNodeClass.Attributes["SpecificParamStorageVersion"].Value))
                {
                    string version = xmlNodeClass.Attributes["SpecificParamStorageVersion"].Value;
                    string value = "Version " + version + " active";

                    // For a version entry only Fixed and Created count as errors, and in fix mode
                    // the value false for the version is queued for writing after the loop.
                    status = this.ConfigureList(fixError, rscMachine, rscResource, version, value, MachineParameterType.ParamBool, null);
                    if (status == MachineParameterStatus.Fixed)
                    {
                        errorFound = true;
                        if (fixError)
                        {
                            mustLaunchSetup2D = true;
                            // The dictionary key is the version text as given, not the form with
                            // "rsc" replaced by "usr" that ConfigureList checks.
                            parametersToLaunchSetup2D.Add(version, false);
                        }
                    }
                    else if (status == MachineParameterStatus.Created)
                    {
                        errorFound = true;
                        if (fixError)
                        {
                            parametersToLaunchSetup2D.Add(version, false);
                        }
                    }
                }

                foreach (XmlNode xmlNodeParam in xmlNodeClass.SelectNodes("CutParams/ParamField"))
                {
                    // Each ParamField child of CutParams must carry Type and Value attributes,
                    // because a missing one throws; ToEnumType converts the Type text into
                    // MachineParameterType.
                    MachineParameterType type = xmlNodeParam.Attributes["Type"].Value.ToEnumType<MachineParameterType>();
                    string value = xmlNodeParam.Attributes["Value"].Value;
                    // The element name, not an attribute, is the parameter key.
                    string key = xmlNodeParam.Name;
                    // Value is the definition value used when the parameter is created; because
                    // optionnalValue is null, the value itself comes from the dictionary written
                    // after the loop.
                    status = this.ConfigureList(fixError, rscMachine, rscResource, key, value, type, null);
                    if (status == MachineParameterStatus.Fixed)
                    {
                        errorFound = true;
                        if (fixError)
                        {
                            mustLaunchSetup2D = true;
                            // Example: an element named rscCut_Depth is checked and created as
                            // usrCut_Depth, but its value is queued under rscCut_Depth.
                            parametersToLaunchSetup2D.Add(key, xmlNodeParam.Attributes["Value"].Value);
                        }
                    }
                    else if (status == MachineParameterStatus.Created || status == MachineParameterStatus.ToFix)
                    {
                        // Here ToFix also counts as an error, so in check mode every field whose
                        // usr parameter has no value is reported.
                        errorFound = true;
                        if (fixError)
                        {
                            parametersToLaunchSetup2D.Add(key, xmlNodeParam.Attributes["Value"].Value);
                        }
                    }
                }
            }

            if (mustLaunchSetup2D)
            {
                // Stores the changes ConfigureList made on rscResource before the machine is
                // loaded again for the dictionary pass.
                rscResource.Save();
            }

            // The queued values are written through a newly loaded machine, so they apply to a
            // resource that includes the parameters created and saved by ConfigureList. Nothing is
            // written when the reload gives no machine or no resource.
            if (parametersToLaunchSetup2D.Count > 0)
            {
                manager = MachineManager.Create();
                rscMachine = manager.GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
                if (rscMachine != null)
                {
                    ICutMachineResource resource = rscMachine.GetCutMachineResource();
                    if (resource != null)
                    {
                        foreach (KeyValuePair<string, object> item in parametersToLaunchSetup2D)
                        {
                            // Each value is written under the key taken from the file or from the
                            // version, and a single save follows the loop.
                            resource.SetSimpleParameterValue(item.Key, item.Value);
                        }

                        resource.Save();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors from file access, XML, parameter types or the library are logged, and the
            // errors counted up to that point are returned.
            Log.WriteLog(ex, "SolrozoCamRscEditor.CheckMachineUserParamConfiguration", string.Empty, false);
        }

        return errorFound;
    }
    #endregion
   
    #region CheckSlaveToolPresent

    /// <summary>
    /// Check if a slave tool has been chosen for a tool used on the current drafter
    /// </summary>
    /// <param name="parentIdentString">parent tool ident string (used only for countersink)</param>
    /// <param name="toolTypes">selected tool class</param>
    /// <returns></returns>
    public bool IsSlaveToolPresent(string parentIdentString, ValvoNia.Base.Enums.ToolType[] toolTypes)
    {
        // Returns true as soon as any tool of the requested types with the given IdentString has a
        // slave tool, and false without a context or when no tool matches.
        if (this.solrozoCamContext != null)
        {
            ICutMachine machine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            machine.GetCutMachineResource();
            ARsc40.Techno techno = (ARsc40.Techno)machine.Techno;

            for (int i = 0; i < toolTypes.Length; i++)
            {
                ValvoNia.Base.Enums.ToolType toolType = toolTypes[i];
                List<Jalvavel.Solrozo.Base.ActcutToolCodes> toolCodes = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.GetByType(toolType);
                if (toolCodes != null && toolCodes.Count > 0)
                {
                    foreach (Jalvavel.Solrozo.Base.ActcutToolCodes toolCode in toolCodes)
                    {
                        // The private overload checks only the first matching tool in each code's
                        // tool class.
                        if (this.IsSlaveToolPresent(parentIdentString, toolType, techno, toolCode))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    #endregion
    #region GetTechnoStyleList

    /// <summary>
    /// Methode de récupération des styles d'écritures historisé de la machine
    /// </summary>
    /// <returns></returns>
    public Jalvavel.Solrozo.Base.Model.TechnoStyleList GetTechnoStyleList()
    {
        // Returns null without a context; otherwise it returns every style of the ARsc40
        // technology in list order.
        if (this.solrozoCamContext != null)
        {
            ICutMachine machine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);

            ARsc40.Techno techno = (ARsc40.Techno)machine.Techno;

            return this.ToTechnoStyleList(techno);
        }

        return null;
    }
    #endregion
    #region Private methods

    #region Machine Configuration

    /// <summary>
    /// Walks every Sleeves/Sleeve/Parameters/Parameter element, using the element name as the
    /// resource key, and copies a non-empty resource value into the Description attribute when the
    /// two differ. Returns true if any attribute changed, so that the caller rewrites the file.
    /// </summary>
    private bool UpdateDescriptions(ICutMachineResource resource, XmlNode xmlRootNode)
    {
        bool result = false;
        foreach (XmlNode xmlNodeClass in xmlRootNode.SelectNodes("Sleeves/Sleeve"))
        {
            foreach (XmlNode xmlNode in xmlNodeClass.SelectNodes("Parameters/Parameter"))
            {
                string prefName = xmlNode.Name;
                object newDescr = resource.GetSimpleParameterValue(prefName);
                if (newDescr != null && !string.IsNullOrEmpty(newDescr.ToString()))
                {
                    // Each such element must have a Description attribute, because a missing one
                    // throws. Example: an element whose Description is "old", with resource value
                    // "new", ends with Description "new" and a result of true.
                    if (!newDescr.ToString().Equals(xmlNode.Attributes["Description"].Value))
                    {
                        xmlNode.Attributes["Description"].Value = newDescr.ToString();
                        result = true;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Acts only when the resource model has an EvacStart functionality. For each sleeve it removes
    /// the customized parameter named by each parameter element and by the sleeve's EvacStartParam,
    /// with "_NumVersion" removed from the name. Then, for each EvacStart parameter, it removes the
    /// first one that matches a sleeve's EvacStartParam. The customization is saved after every
    /// removal, and the method returns true in every case.
    /// </summary>
    private bool checkEvacStart(ICutMachineResource resource, XmlNode xmlRootNode)
    {
        IFunctionnality fcn = resource.MachineResourceModel.FunctionnalityList.TryGetValue("EvacStart");
        if (fcn != null)
        {
            foreach (XmlNode xmlNodeClass in xmlRootNode.SelectNodes("Sleeves/Sleeve"))
            {
                foreach (XmlNode resourceSimpleParameter in xmlNodeClass.SelectNodes("Parameters/Parameter"))
                {
                    // Example: an element named Feed_NumVersion removes the customized parameter
                    // Feed, while a name without the suffix is used unchanged.
                    resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(resourceSimpleParameter.Name.Replace(("_NumVersion"), ""));
                    resource.MachineResourceModel.SaveCustomization();
                }

                if (xmlNodeClass.Attributes["EvacStartParam"] != null)
                {
                    if (!string.IsNullOrEmpty(xmlNodeClass.Attributes["EvacStartParam"].Value))
                    {
                        string evacStartParam = xmlNodeClass.Attributes["EvacStartParam"].Value;
                        evacStartParam = evacStartParam.Replace(("_NumVersion"), "");
                        resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(evacStartParam);
                        resource.MachineResourceModel.SaveCustomization();
                    }
                }
            }

            foreach (IResourceSimpleParameter iterator in fcn.ResourceSimpleParameterList)
            {
                foreach (XmlNode xmlNodeClass in xmlRootNode.SelectNodes("Sleeves/Sleeve"))
                {
                    if (xmlNodeClass.Attributes["EvacStartParam"] != null && !string.IsNullOrEmpty(xmlNodeClass.Attributes["EvacStartParam"].Value))
                    {
                        string prefName = xmlNodeClass.Attributes["EvacStartParam"].Value;
                        // A parameter matches when its key equals the name without the suffix, or
                        // when its name contains the full attribute value, suffix included. The
                        // break leaves the sleeve loop after the first removal for this parameter.
                        if (iterator.Key == prefName.Replace(("_NumVersion"), "") || (iterator.Name.Contains(prefName)))
                        {
                            resource.MachineResourceModel.SimpleParameterList.RemoveCustomizeSimpleParameter(iterator.Key);
                            resource.MachineResourceModel.SaveCustomization();
                            break;
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Mettre a jour un parametre
    /// </summary>
    /// <param name="fixError"> Corriger les Erreurs </param>
    /// <param name="cutResource"> Parametres de la machine</param>
    /// <param name="key"> nom du parametre</param>
    /// <param name="value"> Valeur du parametre</param>
    /// <returns></returns>
    private bool ConfigureValue<T>(bool fixError, ICutMachineResource cutResource, string key, T value)
    {
        // A missing value is compared as default(T), so for a wanted value of true a missing value
        // counts as different. A stored value of another type makes the cast throw.
        object storedValue = cutResource.GetSimpleParameterValue(key);
        T currentValue = storedValue == null ? default(T) : (T)storedValue;
        // True means the stored value differs from the wanted one, and it is returned whether or
        // not the value was then fixed.
        bool result = !EqualityComparer<T>.Default.Equals(value, currentValue);
        if (fixError)
        {
            if (result)
            {
                // Only the resource in memory is changed; the caller saves it.
                cutResource.SetSimpleParameterValue(key, value);
            }
        }

        return result;
    }

    /// <summary>
    /// Configurer un paramètre défini par une liste
    /// </summary>
    /// <param name="fixError">Corriger les erreurs</param>
    /// <param name="machineManager">Gestionnaire de la machine</param>
    /// <param name="cutResource">Ressource rattachée à la machine</param>
    /// <param name="configParamKey">Nom du paramètre dans la machine</param>
    /// <param name="configParamValue">Valeur souhaité du paramètre</param>
    /// <param name="optionnalValue">(Optionnel) Valeur supplémentaire à ajouter dans une liste</param>
    /// <returns>MachineParameterStatus.OK : Le paramètre a déjà une valeur, ou la techno ne fournit pas de valeur
    ///          MachineParameterStatus.Created : Le paramètre n'existe pas et a été créé par le code
    ///          MachineParameterStatus.Fixed : Le paramètre existe mais n'a pas de valeur, il a été corrigé
    ///          MachineParameterStatus.ToFix : Le paramètre n'a pas de valeur et n'a pas été corrigé
    ///          </returns> 
    private MachineParameterStatus ConfigureList(bool fixError, ICutMachine machineManager, ICutMachineResource cutResource, string configParamKey, string configParamValue, string optionnalValue)
    {
        string description = null;
        // A value counts as set when its string form is not empty, and only then is OK returned at
        // once.
        object globalValue = cutResource.GetSimpleParameterValue(configParamKey);
        if (globalValue == null || string.IsNullOrEmpty(globalValue.ToString()))
        {
            // The wanted value comes from the technology parameter named configParamValue, not
            // configParamKey. When the technology gives none, OK is returned even though the
            // resource has no value.
            object objectValue = ((dynamic)machineManager.Techno)?.GetTechParameterValue(configParamValue);
            string value = null;
            if (objectValue != null)
            {
                value = objectValue.ToString();
            }
            if (value == null)
            {
                return MachineParameterStatus.OK;
            }

            if (fixError)
            {
                // A resource parameter that does not exist yet is added as a customized string
                // parameter under the Profiles functionality. Without that functionality nothing
                // is created and ToFix is returned.
                if (!cutResource.SimpleParameterExist(configParamKey))
                {
                    IFunctionnality fcn = cutResource.MachineResourceModel.FunctionnalityList.TryGetValue("Profiles");
                    if (fcn != null)
                    {
                        cutResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(configParamKey, optionnalValue, fcn, ref description);
                        cutResource.MachineResourceModel.SaveCustomization();
                        // Passing null makes SetResourceValueIfNotNull load and save a fresh
                        // resource, which reads the definition saved just above.
                        this.SetResourceValueIfNotNull(null, configParamKey, value);
                        return MachineParameterStatus.Created;
                    }
                }
                else
                {
                    // An existing but empty parameter gets the value on the caller's resource,
                    // which the caller must save.
                    this.SetResourceValueIfNotNull(cutResource, configParamKey, value);
                    return MachineParameterStatus.Fixed;
                }
            }

            // Reached in check mode, or in fix mode when the Profiles functionality is missing.
            return MachineParameterStatus.ToFix;
        }

        return MachineParameterStatus.OK;
    }

    /// <summary>
    /// With a resource, the value is only set in memory. With null, the machine is loaded again,
    /// the value is set and the resource saved, and nothing happens if the machine or resource
    /// cannot be loaded; the value itself is not checked for null.
    /// </summary>
    private void SetResourceValueIfNotNull(ICutMachineResource resource, string key, object value)
    {
        if (resource == null)
        {
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(this.solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            if (cutMachine != null)
            {
                ICutMachineResource rscMachine = cutMachine.GetCutMachineResource();
                if (rscMachine != null)
                {
                    rscMachine.SetSimpleParameterValue(key, value);
                    rscMachine.Save();
                }
            }
        }
        else
        {
            resource.SetSimpleParameterValue(key, value);
        }
    }

    /// <summary>
    /// Checks and creates the parameter under the key with every "rsc" replaced by "usr". Unlike
    /// the other overload, only a null value counts as missing, so an empty string is OK, and the
    /// technology is never read. configParamValue is the definition value given when the parameter
    /// is created with the kind chosen by configParamType.
    /// </summary>
    private MachineParameterStatus ConfigureList(bool fixError, ICutMachine machineManager, ICutMachineResource cutResource, string configParamKey, string configParamValue, MachineParameterType configParamType, object optionnalValue)
    {
        string userParamKey = configParamKey.Replace("rsc", "usr");
        string description = null;
        if (cutResource.GetSimpleParameterValue(userParamKey) == null)
        {
            if (fixError)
            {
                if (!cutResource.SimpleParameterExist(userParamKey))
                {
                    IFunctionnality fcn = cutResource.MachineResourceModel.FunctionnalityList.TryGetValue("Profiles");
                    if (fcn != null)
                    {
                        // Each listed type adds a customized parameter of its own kind, and any
                        // type not listed is added as a string.
                        switch (configParamType)
                        {
                            case MachineParameterType.ParamString:
                                cutResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(userParamKey, configParamValue, fcn, ref description);

                                break;

                            case MachineParameterType.ParamDouble:
                                cutResource.MachineResourceModel.SimpleParameterList.AddDoubleCustomizeSimpleParameter(userParamKey, configParamValue, fcn, string.Empty, string.Empty, ref description);

                                break;

                            case MachineParameterType.ParamLong:
                                cutResource.MachineResourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(userParamKey, configParamValue, fcn, ref description);

                                break;

                            case MachineParameterType.ParamBool:
                                cutResource.MachineResourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(userParamKey, configParamValue, fcn, ref description);

                                break;

                            default:
                                cutResource.MachineResourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter(userParamKey, configParamValue, fcn, ref description);
                                break;
                        }

                        // The definitions are saved before any value is written, so the fresh
                        // resource loaded by SetResourceValueIfNotNull contains the new parameter.
                        cutResource.MachineResourceModel.SaveCustomization();
                        // Callers in this class pass null, so after a creation no value is written
                        // here.
                        if (optionnalValue != null)
                        {
                            SetResourceValueIfNotNull(null, userParamKey, optionnalValue);
                        }

                        return MachineParameterStatus.Created;
                    }
                }
                else
                {
                    // Writes optionnalValue, null included, on the caller's resource; the caller
                    // saves it and writes the queued value later.
                    SetResourceValueIfNotNull(cutResource, userParamKey, optionnalValue);
                    return MachineParameterStatus.Fixed;
                }
            }

            return MachineParameterStatus.ToFix;
        }

        return MachineParameterStatus.OK;
    }

    /// <summary>
    /// Convertir un paramètre spécifiqueResource en double
    /// </summary>
    /// <param name="resource"> Paramètres de la machine </param>
    /// <param name="entity0"> Entité de la machine</param>
    /// <param name="entity1"> </param>
    /// <param name="valueName"> Valeur 1 </param>
    /// <param name="entity2"> Entité 2 </param>
    /// <param name="entity3"> Entité 3 .</param>
    /// <returns>double</returns>
    private static double ToDouble(ICutMachineResource resource, IEntity entity0, IEntity entity1, string valueName, IEntity entity2 = null, IEntity entity3 = null)
    {
        object result = null;

        // Without a third entity the shorter library call is used, and entity3 is passed only
        // together with entity2.
        if (entity2 == null)
        {
            result = resource.GetParameterValue(valueName, entity1, entity0);
        }
        else
        {
            result = resource.GetParameterValue(valueName, entity1, entity0, entity2, entity3);
        }

        // A null result or text that does not parse gives 0, because TryParse sets the out value
        // to 0 on failure. Parsing follows the current culture.
        double.TryParse(result?.ToString(), out double doubleValue);

        return doubleValue;
    }
    #endregion

    #region Trap Door

    /// <summary>
    /// Copies the trap into a model TrapDoor, with the trap number also used as the Key text.
    /// MinLength is left for GetTrapDoor to set.
    /// </summary>
    protected Jalvavel.Solrozo.Base.Model.TrapDoor ToTrapDoor(ITrap trap)
    {
        return new Jalvavel.Solrozo.Base.Model.TrapDoor()
        {
            Key = trap.Number.ToString(),
            Length = trap.LengthTrap,
            Name = trap.Name,
            Number = (int)trap.Number,
            Position = (int)trap.Position,
            Width = trap.WidthTrap
        };
    }
    #endregion

    #region GetToolList

    /// <summary>
    /// Finds the tool class by code and main code and turns each of its tools whose Family equals
    /// ClassToolCode into a GenericTool. Returns an empty list, never null, when the class or its
    /// tool list is missing.
    /// </summary>
    private Jalvavel.Solrozo.Base.Model.GenericToolList ToGenericTools(ToolType toolType, ARsc40.Techno techno, Jalvavel.Solrozo.Base.ActcutToolCodes toolCode)
    {
        Jalvavel.Solrozo.Base.Model.GenericToolList toolList = new Jalvavel.Solrozo.Base.Model.GenericToolList();
        ARsc40.ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(toolCode.Code, toolCode.MainCode);
        if (toolClass != null)
        {
            if (toolClass.ToolList != null)
            {
                // Tools are read through dynamic, so each member access is bound at run time and a
                // missing member throws.
                foreach (dynamic tl in toolClass.ToolList)
                {
                    if (tl.Family == toolCode.ClassToolCode)
                    {
                        Jalvavel.Solrozo.Base.Model.GenericTool genericTool = new Solrozo.Base.Model.GenericTool(Solrozo.Base.Model.ToolCompareType.None);
                        genericTool.Key = tl.Key;
                        genericTool.Name = tl.Name;
                        genericTool.Description = tl.Description;
                        // For drilling with class code 52 or 53, the effective diameter goes to
                        // both Diameter and Height, and the sorted fixation angles become text.
                        if (toolCode.ToolType == ToolType.Drilling && (toolCode.ClassToolCode == 53 || toolCode.ClassToolCode == 52))
                        {
                            genericTool.Diameter = genericTool.Height = tl.EfficientDiameter;
                            genericTool.Width = tl.EfficientWidth;
                            if (tl.FixationAngleList != null)
                            {
                                List<double> fixationAngleList = new List<double>();
                                foreach (var fixationAngle in tl.FixationAngleList)
                                {
                                    fixationAngleList.Add(fixationAngle.Angle);
                                }
                                fixationAngleList.Sort();
                                // Example: angles 90, 0 and 45 give "0;45;90", and a tool without
                                // an angle list gets "0".
                                genericTool.ListeAngles = string.Join(";", fixationAngleList.Select(elem => elem.ToString()));
                            }
                            else
                            {
                                genericTool.ListeAngles = "0";
                            }
                        }
                        else if (toolCode.ToolType != ToolType.Tapping)
                        {
                            // Tapping tools get no diameter; the other types outside the drilling
                            // case take the effective diameter.
                            genericTool.Diameter = tl.EfficientDiameter;
                        }

                        genericTool.Type = toolType;
                        // A name beginning with * marks the tool as disabled, and a null name
                        // throws here.
                        genericTool.Disabled = (genericTool.Name.StartsWith("*") ? true : false);
                        genericTool.MainCode = toolCode.MainCode;
                        // Countersink types take their Code from the PPC parameter at index 1 and
                        // fall back to the code's DefaultToolCode when that value is not a
                        // positive integer; all other types use ClassToolCode.
                        if (new[] { ToolType.Countersink, ToolType.MagnetCountersink, ToolType.AirblowCountersink }.Contains(toolType))
                        {
                            ARsc40.Parameter param = tl.get_PPCParameter(1);
                            if (param != null)
                            {
                                // Example: a value "abc" is logged and gives the default, "0" or
                                // "-3" give the default without a log, and "12" gives 12.
                                if (!int.TryParse(param.GetValue().ToString(), out int code))
                                {
                                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, $"Erreur : le paramètre PPC de l'outil \"{genericTool.Description}\" pour l'index 1 n'a pas la valeur attendue.", "", "");
                                    code = 0;
                                }
                                if (code <= 0)
                                {
                                    code = toolCode.DefaultToolCode;
                                }
                                genericTool.Code = code.ToString();
                            }

                            // Index 10 is read only when the tool has at least that many PPC
                            // parameters, and only a parameter titled TDRL_DRILLTYPE sets
                            // DrillType.
                            if (tl.NbPPCParameters >= 10)
                            {
                                param = tl.get_PPCParameter(10);
                                if (param != null)
                                {
                                    if (param.Title == "TDRL_DRILLTYPE")
                                    {
                                        string drillTypeString = Convert.ToString(param.GetValue());
                                        // Blank values and the literal "No_Dislay" leave DrillType
                                        // unset.
                                        if (!string.IsNullOrWhiteSpace(drillTypeString) && drillTypeString != "No_Dislay")
                                        {
                                            genericTool.DrillType = drillTypeString;
                                        }
                                    }
                                }
                            }
                            // Only plain Countersink tools whose AdditionalIdentString is PWC, in
                            // any letter case, can gain CutHoleSize, and only when IsHMillPrefix
                            // holds.
                            if (toolType == ToolType.Countersink && tl.AdditionalIdentString.ToUpperInvariant() == "PWC")
                            {
                                if (genericTool.IsHMillPrefix())
                                {
                                    genericTool.Properties |= ToolProperty.CutHoleSize;
                                }
                            }
                        }
                        else
                        {
                            genericTool.Code = toolCode.ClassToolCode.ToString();
                        }

                        // A tool that the list's Contains already reports is skipped, so
                        // duplicates are removed only within this one code's list.
                        if (!toolList.Contains(genericTool))
                        {
                            toolList.Add(genericTool);
                        }
                    }
                }
            }
        }




        return toolList;
    }
    #endregion

    /// <summary>
    /// Finds the first tool in the class that matches both Family and IdentString and reports
    /// whether it has a slave tool; later tools with the same ident are not examined.
    /// </summary>
    private bool IsSlaveToolPresent(string parentIdentString, ToolType toolType, ARsc40.Techno techno, Jalvavel.Solrozo.Base.ActcutToolCodes toolCode)
    {
        ARsc40.ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(toolCode.Code, toolCode.MainCode);
        if (toolClass != null)
        {
            if (toolClass.ToolList != null)
            {
                foreach (dynamic tl in toolClass.ToolList)
                {
                    if (tl.Family == toolCode.ClassToolCode && tl.IdentString == parentIdentString)
                    {
                        return (tl.SlaveTool != null);
                    }
                }
            }
        }
        return false;
    }

    #region GetTechnoStyleList

    /// <summary>
    /// Historiser les valeurs des styles d'écriture
    /// </summary>
    /// <param name="techno"> Techno </param>
    /// <returns> Récupérer sous forme de List<TechnoStyle> les différents paramètres de Style des lettrages

    private Jalvavel.Solrozo.Base.Model.TechnoStyleList ToTechnoStyleList(ARsc40.Techno techno)
    {
        Jalvavel.Solrozo.Base.Model.TechnoStyle techSt = default;

        Jalvavel.Solrozo.Base.Model.TechnoStyleList technoParams = new Jalvavel.Solrozo.Base.Model.TechnoStyleList();

        // Each style becomes one TechnoStyle, with TailX and TailY copied as SizeX and SizeY, and
        // an empty StyleList gives an empty list.
        foreach (ARsc40.Style style in techno.StyleList)
        {
            techSt = new Jalvavel.Solrozo.Base.Model.TechnoStyle();
            techSt.Key = style.Key;
            techSt.Name = style.Name;
            techSt.SizeX = style.TailX;
            techSt.SizeY = style.TailY;
            techSt.FontName = style.FontName;

            technoParams.Add(techSt);
        }

        return technoParams;
    }
    #endregion


    #endregion Private methods
}

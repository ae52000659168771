/*
 * Base for importers that turn CAM data for parts and assemblies into import records, with
 * reading, analysis, import and error listing left to subclasses. The shared methods turn CAM
 * machinings into part-tool and tooling records, and CAM welds into assembly block-tooling and
 * weld records. Company settings, rotation settings, notch macro tools and part types are loaded
 * lazily on first access. The weld tooling correspondence is fetched once in the constructor.
 * Tooling records go into the shared import.BradavanTooling list, and an entry is added only when
 * IndexOf finds no equal one.
 */
using Core = ValvoNia;
using Data = NormeLin;
namespace Jalvavel.Processes.Plm.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Cam.Blocs.Welding;
    using NormeLin.Base.Part_Type;
    using NormeLin.Base.Trad;
    using NormeLin.Base.Company;
    using NormeLin.Base.Tooling;
    using NormeLin.Plm.PartTool;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Processes.Plm.AutoProcessing;
    using NotchTool;
    using RotationAnalyse.Settings;
    using Usinage = ValvoNia.Base.Enums.Usinage;

    public abstract class FileProjectImportManager
    {
        /// <summary>
        /// Filling manager that owns the shared tooling list, the tooling table and the log, so
        /// every tooling addition and log message from this class goes through it.
        /// </summary>
        protected ImportFillingManager import;
        /// <summary>
        /// Passed unchanged to PartTool_Factory.GenereUsiRs; this class never assigns it, so it
        /// stays false unless a subclass sets it.
        /// </summary>
        protected bool haveUsiCorAssembly;

        protected List<Objects.Base_Key> bradavanPartTypeKey;

        private readonly Lazy<MacroToolsList> macroToolsList;
        private readonly Lazy<Data.Base.Company.Company_Row> Company_Row;
        private readonly Lazy<TypeRotationSettings> typeRotationSettings;
        private readonly Lazy<Data.Base.Part_Type.Part_Type_Table> partTypes;
        /// <summary>
        /// Stays -1 when Param.Welds is off; ParcoursCamAssemblyTool only builds weld records when
        /// this is greater than zero.
        /// </summary>
        protected int toolingWelding = -1;

        /// <summary>
        /// The Lazy itself yields null when the constructor got no auto-processing configuration.
        /// </summary>
        public TypeRotationSettings TypeRotationSettings => typeRotationSettings != null ? typeRotationSettings.Value : null;

        public Part_Type_Table PartTypes => partTypes.Value;

        public MacroToolsList MacroToolList => macroToolsList.Value;

        public Data.Base.Company.Company_Row CompanyRow => Company_Row.Value;

        public List<Objects.Base_Key> BradavanPartTypeKey { get => bradavanPartTypeKey; set => bradavanPartTypeKey = value; }

        public abstract void RunReading();

        public abstract void RunAnalysis();

        public abstract bool RunImport();

        public abstract HashSet<string> GetListPartHoleError();

        public abstract HashSet<string> GetListPartMarkError();

        protected void AddLogMessage(string logMessage)
        {
            import.AddLogMessage(logMessage);
        }

        public FileProjectImportManager(ImportFillingManager import, AutoProcessingConfiguration autoProcessingConfiguration)
        {
            // Nothing here runs until a Value is read, so the order of these assignments does not
            // matter; the rotation and macro lambdas read CompanyRow, so their first use also
            // triggers the company lookup for CurrentCompany.ID.
            typeRotationSettings = new Lazy<TypeRotationSettings>(() => autoProcessingConfiguration != null ? TypeRotationSettings.Deserialize(CompanyRow.CPY_ROTATION_PRIORITY.ToString()) : null);
            macroToolsList = new Lazy<MacroToolsList>(() => MacroToolsList.GetFromConfig(Jalvavel.Processes.Alridex.NotchTool.Serialization.Config.Deserialize(CompanyRow.CPY_NOTCH_TOOL_OPT.ToString())));
            Company_Row = new Lazy<Data.Base.Company.Company_Row>(() => Data.Base.Company.Company_Factory.GetById(CurrentCompany.ID).GetFirst());
            partTypes = new Lazy<Part_Type_Table>(() => Part_Type_Factory.GetPartSys());

            // Unlike the lazy settings, the weld tooling lookup happens eagerly, once per manager.
            if (Param.Welds)
                toolingWelding = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Soudure);

            this.import = import;
        }

        /// <summary>
        /// Builds a part's tool records: named machinings with no correspondence go straight into
        /// the project list, generated tools and macros are gathered in a local list, and then
        /// merged into the project list and the part's machined or not-machined name lists.
        /// </summary>
        public void ParcoursCamPartTool(Objects.Project_Import projectImp, Objects.Part_Import partImp, CCam Cam)
        {
            foreach (CamMachining machining in Cam.Machining)
            {
                // Machinings with no correspondence are handled by their name alone, through
                // AddPartToolsFromCamMachiningName.
                if (machining.Correspondence == Usinage.Aucun)
                    AddPartToolsFromCamMachiningName(projectImp, partImp, machining);
            }

            List<Objects.PartTool_Import> bradavanPartToolCam = new List<Objects.PartTool_Import>();

            foreach (PartTool_Temp PTU in PartTool_Factory.GenereUsiRs(Cam, partImp.COM_NAM, partImp.PCE_NAM, -1, partImp.PCE_DORREVIK.ToInt32(0) == 1, haveUsiCorAssembly, null, import.ToolingTable))
            {
                // An unresolved correspondence gives an empty name, and that generated tool is
                // then skipped.
                Objects.Tooling_Import tooling = GetToolingFromCorrespondence(PTU.TOL_COR);
                string usiName = tooling != null ? tooling.TOL_NAM : "";

                if (usiName.Trim() != "")
                {
                    // Always true here because tooling is non-null; the call only registers the
                    // tooling in the shared list if absent.
                    if (AddTooling(tooling))
                    {
                        // The search covers only the local list, so the first generated tool for a
                        // given tooling name wins and later ones with that name are dropped.
                        Objects.PartTool_Import pTemp = FindPartTool(bradavanPartToolCam, partImp.COM_NAM, partImp.PCE_NAM, usiName);

                        if (pTemp == null)
                        {
                            pTemp = new Objects.PartTool_Import(partImp.COM_NAM, partImp.PCE_NAM, usiName);
                            pTemp.SetWithPartToolTemp(PTU);
                            bradavanPartToolCam.Add(pTemp);
                        }
                    }
                }
            }

            #region Generation des outils de macro
            // Macro generation runs only when COM_STD converts to 3, with -1 as the fallback
            // value.
            if (partImp.COM_STD.ToInt32(-1) == 3)
            {
                foreach (CamMachining groupMachining in Cam.Machining)
                {
                    // Every machining is checked here, including those with a correspondence, so a
                    // macro named like an already generated tool reuses that record.
                    Objects.PartTool_Import pMacroTemp = FindPartTool(bradavanPartToolCam, partImp.COM_NAM, partImp.PCE_NAM, groupMachining.Name);

                    if (pMacroTemp == null)
                    {
                        //Il ne doit pas y avoir de macro sans nom
                        if (groupMachining.Name.Trim() == "")
                            continue;

                        // When an equal tooling already exists under a differently written name,
                        // nameMacro carries that existing name and the record uses it.
                        if (!AddTooling(groupMachining.Name, out string nameMacro))
                            continue;

                        pMacroTemp = new Objects.PartTool_Import(partImp.COM_NAM, partImp.PCE_NAM, string.IsNullOrEmpty(nameMacro) ? groupMachining.Name : nameMacro);

                        pMacroTemp.SetWithCam(groupMachining);
                        pMacroTemp.PTO_USI = groupMachining.DoNotMachine ? 1 : 0;

                        bradavanPartToolCam.Add(pMacroTemp);
                    }

                    // Also applied to records found in the local list, so DoNotMachine overrides
                    // the flag that a generated tool got from SetWithPartToolTemp.
                    pMacroTemp.PTO_USI = groupMachining.DoNotMachine ? 1 : 0;
                }
            }
            #endregion
            int indexPT;

            foreach (Objects.PartTool_Import pTemp in bradavanPartToolCam)
            {
                // IndexOf relies on PartTool_Import equality; an equal earlier record, for example
                // one added through AddPartToolsFromCamMachiningName, is removed so the local
                // record replaces it at the end of the list.
                indexPT = projectImp.BradavanPartTool.IndexOf(pTemp);

                if (indexPT >= 0)
                    projectImp.BradavanPartTool.RemoveAt(indexPT);

                projectImp.BradavanPartTool.Add(pTemp);

                // A PTO_USI of 0 means the tool is machined; any other value files its name under
                // not-machined.
                if (pTemp.PTO_USI.ToInt32(0) == 0)
                    partImp.BradavanUsi.Add(pTemp.TOL_NAM);
                else
                    partImp.BradavanUsiNotMachine.Add(pTemp.TOL_NAM);
            }
        }

        /// <summary>
        /// Adds imported weld block-tooling and weld records to an assembly the project already
        /// holds; it does nothing for an unknown assembly or when welds are disabled.
        /// </summary>
        protected void ParcoursCamAssemblyTool(Objects.Project_Import projectImp, string sProject, string sAssembly, CCam Cam)
        {
            // Used only as a lookup key; the project's own instance is taken from the list next.
            Objects.Assembly_Import assemblyTemp = new Objects.Assembly_Import(sProject, sAssembly, false);

            int indexAssembly = projectImp.BradavanAssembly.IndexOf(assemblyTemp);

            if (indexAssembly < 0)
                return;

            assemblyTemp = projectImp.BradavanAssembly[indexAssembly];

            // Welding
            if (Param.Welds)
            {
                if (toolingWelding > 0)
                {
                    Objects.Assembly_Block_Tooling_Import abTempWeld = new Objects.Assembly_Block_Tooling_Import(projectImp.COM_NAM, assemblyTemp.ASS_NAM);
                    int indexAB = -1;

                    // The same header read from the CAM is stored on every weld record built
                    // below.
                    string Entete = Cam.ReadHead(CCam.iPart);

                    int AbtOrd = 0;

                    string sBlockKeyCam = string.Empty;
                    string sBlockGuidParent = string.Empty;
                    int takeWhatAbtOrd = 0;

                    // Numbering continues after the last equal block tooling already in the
                    // project: if its ABT_ORD is 4, new welds start at 5; with none, they start at
                    // 0.
                    indexAB = projectImp.BradavanAssBlockTooling.LastIndexOf(abTempWeld);
                    if (indexAB > -1)
                    {
                        takeWhatAbtOrd = projectImp.BradavanAssBlockTooling[indexAB].ABT_ORD + 1;
                        AbtOrd = takeWhatAbtOrd;
                    }

                    if (projectImp.BradavanKeyDwgItem != null && projectImp.BradavanKeyDwgItem.Count > 0)
                    {
                        if (Cam.Weld != null && Cam.Weld.Count > 0)
                        {
                            // Sorting fixes the order, and so the ABT_ORD numbering, and keeps the
                            // welds of one assembly together.
                            foreach (CamWeld weldCam in Cam.Weld.OrderBy(w => w.Identity.WeldedAssemblyName).ThenBy(w => w.Identity.WeldedAssemblyID).ThenBy(w => w.Identity.PartID).ThenBy(w => w.Identity.WeldedPartName).ThenBy(w => w.Identity.WeldedPartID).ThenBy(w => w.Identity.WeldID).ToList())
                            {
                                // Only welds inside their own assembly that name both a part and a
                                // welded part are kept.
                                if (!weldCam.Identity.AssemblyID.Equals(weldCam.Identity.WeldedAssemblyID))
                                    continue;

                                if (string.IsNullOrEmpty(weldCam.Identity.PartID))
                                    continue;

                                if (string.IsNullOrEmpty(weldCam.Identity.WeldedPartID))
                                    continue;

                                foreach (Objects.KeyDwg_Item_Import kdi in projectImp.BradavanKeyDwgItem)
                                {
                                    // Block Parent
                                    if (string.IsNullOrEmpty(sBlockGuidParent) && !string.IsNullOrEmpty(weldCam.Identity.AssemblyID))
                                        sBlockGuidParent = weldCam.Identity.AssemblyID;

                                    // When the assembly ID differs from the previous weld's,
                                    // numbering restarts at the base value; sBlockGuidParent keeps
                                    // the first assembly ID seen.
                                    if (!string.IsNullOrEmpty(sBlockKeyCam) && !string.IsNullOrEmpty(weldCam.Identity.AssemblyID))
                                    {
                                        if (sBlockKeyCam != weldCam.Identity.AssemblyID)
                                            AbtOrd = takeWhatAbtOrd;
                                    }

                                    if (!string.IsNullOrEmpty(weldCam.Identity.AssemblyID))
                                        sBlockKeyCam = weldCam.Identity.AssemblyID;

                                    // Recherche abOrd
                                    if (!string.IsNullOrEmpty(kdi.Guid) && kdi.Guid == weldCam.Identity.AssemblyID)
                                    {
                                        // Only welds of that first assembly produce block-tooling
                                        // and weld records and add to the assembly's totals.
                                        if (kdi.Guid == sBlockGuidParent)
                                        {
                                            abTempWeld = new Objects.Assembly_Block_Tooling_Import(projectImp.COM_NAM, assemblyTemp.ASS_NAM);

                                            abTempWeld.ABT_TYPE = (int)ValvoNia.Cad.Cam3D.ToolingType.Weld;
                                            abTempWeld.ABT_ORI = (int)ValvoNia.Cad.Cam3D.ToolingOrigin.Imported;

                                            abTempWeld.ABT_ORD = AbtOrd;

                                            Objects.AssemblyWeld_Import awTemp = new Objects.AssemblyWeld_Import
                                                (
                                                    projectImp.COM_NAM,
                                                    assemblyTemp.ASS_NAM,
                                                    Entete
                                                )
                                            { AbtOrd = AbtOrd };

                                            awTemp.SetWithCam(weldCam);
                                            // Totals are computed before being added to the
                                            // assembly's WeldNumber and WeldLength.
                                            awTemp.CalculWeldLengthAndNumber();

                                            projectImp.BradavanAssBlockTooling.Add(abTempWeld);
                                            projectImp.BradavanAssWeld.Add(awTemp);

                                            assemblyTemp.WeldNumber += awTemp.TotalWeldNumber;
                                            assemblyTemp.WeldLength += awTemp.TotalWeldLength;
                                        }

                                        // With GUID management, parent welds get the current
                                        // order, while other assemblies' welds are queued with
                                        // AbtOrd -1 for later sorting.
                                        if (Param.GestionGuid)
                                        {
                                            Objects.AssemblyWeld_Guid_Import AWG = new Objects.AssemblyWeld_Guid_Import(projectImp.COM_NAM, assemblyTemp.ASS_NAM, Entete);
                                            AWG.SetWithCam(weldCam);

                                            if (kdi.Guid == sBlockGuidParent)
                                            {
                                                AWG.AbtOrd = AbtOrd;
                                                projectImp.BradavanAssWeldGuid.Add(AWG);
                                            }
                                            else
                                            {
                                                AWG.AbtOrd = -1;
                                                projectImp.BradavanAssWeldGuidToSort.Add(AWG);
                                            }
                                        }

                                        // Incremented for every matched weld, parent or not, and
                                        // the break means only the first drawing item with that
                                        // GUID counts. Example: base 5, parent welds numbered 5,
                                        // 6, 7.
                                        AbtOrd++;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajout du part tool issue d'un outil de cam
        /// </summary>
        /// <param name="projectImport">Le projet dans lequel rattacher l'opération</param>
        /// <param name="partImport">La pièce dans laquelle l'opération se déroule</param>
        /// <param name="machining">L'opération de cam contenant les infos d'usinage</param>
        private void AddPartToolsFromCamMachiningName(Objects.Project_Import projectImport, Objects.Part_Import partImport, CamMachining machining)
        {
            // Blank names create neither tooling nor part tool.
            if (machining.Name.Trim() != "")
            {
                if (AddTooling(machining.Name, out string nameMacro))
                {
                    Objects.PartTool_Import pMacroTemp = new Objects.PartTool_Import(partImport.COM_NAM, partImport.PCE_NAM, string.IsNullOrEmpty(nameMacro) ? machining.Name : nameMacro);

                    // When an equal record is already in the project, nothing is added to the
                    // part's name lists either.
                    if (projectImport.BradavanPartTool.IndexOf(pMacroTemp) >= 0)
                        return;

                    pMacroTemp.SetWithCam(machining);

                    projectImport.BradavanPartTool.Add(pMacroTemp);

                    if (pMacroTemp.PTO_USI.ToInt32(0) == 0)
                        partImport.BradavanUsi.Add(pMacroTemp.TOL_NAM);
                    else
                        partImport.BradavanUsiNotMachine.Add(pMacroTemp.TOL_NAM);
                }
            }
        }

        /// <summary>
        /// Returns false only for null; an already present tooling still returns true without being
        /// added twice.
        /// </summary>
        private bool AddTooling(Objects.Tooling_Import usi)
        {
            if (usi != null)
            {
                if (import.BradavanTooling.IndexOf(usi) < 0)
                    import.BradavanTooling.Add(usi);

                return true;
            }

            return false;
        }

        /// <summary>
        /// validName stays null when the tooling is new or the equal entry's TOL_NAM matches usi
        /// exactly; otherwise it holds the existing entry's name. False is returned only for a
        /// blank name.
        /// </summary>
        private bool AddTooling(string usi, out string validName)
        {
            validName = null;
            if (usi.Trim() != "")
            {
                Objects.Tooling_Import UsiTemp = new Objects.Tooling_Import(usi);
                int i = import.BradavanTooling.IndexOf(UsiTemp);

                if (i >= 0)
                {
                    if (!import.BradavanTooling[i].TOL_NAM.Equals(usi))
                        validName = import.BradavanTooling[i].TOL_NAM;
                }
                else
                {
                    import.BradavanTooling.Add(UsiTemp);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lookup order: the table entry for the correspondence, then the table entry for its
        /// master machining's correspondence, then a new tooling named by the translated upper-case
        /// master label. Null only when neither a table entry nor a master exists.
        /// </summary>
        private Objects.Tooling_Import GetToolingFromCorrespondence(int correspondence)
        {
            Tooling_Row tRow = import.ToolingTable.FindByCor(correspondence);

            if (tRow != null)
                return new Objects.Tooling_Import(tRow.TOL_NAM.ToString());
            else
            {
                SousUsinage sUsinage = Core.Base.Usinage.GetUsinageMaitreByCorrespondance(correspondence);

                if (sUsinage != null)
                {
                    tRow = import.ToolingTable.FindByCor(sUsinage.Correspondance);
                    if (tRow != null)
                        return new Objects.Tooling_Import(tRow.TOL_NAM.ToString());
                    else
                        return new Objects.Tooling_Import(Trad_Factory.GetTrad(sUsinage.Libelle.ToUpper().Trim(), Param.MainLanguage).ToUpper(), sUsinage.Correspondance);
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search using exact string comparison on project, part and tooling name; returns
        /// the first match or null when none matches.
        /// </summary>
        protected static Objects.PartTool_Import FindPartTool(List<Objects.PartTool_Import> bradavanPartTool, string projectName, string partName, string toolingName)
        {
            foreach (Objects.PartTool_Import strTemp in bradavanPartTool)
            {
                if (strTemp.COM_NAM == projectName)
                {
                    if (strTemp.PCE_NAM == partName)
                    {
                        if (strTemp.TOL_NAM == toolingName)
                            return strTemp;
                    }
                }
            }
            return null;
        }
    }
}

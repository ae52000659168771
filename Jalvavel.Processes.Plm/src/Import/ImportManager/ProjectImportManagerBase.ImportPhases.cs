namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    #region Using Directives

    using ValvoNia.Base;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Tooling;
    using NormeLin.Plm.Import.Bridador_PartTool;
    using NormeLin.Plm.Import.Bridador_Phase;
    using NormeLin.Plm.PartTool;
    using NormeLin.Plm.Phase;
    using Jalvavel.Processes.Plm.Import.Objects;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Usinage = ValvoNia.Base.Enums.Usinage;

    #endregion

    public partial class ProjectImportManagerBase
    {
    #region Private Methods


        /// <summary>
        /// Loads the existing phases of the import and stages new or changed ones in a landing
        /// table, which is bulk-saved in one call at the end.
        /// </summary>
        private void ImportPhases()
        {
            Bridador_Phase_Table landingTable = default(Bridador_Phase_Table);
            // Any failure while loading the phases or setting their key is reported only as
            // "Dossier incorrect"; the original exception is not kept.
            try
            {
                this.phaseTable = Phase_Factory.GetForImport(this.noImport);
                // The key is name plus version, so the same phase name with another version counts
                // as a separate row.
                this.phaseTable.SetPrimaryKey(new string[]
				{
					"PHA_NAM",
					"PHA_VER"
				});
            }
            catch
            {
                throw new Exception("Dossier incorrect");
            }
            Phase_Row phase_Row;
            Bridador_Phase_Row bridador_Phase_Row;
            // Checked once up front so that an empty phase table skips every lookup and all
            // imported phases are treated as new.
            bool hasPhases = this.phaseTable.Count > 0;
            landingTable = Bridador_Phase_Factory.GetByImportId(-1);
            BeginStep("Initialisation");
            int commandId = 0;
            foreach (Jalvavel.Processes.Plm.Import.Objects.Phase_Import phase_Import in this.importFillingManager.BradavanPhase)
            {
                commandId = RecupComID(phase_Import.COM_NAM);
                // A command id of 0 or less means the command is unknown, so the phase cannot
                // exist yet and is staged as new without a lookup.
                phase_Row = ((hasPhases && commandId > 0) ? this.phaseTable.FindName(commandId, phase_Import.FAS_NAM) : null);
                if (phase_Row == null)
                {
                    bridador_Phase_Row = new Bridador_Phase_Row(landingTable.GetTable());
                    FillBridadorPhase(phase_Import, landingTable, bridador_Phase_Row, commandId);
                    // BOO_ADD 1 marks an insert; 0 below marks an update of an existing FAS_ID.
                    bridador_Phase_Row.BOO_ADD = 1;
                    this.counter1++;
                }
                else
                {
                    // The import values are written into the existing row first so that setModified can
                    // compare them with what is stored.
                    phase_Import.SetInRow(phase_Row);
                    // Unchanged phases get no landing row at all and are left out of the bulk
                    // save.
                    if (setModified(phase_Row))
                    {
                        bridador_Phase_Row = new Bridador_Phase_Row(landingTable.GetTable());
                        bridador_Phase_Row.FAS_ID = phase_Row.FAS_ID;
                        FillBridadorPhase(phase_Import, landingTable, bridador_Phase_Row, commandId);
                        bridador_Phase_Row.BOO_ADD = 0;
                    }
                }
                IgnoreData_Import_ValidRowEvent("Traitement");
            }
            // The save comes before Import_FillingEvent so that the progress step closes only after the data is
            // written.
            ConnexionManager.PlmMain.SaveBulk(landingTable, landingTable.TableName, false);
            Import_FillingEvent();
        }


        /// <summary>
        /// Walks the CAM data of every non-bolt part, then sorts the imported tools into known and
        /// new ones. Returns false only when OnToolingStrictList rejects the list of strict tools.
        /// </summary>
        private bool ImportToolings()
        {
            ValvoNia.Base.Collections.SortableBindingList<Jalvavel.Processes.Plm.Import.Objects.Tooling_Strict> sortableBindingList =  default(ValvoNia.Base.Collections.SortableBindingList<Jalvavel.Processes.Plm.Import.Objects.Tooling_Strict>);
            bool flag;
            Tooling_Row tooling_Row;
            
            foreach (Project_Import project_Import in this.importFillingManager.BradavanProject)
            {
                using (IEnumerator<Part_Import> enumerator = (
                    from p in project_Import.BradavanPart
				    where p.BOO_BOLT == 0
				    select p).GetEnumerator())
				{
				    while (enumerator.MoveNext())
				    {
				        Part_Import current = enumerator.Current;
				        string text = null;
				        // Parts without CAM data, or with an empty CAM string, are skipped and add
				        // no part-tool links.
				        if (current.PCE_CAM != null)
				        {
				            text = CamHelper.GetCamString(current.PCE_CAM);
				        }
				        CCam cCam = new CCam();
				        if (!string.IsNullOrEmpty(text))
				        {
				            cCam.Lire(text);
				            // The profile category is set only when profileCategoryChanges has an entry for the
				            // part's profile; otherwise the shape keeps its default.
				            if (this.profileCategoryChanges != null && this.profileCategoryChanges.ContainsKey(current.PCE_PRF))
				            {
				                cCam.Shape.Category = this.profileCategoryChanges[current.PCE_PRF].Item2.ToProfileCategory(Profile_Category.None);
				            }
				            this.fileImportManager.ParcoursCamPartTool(project_Import, current, cCam);
				        }
				    }
				}
            }
            flag = false;
            sortableBindingList = new SortableBindingList<Tooling_Strict>();
            BeginStep("Initialisation");
            // With no tools to import, the method returns before anything is saved and toolingKeys gets no
            // tool entries.
            if (this.importFillingManager.BradavanTooling.Count <= 0)
            {
                return true;
            }
            foreach (Tooling_Import current2 in this.importFillingManager.BradavanTooling)
            {
                tooling_Row = this.importFillingManager.ToolingTable.FindPrimaryKey(new object[]
				{
					current2.TOL_NAM
				});
                if (tooling_Row == null)
                {
                    // Set for every tool that is not found, including the strict ones, so that Import_FillingEvent
                    // and the id pass below run.
                    flag = true;
                    // In strict mode, a new tool whose TOL_COR is 0 is not created. It is only
                    // collected for OnToolingStrictList.
                    if (this.flag2 && current2.TOL_COR == 0)
                    {
                        sortableBindingList.Add(new Tooling_Strict(current2.TOL_NAM, current2));
                    }
                    else
                    {
                        tooling_Row = new Tooling_Row(this.importFillingManager.ToolingTable.GetTable());
                        current2.SetInRow(tooling_Row);
                        this.importFillingManager.ToolingTable.NewRow(tooling_Row);
                        // A new tool has no database id yet, so it is recorded with id 0. That id
                        // is filled in after the save below.
                        this.toolingKeys.Add(new Base_Key(current2.TOL_NAM, 0, null));
                        this.counter1++;
                    }
                }
                else
                {
                    this.toolingKeys.Add(new Base_Key(current2.TOL_NAM, (int)tooling_Row.TOL_ID, null));
                }
                IgnoreData_Import_ValidRowEvent("Traitement");
            }
            // If any strict tool is pending, the tooling table is not saved in this call, and the
            // fallback below runs only after OnToolingStrictList succeeds.
            if (sortableBindingList.Count > 0)
            {
                if (!OnToolingStrictList(sortableBindingList))
                {
                    return false;
                }
            }
            else
            {
                this.importFillingManager.ToolingTable.BeginSave();
                Tooling_Factory.Save(this.importFillingManager.ToolingTable);
            }
            if (flag)
            {
                Import_FillingEvent();
                // After the save, each id-0 entry is matched again by name to pick up the
                // generated TOL_ID. A tool that is still not found keeps id 0 and is skipped later
                // by ImportPartTools.
                for (int num2 = 0; num2 < this.toolingKeys.Count; num2++)
                {
                    if (this.toolingKeys[num2].ID == 0)
                    {
                        tooling_Row = this.importFillingManager.ToolingTable.FindPrimaryKey(new object[]
						{
							this.toolingKeys[num2].NAM
						});
                        if (tooling_Row != null)
                        {
                            this.toolingKeys[num2].SetValue((int)tooling_Row.TOL_ID);
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Builds the part-tool landing rows for every project, bulk-saves them, and then logs how
        /// many tools were deleted for the import.
        /// </summary>
        private void ImportPartTools()
        {
            Bridador_PartTool_Row bridador_PartTool_Row =  default(Bridador_PartTool_Row);
            
            // One key buffer is reused for every lookup; its order, part then tool, must match the
            // primary key of partToolTable.
            object[] array = new object[2];
            bool projectExists = false;
            this.bridadorPartToolTable = Bridador_PartTool_Factory.GetTblEmpty();
            int commandId = 0;
            int partId = 0;
            int toolId = 0;
            if (this.CompareEnable)
            {
                this.bradavanNames = new List<string>();
            }
            BeginStep("Initialisation");
            foreach (Project_Import current in this.importFillingManager.BradavanProject)
            {
                projectExists = !(current.BOO_ADD == 1);
                if (projectExists)
                {
                    // Existing part-tools are added to BradavanPartTool before the loop, so they are
                    // walked again below and usually come out as unchanged rows (BOO_ADD 2).
                    this.LoadExistingPartTools(current);
                }
                foreach (PartTool_Import current2 in current.BradavanPartTool)
                {
                    // Tools held back in strict mode are skipped and create no link.
                    if (this.flag2 && this.ignoredToolNames.Contains(current2.TOL_NAM))
                    {
                        IgnoreData_Import_ValidRowEvent("Traitement");
                        continue;
                    }
                    partId = 0;
                    commandId = current.COM_ID;
                    // A tool name that toolingKeys cannot resolve to a positive id gives 0, and the link
                    // is dropped.
                    if (!int.TryParse(RecupID(current2.TOL_NAM, this.toolingKeys).ToString(), out toolId))
                    {
                        toolId = 0;
                    }
                    if (toolId > 0)
                    {
                        if (commandId > 0)
                        {
                            partId = (int)RecupPartId(commandId, current2.PCE_NAM);
                        }
                        PartTool_Row partTool_Row;
                        if (projectExists && commandId > 0 && partId > 0)
                        {
                            array[0] = partId;
                            array[1] = toolId;
                            partTool_Row = this.partToolTable.FindPrimaryKey(array);
                        }
                        else
                        {
                            partTool_Row = null;
                        }
                        if (partTool_Row == null)
                        {
                            bridador_PartTool_Row = new Bridador_PartTool_Row(this.bridadorPartToolTable.GetTable());
                            FillBridadorPartTool(current2, this.bridadorPartToolTable, bridador_PartTool_Row);
                            Fill(current2, bridador_PartTool_Row, partId, toolId);
                            bridador_PartTool_Row.BOO_ADD = 1;
                            this.needRefresh3D = true;
                            this.counter1++;
                            // bradavanProjectUpdate keeps each trimmed command name once and lists the commands
                            // whose revisions are affected.
                            if (ValvoNia.Base.Param.GestionRevision && this.bradavanProjectUpdate.IndexOf(bridador_PartTool_Row.COM_NAM.ToString().Trim()) == -1)
                            {
                                this.bradavanProjectUpdate.Add(bridador_PartTool_Row.COM_NAM.ToString().Trim());
                            }
                        }
                        else
                        {
                            current2.SetInRow(partTool_Row);
                            Fill(current2, partTool_Row, partId, toolId);
                            bridador_PartTool_Row = new Bridador_PartTool_Row(this.bridadorPartToolTable.GetTable());
                            FillBridadorPartTool(current2, this.bridadorPartToolTable, bridador_PartTool_Row);
                            Fill(current2, bridador_PartTool_Row, partId, toolId);
                            // The stored revision is carried over so that an update does not reset
                            // it.
                            bridador_PartTool_Row.PTO_REV = partTool_Row.PTO_REV;
                            if (setModified(partTool_Row))
                            {
                                bridador_PartTool_Row.BOO_ADD = 0;
                                this.needRefresh3D = true;
                                if (ValvoNia.Base.Param.GestionRevision && this.bradavanProjectUpdate.IndexOf(bridador_PartTool_Row.COM_NAM.ToString().Trim()) == -1)
                                {
                                    this.bradavanProjectUpdate.Add(bridador_PartTool_Row.COM_NAM.ToString().Trim());
                                }
                            }
                            else
                            {
                                // BOO_ADD 2 marks an unchanged row. It is still staged, but it
                                // sets neither needRefresh3D nor bradavanProjectUpdate.
                                bridador_PartTool_Row.BOO_ADD = 2;
                            }
                        }
                        // The compare list keeps each "command/part" pair once and only for new or
                        // changed links.
                        if (this.CompareEnable && bridador_PartTool_Row != null && Convert.ToInt32(bridador_PartTool_Row.BOO_ADD) != 2 && this.bradavanNames.IndexOf(current.COM_NAM.Trim() + "/" + current2.PCE_NAM.Trim()) < 0)
                        {
                            this.bradavanNames.Add(current.COM_NAM.Trim() + "/" + current2.PCE_NAM.Trim());
                        }
                    }
                    IgnoreData_Import_ValidRowEvent("Traitement");
                }
            }
            ConnexionManager.PlmMain.SaveBulk(this.bridadorPartToolTable, this.bridadorPartToolTable.TableName, false);
            Import_FillingEvent();
            // Counted after the bulk save, so it reflects the links that are now missing from the
            // import.
            int num6 = NormeLin.Plm.PartTool.PartTool_Factory.iNbPartToolDeletedForImport(this.noImport);
            if (num6 > 0)
            {
                OnLogMessageAdded(Traduction.TradWord("Nombre d'outils supprimés Vide :") + " " + Convert.ToString(num6) + Environment.NewLine);
                if (ValvoNia.Base.Param.GestionRevision)
                {
                    NormeLin.Plm.PartTool.PartTool_Factory.BradavanComNamForPartToolDeletedForImport(this.bradavanProjectUpdate, this.noImport);
                }
            }
        }


        /// <summary>
        /// Reloads the stored part-tools of a known project, one machining type at a time. This
        /// order sets the order in which they are appended to BradavanPartTool.
        /// </summary>
        private void LoadExistingPartTools(Project_Import project_Import)
        {
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)14);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)131086);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)65550);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)196622);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)17);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)1048593);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)262161);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)131089);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)524305);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)13);
            this.LoadExistingPartToolsByMachining(project_Import, (Usinage)15);
        }


        private void LoadExistingPartToolsByMachining(Project_Import project_Import, Usinage machining)
        {
            // The filter is built from integers only, and the command id and machining type are
            // joined with "and".
            DataRow[] array = this.partToolTable.SelectDataRows("com_id=" + project_Import.COM_ID.ToString() + " and asu_typ=" + ((int)machining).ToString());
            for (int num2 = 0; num2 < array.Length; num2++)
            {
                DataRow dataRow = array[num2];
                // Column 22 is used as the tool name and column 21 as its id, so existing tools
                // resolve in RecupID without a new lookup.
                Base_Key item = new Base_Key(dataRow[22].ToString().Trim(), ObjectExtensions.ToInt32(dataRow[21], 0), null);
                // A key already held in toolingKeys is not added again.
                if (this.toolingKeys.IndexOf(item) < 0)
                {
                    this.toolingKeys.Add(item);
                }
                PartTool_Import partTool_Import = new PartTool_Import(project_Import.COM_NAM, dataRow[23].ToString().Trim(), dataRow[22].ToString().Trim());
                partTool_Import.PTO_QTY = ObjectExtensions.ToInt32(dataRow[20], 0);
                // The description is taken only when it is not null; otherwise the default of
                // PartTool_Import is kept.
                if (dataRow[26] != DBNull.Value)
                {
                    partTool_Import.PTO_DES = dataRow[26].ToString().Trim();
                }
                partTool_Import.PTO_QT1 = ObjectExtensions.ToInt32(dataRow[27], 0);
                partTool_Import.PTO_QT2 = ObjectExtensions.ToInt32(dataRow[29], 0);
                partTool_Import.PTO_QT3 = ObjectExtensions.ToInt32(dataRow[28], 0);
                partTool_Import.PTO_QT4 = ObjectExtensions.ToInt32(dataRow[30], 0);
                partTool_Import.PTO_USI = ObjectExtensions.ToInt32(dataRow[25], 0);
                project_Import.BradavanPartTool.Add(partTool_Import);
                // counter8 counts how many stored links were reloaded across all projects.
                this.counter8++;
            }
        }
    #endregion
    }

}

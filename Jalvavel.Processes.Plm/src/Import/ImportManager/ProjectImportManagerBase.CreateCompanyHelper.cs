/*
 * Stages one import's projects, contracts and assemblies by matching them against stored rows.
 * CreateCompanyHelper looks up each imported project by COM_NAM and builds contract staging rows.
 * It sets COM_ID and BOO_ADD on each Project_Import and updates compare nodes. It saves the
 * contract and project staging tables, then drops excluded projects from import.BradavanProject.
 * CreateAssemblyHelper must run after it: it reads those COM_ID and BOO_ADD values to look up
 * stored assemblies, fills TblDestination and bulk-saves it. Both methods share intImportID,
 * import, assemblyCount and the progress counter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeLin;
using ValvoNia.Base;
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.Import.Bridador_Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Import.Bridador_Project;
using NormeLin.Base.Contract;
using System.Linq;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Base.Company;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// For each imported project, sets BOO_ADD on the Project_Import to 1 when no stored
        /// project row is found, 0 when CheckEqual matches and BOO_BOLT is 0, and 2 otherwise. Also
        /// assigns a contract name and updates new and previous compare nodes.
        /// </summary>
        private void CreateCompanyHelper()
        {
            bool haveProject;
            // Loaded once before the loop, so contracts added for earlier projects are found by
            // FindPrimaryKey and a contract shared by several projects is staged only once.
            Bridador_Contract_Table tblBridadorContract = Bridador_Contract_Factory.GetByImportId(intImportID);
            ICompareNode projectNode = null;

            SetProgressId("PImport.CreateCompanyHelper ");
            tblProject = Project_Factory.GetForImport(intImportID);
            // A null table aborts the whole step before any staging row is written.
            if (tblProject == null) { throw new Exception("Erreur recup Project_Factory.GetForImport"); }

            List<Project_Import> bradavanProjectForJump = new List<Project_Import>();

            // Keying by COM_NAM lets each imported project find its stored row by name.
            tblProject.SetPrimaryKey("COM_NAM");
            // With no stored projects, no lookup is made and every project follows the new-project
            // path.
            haveProject = tblProject.Count > 0;

            foreach (var projectImport in import.BradavanProject)
            {
                if (!string.IsNullOrWhiteSpace(projectImport.EXC_CLS_ID.ToString()))
                {
                    // The value is parsed with ToInt32(0), remapped through GetExcCls and stored
                    // back as a string.
                    projectImport.EXC_CLS_ID = this.GetExcCls((projectImport.EXC_CLS_ID.ToInt32(0))).ToString();
                }
                // Staging row of the same COM_NAM; it receives CNT_NAM and, for stored projects,
                // COM_ID and COM_ISO_REV.
                Bridador_Project_Row rowProject = import.BridadorProjectTable.FindPrimaryKey(projectImport.COM_NAM);
                SetBridadorProjectCNT_NAM(projectImport, rowProject);
                Project_Row targetrowProject = null;
                if (haveProject)
                {
                    targetrowProject = tblProject.FindPrimaryKey(projectImport.COM_NAM);
                    // Exclusion applies only when Param.DrawingStatus is set and the stored
                    // COM_CAT maps to ExcludeStructure; a value that maps to Undefined is not
                    // excluded.
                    if (targetrowProject != null && Param.DrawingStatus
                        && ((Project_Base_Row)targetrowProject).COM_CAT.ToEnumType<DrawingStatus>(DrawingStatus.Undefined) == DrawingStatus.ExcludeStructure)
                    {
                        this.OnLogMessageAdded(string.Format("Project {0} exclue from structure> jump to the next project", ((Project_Base_Row)targetrowProject).COM_NAM) + System.Environment.NewLine);
                        // Excluded projects get no contract row, staging update or compare node,
                        // and are removed from the list once everything is saved.
                        bradavanProjectForJump.Add(projectImport);
                        continue;
                    }
                }
                // Default contract name is COM_NAM + "Contract" + company ID, e.g. COM_NAM "P100"
                // with company ID 3 gives "P100Contract3".
                string contractname = projectImport.COM_NAM + "Contract"+ ValvoNia.Base.CurrentCompany.ID.ToString();
                // The imported CNT_NAM replaces the default only when it is not empty and
                // Param.Contract is set.
                if (projectImport.CNT_NAM != string.Empty && (Param.Contract))
                {
                    contractname = projectImport.CNT_NAM;
                }
                // BOO_ADD 2 is provisional; the comparison loop after saving resets it to 1 or 0.
                if (tblBridadorContract.FindPrimaryKey(contractname) == null)
                {
                    Bridador_Contract_Row rowContract = new Bridador_Contract_Row(tblBridadorContract.GetTable())
                    {
                        BRIDADOR_ID = intImportID,
                        CNT_NAM = contractname,
                        CNT_DES = projectImport.CNT_DES,
                        CNT_CMT1 = projectImport.CNT_CMT1,
                        CNT_CMT2 = projectImport.CNT_CMT2,
                        CNT_CMT3 = projectImport.CNT_CMT3,
                        BOO_ADD = 2
                    };
                    tblBridadorContract.NewRow(rowContract);
                }

                rowProject.CNT_NAM = contractname;

                // Also reached when haveProject is false, because no lookup was made.
                if (targetrowProject == null)
                {
                    // No stored project means no stored contract id. COM_ID 0 together with
                    // BOO_ADD 1 makes CreateAssemblyHelper skip the assembly lookup for this
                    // project.
                    rowProject.CNT_ID = DBNull.Value;
                    projectImport.BOO_ADD = 1;
                    projectImport.COM_ID = 0;

                    // We compute the new object
                    projectNode = GetNewCompareNode(projectImport.COM_NAM, projectImport.COM_ID, Level.Project, false);
                    if (projectNode != null)
                    {
                        projectNode.StateNode = StateNode.Add;
                        this.AddCompareNode(projectNode);
                    }

                    // assemblyCount also counts new assemblies in CreateAssemblyHelper, so new
                    // projects add to the same total.
                    assemblyCount++; 
                }
                else
                {
                    ICompareNode partNode = null;

                    // The stored COM_ID is copied to both the staging row and the import object;
                    // CreateAssemblyHelper later uses it as the first key column for stored
                    // assemblies.
                    rowProject.COM_ID = targetrowProject.COM_ID;
                    projectImport.COM_ID = Convert.ToInt32(targetrowProject.COM_ID);
                    projectImport.SetInRow(targetrowProject);
                    SetBridadorProjectCNT_NAM(projectImport, targetrowProject);

                    if (Param.GestionRevision)
                    {
                        // With revision management on, the staging row takes the stored revision
                        // count.
                        rowProject.COM_NB_REV = targetrowProject.COM_NB_REV;
                    }

                    // We compute the new object
                    projectNode = GetNewCompareNode(projectImport.COM_NAM, projectImport.COM_ID, Level.Project, false);
                    partNode = GetNewComparePartNode(projectImport.COM_NAM, projectImport.COM_ID, Level.Project, false);

                    // Unchanged status needs both a CheckEqual match and BOO_BOLT 0; otherwise
                    // BOO_ADD and COM_ISO_REV become 2.
                    if (CheckEqual(targetrowProject) && rowProject != null && projectImport.BOO_BOLT == 0)
                    {
                        projectImport.BOO_ADD = 0;

                        rowProject["COM_ISO_REV"] = 0;

                        // For an unchanged project, the staging row takes the stored values of
                        // these fields in place of the imported ones.
                        rowProject.COM_CAT_ID = targetrowProject.COM_CAT_ID;
                        rowProject.CLI_ID = targetrowProject.CLI_ID;
                        rowProject.COM_CMT2 = targetrowProject.COM_CMT2;
                        rowProject.EMP_ID = targetrowProject.EMP_ID;
                        rowProject.COM_DES = targetrowProject.COM_DES;
                        rowProject.COM_CMT1 = targetrowProject.COM_CMT1;
                        rowProject.COM_TYP_ID = targetrowProject.COM_TYP_ID;
                        rowProject.COM_CMT3 = targetrowProject.COM_CMT3;
                        rowProject.COM_RES = targetrowProject.COM_RES;
                        rowProject.COM_OBJ = targetrowProject.COM_OBJ;

                        //Param compare Level Project
                        if (Param.GestionRevision && bradavanProjectName.IndexOf(rowProject.COM_NAM.ToString().Trim()) == -1)
                        {
                            bradavanProjectName.Add(rowProject.COM_NAM.ToString().Trim());
                        }

                        if (projectNode != null)
                        {
                            projectNode.StateNode = StateNode.Unchanged;
                        }

                        if (partNode != null)
                        {
                            partNode.StateNode = StateNode.Unchanged;
                        }
                    }
                    else
                    {
                        projectImport.BOO_ADD = 2;
                        rowProject["COM_ISO_REV"] = 2;
                    }

                    // We compute the previous object
                    ICompareNode previousProjectNode = GetCompareNodePLM(projectImport.COM_NAM, string.Empty, string.Empty, string.Empty, false);
                    if (previousProjectNode != null)
                    {
                        if (projectNode.StateNode == StateNode.Unchanged)
                        {
                            previousProjectNode.StateNode = StateNode.Unchanged;
                        }
                        previousProjectNode.ElementAttached = projectNode;
                    }

                    // We compute the previous object
                    ICompareNode previousPartNode = GetComparePartNodePLM(projectImport.COM_NAM, string.Empty);
                    if (previousPartNode != null)
                    {
                        if (projectNode.StateNode == StateNode.Unchanged)
                        {
                            previousPartNode.StateNode = StateNode.Unchanged;
                        }
                        previousPartNode.ElementAttached = partNode;
                    }
                }

                IncrementProgress("PImport.CreateCompanyHelper");
            }

            // Sauvegarde de Contract
            tblBridadorContract.BeginSave();
            // First save holds the rows gathered in the loop. A second save follows once CNT_ID
            // and BOO_ADD are set from stored contracts.
            Bridador_Contract_Factory.Save(tblBridadorContract);

            Contract_Table tblContract = Contract_Factory.GetForImport(intImportID);

            // Keyed by CNT_NAM to match the staging rows by name.
            tblContract.SetPrimaryKey("CNT_NAM");

            foreach (Bridador_Contract_Row rowContract in tblBridadorContract)
            {
                Contract_Row targetrowContract = tblContract.FindPrimaryKey(rowContract.CNT_NAM);
                if (targetrowContract == null)
                {
                    // An unmatched contract is marked 1; a matched one keeps 2 unless CheckEqual
                    // succeeds.
                    rowContract.BOO_ADD = 1;
                    continue;
                }

                rowContract.CNT_ID = targetrowContract.CNT_ID;

                // SetInRow runs before CheckEqual on the same stored row.
                rowContract.SetInRow(targetrowContract);

                if (CheckEqual(targetrowContract))
                {
                    rowContract.BOO_ADD = 0;
                }
            }

            tblBridadorContract.BeginSave();
            Bridador_Contract_Factory.Save(tblBridadorContract);

            import.BridadorProjectTable.BeginSave();
            // Project staging rows are saved after the loop has set CNT_NAM, CNT_ID or COM_ID, and
            // COM_ISO_REV on them.
            Bridador_Project_Factory.Save(import.BridadorProjectTable);

            SaveData();

            // Excluded projects are removed from import.BradavanProject only after saving, because
            // removing them inside the foreach over the same list would break the enumeration.
            // CreateAssemblyHelper then never sees them.
            foreach (var item in bradavanProjectForJump)
            {
                import.BradavanProject.Remove(item);
            }

        }

        /// <summary>
        /// Compares each imported assembly with stored assemblies of its project and fills the
        /// BRIDADOR_Assembly staging table in bulk. Must run after CreateCompanyHelper, which sets
        /// project COM_ID and BOO_ADD.
        /// </summary>
        private void CreateAssemblyHelper()
        {
            // Reused lookup key whose order follows the stored table's key: COM_ID, ASS_NAM,
            // ASS_IS_BOLT, ASS_ORI_NAM. Slot 0 is set once per project.
            var objects = new object[4];
            bool haveProject;
            Assembly_Row rowAssemblyAdd = null;
            Bridador_Assembly_Row rowAssembly;
            string assemblyPricipaleName = string.Empty;

            // Formation de la table d'import : 
            // Important !!! : 
            // Tous les assemblies de la table Assembly doivent avoir un Assembly Principal
            // sauf un seul qui n' a pas de parent et qui est considéré lui même comme Assembly principal
            tblAssemblyTarget = Assembly_Factory.GetForImport(intImportID);
            DataTable dtblInProductionSouscription = null;

            //Informations sur les assemblies affectés à une demande de souscriptions en pré-production
            if (Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                // Loaded only when the ProductionManager module is present; when it stays null,
                // the principal assembly is always recomputed for stored assemblies.
                dtblInProductionSouscription = Assembly_Factory.GetAssemblyinProductionForImport(intImportID);
            }

            if (tblAssemblyTarget == null)
            {
                throw new Exception("Erreur recup Assembly_Factory.GetForImport");
            }

            tblAssemblyTarget.SetPrimaryKey("COM_ID", "ASS_NAM", "ASS_IS_BOLT", "ASS_ORI_NAM");

            TblDestination = Bridador_Assembly_Factory.GetTblEmpty();
            // Staging key combines BOO_ADD, ASS_NAM and ASS_IS_BOLT.
            TblDestination.SetPrimaryKey("BOO_ADD", "ASS_NAM", "ASS_IS_BOLT");
            SetProgressId("PImport.CreateAssemblyHelper ");
            // Boucle de type : Project
            foreach (Project_Import projectImport in import.BradavanProject)
            {
                // Projects with BOO_ADD 1 have COM_ID 0, so their assemblies are never looked up
                // and all become new rows.
                haveProject = (projectImport.BOO_ADD != 1);

                int compId = projectImport.COM_ID;
                objects[0] = compId;
                // Boucle de type : Assembly
                foreach (var assemblyImport in projectImport.BradavanAssembly)
                {
                    if (haveProject && compId > 0)
                    {
                        // Non-bolt assemblies match on ASS_NAM with an empty ASS_ORI_NAM. Bolts
                        // match on ASS_ORI_NAM with an empty ASS_NAM; e.g. bolt "B12" of project 5
                        // looks up (5, "", BOO_BOLT, "B12").
                        if (assemblyImport.BOO_BOLT == 0)
                        {
                            objects[1] = assemblyImport.ASS_NAM;
                            objects[2] = assemblyImport.BOO_BOLT;
                            objects[3] = string.Empty;
                        }
                        else
                        {
                            objects[1] = string.Empty;
                            objects[2] = assemblyImport.BOO_BOLT;
                            objects[3] = assemblyImport.ASS_NAM;
                        }
                        rowAssemblyAdd = tblAssemblyTarget.FindPrimaryKey(objects);
                    }
                    else
                    {
                        rowAssemblyAdd = null;
                    }

                    if (rowAssemblyAdd == null)
                    {
                        rowAssembly = new Bridador_Assembly_Row(TblDestination.GetTable());
                        FillBridadorLine(assemblyImport, TblDestination, rowAssembly, compId);

                        //On Affect l'Assemply Priciple pour les vis 
                        if (resultatIsSave == false || rowAssembly.ASS_PRI_NAM.ToString().Trim() == string.Empty || assemblyImport.Part.IndexOf(rowAssembly.ASS_PRI_NAM.ToString().Trim()) < 0)
                        {
                            assemblyPricipaleName = GetAssemblyPrincipal(assemblyImport, rowAssembly, projectImport);
                            rowAssembly.ASS_PRI_NAM = assemblyPricipaleName;
                        }

                        rowAssembly.BOO_ADD = 1;

                        assemblyCount++;

                    }
                    else
                    {
                        // A stored non-bolt assembly is compared field by field; a stored bolt
                        // always becomes BOO_ADD 2.
                        if (assemblyImport.BOO_BOLT.ToInt32(0) == 0)
                        {
                            assemblyImport.SetInRow(rowAssemblyAdd);

                            //On lit la valeur dans le package pour mettre à jour les donnees metier du Brisket
                            UpdateBridadorLine2(assemblyImport, rowAssemblyAdd, compId);

                            // Affectation de l'assembly principal
                            #region Affectation  de l'Assembly Princioacl
                            if (dtblInProductionSouscription != null && dtblInProductionSouscription.Select("ASS_ID = " + rowAssemblyAdd.ASS_ID?.ToString()).Count() > 0)
                            {
                                assemblyPricipaleName = rowAssemblyAdd.ASS_PRI.ToString();
                            }
                            else
                            {
                                assemblyPricipaleName = GetAssemblyPrincipal(assemblyImport, rowAssemblyAdd, projectImport);
                            }
                            #endregion 

                            // ASS_ID is set before FillBridadorLine, and ASS_REV after it, so the
                            // stored revision is what remains on the row.
                            rowAssembly = new Bridador_Assembly_Row(TblDestination.GetTable());
                            rowAssembly.ASS_ID = rowAssemblyAdd.ASS_ID;
                            FillBridadorLine(assemblyImport, TblDestination, rowAssembly, compId);
                            rowAssembly.ASS_REV = rowAssemblyAdd.ASS_REV;

                            // BOO_ADD becomes 0 when CheckEqual matches, or when the stored row
                            // has no ASS_PRI and a principal name was found; either way the stored
                            // fields are copied over the imported ones.
                            if (CheckEqual(rowAssemblyAdd) || (rowAssemblyAdd.ASS_PRI == DBNull.Value && assemblyPricipaleName.Trim() != string.Empty))
                            {
                                rowAssembly.ASS_PRI = rowAssemblyAdd.ASS_PRI;
                                rowAssembly.ASS_MAN = rowAssemblyAdd.ASS_MAN;
                                rowAssembly.ASS_CMT3 = rowAssemblyAdd.ASS_CMT3;
                                rowAssembly.ASS_DES = rowAssemblyAdd.ASS_DES;
                                rowAssembly.ASS_PRI_NAM = assemblyPricipaleName;
                                rowAssembly.ASS_ENC = rowAssemblyAdd.ASS_ENC;
                                rowAssembly.ASS_TYP = rowAssemblyAdd.ASS_TYP;
                                rowAssembly.BOO_ADD = 0;
                            }
                            else
                            {
                                rowAssembly.BOO_ADD = 2;
                            }
                        }
                        else
                        {
                            // Stored bolts keep only ASS_ID and ASS_REV from the stored row;
                            // everything else comes from FillBridadorLine.
                            rowAssembly = new Bridador_Assembly_Row(TblDestination.GetTable());
                            rowAssembly.ASS_ID = rowAssemblyAdd.ASS_ID;

                            FillBridadorLine(assemblyImport, TblDestination, rowAssembly, compId);

                            rowAssembly.ASS_REV = rowAssemblyAdd.ASS_REV;

                            rowAssembly.BOO_ADD = 2;
                        }
                    }
                    IncrementProgress("PImport.CreateAssemblyHelper");

                }
            }
            // Sauvegarde de la table d'import
            NormeLin.ConnexionManager.PlmMain.SaveBulk(TblDestination, TblDestination.TableName, false);

            // SaveData runs only after the bulk write of every staged assembly row.
            SaveData();
        }
    }
}

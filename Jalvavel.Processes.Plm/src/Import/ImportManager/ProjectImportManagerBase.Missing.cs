using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Ship.Interaction;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    /// <summary>
    /// Written (in no piece): the fields the pieces read and write under these names that no piece declares (the main piece
    /// declares the others, under the names the pieces now use). Each holds what its users put in it; the lists and maps are
    /// created with the manager, as the pieces add to them without creating them. Below them, the routines the pieces call and no
    /// piece holds, written from their callers and the pieces' own steps (start, the hooks of OnFillProject, HasChanged,
    /// CreateShipData).
    /// </summary>
    public partial class ProjectImportManagerBase
    {
        // Name keys (name, id found or 0 for new) of each imported kind, as the Import* and Treat* steps fill them and
        // RecupID reads them.
        private List<Base_Key> materialKeys = new List<Base_Key>(); // materials
        private List<Base_Key> treatmentKeys = new List<Base_Key>(); // treatments
        private List<Base_Key> paintingKeys = new List<Base_Key>(); // paintings
        private List<Base_Key> profileKeys = new List<Base_Key>(); // profiles
        private List<Base_Key> toolingKeys = new List<Base_Key>(); // toolings
        private List<Base_Key> customerKeys = new List<Base_Key>(); // customers
        private List<Base_Key> productKeys = new List<Base_Key>(); // products
        private List<Base_Key> projectTypologyKeys = new List<Base_Key>(); // project typologies
        private List<Base_Key> projectCategoryKeys = new List<Base_Key>(); // project categories
        private List<Base_Key> assemblyCategoryKeys = new List<Base_Key>(); // assembly categories
        private List<Base_Key> employeeKeys = new List<Base_Key>(); // employees

        // Ids of the profiles whose category the profile comparison changed (ImportProfiles creates it).
        private List<int> recategorizedProfileIds;

        // Profile name -> (imported category, database category), from the profile comparison.
        private Dictionary<string, Tuple<string, string>> profileCategoryChanges = new Dictionary<string, Tuple<string, string>>();

        // Profile name -> the name it is imported under (automatic profile names).
        private Dictionary<string, string> profileImportNames = new Dictionary<string, string>();

        // Tool names held back by the tooling strict check (ToolingStrictManager fills it).
        private List<string> ignoredToolNames = new List<string>();

        // Company setting read by RecupParams.
        private int jqs;

        // The contract and project elements of this import (GetIds sets them; ContractElement, ProjectElement).
        private ValvoNia.Base.Element contractElement = new ValvoNia.Base.Element();
        private ValvoNia.Base.Element projectElement = new ValvoNia.Base.Element();

        // "project_part" of the parts whose profile name was generated (importCad fills it, CheckPartProblems reads it).
        private HashSet<string> partsWithGeneratedProfileName;

        // Assembly name -> assembly id found for a bolt drawing (CreateLinkedList).
        private Dictionary<string, int> boltDrawingAssemblyIds = new Dictionary<string, int>();

        /// <summary>
        /// The link id of this import (-1 = no link), the lnkId2 the constructor stores; PartImportProcess sets it again after
        /// creating or receiving the manager.
        /// </summary>
        public int LinkId
        {
            get { return lnkId2; }
            set { lnkId2 = value; }
        }

        // The company setting RecupParams reads the prime-contractor flag (flag2) from; the name is its own (chosen: nothing in the
        // tree names it).
        private const string ParamMaitreOeuvre = "ParamMaitreOeuvre";

        // The working column FillBridadorKeyAssGuid adds to its copy of the existing GUID keys, to mark the ones the import matched.
        private const string StatusColumn = "Status";

        /// <summary>
        /// Start of StartImport: reads the import settings (RecupParams), which the lines right after read (flag1 as the filling
        /// manager's Prefixe, flag4/lnkId2).
        /// </summary>
        private void start()
        {
            RecupParams();
        }

        /// <summary>
        /// Called after the project has been filled, whatever its result; nothing more to do by default (a hook, as the
        /// OnInitCompare/OnBuildCompareTree hooks beside it).
        /// </summary>
        protected virtual void OnEndRunImport()
        {
        }

        /// <summary>
        /// Passes a progress step of the project filling on (-1 for the message only, 100 at the end), as ImportProgressChanged.
        /// </summary>
        protected virtual void OnProfileFlatStdChanged(int progressPercentage, string message)
        {
            ImportProgressChanged(progressPercentage, message);
        }

        /// <summary>
        /// Before the project is filled: drops the problems table of an earlier run (CheckPartProblems builds it again).
        /// </summary>
        protected virtual void OnClearImportErrors()
        {
            bridadorPartPbSuiviTable = null;
        }

        /// <summary>
        /// The project-level data of the import, in the first transaction: counts the expected rows (the progress base), then the
        /// materials and treatments, the customers, paintings, typologies, categories and employees (the keys the project rows take their ids from). False stops the filling (the transaction is rolled back).
        /// </summary>
        protected virtual bool OnAddOrUpdateProject()
        {
            Import_CalculateProgressEvent();
            bool ok = TreatMaterials() && TreatTreatments();
            if (!ok)
                return false;
            ImportCustomers();
            return ImportPainting() && ImportTypologies() && ImportCategories() && ImportEmployees();
        }

        /// <summary>
        /// This version's import data (ImportFillingManager) holds no machine parameters: nothing to add or update.
        /// </summary>
        protected virtual bool OnAddOrUpdateMachineParameter()
        {
            return true;
        }

        /// <summary>
        /// The toolings are added by ImportToolings, just before; the part toolings are staged with the parts (OnPreparePartData), once the
        /// parts' ids are known.
        /// </summary>
        protected virtual bool OnAddOrUpdateTool()
        {
            return true;
        }

        /// <summary>
        /// This version's import data holds no options: nothing to add or update.
        /// </summary>
        protected virtual bool OnAddOrUpdateOption()
        {
            return true;
        }

        /// <summary>
        /// The assembly toolings and welds of the import (ImportAssemblyToolings stages them).
        /// </summary>
        protected virtual bool OnAddOrUpdateWelding()
        {
            ImportAssemblyToolings();
            return true;
        }

        /// <summary>
        /// This version's import data holds no welding parameters: nothing to add or update.
        /// </summary>
        protected virtual bool OnAddOrUpdateWeldingParameter()
        {
            return true;
        }

        /// <summary>
        /// This version's import data holds no extra data: nothing to add or update.
        /// </summary>
        protected virtual bool OnAddOrUpdateExtraData()
        {
            return true;
        }

        /// <summary>
        /// Compare hooks called between the filling and the staging (nothing by default, as OnBuildCompareTree).
        /// </summary>
        protected virtual void OnRefreshImportedData()
        {
        }

        protected virtual void OnUpdateProjectCompareToProject()
        {
        }

        /// <summary>
        /// The projects are staged by the filling manager (BridadorProjectTable, loaded at start); here the stored projects of the
        /// import are loaded, keyed by name, for RecupComID.
        /// </summary>
        protected virtual void OnPrepareProjectData()
        {
            var projectIds = new HashSet<int>(importFillingManager.BradavanProject.Where(p => p.COM_ID > 0).Select(p => p.COM_ID));
            projectTable = NormeLin.Base.Project.Project_Factory.GetByIds(projectIds);
            projectTable.SetPrimaryKey("COM_NAM");
        }

        /// <summary>
        /// The drawings (the product level of the import) into their staging table.
        /// </summary>
        protected virtual void OnPrepareProductData()
        {
            ImportDrawings();
        }

        /// <summary>
        /// The parts into their staging table, the problems found on them, then their toolings (ImportPartTools, which finds the parts' ids).
        /// </summary>
        protected virtual void OnPreparePartData()
        {
            importCad();
            CheckPartProblems();
            ImportPartTools();
        }

        /// <summary>
        /// The assemblies into their staging table, as ImportDrawings stages the drawings: the stored assemblies of the import are
        /// loaded (keyed by project id and name, as RecupAssemblyId finds them), an assembly of an existing project found there
        /// takes the imported values and is staged as changed (0, with its id) or unchanged (2), any other as new (1). The staging
        /// table is keyed by project name, assembly name and bolt flag, as CreateLinkedList finds it. Then the phases, jobs and job
        /// details when phases are managed.
        /// </summary>
        protected virtual void OnPrepareAssemblyData()
        {
            assemblyTable = NormeLin.Plm.Assembly.Assembly_Factory.GetForImport(noImport);
            if (assemblyTable == null) throw new Exception("Assembly_Factory.GetForImport");
            assemblyTable.SetPrimaryKey("COM_ID", "ASS_NAM");

            bridadorAssemblyTable = NormeLin.Plm.Import.Bridador_Assembly.Bridador_Assembly_Factory.GetTblEmpty();
            bridadorAssemblyTable.SetPrimaryKey("COM_NAM", "ASS_NAM", "BOO_BOLT");
            BeginStep("Assembly");

            foreach (Project_Import project in importFillingManager.BradavanProject)
            {
                bool projectExists = project.BOO_ADD != 1;
                int comId = project.COM_ID;
                foreach (Assembly_Import assembly in project.BradavanAssembly)
                {
                    NormeLin.Plm.Assembly.Assembly_Row stored = null;
                    if (projectExists && comId > 0)
                        stored = assemblyTable.FindPrimaryKey(comId, assembly.ASS_NAM);

                    var staged = new NormeLin.Plm.Import.Bridador_Assembly.Bridador_Assembly_Row(bridadorAssemblyTable.GetTable());
                    if (stored == null)
                    {
                        Fill(assembly, bridadorAssemblyTable, staged, comId);
                        staged.BOO_ADD = 1;
                        counter1++;
                    }
                    else
                    {
                        assembly.SetInRow(stored);
                        bool changed = setModified(stored);
                        staged.ASS_ID = stored.ASS_ID;
                        staged.ASS_REV = stored.ASS_REV;
                        Fill(assembly, bridadorAssemblyTable, staged, comId);
                        staged.BOO_ADD = changed ? 0 : 2;
                    }
                    IgnoreData_Import_ValidRowEvent(Ctes.Assembly);
                }
            }

            ConnexionManager.PlmMain.SaveBulk(bridadorAssemblyTable, bridadorAssemblyTable.TableName, false);
            Import_FillingEvent();

            // Last, the phases, jobs and job details (counted last by CalcTotalProgress), which find the projects, drawings,
            // assemblies and parts staged before.
            if (Param.bPhase)
            {
                ImportPhases();
                ImportJobs();
                ImportJobDetails();
            }
        }

        // Nothing in the tree shows the work of these steps (assembly counts for rolled welds, serial parameters and drawing
        // deletions of phased projects).
        protected virtual void OnCreateListAssemblyCount()
        {
            throw new NotImplementedException();
        }

        protected virtual void OnAddSerialParameter()
        {
            throw new NotImplementedException();
        }

        protected virtual void OnAddProjectDrawingDelete()
        {
            throw new NotImplementedException();
        }

        protected virtual void OnAddGroupDrawingDelete()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// True when the row is new, or when a value of it differs from the one it was loaded with (the import values having been
        /// copied into it); a value set again to the same content is no change.
        /// </summary>
        private static bool HasChanged(Row row)
        {
            DataRow dataRow = row.DataRow;
            if (dataRow.RowState == DataRowState.Added || dataRow.RowState == DataRowState.Detached)
                return true;
            if (dataRow.RowState != DataRowState.Modified || !dataRow.HasVersion(DataRowVersion.Original))
                return false;
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                object original = dataRow[column, DataRowVersion.Original];
                object current = dataRow[column, DataRowVersion.Current];
                byte[] originalBytes = original as byte[];
                byte[] currentBytes = current as byte[];
                if (originalBytes != null && currentBytes != null)
                {
                    if (!originalBytes.SequenceEqual(currentBytes))
                        return true;
                }
                else if (!object.Equals(original, current))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// After the key drawings are staged: the new links between a drawing and an assembly that both exist are passed to
        /// shipping as added members (drawing id as parent, assembly id), as the assembly-part links are.
        /// </summary>
        private void CreateShipData()
        {
            if (!ModuleManager.Manager.HaveModule(Features.ShippingManagement) || bridadorKeyDwgTable == null)
                return;
            foreach (DataRow keyRow in bridadorKeyDwgTable.GetTable().Rows)
            {
                if (keyRow.RowState == DataRowState.Deleted || keyRow["BOO_ADD"].ToInt32(0) != 1)
                    continue;
                int drawingId = keyRow["DWG_ID"].ToInt32(0);
                int assemblyId = keyRow["ASS_ID"].ToInt32(0);
                if (drawingId <= 0 || assemblyId <= 0)
                    continue;
                if (shipInteractionManager3 == null)
                    shipInteractionManager3 = new ShipInteractionManager(Level.Member);
                shipInteractionManager3.AddedData.Add(new UpdateData { Level = Level.Member, ID = assemblyId, IDParent = drawingId });
            }
        }
    }
}

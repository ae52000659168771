/*
 * Drives the project composer form, which keeps one project row and its contract row together with
 * eight composer tables for drawings, assemblies, key drawings, key drawing items, packages,
 * package details, shipments and shipment details. Open loads an existing project and its
 * contract, while New builds a placeholder contract and a new project row for the current company.
 * AfterOpenAndNew, which must follow either of them, registers every table with SpDatabase and
 * declares the parent and child links between them. BeforeSave may ask for a contract, then
 * empties the composer tables, reloads the project's existing drawing, assembly and key drawing
 * rows, and lets the tree view build the rows to be saved. AfterSave can start a 3D refresh and
 * always reloads the tree view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The fields are filled in by Open or New and AfterOpenAndNew, and are read by the save steps,
    /// so they are null until those have run.
    /// </summary>
    public class FormProjectComposerManager : Jalvavel.Forms.Data.FormStandardManager<FormProjectComposer>
    {

        /// <summary>
        /// Contract the project belongs to; BeforeSave replaces it when the user picks an existing
        /// contract.
        /// </summary>
        NormeLin.Base.Contract.Contract_Row contractRow;

        NormeLin.Base.Project.Project_Row projectRow;

        NormeLin.Base.Contract.Contract_Table contractTable;

        /// <summary>
        /// The composer tables are created in AfterOpenAndNew, and BeforeSave refills them before
        /// each save.
        /// </summary>
        NormeLin.Base.Project.Project_Table projectTable;
        NormeLin.Plm.Drawing.Drawing_Table drawingTable;
        NormeLin.Plm.Assembly.Assembly_Table assemblyTable;
        NormeLin.Plm.KeyDwg.KeyDwg_Table keyDwgTable;
        NormeLin.Plm.KeyDwg_Item.KeyDwg_Item_Table keyDwgItemTable;
        NormeLin.Plm.Ship.Package.Package_Table packageTable;
        NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTable;
        NormeLin.Plm.Ship.Shipment.Shipment_Table shipmentTable;
        NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table shipmentDetTable;

        public FormProjectComposerManager() { }
        protected override void Open(string Key)
        {
            base.Open(Key);

            // The key is parsed with -1 as the fallback, so "42" loads project 42 and a
            // non-numeric key requests id -1.
            projectTable = NormeLin.Base.Project.Project_Factory.GetById(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Key, -1), null, false, true);

            projectRow = projectTable.GetFirst();

            // A missing or non-numeric CNT_ID becomes 0, so the contract lookup then asks for id
            // 0.
            contractTable = NormeLin.Base.Contract.Contract_Factory.GetById(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(projectRow.CNT_ID, 0), null);

            contractRow = contractTable.GetFirst();
        }

        protected override void New(string Nom)
        {
            base.New(Nom);

            // The table fetched with id -1 only serves as the container that receives the new row
            // through NewRow.
            contractTable = NormeLin.Base.Contract.Contract_Factory.GetById(-1, null);
            contractRow = new NormeLin.Base.Contract.Contract_Row(contractTable.GetTable());

            // Placeholder name built from the project name and company id, for example Nom "P1"
            // and company 3 give "Sans contrat pour <P1> <3>".
            contractRow.CNT_NAM = string.Format("Sans contrat pour <{0}> <{1}>", Nom, CurrentCompany.ID);

            contractTable.NewRow(contractRow);

            projectTable = NormeLin.Base.Project.Project_Factory.GetById(-1, null, false, true);

            projectRow = new NormeLin.Base.Project.Project_Row(projectTable.GetTable());

            projectRow.CPY_ID = CurrentCompany.ID;

            // The name is trimmed, as is the text checked for duplicates in EcCle0_CreateNewData.
            projectRow.COM_NAM = Nom.Trim();

            // The project takes its CNT_ID from the new contract row, which is the column the
            // Project_Contract dependency links on.
            projectRow.CNT_ID = contractRow.CNT_ID;
            projectTable.NewRow(projectRow);
        }


        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The contract is registered before the project, and the dependency makes the project
            // a child of the contract on CNT_ID.
            SpDatabase.Add(contractTable);
            SpDatabase.Add(projectTable);
            SpDatabase.AddDependency(projectTable, new string[] { NormeLin.Base.S.SQL.DAT.CON.CNT_ID }, contractTable, new string[] { NormeLin.Base.S.SQL.DAT.CON.CNT_ID }, "Project_Contract");

            // The composer tables are fetched with id -1 here, and BeforeSave clears them and
            // loads the project's real rows, so their content at this point is not what gets
            // saved.
            drawingTable = NormeLin.Plm.Drawing.Drawing_Factory.GetForProjectComposer(-1);
            assemblyTable = NormeLin.Plm.Assembly.Assembly_Factory.GetForProjectComposer(-1);
            keyDwgTable = NormeLin.Plm.KeyDwg.KeyDwg_Factory.GetForProjectComposer(-1);
            keyDwgItemTable = NormeLin.Plm.KeyDwg_Item.KeyDwg_Item_Factory.GetForProjectComposer(-1);

            packageTable = NormeLin.Plm.Ship.Package.Package_Factory.GetById(-1, null);
            packageDetTable = NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.GetById(-1);
            shipmentTable = NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetById(-1, false, null);
            shipmentDetTable = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetById(-1);

            AddComposerTables();
        }


        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // The contract prompt appears only when contracts are enabled and the current contract
            // id is 0 or lower, which is the case for the placeholder from New or a project whose
            // CNT_ID is missing or non-numeric.
            if (Param.Contract && contractRow.CNT_ID.ToInt32(0) <= 0)
            {

                using (FormDbSelectManager frmCnt = new FormDbSelectManager(true))
                {
                    frmCnt.ModeRequete = true;
                    frmCnt.Requete = Contract_Factory.sRequeteIdContractForCompany(CurrentCompany.ID);
                    frmCnt.Champ = NormeLin.Base.S.SQL.DAT.CON.CNT_NAM;
                    frmCnt.ChampCle = NormeLin.Base.S.SQL.DAT.CON.CNT_ID;
                    frmCnt.Table = NormeLin.Base.S.SQL.DAT.CON.TABLE;
                    frmCnt.Title = "Appartenance du projet";
                    frmCnt.Load();
                    // Closing the dialog without OK cancels the save, and the base handler still
                    // runs with Cancel set before returning.
                    if (frmCnt.ShowDialog() != DialogResult.OK)
                    {
                        e.Cancel = true;
                        base.BeforeSave(e);
                        return;
                    }

                    // A key of 0 or lower means no existing contract was chosen, so the
                    // placeholder row is kept and renamed with the value the user typed.
                    if (frmCnt.ValeurCle <= 0)
                    {
                        contractRow.CNT_NAM = frmCnt.ValueToCreate;
                    }
                    else
                    {
                        contractTable = Contract_Factory.GetById(frmCnt.ValeurCle, null);

                        contractRow = contractTable.GetFirst();

                        // SpDatabase is rebuilt without the contract table and the
                        // Project_Contract dependency, so the chosen contract is only referenced
                        // and not saved again; AddComposerTables has to run again because Clear
                        // removed the composer tables as well.
                        SpDatabase.Clear();
                        projectRow.CNT_ID = frmCnt.ValeurCle;
                        SpDatabase.Add(projectTable);

                        AddComposerTables();
                    }
                }
            }

            SpDatabase.dbcExecAfterLastTable.Clear();

            // Binding is suspended and constraints are turned off so that emptying related rows
            // does not raise constraint errors partway through.
            base.SuspendBindingNormeLinBase = true;
            drawingTable.GetTable().DataSet.EnforceConstraints = false;

            // Both the underlying DataTable and its wrapper are emptied, and the AcceptChanges
            // calls below make that empty state the baseline before the rows are reloaded.
            drawingTable.GetTable().Clear();
            drawingTable.Clear();

            assemblyTable.GetTable().Clear();
            assemblyTable.Clear();
            keyDwgTable.GetTable().Clear();
            keyDwgTable.Clear();
            keyDwgItemTable.GetTable().Clear();
            keyDwgItemTable.Clear();

            packageTable.GetTable().Clear();
            packageTable.Clear();
            packageDetTable.GetTable().Clear();
            packageDetTable.Clear();

            shipmentTable.GetTable().Clear();
            shipmentTable.Clear();
            shipmentDetTable.GetTable().Clear();
            shipmentDetTable.Clear();

            drawingTable.AcceptChanges();
            assemblyTable.AcceptChanges();
            keyDwgTable.AcceptChanges();
            keyDwgItemTable.AcceptChanges();

            packageTable.AcceptChanges();
            packageDetTable.AcceptChanges();

            shipmentTable.AcceptChanges();
            shipmentDetTable.AcceptChanges();

            // Constraints come back on before the reload, and each factory is called with the
            // project's COM_ID (0 if it is missing), so a project with id 42 gets its drawing,
            // assembly and key drawing rows back; the package and shipment tables stay empty for
            // BuildTable to fill.
            drawingTable.GetTable().DataSet.EnforceConstraints = true;
            drawingTable.AddRowFromTable(Drawing_Factory.GetForProjectComposer(projectRow.COM_ID.ToInt32(0)), false, null);
            assemblyTable.AddRowFromTable(Assembly_Factory.GetForProjectComposer(projectRow.COM_ID.ToInt32(0)), false, null);
            keyDwgTable.AddRowFromTable(KeyDwg_Factory.GetForProjectComposer(projectRow.COM_ID.ToInt32(0)), false, null);
            keyDwgItemTable.AddRowFromTable(KeyDwg_Item_Factory.GetForProjectComposer(projectRow.COM_ID.ToInt32(0)), false, null);

            base.SuspendBindingNormeLinBase = false;

            projectRow.ForbiddenDefaultPlanCreation = true; // permet de ne pas créer le plan par default
            try
            {
                // The tree view writes the composed structure into the nine tables, and the
                // checkbox controls whether names are prefixed with the project name; a false
                // result cancels the save.
                if (!(Form.dbTvStdProject1.BuildTable(projectRow, drawingTable, assemblyTable, keyDwgTable, keyDwgItemTable, packageTable, packageDetTable, shipmentTable, shipmentDetTable, Form.btnPrefixWithProjectName.Checked)))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
                e.Cancel = true;
            }
            // The base handler runs on every path, whether or not the save was cancelled.
            base.BeforeSave(e);
        }

        /// <summary>
        /// Registers the composer tables with parents before children and declares their links:
        /// drawings, assemblies, packages and shipments depend on the project; key drawings depend
        /// on drawings and assemblies; items depend on key drawings through the drawing and
        /// assembly id pair; package and shipment details depend on their header and on drawings
        /// and assemblies, and shipment details also depend on packages. It is called from
        /// AfterOpenAndNew and again after SpDatabase.Clear in BeforeSave.
        /// </summary>
        private void AddComposerTables()
        {
            SpDatabase.Add(drawingTable);
            SpDatabase.Add(assemblyTable);
            SpDatabase.Add(keyDwgTable);
            SpDatabase.Add(keyDwgItemTable);
            SpDatabase.Add(packageTable);
            SpDatabase.Add(packageDetTable);
            SpDatabase.Add(shipmentTable);
            SpDatabase.Add(shipmentDetTable);

            SpDatabase.AddDependency(drawingTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, projectTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, "Drawing_Project");
            SpDatabase.AddDependency(assemblyTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, projectTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, "Assembly_Project");

            SpDatabase.AddDependency(keyDwgTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName }, drawingTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName }, "KeyDwg_Drawing");
            SpDatabase.AddDependency(keyDwgTable, new string[] { NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, assemblyTable, new string[] { NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, "KeyDwg_Assembly");

            SpDatabase.AddDependency(keyDwgItemTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName, NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, keyDwgTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName, NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, "KeyDwg_Item_KeyDwg");

            SpDatabase.AddDependency(packageTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, projectTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, "Package_Project");

            SpDatabase.AddDependency(packageDetTable, new string[] { NormeLin.Plm.Ship.Package.Package_Table.PKG_ID }, packageTable, new string[] { NormeLin.Plm.Ship.Package.Package_Table.PKG_ID }, "PackageDet_Package");
            SpDatabase.AddDependency(packageDetTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName }, drawingTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName }, "PackageDet_Drawing");
            SpDatabase.AddDependency(packageDetTable, new string[] { NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, assemblyTable, new string[] { NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, "PackageDet_Assembly");

            SpDatabase.AddDependency(shipmentTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, projectTable, new string[] { NormeLin.Base.Project.Project_Table.COL_I_ID }, "Shipment_Project");

            SpDatabase.AddDependency(shipmentDetTable, new string[] { NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table.Description.Fields.SHP_ID }, shipmentTable, new string[] { NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table.Description.Fields.SHP_ID }, "ShipmentDet_Shipment");
            SpDatabase.AddDependency(shipmentDetTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName }, drawingTable, new string[] { NormeLin.Plm.Drawing.Drawing_Table.IdColumnName }, "ShipmentDet_Drawing");
            SpDatabase.AddDependency(shipmentDetTable, new string[] { NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, assemblyTable, new string[] { NormeLin.Plm.Assembly.Assembly_Table.ASS_ID }, "ShipmentDet_Assembly");
            SpDatabase.AddDependency(shipmentDetTable, new string[] { NormeLin.Plm.Ship.Package.Package_Table.PKG_ID }, packageTable, new string[] { NormeLin.Plm.Ship.Package.Package_Table.PKG_ID }, "ShipmentDet_Package");
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            // The tree view is loaded for the current company once the form is shown.
            Form.dbTvStdProject1.LoadData(CurrentCompany.ID);
        }

        protected override void AfterSave()
        {
            base.AfterSave();
            // With revision management on, a project-level 3D refresh runs for the saved project,
            // using the COM_ID it has after the save.
            if (Param.GestionRevision)
            {
                try
                {
                    int[] projectIds = new int[] { projectRow.COM_ID.ToInt32(0) };
                    using (FormProcess frmProcess = new FormProcess(new Jalvavel.Processes.Plm.Refresh3D(ValvoNia.Base.Enums.Refresh3DPartLevel.Project, projectIds, NormeLin.Cam3DUpdateToolingsSource.Undefined, true), false, true, false, false))
                    {
                        frmProcess.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    // Refresh errors are only shown, so the save stays done and the tree view
                    // below is still reloaded.
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
            Form.dbTvStdProject1.LoadData(CurrentCompany.ID);
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Reloading the tree view drops any composition left over from the cancelled edit.
            Form.dbTvStdProject1.LoadData(CurrentCompany.ID);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // UnhandleEvents detaches these same three handlers; new delegates for the same method
            // compare equal, so the removals match these additions.
            Form.ecCle0.Enter += new EventHandler(EcCle0_Enter);
            Form.dbTvStdProject1.ConfigChanged += new EventHandler(DbTvStdProject1_ConfigChanged);
            Form.ecCle0.CreateNewData += new CancelEventHandler(EcCle0_CreateNewData);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.ecCle0.Enter -= new EventHandler(EcCle0_Enter);
            Form.ecCle0.CreateNewData -= new CancelEventHandler(EcCle0_CreateNewData);
            Form.dbTvStdProject1.ConfigChanged -= new EventHandler(DbTvStdProject1_ConfigChanged);
        }

        private void EcCle0_Enter(object sender, EventArgs e)
        {
            // The lookup query is reset for the current company each time the key field gets
            // focus, so it reflects projects created since it was last used.
            Form.ecCle0.Requete = Project_Factory.RequeteIdNamProjectWithoutStdProjectAndStatutNormal(CurrentCompany.ID);
        }

        private void EcCle0_CreateNewData(object sender, CancelEventArgs e)
        {
            // A new project is refused when its trimmed name already exists, and the user is
            // warned.
            e.Cancel = Project_Factory.ExisteProjectName(Form.ecCle0.Text.Trim());
            if (e.Cancel)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("Ce nom de projet existe déjà"), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        private void DbTvStdProject1_ConfigChanged(object sender, EventArgs e)
        {
            // A tree configuration change marks the record as modified through the base class, so
            // it counts as an edit to be saved.
            base.ModificationRow();
        }
    }
}

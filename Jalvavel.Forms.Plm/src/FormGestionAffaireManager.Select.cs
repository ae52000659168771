/*
 * Drives selection through a contract, project, drawing, assembly and part hierarchy on the
 * manager form, and turns the current grid selection into ID lists or element definitions. Select
 * replaces missing element arguments, raises the element-changed events and OnLevelChangedEvent in
 * an order set by the requested level, and calls that level's own Select method only when the
 * state captured on entry still matches. Select2 and SelectPhase2 wrap Select and SelectPhase and
 * can then switch the tab strip. GetSelectedLevel and GetElementsContractData both depend on
 * currentLevel and the selected rows of activeGrid or of a supplied product grid.
 * GetElementsContractData also reads contractElement through partElement.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        /// <summary>
        /// Moves the form to the given level and sets the element of every level at once. Elements
        /// of the levels below the requested one are usually passed as null and become empty
        /// elements. The caller receives no result, and failures are handled inside the method.
        /// </summary>
        public void Select(Level level, Element Contract, Element Project, Element Drawing, Element Assembly, Element Part, bool forceUpdate = false)
        {
            // A null argument is replaced with a new Element and any other argument with its
            // clone, so every later .ID and .Name read in the switch has an object to read from.
            if (Contract != null)
                Contract = Contract.Clone();
            else
                Contract = new Element();
            if (Project != null)
                Project = Project.Clone();
            else
                Project = new Element();
            if (Drawing != null)
                Drawing = Drawing.Clone();
            else
                Drawing = new Element();
            if (Assembly != null)
                Assembly = Assembly.Clone();
            else
                Assembly = new Element();
            if (Part != null)
                Part = Part.Clone();
            else
                Part = new Element();

            try
            {
                // These values are captured before any dg* call. Later checks compare them with
                // currentLevel, contractElement, projectElement, drawingElement and assemblyElement to see whether the current state still matches the
                // one on entry.
                Level curXLevel = currentLevel;
                Element curXContract = contractElement;
                Element curXProject = projectElement;
                Element curXDrawing = drawingElement;
                Element curXAssembly = assemblyElement;

                // In every branch, OnLevelChangedEvent is raised right after the changed event of
                // the requested level's own element. Contract runs contract, level, project,
                // drawing, assembly, part, while Part runs all five element events and then the
                // level event. A level value other than these five raises nothing.
                switch (level)
                {
                    case Level.Contract:
                        OnContractElementChangedEvent(Contract.ID, Contract.Name);
                        OnLevelChangedEvent(level, forceUpdate);
                        // Only the level captured on entry is checked here, and the check runs
                        // after OnLevelChangedEvent has been raised for the new level.
                        if (curXLevel == Level.Contract) SelectContract(Contract.ID);
                        OnProjectElementChangedEvent(Project.ID, Project.Name);
                        OnDrawingElementChangedEvent(Drawing.ID, Drawing.Name);
                        // For assemblies and parts the events get ProjectGuid.Null, and parts also
                        // get -1 and PartsOfPRS.Undefined, whatever the Element arguments hold.
                        OnAssemblyElementChangedEvent(Assembly.ID, ProjectGuid.Null, Assembly.Name);
                        OnPartElementChangedEvent(Part.ID, ProjectGuid.Null, Part.Name, -1, PartsOfPRS.Undefined);
                        break;

                    case Level.Project:
                        // This check runs before OnContractElementChangedEvent, so contractElement is still compared with the value
                        // captured on entry.
                        if (curXLevel == Level.Project)
                        {
                            if (curXContract == contractElement) SelectProject(Project.ID);
                        }
                        OnContractElementChangedEvent(Contract.ID, Contract.Name);
                        OnProjectElementChangedEvent(Project.ID, Project.Name);
                        OnLevelChangedEvent(level, forceUpdate);
                        OnDrawingElementChangedEvent(Drawing.ID, Drawing.Name);
                        OnAssemblyElementChangedEvent(Assembly.ID, ProjectGuid.Null, Assembly.Name);
                        OnPartElementChangedEvent(Part.ID, ProjectGuid.Null, Part.Name, -1, PartsOfPRS.Undefined);
                        break;

                    case Level.Drawing:
                        // SelectAssemblyDessin receives the drawing ID and runs only when the form
                        // was already at Drawing level with the same contract and project.
                        if (curXLevel == Level.Drawing)
                        {
                            if (curXContract == contractElement)
                            {
                                if (curXProject == projectElement) SelectAssemblyDessin(Drawing.ID);
                            }
                        }
                        OnContractElementChangedEvent(Contract.ID, Contract.Name);
                        OnProjectElementChangedEvent(Project.ID, Project.Name);
                        OnDrawingElementChangedEvent(Drawing.ID, Drawing.Name);
                        OnLevelChangedEvent(level, forceUpdate);
                        OnAssemblyElementChangedEvent(Assembly.ID, ProjectGuid.Null, Assembly.Name);
                        OnPartElementChangedEvent(Part.ID, ProjectGuid.Null, Part.Name, -1, PartsOfPRS.Undefined);
                        break;

                    case Level.Assembly:
                        // SelectAssembly runs only when the level and the contract, project and
                        // drawing elements all still match the values captured on entry.
                        if (curXLevel == Level.Assembly)
                        {
                            if (curXContract == contractElement)
                            {
                                if (curXProject == projectElement)
                                {
                                    if (curXDrawing == drawingElement) SelectAssembly(Assembly.ID);
                                }
                            }
                        }
                        OnContractElementChangedEvent(Contract.ID, Contract.Name);
                        OnProjectElementChangedEvent(Project.ID, Project.Name);
                        OnDrawingElementChangedEvent(Drawing.ID, Drawing.Name);
                        OnAssemblyElementChangedEvent(Assembly.ID, ProjectGuid.Null, Assembly.Name);
                        OnLevelChangedEvent(level, forceUpdate);
                        OnPartElementChangedEvent(Part.ID, ProjectGuid.Null, Part.Name, -1, PartsOfPRS.Undefined);
                        break;

                    case Level.Part:
                        OnContractElementChangedEvent(Contract.ID, Contract.Name);
                        OnProjectElementChangedEvent(Project.ID, Project.Name);
                        OnDrawingElementChangedEvent(Drawing.ID, Drawing.Name);
                        OnAssemblyElementChangedEvent(Assembly.ID, ProjectGuid.Null, Assembly.Name);
                        OnPartElementChangedEvent(Part.ID, ProjectGuid.Null, Part.Name, -1, PartsOfPRS.Undefined);
                        OnLevelChangedEvent(level, forceUpdate);
                        // Unlike the other branches, this comparison runs after every setter and
                        // dgw. dgf therefore only runs if none of those calls replaced contractElement, projectElement,
                        // drawingElement or assemblyElement.
                        if (curXLevel == Level.Part)
                        {
                            if (curXContract == contractElement)
                            {
                                if (curXProject == projectElement)
                                {
                                    if (curXDrawing == drawingElement)
                                    {
                                        if (curXAssembly == assemblyElement) SelectPart(Part.ID);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch
            {
                // Any exception from the calls above is absorbed, and dgw is called again with previousLevel
                // and no forced update.
                OnLevelChangedEvent(previousLevel, false);
            }
        }

        /// <summary>
        /// Selects with forceUpdate fixed to false, then optionally brings the contract tab
        /// forward.
        /// </summary>
        public void Select2(Level level, Element Contract, Element Project, Element Drawing, Element Assembly, Element Part, bool selectContratTab)
        {
            Select(level, Contract, Project, Drawing, Assembly, Part, false);
            // The tab is assigned only when a different tab is showing, so a tab that is already
            // selected is not set again.
            if (selectContratTab && Form.tabStripGeneral.SelectedTab != Form.ContratTabItem)
                Form.tabStripGeneral.SelectedTab = Form.ContratTabItem;
        }
        /// <summary>
        /// Same pattern as Select2, but for the phase hierarchy through SelectPhase and the phase
        /// tab.
        /// </summary>
        public void SelectPhase2(Level level, Element Contract, Element Project, Element Phase, Element Job, Element JobDet, bool selectPhaseTab)
        {
            SelectPhase(level, Contract, Project, Phase, Job, JobDet);
            if (selectPhaseTab && Form.tabStripGeneral.SelectedTab != Form.PhaseTabItem)
                Form.tabStripGeneral.SelectedTab = Form.PhaseTabItem;
        }

        /// <summary>
        /// Collects the integer IDs of the selected rows for the current level currentLevel. Rows without a
        /// bound item or of an unexpected row type are skipped. An ID that cannot be converted is
        /// added as -1.
        /// </summary>
        SelectedElementLevel GetSelectedLevel()
        {
            // The result is tagged with the level at call time, and the switch below reads the
            // same currentLevel for every row, so all IDs in the list belong to one level.
            SelectedElementLevel list = new SelectedElementLevel(currentLevel);

            foreach (DataGridViewRow sr in activeGrid.SelectedRow)
            {
                if (sr.DataBoundItem == null) continue;
                // A row whose bound item is not of the type expected for the level is ignored.
                // Levels other than the five listed, such as SubAssembly, add nothing.
                switch (currentLevel)
                {
                    case Level.Contract:
                        var o = sr.DataBoundItem as NormeLin.Base.Contract.Contract_Row;
                        if (o != null) list.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(o.CNT_ID, -1));
                        break;

                    case Level.Part:
                        var p = sr.DataBoundItem as NormeLin.Plm.PartView.PartView_Row;
                        if (p != null) list.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(p.PCE_ID, -1));
                        break;

                    case Level.Assembly:
                        var a = sr.DataBoundItem as NormeLin.Plm.AssemblyView.AssemblyView_Row;
                        if (a != null) list.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(a.ASS_ID, -1));
                        break;

                    case Level.Drawing:
                        var d = sr.DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;
                        if (d != null) list.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(d.DWG_ID, -1));
                        break;

                    case Level.Project:
                        var pr = sr.DataBoundItem as NormeLin.Base.Project.Project_Row;
                        // Project rows are identified by COM_ID, unlike the other levels whose ID
                        // field is named after the level.
                        if (pr != null) list.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(pr.COM_ID, -1));
                        break;
                }
            }
            // With no selected rows, or none matching, the list is returned empty but still
            // carries the level.
            return list;
        }
        /// <summary>
        /// Builds one ContractElementDef per usable selected row. The row's quantity is stored in
        /// Tag. When productDataGridView is given, its selection is read instead of activeGrid, and
        /// product-group entries are added.
        /// </summary>
        public ContractElementDefCollection GetElementsContractData(bool withSubAssembly = true, SP_DataGridView productDataGridView = null)
        {
            // The elements above and below the selected level come from contractElement through partElement. They are
            // shared by every def built in this call.
            var root = new ContractElement(Level.Contract, contractElement.ID, ProjectGuid.Null, contractElement.Name);
            // Each shared element is built with ProjectGuid.Null, even where the source element
            // might carry a guid.
            var curcontactProject = new ContractElement(Level.Project, projectElement.ID, ProjectGuid.Null, projectElement.Name);
            var drawing = new ContractElement(Level.Drawing, drawingElement.ID, ProjectGuid.Null, drawingElement.Name);
            var assemblyL = new ContractElement(Level.Assembly, assemblyElement.ID, ProjectGuid.Null, assemblyElement.Name);
            var part = new ContractElement(Level.Part, partElement.ID, ProjectGuid.Null, partElement.Name);
            // Definitions are added in row order. Child definitions and product-group definitions
            // are interleaved with those of their rows.
            var listelements = new ContractElementDefCollection();

            // When a product grid is supplied, its selection replaces that of activeGrid entirely.
            foreach (DataGridViewRow dataGridViewRow in (productDataGridView != null ? productDataGridView.SelectedRow : activeGrid.SelectedRow))
            {
                if (dataGridViewRow.DataBoundItem == null) continue;
                NormeLin.Plm.PartView.PartView_Row partView_Row = null;
                NormeLin.Plm.AssemblyView.AssemblyView_Row assemblyView_Row = null;
                NormeLin.Plm.Drawing.Drawing_Row drawingView_Row = null;
                switch (currentLevel)
                {
                    case Level.Part:
                        partView_Row = dataGridViewRow.DataBoundItem as NormeLin.Plm.PartView.PartView_Row;
                        break;

                    case Level.Assembly:
                        assemblyView_Row = dataGridViewRow.DataBoundItem as NormeLin.Plm.AssemblyView.AssemblyView_Row;
                        break;

                    case Level.Drawing:
                        drawingView_Row = dataGridViewRow.DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;
                        break;
                }
                // Rows are kept only at Project or Drawing level, where the cast result is not
                // checked, or at Assembly or Part level when the cast succeeded. At Contract level
                // every row is skipped, so the result is empty.
                if (currentLevel != Level.Project && currentLevel != Level.Drawing && !(currentLevel == Level.Assembly && assemblyView_Row != null) && !(currentLevel == Level.Part && partView_Row != null))
                    continue;
                ContractElementDef contractElementDef = null;
                var guid = ProjectGuid.Null;
                // A guid is taken only for assembly rows flagged HaveInternalGuid. It is parsed
                // from the value's string form, and all other rows keep ProjectGuid.Null.
                if (currentLevel == Level.Assembly && assemblyView_Row != null && assemblyView_Row.HaveInternalGuid) guid = ProjectGuid.Parse(((object)assemblyView_Row.InternalGuid).ToString());
                // With productDataGridView, the element is built from the filterText cell alone, with no
                // guid or sortText name.
                ContractElement element = productDataGridView != null ? new ContractElement(currentLevel, System.Convert.ToInt32(dataGridViewRow.Cells[filterText].Value)) : new ContractElement(currentLevel, System.Convert.ToInt32(dataGridViewRow.Cells[filterText].Value), guid, dataGridViewRow.Cells[sortText].Value.ToString());
                // The row's element fills the slot of the current level, and the shared elements
                // fill the others. At Drawing level, for example, the def is root,
                // curcontactProject, element, assemblyL, part.
                switch (currentLevel)
                {
                    case Level.Project:
                        contractElementDef = new ContractElementDef(root, element, drawing, assemblyL, part, currentLevel);
                        break;

                    case Level.Drawing:
                        contractElementDef = new ContractElementDef(root, curcontactProject, element, assemblyL, part, currentLevel);
                        break;

                    case Level.Assembly:
                        contractElementDef = new ContractElementDef(root, curcontactProject, drawing, element, part, currentLevel);
                        break;

                    case Level.Part:
                        // A top-level part row yields its own def. A row that belongs to a
                        // sub-assembly yields a def only through the ParentRow branch below. If
                        // withSubAssembly is false or the row has no parent, only product-group
                        // entries can be added.
                        if (!partView_Row.RowIsPartOfSubAssembly)
                        {
                            contractElementDef = new ContractElementDef(root, curcontactProject, drawing, assemblyL, element, currentLevel);
                            // For a sub-assembly row with, say, three child rows, three
                            // SubAssembly defs are added here before the row's own def is added
                            // below, so children precede their parent in the result.
                            if (withSubAssembly && partView_Row.RowIsSubAssembly)
                            {
                                var subassembly = new ContractElement(Level.Part, (int)partView_Row.PCE_ID, ProjectGuid.Null, partView_Row.PCE_NAM.ToString());
                                for (int y = 0; y < partView_Row.ChildRows.Count; y++)
                                {
                                    // This changes the Level of the shared part object and is
                                    // never reset within this method, except by the product-group
                                    // loop. Later rows in this call see the changed value.
                                    part.Level = Level.SubAssembly;
                                    NormeLin.Plm.PartView.PartView_Row pw = partView_Row.ChildRows[y];
                                    // A child ID that cannot be converted becomes 0 here, while
                                    // GetSelectedLevel uses -1 for the same case.
                                    var subsub = new ContractElement(Level.SubAssembly, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(pw.PCE_ID, 0), ProjectGuid.Null, pw.PCE_NAM.ToString());
                                    var q = new ContractElementDef(root, curcontactProject, drawing, assemblyL, subassembly, subsub, Level.SubAssembly);
                                    // Each child def carries the child row's own quantity, not the
                                    // parent's.
                                    q.Tag = pw.KEYR_QTY;
                                    listelements.Add(q);
                                }
                            }
                        }
                        else if (withSubAssembly && partView_Row.ParentRow != null)
                        {
                            // A sub-assembly member is placed under its parent part, with the
                            // row's element in the sub-assembly slot and the def tagged at
                            // SubAssembly level.
                            part.Level = Level.SubAssembly;
                            var parent = new ContractElement(Level.Part, (int)partView_Row.ParentRow.PCE_ID, ProjectGuid.Null, partView_Row.ParentRow.PCE_NAM.ToString());
                            contractElementDef = new ContractElementDef(root, curcontactProject, drawing, assemblyL, parent, element, Level.SubAssembly);
                        }
                        break;
                }
                // Skipped when the Part branch produced no def, for example a sub-assembly member
                // with withSubAssembly false.
                if (contractElementDef != null)
                {
                    // The quantity field depends on the level: KEYR_QTY for parts, KEYD_QTY for
                    // assemblies, DWG_QTY read through the base drawing row type, and a constant 1
                    // for projects.
                    if (currentLevel == Level.Part)
                        contractElementDef.Tag = partView_Row.KEYR_QTY;
                    else if (currentLevel == Level.Assembly)
                        contractElementDef.Tag = assemblyView_Row.KEYD_QTY;
                    else if (currentLevel == Level.Drawing)
                        contractElementDef.Tag = ((NormeLin.Plm.Drawing.Drawing_Base_Row)drawingView_Row).DWG_QTY;
                    else if (currentLevel == Level.Project)
                        contractElementDef.Tag = 1;
                    listelements.Add(contractElementDef);
                }
                // This cast is independent of currentLevel, so product-group entries depend only
                // on a product grid being given and the bound item being a part row.
                var partview = dataGridViewRow.DataBoundItem as NormeLin.Plm.PartView.PartView_Row;
                if (productDataGridView != null && partview != null)
                {
                    // GetPceIdProductGroup is called once for the null and empty check and again
                    // for the loop. A null or empty result adds nothing.
                    var x = partview.GetPceIdProductGroup();
                    List<int> xl = x == null ? null : x.ToList();
                    if (xl != null && xl.Count > 0)
                    {
                        int[] gpIDs = partview.GetPceIdProductGroup();
                        // Each group ID adds one Part-level def with the group element in the part
                        // slot and the row's element after it. For group IDs 4 and 9, two extra
                        // defs are added, both tagged with the row's KEYR_QTY.
                        for (int i = 0; i < gpIDs.Length; i++)
                        {
                            int gpID = gpIDs[i];
                            // Resets the shared part object to Part level, undoing any SubAssembly
                            // change made for earlier rows.
                            part.Level = Level.Part;
                            var pgs = new ContractElement(Level.Part, gpID);
                            contractElementDef = new ContractElementDef(root, curcontactProject, drawing, assemblyL, pgs, element, Level.Part);
                            contractElementDef.Tag = partview.KEYR_QTY;
                            listelements.Add(contractElementDef);
                        }
                    }
                }
            }
            // The collection may be empty but is never null.
            return listelements;
        }

    }
}

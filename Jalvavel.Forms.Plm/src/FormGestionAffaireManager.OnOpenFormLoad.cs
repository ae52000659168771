/*
 * Prepares a form opened from the affair management screen and opens two child screens from it.
 * OnOpenFormLoad runs after the base load and fills the opened form's key fields from the selected
 * elements. Which fields it fills depends on the top level and on the current or open level; where
 * no element is selected it puts focus on the empty key instead. OuvrirEditionPiece can first let
 * the user pick a product in a reusable selection dialog, then opens the part manager modally,
 * seeded with the current selection IDs, and afterwards passes template-part changes to
 * UpdateGrpsPrtls. OuvrirEditiontube detaches the part view table, suspends binding and sends a
 * shipping function through SendRibbonDroitManager, putting both back only if that throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Transactions;
using ValvoNia.Cad;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ValvoNia.UI;
using Jalvavel.Hmi;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Plm;
using ElnoRa.Data;
using ValvoNia.Base.Exceptions;
using VelviLor;
using NormeLin.Plm.AssemblyView;
using NormeLin.Base.Project;
using NormeLin.Plm.PartView;
using Jalvavel.Processes.Plm.TemplatedEntities;
using Jalvavel.Processes.Plm.Operation;
using Jalvavel.Processes.Plm.Ship;
using Jalvavel.Logic;
using ValvoNia.Base;
using Jalvavel.Forms.Plm.Nesting;
using System.Security.Policy;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Cle0 takes the parent element (project or job view) and Cle1 the element itself; at
        /// project and contract levels the opened element goes straight into Cle0.
        /// </summary>
        protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormLoad(formManager, managedForm);
            // The contract branch switches on currentLevel and the phase branch on openLevel; any
            // other top level or unlisted level leaves every key untouched.
            switch (topLevel)
            {
                case ValvoNia.Base.Enums.TopLevel.Contract:
                    switch (currentLevel)
                    {
                        case ValvoNia.Base.Enums.Level.Project:
                            // An ID of -1 means nothing was opened; no key is set and focus is not
                            // moved.
                            if (openedFormElement.ID != -1)
                            {
                                managedForm.SetCle0(openedFormElement.Name, openedFormElement.ID);
                            }
                            break;
                        case ValvoNia.Base.Enums.Level.Contract:
                            if (openedFormElement.ID != -1)
                            {
                                managedForm.SetCle0(openedFormElement.Name, openedFormElement.ID);
                            }
                            break;
                        case ValvoNia.Base.Enums.Level.Assembly:
                            // At assembly, assembly set and part levels the project always fills
                            // the first key, whatever the opened element is.
                            managedForm.SetCle0(projectElement.Name, projectElement.ID);
                            if (openedFormElement.ID != -1)
                            {
                                // With Param.DrawingStatus on, an assembly with a blank name takes
                                // the text of its ID as its name, so ID 42 becomes "42" and the
                                // second key does not show blank text.
                                if (openedFormElement.Name.Trim() == string.Empty)
                                {
                                    if (ValvoNia.Base.Param.DrawingStatus)
                                    {
                                        openedFormElement.Set(openedFormElement.ID.ToString(), openedFormElement.ID);
                                    }
                                }
                                managedForm.SetCle1(openedFormElement.Name, openedFormElement.ID);
                            }
                            else
                            {
                                // With no opened assembly, the second key is left for the user to
                                // type, with focus on it.
                                managedForm.SetCle1Focus();
                            }

                            break;
                        case ValvoNia.Base.Enums.Level.AssemblySet:
                            managedForm.SetCle0(projectElement.Name, projectElement.ID);
                            if (openedFormElement.ID != -1)
                            {
                                managedForm.SetCle1(openedFormElement.Name, openedFormElement.ID);
                            }
                            else
                            {
                                managedForm.SetCle1Focus();
                            }

                            break;
                        case ValvoNia.Base.Enums.Level.Part:
                            managedForm.SetCle0(projectElement.Name, projectElement.ID);
                            if (openedFormElement.ID != -1)
                            {
                                managedForm.SetCle1(openedFormElement.Name, openedFormElement.ID);
                            }
                            else if (managedForm is FormPartProductManager)
                            {
                                managedForm.SetCle1(selectedIndex.ToString());
                            }
                            else
                            {
                                managedForm.SetCle1Focus();
                            }

                            break;
                    }

                    break;
                case ValvoNia.Base.Enums.TopLevel.Phase:
                    switch (openLevel)
                    {
                        case ValvoNia.Base.Enums.Level.Project:
                        case ValvoNia.Base.Enums.Level.Contract:
                            // This branch tests openedFormElement against null, while the Client0 branch tests
                            // ID against -1. A null openedFormElement here leaves the first key field empty and
                            // focused.
                            if (openedFormElement != null)
                            {
                                managedForm.SetCle0(openedFormElement.Name, openedFormElement.ID);
                            }
                            else
                            {
                                managedForm.SetCle0Focus();
                            }

                            break;
                        case ValvoNia.Base.Enums.Level.Plan:
                        case ValvoNia.Base.Enums.Level.Drawing:
                            // Plans and drawings sit under the job view element, which always
                            // fills the first key here.
                            managedForm.SetCle0(jobViewElement.Name, jobViewElement.ID);
                            if (openedFormElement != null)
                            {
                                managedForm.SetCle1(openedFormElement.Name, openedFormElement.ID);
                            }
                            else
                            {
                                managedForm.SetCle1Focus();
                            }

                            break;
                    }

                    break;
            }

            activeGrid.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// When no part is opened (ID -1), the user first chooses a product; cancelling that choice
        /// returns before any editor opens.
        /// </summary>
        private void OuvrirEditionPiece()
        {
            if (openedFormElement.ID == -1)
            {
                bool retour = false;
                // The selection form is created and fully loaded once, then kept in
                // productSelectForm; later calls only set the assembly filter and run QuickLoad.
                if (productSelectForm == null)
                {
                    productSelectForm = new FormProductSelect();
                    productSelectForm.TestStockPlm = true;
                    // Without an assembly element, FilterAssId is not assigned on either path.
                    if (assemblyElement != null)
                    {
                        productSelectForm.FilterAssId = assemblyElement.ID;
                    }

                    productSelectForm.MyLoad();
                }
                else
                {
                    if (assemblyElement != null)
                    {
                        productSelectForm.FilterAssId = assemblyElement.ID;
                    }

                    productSelectForm.QuickLoad();
                }

                // Any result other than OK, including closing the dialog, counts as cancel.
                if (productSelectForm.ShowDialog(Form) == DialogResult.OK)
                {
                    selectedIndex = productSelectForm.SelectedProduct.ID;
                }
                else
                {
                    retour = true;
                }

                // MyUnLoad runs on both outcomes, before the early return on cancel.
                productSelectForm.MyUnLoad();
                if (retour)
                {
                    return;
                }
            }

            // The part manager gets the current contract, project, assembly, part and drawing IDs
            // plus the shared part view table, and SetDroits takes the rights of the active grid's
            // function.
            var frm = new FormPartProductManager();
            frm.FermetureSurAutreSaisie = true;
            frm.PartViewRow = previousPartView;
            frm.SelectedContract = contractElement.ID;
            frm.SelectedProject = projectElement.ID;
            frm.SelectedAssembly = assemblyElement.ID;
            frm.SelectedPart = currentProductElement.ID;
            frm.SelectedDrawing = drawingElement.ID;
            frm.SetDroits(activeGrid.Function);

            frm.PartViewTable = partViewTable;
            // The quantity before editing is kept for the comparison after the editor closes; it
            // is -1 when there was no previous row, and an unreadable KEYR_QTY becomes 0.
            var quantity = previousPartView == null ? -1 : previousPartView.KEYR_QTY.ToInt32(0);

            Project_Row peropr = null;
            {
                // The project table is fetched again only when it is absent or lacks the current
                // project, so later opens reuse the loaded row.
                if (projectTable == null || projectTable.FindPrimaryKey(projectElement.ID) == null)
                {
                    projectTable = Project_Factory.GetById(projectElement.ID, null, false, false);
                }

                peropr = projectTable.FindPrimaryKey(projectElement.ID);
                // If the project is still not found, the majoration type stays unset and the
                // editor still opens.
                if (peropr != null)
                {
                    frm.ProjectProductsMajorationType = peropr.COM_MAJO_TYP.ToEnumType<NormeLin.Base.Enums.ProjectProductsMajorationType>();
                }

                // The call is modal, so everything below runs after the part manager closes and
                // reads back what the user did there.
                OpenModalManagedForm(frm, true, GetSelectionLevelText(Level.Part));
            }

            // If the user moved to another part inside the editor, EditerTaches is called for that
            // part.
            if (frm.SelectedPart != -1 && frm.SelectedPart != currentProductElement.ID)
            {
                EditerTaches(frm.SelectedPart);
            }

            // A newly created template part is added as one project entity carrying its own
            // quantity and the project name, with -1 as the assembly, and nothing further runs.
            if (frm.IsNew && frm.PartViewRow.IsTemplatePart())
            {
                var entity = frm.PartViewRow.GetPartRow().ToProjectEntity(false);
                entity.Quantity = frm.PartViewRow.GetPartQuantity().ToInt32(0);
                entity.ProjectName = projectElement.Name;
                UpdateGrpsPrtls(
                    new HashSet<ProjectEntity> { entity },
                    -1,
                    TemplatedUpdateMode.Add);
                return;
            }

            // The assembly ID is passed only for a real assembly (ID above 0) whose part quantity
            // changed: 5 before and 8 after passes the assembly ID, 5 and 5 passes -1.
            if (frm.TemplatedPartChanged)
            {
                int updatedAssemblyId = -1;
                if (assemblyElement.ID > 0 && quantity != frm.PartViewRow.KEYR_QTY.ToInt32(0))
                {
                    updatedAssemblyId = assemblyElement.ID;
                }
                UpdateGrpsPrtls(
                    new HashSet<ProjectEntity> { frm.PartViewRow.GetPartRow().ToProjectEntity(false) },
                    updatedAssemblyId,
                    TemplatedUpdateMode.Update);
            }
        }

        /// <summary>
        /// Opens the shipping screen for the clicked ventilation row through the ribbon rights
        /// manager, with the click arguments as the function's only parameter.
        /// </summary>
        private void OuvrirEditiontube(VentilationRowClicEventArgs e)
        {
            try
            {
                // Clearing the opened element, suspending binding and removing the part view table
                // from its database detach this screen's data before the shipping screen opens.
                openedFormElement = Element.Null;
                SuspendBindingNormeLinBase = true;
                if (partViewTable != null)
                {
                    partViewTable.RemoveFromDataBase();
                }

                Function function = new Function();
                function.TypeFunction = typeof(Ship.FormMainShippingManager);
                function.bModification = true;
                function.Parameter = new object[] { e };
                managedForm = SendRibbonDroitManager(function);
                // No disposing handler is attached when no form is returned.
                if (managedForm != null)
                {
                    managedForm.SpDisposing += SpFormGestionAffaire_SpDisposing;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user instead of propagating. The part view table is
                // put back and binding resumed, as when the shipping screen closes.
                if (partViewTable != null && partViewTable.CurrentDatabase == null)
                {
                    partViewTable.AddToDatabase(SpDatabase);
                }
                SuspendBindingNormeLinBase = false;
                ElnoRa.MessageBox.Show(ex);
            }
        }
    }
}

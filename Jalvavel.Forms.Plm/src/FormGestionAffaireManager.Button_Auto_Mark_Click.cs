/*
 * Button handlers that run batch actions on the parts and assemblies of the current job: auto
 * marking, probing assignment, variable bevel conversion, double-cut conversion, category
 * assignment and edge scribing. Most handlers follow the same path. The enabled state of the save
 * button is read as the sign of unsaved edits, and the user is asked to save. An options dialog
 * may then be shown, and the action runs through a FormProcess. Where the returned
 * PartActionResult is checked, parts that were not updated are reported in a warning. While part
 * actions run, the shared SuspendBindingNormeLinBase flag is set, and the children or grids are
 * refreshed afterwards.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.Base.Company;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions.AffectCategoryAssing;
using Jalvavel.Processes.Plm.PartAction.Actions.ConvertDoubleCutsAction;
using Jalvavel.Processes.Plm.PartAction.Actions.ConvertToVariableBevelPartAction;
using Jalvavel.Processes.Plm.PartAction.Actions.EdgeScribing;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Runs auto marking on parts, using an options dialog built for the current company.
        /// RefreshChildren runs after the dialog closes, whether it was accepted or cancelled.
        /// </summary>
        void Button_Auto_Mark_Click(object sender, EventArgs e)
        {
            try
            {
                // An enabled save button means there are pending edits, so the user is asked to
                // save before the action reads part data.
                if (this.Form.tsBtnSave.Enabled)
                {
                    this.ForceUserToSave();
                }

                // This is checked again instead of using else. If the user declined to save, the
                // button stays enabled and nothing runs. If they saved, or nothing was pending,
                // the action goes ahead.
                if (!this.Form.tsBtnSave.Enabled)
                {
                    using (FormAutoMarkOptionsManager manager = new FormAutoMarkOptionsManager(CurrentCompany.ID))
                    {
                        // Load fills the dialog before it is shown. Only OK leads to the action,
                        // so Cancel leaves the parts untouched.
                        manager.Load();
                        if (manager.ShowDialog() == DialogResult.OK)
                        {
                            // Binding is suspended while the action changes parts so the grids do
                            // not react to each change; it is reset in the finally block, even
                            // when an exception reaches the catch.
                            this.SuspendBindingNormeLinBase = true;
                            try
                            {

                            using (FormProcess process = new FormProcess(new Jalvavel.Processes.Plm.PartAction.Actions.AddAutoMarkPartAction(this, manager.AutoMarkOptions)))
                            {
                                // The process returns the result as an object. The as cast gives
                                // null for any other type, and then no warning is shown.
                                var up = process.RunWorkerAsync() as Jalvavel.Processes.Plm.PartAction.PartActionResult;

                                if (up != null)
                                {
                                    // A warning appears only when the result asks for it and at
                                    // least one part was not updated. For example,
                                    // DisplayNotUpdatedPart set to true with an empty
                                    // NotUpdatedParts list stays silent.
                                    if (up.DisplayNotUpdatedPart)
                                    {
                                        if (up.NotUpdatedParts.Count > 0)
                                        {
                                            // GetMessage supplies the title and subtitle, which
                                            // are shown under the translated caption and text.
                                            var message = up.GetMessage();
                                            ElnoRa.MessageBox.Show
                                                (ValvoNia.Base.Traduction.TradWord("012d4474-cef3-480b-8358-b45cf78f9631")
                                                , ValvoNia.Base.Traduction.TradWord("8070d721-ee5c-4202-a729-32629f916319")
                                                , SP_Message_Image.Warning
                                                , message.Title
                                                , message.SubTitle);
                                        }
                                    }
                                }
                            }

                            }
                            finally
                            {
                                this.SuspendBindingNormeLinBase = false;
                            }
                        }
                    }
                    RefreshChildren();
                }
            }
            catch (Exception exception)
            {
                // Any exception ends here and is shown to the user, including one from the save
                // prompt or the options dialog, so it never reaches the WinForms event loop.
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Follows the same save, dialog and result-check sequence as auto marking, but for probing
        /// assignment. Its options dialog takes no company ID, and the children are not refreshed
        /// afterwards.
        /// </summary>
        void Button_Probing_Assign_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Form.tsBtnSave.Enabled)
                {
                    this.ForceUserToSave();
                }

                if (!this.Form.tsBtnSave.Enabled)
                {
                    using (FormProbingAssignOptionsManager manager = new FormProbingAssignOptionsManager())
                    {
                        manager.Load();
                        if (manager.ShowDialog() == DialogResult.OK)
                        {
                            // The finally block below resets this flag, so an exception from the
                            // action does not leave binding suspended.
                            this.SuspendBindingNormeLinBase = true;
                            try
                            {

                            using (FormProcess process = new FormProcess(new Jalvavel.Processes.Plm.PartAction.Actions.ProbingAssignAction(this, manager.ProbingAssignOptions)))
                            {
                                var up = process.RunWorkerAsync() as Jalvavel.Processes.Plm.PartAction.PartActionResult;

                                if (up != null)
                                {
                                    if (up.DisplayNotUpdatedPart)
                                    {
                                        if (up.NotUpdatedParts.Count > 0)
                                        {
                                            var message = up.GetMessage();
                                            ElnoRa.MessageBox.Show
                                                (ValvoNia.Base.Traduction.TradWord("25998e48-0b4b-4425-9e0c-475a6d00249a")
                                                , ValvoNia.Base.Traduction.TradWord("02db8100-6140-44aa-9169-5df1eb36d8f0")
                                                , SP_Message_Image.Warning
                                                , message.Title
                                                , message.SubTitle);
                                        }
                                    }
                                }
                            }

                            }
                            finally
                            {
                                this.SuspendBindingNormeLinBase = false;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Converts parts to variable bevel with no options dialog, then refreshes the children and
        /// recomputes the valid status.
        /// </summary>
        void Button_Variable_Bevel_Offset_Part_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Form.tsBtnSave.Enabled)
                {
                    this.ForceUserToSave();
                }

                if (!this.Form.tsBtnSave.Enabled)
                {
                    // Binding stays suspended while the conversion runs and is released just
                    // before the refresh below.
                    this.SuspendBindingNormeLinBase = true;

                    using (FormProcess process = new FormProcess(new ConvertToVariableBevelPartAction(this)))
                    {
                        var up = process.RunWorkerAsync() as Jalvavel.Processes.Plm.PartAction.PartActionResult;

                        if (up != null)
                        {
                            if (up.DisplayNotUpdatedPart)
                            {
                                if (up.NotUpdatedParts.Count > 0)
                                {
                                    var message = up.GetMessage();
                                    ElnoRa.MessageBox.Show
                                        (ValvoNia.Base.Traduction.TradWord("89a37c98-8c27-450c-a1d7-72e9b64ffbd3")
                                        , ValvoNia.Base.Traduction.TradWord("34d24515-48d4-46e9-8297-24022080c645")
                                        , ValvoNia.Base.Enums.SP_Message_Image.Warning
                                        , message.Title
                                        , message.SubTitle);
                                }
                            }
                        }
                    }

                    // Binding is released before RefreshChildren, and UpdateValideStatus then runs
                    // on the refreshed data.
                    this.SuspendBindingNormeLinBase = false;
                    RefreshChildren();

                    UpdateValideStatus();
                }
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Converts double cuts into a saw or coping macro. Unlike the other handlers, it skips the
        /// save prompt. It acts only when the clicked item is enabled, the contract tab is selected
        /// and currentLevel is Part.
        /// </summary>
        void Button_Convert_Double_Cuts_Click(object sender, EventArgs e)
        {
            if (this.IsItemEnabled(sender) && this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
            {
                // Conversion is offered only at the App level of currentLevel.
                if (currentLevel == Level.Part)
                {
                    try
                    {
                        this.SuspendBindingNormeLinBase = true;

                        // Saw1 is the default, and the two branches map each button to its macro.
                        // A click from any other sender therefore also converts to Saw1.
                        PartMacroType macroType = PartMacroType.Saw1;

                        if (sender == this.Form.btnConvertDoubleCutsToCopingMacro)
                        {
                            macroType = PartMacroType.Cope;
                        }
                        else if (sender == this.Form.btnConvertDoubleCutsToSawMacro)
                        {
                            macroType = PartMacroType.Saw1;
                        }

                        using (FormProcess process = new FormProcess(new ConvertDoubleCutsPartAction(this, macroType)))
                        {
                            // The result is not inspected, so no warning about unconverted parts
                            // is shown.
                            var up = process.RunWorkerAsync();
                        }

                        // Binding is released before the children are refreshed and the valid
                        // status is recomputed.
                        this.SuspendBindingNormeLinBase = false;
                        RefreshChildren();
                        UpdateValideStatus();
                    }
                    catch (Exception exception)
                    {
                        ElnoRa.Data.MessageBox.Show(exception);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns categories to assemblies after the save prompt. There is no options dialog and
        /// no binding suspension.
        /// </summary>
        void Button_Assign_Category_Without_Optimisation_NC_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.Form.tsBtnSave.Enabled)
                {
                    this.ForceUserToSave();
                }

                if (!this.Form.tsBtnSave.Enabled)
                {
                    using (FormProcess process = new FormProcess(new AffectAssemblyCategoryAssemblyAction(this)))
                    {
                        var up = process.RunWorkerAsync();
                    }

                    // Only the assembly grid control is redrawn; the part children are not
                    // reloaded.
                    this.Form.dgvAssembly.Refresh();
                }
            }
            catch (Exception exception)
            {
                // Errors here go through ElnoRa.MessageBox rather than the ElnoRa.Data one used by
                // the other handlers.
                ElnoRa.MessageBox.Show(exception);
            }


        }

        /// <summary>
        /// Runs edge scribing with options stored per company. The stored options preset the
        /// dialog, and accepted options are written back before the action runs. RefreshChildren
        /// runs even when the dialog is cancelled.
        /// </summary>
        void Button_Edge_Scribing_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Form.tsBtnSave.Enabled)
                {
                    this.ForceUserToSave();
                }

                if (!this.Form.tsBtnSave.Enabled)
                {
                    // GetById returns a table, and GetFirst takes its first row as the company
                    // record whose options column is read and later saved.
                    var Company_Table = NormeLin.Base.Company.Company_Factory.GetById(CurrentCompany.ID);
                    var Company = Company_Table.GetFirst();

                    // The company's stored option text is deserialized so the dialog opens with
                    // the values used last time.
                    using (FormAddEdgeScribingManager manager = new FormAddEdgeScribingManager(EdgeScribingOptions.Deserialize(Company.CPY_EDGE_SCRIBING_OPT.ToString())))
                    {
                        manager.Load();
                        if (manager.ShowDialog() == DialogResult.OK)
                        {
                            // Saving the options has its own catch, so a failed database save is
                            // reported but edge scribing still runs with the options chosen in the
                            // dialog.
                            try
                            {
                                Company.CPY_EDGE_SCRIBING_OPT = EdgeScribingOptions.Serialize(manager.Options);

                                // The whole company table is added to a new database unit and
                                // saved, which writes the changed options column.
                                SP_Database db = new SP_Database();
                                db.Add(Company_Table);
                                db.Save();
                            }
                            catch (Exception ex)
                            {
                                ElnoRa.MessageBox.Show(ex);
                            }

                            this.SuspendBindingNormeLinBase = true;
                            try
                            {

                            using (FormProcess process = new FormProcess(new EdgeScribingPartAction(this, manager.Options)))
                            {
                                // The result is discarded, so no not-updated warning is shown for
                                // edge scribing.
                                var up = process.RunWorkerAsync();
                            }

                            }
                            finally
                            {
                                this.SuspendBindingNormeLinBase = false;
                            }
                        }
                    }

                    RefreshChildren();
                }
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }
    }
}

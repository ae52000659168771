/*
 * Constructor and lifecycle handlers for a generic manager that drives a FormStandardForApi
 * through search, creation or viewing of one record. The constructor builds the DPI, read-only,
 * ribbon, required-field and threading helpers, sets the search panel's starting state, can move
 * visible tool-menu items into the button bar, and then calls InitForm. On activation, a hidden
 * search panel leads straight to AddNew. Otherwise the key inputs are filled, and key 0 may be
 * preset to the current company. AddNew runs OpenOrNew, which calls New or Open, sets the
 * read-only state, binds data and shows the form. Cancel exceptions go through NewOpenCancel back
 * to InitForm.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    public abstract partial class FormStandardForApiManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandardForApi
    {
        /// <summary>
        /// Flags used in this part: withRibbon gates the ribbon tool button in MajToolButton, tools
        /// is passed to Recherche_Visible on activation, createModifyButtons sets the default
        /// read-only state, and deleteButton seeds canDelete in OpenOrNew.
        /// </summary>
        bool withRibbon = true;
        bool tools = true;
        bool createModifyButtons = true;
        bool deleteButton = true;
        bool bNewActif = true;
        /// <summary>
        /// Read once when the instance is created, so a later change of the current company does
        /// not update it.
        /// </summary>
        private readonly int SocietID = CurrentCompany.ID;
        /// <summary>
        /// Caches the last key enable state so that Recherche_SwitchClesStatut(bool) reapplies it
        /// only on a change; it starts true.
        /// </summary>
        private bool bEnableSocietCle = true;
        private bool bSaveActif = true;
        private bool bDeleteActif = true;
        private bool bCancelActif = true;
        private bool bPrintActif = true;
        private bool bToolsActif = true;
        private bool bQuitActif = true;

        public FormStandardForApiManager() : base()
        {
            dpiManager = DpiManager.GetDefault();
            // The read-only manager and the required-field checker both work on the main panel and
            // form created by the base class, so Form must already exist here.
            readOnlyManager = new ControlReadOnlyManager(Form.pnlPrincipal);
            ribbonToolPanel = new RibbonToolPanel(this)
            {
                EnableToolButton = false
            };

            // Unless the search panel is fully hidden (Masque), it starts invisible and
            // non-editable; the Desactiver status also disables it.
            if (Form.SearchPanelVisible != PnlRechercheStatus.Masque)
            {
                Recherche_Visible(false);

                if (Form.SearchPanelVisible == PnlRechercheStatus.Desactiver)
                {
                    Recherche_Enable(false);
                }

                Recherche_Editable(false);
            }


            champObligatoire = new ChampObligatoire()
            {
                ErrorProvider = Form.errorProviderForm
            };

            // Used by Recherche_SwitchBtnMenuActsStatut: searchEnabledItems records which of
            // searchDisabledItems that method turned off, so only those are turned back on.
            searchDisabledItems = new List<DevComponents.DotNetBar.BaseItem>();
            searchEnabledItems = new List<DevComponents.DotNetBar.BaseItem>();

            // Moves focus off key 0 to key 1 when key 0 cannot be edited; see ecCle0_GotFocus.
            Form.ecCle0.GotFocus += new EventHandler(ecCle0_GotFocus);
            // Both key inputs reject the characters listed in HtmlSpecialChars.
            Form.ecCle0.ForbiddenChars = Jalvavel.Processes.Constants.HtmlSpecialChars;
            Form.ecCle1.ForbiddenChars = Jalvavel.Processes.Constants.HtmlSpecialChars;

            Form.FermetureSurAutreSaisie = false;

            Form.pbLock.Visible = false;

            // The menu items are only moved at run time, so the designer keeps showing the tools
            // drop-down unchanged.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (Form.UseToolsMenuInButtonBar)
                {
                    if (Form.UseToolsMenu)
                    {
                        if (HaveTools)
                        {
                            //Menu déroulant dans le panel de boutons de la fenêtre
                            var itemsToPass = Form.tsBtnTools.SubItems.OfType<DevComponents.DotNetBar.BaseItem>().Where(itm => itm.Visible).ToList();
                            // Items go right after the message button, and ++msgBtnIndex keeps
                            // them in order: with the message button at index 3, three items land
                            // at 4, 5 and 6.
                            var msgBtnIndex = Form.tsButtonBar.Items.IndexOf(Form.tsBtnMessage);
                            //add items to target ButtonBar
                            foreach (var item in itemsToPass)
                            {
                                item.BeginGroup = true;
                                if (item is DevComponents.DotNetBar.ButtonItem)
                                {
                                    ((DevComponents.DotNetBar.ButtonItem)item).ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                                }
                                Form.tsButtonBar.Items.Add(item, ++msgBtnIndex);
                            }
                            //remove items from currentButtonBar
                            Form.tsBtnTools.SubItems.Clear();

                            Form.UseToolsMenu = false;
                        }
                    }
                }
            }

            // Created just before InitForm, because InvokeMethod relies on it.
            threading = new MultiThreading(Form);
            InitForm();
        }

        /// <summary>
        /// Active le dernier control ayant eu le focus
        /// </summary>
        private void ActiveControl()
        {
            // Does nothing until a first focused control has been recorded.
            if (firstFocusedControl != null)
            {
                firstFocusedControl.Select();
                firstFocusedControl.Focus();
            }
        }

        #region Fermeture Fiche

        private void FormStandardManager_Load(object sender, EventArgs e)
        {
            OnOpenFormLoad(openedFormManager, openedForm);
        }

        private void pnlPrincipal_VisibleChanged(object sender, EventArgs e)
        {
            MajToolButton();
        }

        /// <summary>
        /// Active le bouton outils du ruban lorsque la fiche est affichée
        /// </summary>
        private void MajToolButton()
        {
            // The ribbon tool button is enabled only while a record is shown in the main panel and
            // the form uses the ribbon.
            ribbonToolPanel.EnableToolButton = Form.pnlPrincipal.Visible && withRibbon;
        }

        private void FormStandardManager_Closed(object sender, FormClosedEventArgs e)
        {
            OnOpenFormClosed(openedFormManager, openedForm);
        }

        private void FormStandardManager_Shown(object sender, EventArgs e)
        {
            OnOpenFormShown(openedFormManager, openedForm);
        }

        /// <summary>
        /// Permet de recréer une nouvelle fiche pour la saisie
        /// </summary>
        private void AddNew()
        {
            // Runs only while no record is shown, so a repeated activation during editing does not
            // reload the form.
            if (!Form.pnlPrincipal.Visible)
            {
                try
                {
                    // Clears any result left by an earlier record before the next one is loaded.
                    formReturnValue = null;

                    Form.SuspendLayout();
                    Form.Cursor = Cursors.WaitCursor;
                    // A cancel exception resumes layout in the handler below and leaves through
                    // NewOpenCancel, which resets the cursor.
                    OpenOrNew();
                    if (Form != null)
                    {
                        Form.ResumeLayout();
                        Form.Cursor = Cursors.Arrow;
                    }
                    // Only reached when opening or creating succeeded, so the after-actions never
                    // run for a cancelled load.
                    InvokeMethod(Do_AfterActions);
                }
                catch (CancelBaseException ex)
                {
                    if (Form != null)
                    {
                        Form.ResumeLayout();
                    }
                    // The cursor is not reset in this handler because NewOpenCancel resets it
                    // before calling InitForm.
                    NewOpenCancel(ex);
                }
                catch (Exception Err)
                {
                    if (Form != null)
                    {
                        Form.ResumeLayout();
                        Form.Cursor = Cursors.Arrow;
                    }
                    // Any other failure is shown to the user and the manager disposes itself,
                    // closing the form rather than leaving it half loaded.
                    ElnoRa.Data.MessageBox.Show(Err);
                    if (Form != null)
                    {
                        this.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Crée ou ouvre l'enregistrement selon le mode de la fiche
        /// </summary>
        private void OpenOrNew()
        {
            // Combo box sources and labels are prepared before New or Open, so the record's values
            // can be matched against them.
            InvokeMethod(() =>
            {
                New_SetComboBox_Datasource();
                New_Libel();
            });

            // Four cases: creation with one key calls New(entity); creation with two keys passes
            // key 1's typed text; viewing calls Open with the key 0 entity, plus the key 1 entity
            // when ActiveKey2 is set.
            if (CreationMode)
            {
                // Creation
                if (!Form.ActiveKey2)
                {
                    New(Form.ecCle0.SelectedEntity);
                }
                else
                {
                    New(Form.ecCle0.SelectedEntity, Form.ecCle1.Text);
                }
            }
            else
            {
                // Visualisation
                Form.ecCle0.EnableButton = true;
                Form.ecCle1.EnableButton = true;

                if (!Form.ActiveKey2)
                {
                    Open(Form.ecCle0.SelectedEntity);
                }
                else
                {
                    Open(Form.ecCle0.SelectedEntity, Form.ecCle1.SelectedEntity);
                }
            }

            // Starts from deleteButton and is passed by ref, so an override of GetReadOnlyState
            // can change it.
            bool canDelete = deleteButton;
            InvokeMethod(() => ReadOnlyState = GetReadOnlyState(ref canDelete));
            AfterOpenAndNew();

            // Bindings are set after the read-only state and AfterOpenAndNew have run, and
            // FormVisible comes last so the panel only appears once it is filled.
            SetDataBindings();

            InvokeMethod(New_Data);

            FormVisible();
        }

        /// <summary>
        /// Invoke method
        /// </summary>
        protected void InvokeMethod(MethodInvoker methodInvoker)
        {
            threading.InvokeMethod(methodInvoker);
        }

        /// <summary>
        /// Indique si le formulaire est en lecture seule ou pas.
        /// Dans ce cas activation ou désactivation de l'éspace dédiés à la modification des infos,
        /// Ainsi que l'acticvation ou non des boutons annuler; Sauver; Supprimer 
        /// </summary>
        /// <returns>true si on passe la fiche en lecture seule, false sinon</returns>
        protected virtual bool GetReadOnlyState(ref bool canDelete)
        {
            // By default the form is read-only exactly when create and modify buttons are turned
            // off; overrides can apply record-specific rules.
            return !createModifyButtons;
        }

        /// <summary>
        /// Gere l'annulation d'une exception pendant l'ouverture ou la création d'un nouvel enregistrement
        /// </summary>
        /// <param name="ex">L'exception generer.</param>
        private void NewOpenCancel(CancelBaseException ex)
        {
            Form.Cursor = Cursors.Arrow;
            // Only the two known cancel types get their own handling; any other
            // CancelBaseException just resets the cursor and reinitialises the form.
            if (ex is CancelOpenException)
            {
                this.CancelOpenOpen();
            }
            else if (ex is CancelNewException)
            {
                this.CancelOpenNew();
            }

            InitForm();
        }

        /// <summary>
        /// activation de la fiche
        /// Reinitialisation des Cles
        /// </summary>
        /// <param name="sender">paramètres envoyés par la fonction qui appelle l'évènement</param>
        /// <param name="e">evenement déclenché</param>
        private void FormStandardManager_Activated(object sender, EventArgs e)
        {
            try
            {
                // In creation mode the key buttons are turned off so the keys of the new record
                // are not picked from a list.
                if (CreationMode)
                {
                    Form.ecCle0.EnableButton = false;
                    Form.ecCle1.EnableButton = false;
                }

                Form.ActiveControl = Form.ecCle0;
                // Records the active form's name in a shared variable before any record is loaded.
                ValvoNia.Base.Variables.sNameFormActive = Form.Name;
                // With no search panel visible, the record is opened or created at once from the
                // current keys.
                if (!Form.pnlRecherche.Visible)
                {
                    AddNew();
                }
                else
                {
                    Recherche_Visible(tools);
                    // When the current company is a single company and key 0 manages companies,
                    // key 0 is preset to that company. If that value validates, key 0 and its
                    // label are hidden and key 1 moves into their place; with only one key, the
                    // record opens directly.
                    if (CurrentCompany.ID != ValvoNia.Base.Configuration.Constants.IdMultiSociete && Form.ecCle0.ManageCompany)
                    {
                        var id2pass = new Jalvavel.Processes.Api.Model.ViewModels.CompanyViewModel(new ZalneBex.Base.CompanyDto { Id = CurrentCompany.ID, Name = CurrentCompany.Name });
                        this.Form.ecCle0.SetSelectedEntity(id2pass);
                        if (Form.ecCle0.ValidateInput() && (Form != null))
                        {
                            Form.ecCle0.Visible = false;
                            Form.lblCle0.Visible = false;
                            Form.lblInfos.Location = new System.Drawing.Point(Form.lblCle1.Location.X, Form.lblCle1.Location.Y);
                            if (Form.ActiveKey2)
                            {
                                this.Form.ecCle1.Location = new System.Drawing.Point(Form.ecCle0.Location.X, Form.ecCle0.Location.Y);
                                this.Form.lblCle1.Location = new System.Drawing.Point(Form.lblCle0.Location.X, Form.lblCle0.Location.Y);
                                this.Form.ecCle1.Clear();
                                this.Form.ecCle1.Select();
                                this.Form.ecCle1.Focus();
                            }
                            else
                            {
                                AddNew();
                            }
                        }
                    }
                    else if (Form != null)
                    {
                        // Otherwise key 0 is refilled from the saved key0Text and validated again.
                        if (!string.IsNullOrWhiteSpace(key0Text))
                        {
                            Form.ecCle0.Text = key0Text;
                            Form.ecCle0.ValidateInput();
                        }
                    }
                    if (Form != null)
                    {
                        if (Form.ActiveKey2)
                        {
                            if (!string.IsNullOrWhiteSpace(key1Text))
                            {
                                Form.ecCle1.Text = key1Text;
                                Form.ecCle1.ValidateInput();
                                // Returns early after restoring key 1, so the focus step below is
                                // skipped.
                                return;
                            }
                        }
                    }
                    if (Form != null)
                    {
                        if (Form.ActiveKey2)
                        {
                            Form.ActiveControl = Form.ecCle1;
                        }
                    }

                }
            }
            catch (Exception Err)
            {
                // Any error during activation quits the form first, then logs the exception.
                this.Action_Quit();
                ValvoNia.Base.Log.WriteLog(Err, "Form closing", "", false);
            }
        }

        private void ecCle0_GotFocus(object sender, EventArgs e)
        {
            // Skips a disabled or read-only key 0 so the user lands on the key that can still be
            // typed in.
            if (Form.ecCle0.Enabled == false || Form.ecCle0.ReadOnly == true)
            {
                Form.ecCle1.Focus();
            }
        }

        private void Recherche_SwitchClesStatut(bool bEnableClesSocDos)
        {
            // Reapplies only on a change; a first call with true does nothing, since the field
            // already starts true.
            if (bEnableSocietCle != bEnableClesSocDos)
            {
                bEnableSocietCle = bEnableClesSocDos;
                Recherche_SwitchClesStatut();
            }
        }


        /// <summary>
        /// Applique l'état d'activation aux clés de la fiche
        /// </summary>
        private void Recherche_SwitchClesStatut()
        {
            if ((Form != null))
            {
                // key0Locked and key1Locked keep their key turned off whatever the requested state.
                if (key0Locked)
                {
                    Form.ecCle0.Enabled = false;
                }
                else
                {
                    Form.ecCle0.Enabled = bEnableSocietCle;
                }
                if (key1Locked)
                {
                    Form.ecCle1.Enabled = false;
                }
                else
                {
                    Form.ecCle1.Enabled = bEnableSocietCle;
                }
            }
        }

        /// <summary>
        /// Active ou desactive le menu des outils
        /// </summary>
        private void Recherche_SwitchBtnMenuActsStatut(bool bEnable)
        {
            // Disabling records the items that are currently enabled and turns them off. Enabling
            // turns on only that record: with A enabled and B disabled, A is recorded and later
            // comes back, while B stays off. The record is not cleared on enable.
            if (!bEnable)
            {
                searchEnabledItems.Clear();
                foreach (var item in searchDisabledItems)
                {
                    if (item.Enabled)
                    {
                        searchEnabledItems.Add(item);
                        item.Enabled = bEnable;
                    }
                }
            }
            else
            {
                foreach (var item in searchEnabledItems)
                {
                    item.Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// Ferme la fiche courante après confirmation
        /// </summary>
        private void FermetureFiche(bool bClear = true)
        {
            // With bClear in creation mode, BeforeCancelNew can veto the close; when a record is
            // shown, BeforeClose can still veto it before CloseAction runs.
            if (bClear)
            {
                CancelEventArgs method = new CancelEventArgs();

                if (CreationMode)
                {
                    BeforeCancelNew(method);

                    // All ok?
                    if (method.Cancel)
                    {
                        return;
                    }
                }
            }

            if (Form.pnlPrincipal.Visible)
            {
                // Form closing
                CancelEventArgs eCancel = new CancelEventArgs();
                BeforeClose(eCancel);

                if ((eCancel.Cancel))
                {
                    return;
                }
            }
            CloseAction();
        }

        private void RemoveControlsBindings(Control.ControlCollection controls)
        {
            System.Collections.IEnumerator ienum = controls.GetEnumerator();
            // Walks the whole control tree and clears every DataBindings collection, depth first.
            while (ienum.MoveNext() == true)
            {
                Control cCurrentControl = (Control)ienum.Current;
                cCurrentControl.DataBindings.Clear();
                RemoveControlsBindings(cCurrentControl.Controls);
            }
        }

        private void ClearControlsList(Control control)
        {
            System.Collections.IEnumerator ienum = control.Controls.GetEnumerator();
            while (ienum.MoveNext() == true)
            {
                Control cCurrentControl = (Control)ienum.Current;
                // Clears the entity cache of each SelectTextBoxControl found but does not look
                // inside its child controls.
                if (cCurrentControl is SelectTextBoxControl)
                {
                    ((SelectTextBoxControl)cCurrentControl).ClearEntitiesCache();
                }
                else
                {
                    ClearControlsList(cCurrentControl);
                }
            }
        }

        private void ClearControlTag()
        {
            ClearControlTag(Form.Controls);
        }

        private void ClearControlTag(Control.ControlCollection controls)
        {
            // Null and empty collections end the recursion; every SelectTextBoxControl is marked
            // as validated, and its children are still visited.
            if (controls != null)
            {
                if (controls.Count > 0)
                {
                    foreach (Control item in controls)
                    {
                        if (item is SelectTextBoxControl)
                        {
                            ((SelectTextBoxControl)item).SetTextBoxValidated(true);
                        }

                        ClearControlTag(item.Controls);
                    }
                }
            }
        }
        #endregion
    }
}

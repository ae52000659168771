/*
 * Helper part of the generic form manager that registers controls and items with its helper
 * collections, tracks a state string and raises an event when it changes, and translates the form
 * title. It also tears down the docked bars of the form's bar manager and checks required controls
 * through the form's error provider. HandleEvents and UnhandleEvents attach and detach the same
 * fifteen handlers on the form's buttons, key controls, panel and Load event, so each call of one
 * should be paired with a call of the other. The key setters for ecCle0 and ecCle1 store a text or
 * select an entity, set a lock flag, and call ApplyCleValues to push the values to the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin;
using Jalvavel.Processes.Base;
using Jalvavel.Processes;
using ElnoRa.Data;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Data
{
    public abstract partial class FormStandardForApiManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandardForApi
    {
        #region Assistants

        /// <summary>
        /// Only adds the items to searchDisabledItems; nothing here changes their state.
        /// </summary>
        protected void ToolsVisualisationDisable(params BaseItem[] bradavanControl)
        {
            foreach (BaseItem control in bradavanControl)
                searchDisabledItems.Add(control);
        }

        /// <summary>
        /// The == test on strings is ordinal and case-sensitive, so a value that differs only in
        /// case still counts as a change. Passing the current value, or null when the field is
        /// null, raises nothing.
        /// </summary>
        protected void SetStateString(string StateString)
        {
            //Do not continue si c'est la même chaine
            if (StateString == stateString)
                return;

            // The field is assigned before the event is raised, so handlers that read stateString
            // see the new value.
            this.stateString = StateString;
            this.RaiseStateStringChanged(this.stateString);
        }

        #endregion
        #region Traduction X

        /// <summary>
        /// Traduit les éléments graphiques du formulaire
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            // A null or blank title is not translated, and translatedTitle then keeps whatever
            // value it held before.
            if (!string.IsNullOrWhiteSpace(this.Form.Titre))
                this.translatedTitle = ValvoNia.Base.Traduction.TradWord(this.Form.Titre);
        }

        #endregion
        #region Fonctions fixes

        protected void SetReadOnlyControlsException(params Control[] controls)
        {
            // Delegates entirely to readOnlyManager; the array is passed as received.
            readOnlyManager.SetControlsException(controls);
        }

        protected virtual void OnClosed()
        {
            // With no subscriber the null-conditional call does nothing.
            this.closedHandler?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Supprime les barres qui sont dans la barre principale
        /// </summary>
        protected void CloseBarInBarManager()
        {
            // Layout is suspended on both the form and the bar manager so that removing each bar
            // does not trigger its own relayout; both are resumed after the loop.
            this.Form.SuspendLayout();
            this.Form.barManager.SuspendLayout = true;

            if (this.Form.barManager.Bars != null)
            {
                // The loop walks from the last index because RemoveBar takes the bar out of Bars,
                // and going backwards keeps the indices still to be visited valid.
                for (var index = this.Form.barManager.Bars.Count - 1; index >= 0; index--)
                {
                    var barItem = this.Form.barManager.Bars[index];
                    if (barItem == null)
                        continue;

                    this.Form.barManager.RemoveBar(barItem);

                    if (barItem.Items != null)
                    {
                        // Going backwards keeps the unvisited indices valid if closing a tab
                        // removes that item from Items.
                        for (var itemCount = barItem.Items.Count - 1; itemCount >= 0; itemCount--)
                        {
                            var barDocking = barItem.Items[itemCount] as DockContainerItem;

                            if (barDocking != null)
                            {
                                // For each dock item the steps are: detach its hosted Control,
                                // close its tab in the bar, then dispose the item.
                                barDocking.Control = null;
                                barItem.CloseDockTab(barDocking);

                                barDocking.Dispose();

                                barDocking = null;
                            }
                        }

                        // A bar whose Items is null is removed from the manager but not disposed.
                        barItem.Dispose();
                    }

                    barItem = null;
                }
            }

            this.Form.barManager.SuspendLayout = false;
           
            this.Form.ResumeLayout();
            // The repaint runs only after both layouts have been resumed.
            this.Form.Refresh();
        }
        
        
        protected void ChampObligatoire(params Control[] bradavanControls)
        {
            // The whole array goes to champObligatoire in a single Add call.
            champObligatoire.Add(bradavanControls);
        }

        /// <summary>
        /// Supprime le controle des contrôles obligatoires
        /// </summary>
        protected void RemoveChampObligatoire(Control control)
        {
            champObligatoire.Remove(control);
        }

        protected void ResetChampsObligatoire()
        {
            champObligatoire.Clear();
        }

        protected bool ForceCheckChampObligatoire()
        {
            // Every error on the provider is cleared first, so the result reflects only this
            // Verify(false) pass. The method returns true when no error is left.
            Form.errorProviderForm.ClearError();
            champObligatoire.Verify(false);

            return !Form.errorProviderForm.HasError;
        }

        protected void SetFirstControl(Control firstControl)
        {
            firstFocusedControl = firstControl;
        }

        protected void SetCpyId(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase company)
        {
            // With a null company, companyId falls back to the ID of ValvoNia.Base.CurrentCompany.
            companyId = company != null ? company.Id : ValvoNia.Base.CurrentCompany.ID;
        }

        #endregion
        #region OnEvents

        protected override void HandleEvents()
        {
            // Base subscriptions come first. Calling this twice without UnhandleEvents in between
            // would attach every handler twice, so clicks would run each handler twice.
            base.HandleEvents();

            #region FormStandardForApi

            Form.tsBtnQuit.Click += ButtonQuit_Click;
            Form.tsBtnSave.Click += ButtonSave_Click;
            Form.tsBtnNextDbInput.Click += ButtonNextInpuWithSave_Click;
            Form.ecCle0.EntitiesListRequired += EcCle0EntitiesListRequired;
            Form.tsBtnMessage.Click += TsBtnMessage_Click;
            Form.ecCle1.EntitiesListRequired += EcCle1EntitiesListRequired;
            Form.tsBtnDelete.Click += ButtonDelete_Click;
            Form.btnHelp.Click += Help_File_Click;
            Form.tsBtnSave.EnabledChanged += Form_SaveButtonEnabledChanged;
            Form.tsBtnCancel.Click += ButtonCancel_Click;
            Form.Load += Form_Load;
            Form.tsBtnNew.Click += ButtonNew_Click;
            Form.tsBtnPrint.Click += ButtonPrint_Click;
            Form.pnlPrincipal.VisibleChanged += pnlPrincipal_VisibleChanged;
            // This handler is attached to Validated, not to Leave, so it runs only after ecCle1
            // passes validation.
            Form.ecCle1.Validated += EcCle1_Leave;

            #endregion
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            #region FormStandardForApi

            Form.tsBtnQuit.Click -= ButtonQuit_Click;
            Form.tsBtnSave.Click -= ButtonSave_Click;
            Form.tsBtnCancel.Click -= ButtonCancel_Click;
            Form.tsBtnSave.EnabledChanged -= Form_SaveButtonEnabledChanged;
            Form.ecCle0.EntitiesListRequired -= EcCle0EntitiesListRequired;
            Form.ecCle1.EntitiesListRequired -= EcCle1EntitiesListRequired;
            Form.tsBtnMessage.Click -= TsBtnMessage_Click;
            Form.btnHelp.Click -= Help_File_Click;
            Form.Load -= Form_Load;
            Form.tsBtnDelete.Click -= ButtonDelete_Click;
            Form.tsBtnNew.Click -= ButtonNew_Click;
            Form.tsBtnNextDbInput.Click -= ButtonNextInpuWithSave_Click;
            Form.ecCle1.Validated -= EcCle1_Leave;
            Form.tsBtnPrint.Click -= ButtonPrint_Click;
            Form.pnlPrincipal.VisibleChanged -= pnlPrincipal_VisibleChanged;

            #endregion
        }

        /// <summary>
        /// Appelé quand il faut actualiser la peut du bouton sauvegarder
        /// </summary>
        protected virtual void OnSaveButtonEnabledChanged()
        {
        }

        /// <summary>
        /// These hooks and EndSaveEnableOtherControls are empty by default; derived managers
        /// override them to react.
        /// </summary>
        protected virtual void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
        }
        protected virtual void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            
        }
        protected virtual void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            
        }

        protected virtual void EndSaveEnableOtherControls()
        {
        }
        #endregion
        #region Bindings X

        protected void ClearDataBindings()
        {
            // Only controls under pnlPrincipal are unbound; bindings elsewhere on the form are
            // left in place.
            RemoveControlsBindings(Form.pnlPrincipal.Controls);
        }

        protected void AddViewModelDataBinding(Control control, string controlPropertyName, string modelPropertyName)
        {
            // The model side of this binding is always the form's bsViewModel.
            AddDataBinding(control, controlPropertyName, Form.bsViewModel, modelPropertyName);
        }

        protected void AddDataBinding(Control control, string controlPropertyName, BindingSource dataSource, string modelPropertyName)
        {
            // Formatting is enabled, and OnPropertyChanged writes to the source on every change of
            // the control property instead of waiting for validation.
            control.DataBindings.Add(new Binding(controlPropertyName, dataSource, modelPropertyName, true, DataSourceUpdateMode.OnPropertyChanged));
        }

        #endregion
        #region Pnl Datas X

        private void RaiseSaveEnabled()
        {
            this.saveEnabledHandler?.Invoke(this, new EventArgs());
        }

        private void RaiseStateStringChanged(string d)
        {
            this.stateStringChangedHandler?.Invoke(this, new StateStringChangedEventArgs(d));
        }

        #endregion
        #region Buttons : Delete X

        public void DisableDeleteNextInput()
        {
            // The flag is set before both buttons are disabled.
            deleteNextInputDisabled = true;

            EnableNextDbInputButton(false);
            EnableDeleteButton(false);
        }

        #endregion
        #region Automatic Fill X

        public void SetCle0Focus()
        {
            // Focus returns false when the control cannot take focus yet; making it the
            // ActiveControl and then retrying gives the focus a second chance.
            if (!Form.ecCle0.Focus())
            {
                Form.ActiveControl = Form.ecCle0;
                Form.ecCle0.Focus();
            }
        }

        public void SetCle0(string sText)
        {
            // This overload only stores the text. Unlike the two-argument overload, it does not
            // call ApplyCleValues.
            key0Text = sText;
        }

        public void SetCle0(string sText, bool lockValue)
        {
            // Order: store the text, set the lock, then apply both to the form.
            SetCle0(sText);

            key0Locked = lockValue;

            this.ApplyCleValues();
        }

        public void SetCle0(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase viewModel, bool lockValue = false)
        {
            // The entity is selected on the control itself, and after the values are applied the
            // focus moves on to ecCle1.
            this.Form.ecCle0.SetSelectedEntity(viewModel);

            key0Locked = lockValue;

            this.ApplyCleValues();

            if (Form != null)
            {
                Form.ecCle1.Focus();
            }
        }

        [Obsolete]
        public void SetCle1Focus()
        {
            if (!Form.ecCle1.Focus())
            {
                Form.ActiveControl = Form.ecCle1;
                Form.ecCle1.Focus();
            }
        }

        public void SetCle1(string sText)
        {
            // Like SetCle0(string), this only stores the text and applies nothing.
            key1Text = sText;

        }

        public void SetCle1(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase viewModel, bool lockValue = false)
        {
            // After the values are applied the focus moves to pnlPrincipal, which is the next step
            // after the second key.
            this.Form.ecCle1.SetSelectedEntity(viewModel);

            this.key1Locked = lockValue;

            this.ApplyCleValues();

            if (Form != null)
            {
                Form.pnlPrincipal.Focus();
            }
        }

        #endregion
        #region Bar : Isguru X

        public DotNetBarManager GetBarManager()
        {
            return Form.barManager;
        }

        #endregion
        #region Thèse : OpenModal X

        /// <summary>
        /// Set Modal sur le form
        /// </summary>
        public void SetModal()
        {
            // Only sets the flag; nothing here shows the form.
            modal = true;
        }

        #endregion
    }
}

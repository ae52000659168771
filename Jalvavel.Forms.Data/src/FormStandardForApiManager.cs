using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Base manager for a standard form: drives its toolbar buttons and keeps its rights, parent form and state.
    /// </summary>
    /// <typeparam name="T">The type of the managed form, which must inherit from FormStandardForApi.</typeparam>
    public abstract partial class FormStandardForApiManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandardForApi
    {
        #region Event managements

        /// <summary>
        /// This event is raised when there is progress in a progress bar.
        /// </summary>
        /// <remarks>
        /// The event handler should have two arguments: the sender and a ProgressChangedEventArgs,
        /// which contains the percentage of progress and an optional state object.
        /// </remarks>
        public event ProgressChangedEventHandler ProgressChanged
        {
            // Handlers are kept in the progressChangedHandler delegate field, so the event is raised from wherever progressChangedHandler
            // is invoked.
            add { progressChangedHandler += value; }
            remove { progressChangedHandler -= value; }
        }

        /// <summary>
        /// This event is raised when there is a request to query and display a messaging panel.
        /// </summary>
        /// <remarks>
        /// The event handler should have two arguments: the sender and an EventArgs,
        /// which may contain additional information about the query event.
        /// </remarks>
        public event EventHandler QueryShowMessagerie
        {
            // Handlers are kept in the queryShowMessagerieHandler delegate field.
            add { queryShowMessagerieHandler += value; }
            remove { queryShowMessagerieHandler -= value; }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether the last action was cancelled.
        /// </summary>
        private bool LastActionCancelled => this.saving;

        /// <summary>
        /// Gets the company identifier.
        /// </summary>
        protected int CpyId { get => companyId; }

        /// <summary>
        /// Gets a value indicating whether the object is currently closing.
        /// </summary>
        /// <remarks>
        /// This property returns true if the object is in the process of closing, and false if it is not.
        /// </remarks>
        protected bool IsClosing { get => isClosing; }

        /// <summary>
        /// Gets a value indicating whether the next input is enabled.
        /// </summary>
        /// <remarks>
        /// This property returns true if the next input is enabled, and false if it is not.
        /// </remarks>
        public bool NextInputEnabled => savingForNextInput;

        /// <summary>
        /// Gets or sets a value indicating whether the form is in creation mode.
        /// </summary>
        /// <remarks>
        /// In creation mode, the form is used to create new records. Setting this property to true will switch the form to creation mode.
        /// </remarks>
        /// <value>
        /// True if the form is in creation mode, otherwise false.
        /// </value>
        public bool CreationMode
        {
            get => creationMode;
            set
            {
                creationMode = value;
                // The key control is given the mode only while activeKey2 is on; otherwise only
                // the local flag changes.
                if (bGetActiveKey2())
                {
                    this.form.ecCle1.CreationMode = value;
                }
            }
        }

        /// <summary>
        /// Provides access to the FormStandardAction class which represents the last action that was performed in the form.
        /// </summary>
        /// <remarks>
        /// This property is used to track the last FormStandardAction that was performed.
        /// </remarks>
        public FormStandardAction LastAction { get => lastAction; protected set => lastAction = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the "New" button should be disabled.
        /// </summary>
        /// <remarks>
        /// Disabling the "New" button will prevent the user from creating a new record.
        /// </remarks>
        [Category("SelbeRel"), Browsable(true), Description("Active le bouton")]
        public bool DisableBtnNew
        {
            get => btnNewDisabled;
            set
            {
                // The flag is stored before the button is touched. Setting it to false restores
                // the last value passed to Enable_BtnNew rather than forcing the button on.
                btnNewDisabled = value;
                if (value)
                {
                    form.tsBtnNew.Enabled = false;
                }
                else
                {
                    form.tsBtnNew.Enabled = btnNewEnabled;
                }
            }
        }
        /// <summary>
        /// Records the wished state in btnNewEnabled even when the hard disable btnNewDisabled is set, so clearing
        /// DisableBtnNew later restores this wish. Unlike the cancel and save variants, this does
        /// not check form for null.
        /// </summary>
        private void Enable_BtnNew(bool value)
        {
            btnNewEnabled = value;
            if (!btnNewDisabled)
            {
                form.tsBtnNew.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cancel button is disabled.
        /// </summary>
        /// <remarks>
        /// This property determines whether the cancel button is disabled and can not be pushed.
        /// </remarks>
        [Category("SelbeRel"), Browsable(true), Description("Active le bouton")]
        public bool DisableBtnCancel
        {
            get => btnCancelDisabled;
            set
            {
                // Setting the disable to false hands control back to the last wish stored by
                // Enable_BtnCancel, so a button that was meant to be off stays off.
                btnCancelDisabled = value;
                if (value)
                {
                    form.tsBtnCancel.Enabled = false;
                }
                else
                {
                    form.tsBtnCancel.Enabled = btnCancelEnabled;
                }
            }
        }

        /// <summary>
        /// Enables or disables the cancel button.
        /// </summary>
        /// <param name="value">True to enable the cancel button, false to disable it.</param>
        /// <remarks>If the enable state of the cancel button changes, the tool strip button bar is updated.</remarks>
        protected void Enable_BtnCancel(bool value)
        {
            // The wish is kept even when no form is attached yet, so it applies on the next
            // DisableBtnCancel change.
            btnCancelEnabled = value;
            if (!btnCancelDisabled && form != null)
            {
                // The button bar is redrawn only when the state really changes, which avoids a
                // repaint on every call with the same value.
                if (form.tsBtnCancel.Enabled != value)
                {
                    form.tsBtnCancel.Enabled = value;
                    form.tsButtonBar.Update();
                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the save button is enabled.
        /// </summary>
        /// <returns>A boolean value indicating whether the save button is enabled.</returns>
        public bool IsSaveButtonEnabled()
        {
            // This reads the button's current state, which includes any hard disable, not the wish
            // stored by Enable_BtnSave.
            return form.tsBtnSave.Enabled;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to disable the save button.
        /// </summary>
        /// <remarks>
        /// If this value is set to true, the save button will be disabled.
        /// </remarks>
        [Category("SelbeRel"), Browsable(true), Description("Active le bouton")]
        public bool DisableBtnSave
        {
            get => btnSaveDisabled;
            set
            {
                // Save follows the same rule as the other buttons: a hard disable always wins, and
                // releasing it restores btnSaveEnabled, the last value given to Enable_BtnSave.
                btnSaveDisabled = value;
                if (value == true)
                {
                    form.tsBtnSave.Enabled = false;
                }
                else
                {
                    form.tsBtnSave.Enabled = btnSaveEnabled;
                }
            }
        }

        /// <summary>
        /// Enables or disables the save button based on the specified value.
        /// </summary>
        /// <param name="value">True to enable the save button, false to disable it.</param>
        /// <remarks>
        /// This method updates the enable state of the save button and its related form element.
        /// If <paramref name="value"/> is true, the save button is enabled.
        /// If <paramref name="value"/> is false, the save button is disabled.
        /// </remarks>
        protected void Enable_BtnSave(bool value)
        {
            btnSaveEnabled = value;

            // Without a form nothing is shown, but btnSaveEnabled still holds the wish for when DisableBtnSave
            // is cleared.
            if ((!btnSaveDisabled) && (form != null))
            {
                if (form.tsBtnSave.Enabled != value)
                {
                    form.tsBtnSave.Enabled = value;
                    form.tsButtonBar.Update();
                }

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to disable the print button. When the print button is disabled, it cannot be pushed.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Active le bouton")]
        public bool DisableBtnPrint
        {
            get => btnPrintDisabled;
            set
            {
                btnPrintDisabled = value;
                if (value == true)
                {
                    form.tsBtnPrint.Enabled = false;
                }
                else
                {
                    form.tsBtnPrint.Enabled = btnPrintEnabled;
                }
            }
        }

        /// <summary>
        /// Enables or disables the print button based on the specified value.
        /// </summary>
        /// <param name="value">True to enable the print button, false to disable it.</param>
        /// <remarks>
        /// This method updates the enable state of the print button and its related form element.
        /// If <paramref name="value"/> is true, the print button is enabled.
        /// If <paramref name="value"/> is false, the print button is disabled.
        /// </remarks>
        protected void Enable_BtnPrint(bool value)
        {
            // Unlike save and cancel, no button bar update is forced here; only the Enabled state
            // is changed.
            btnPrintEnabled = value;
            if (btnPrintDisabled == false)
            {
                if (form != null)
                {
                    if (form.tsBtnPrint.Enabled != value)
                    {
                        form.tsBtnPrint.Enabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Next button is disabled in the database input mode.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Active le bouton")]
        public bool DisableBtnNextDbInput
        {
            get => btnNextDbInputDisabled;
            set
            {
                btnNextDbInputDisabled = value;
                if (value)
                {
                    form.tsBtnNextDbInput.Enabled = false;
                }
                else
                {
                    form.tsBtnNextDbInput.Enabled = btnNextDbInputEnabled;
                }
            }
        }
        /// <summary>
        /// Here the wish is always stored in btnNextDbInputEnabled. The button follows it only while
        /// DisableBtnNextDbInput is false.
        /// </summary>
        private void Enable_BtnNextDbInput(bool value)
        {
            btnNextDbInputEnabled = value;
            if (!btnNextDbInputDisabled)
            {
                form.tsBtnNextDbInput.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the delete button is disabled in the form. When the delete button is disabled, it cannot be pushed.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Active le bouton")]
        public bool DisableBtnDelete
        {
            get => btnDeleteDisabled;
            set
            {
                btnDeleteDisabled = value;
                if (value == true)
                {
                    form.tsBtnDelete.Enabled = false;
                }
                else
                {
                    form.tsBtnDelete.Enabled = btnDeleteEnabled;
                }
            }
        }

        /// <summary>
        /// Enables or disables the delete button based on the specified value.
        /// </summary>
        /// <param name="value">True to enable the delete button, false to disable it.</param>
        /// <remarks>
        /// This method updates the enable state of the delete button and its related form element.
        /// If <paramref name="value"/> is true, the delete button is enabled.
        /// If <paramref name="value"/> is false, the delete button is disabled.
        /// </remarks>
        private void Enable_BtnDelete(bool value)
        {
            // The delete wish is stored first so that clearing DisableBtnDelete brings it back.
            // For example, Enable_BtnDelete(true) followed by DisableBtnDelete = true and then
            // false leaves the button enabled.
            btnDeleteEnabled = value;

            if (btnDeleteDisabled == false)
            {
                if (form != null)
                {
                    form.tsBtnDelete.Enabled = value;
                }
            }
        }

        private void Enable_BtnDelete_WithCtrlKey(bool value)
        {
            // Delete is offered only while the search panel is not active and a form exists; a
            // null form yields false here rather than an exception, and the caller's value is
            // still recorded as the wish.
            Enable_BtnDelete((form != null && (form.SearchPanelVisible != PnlRechercheStatus.Visible)) & value);
        }

        /// <summary>
        /// Gets or sets the parent form for this form.
        /// </summary>
        /// <value>
        /// The parent form.
        /// </value>
        /// <exception cref="InvalidOperationException">Thrown when the parent form has already been set.</exception>
        /// <remarks>
        /// Use this property to get or set the parent form for this form.
        /// </remarks>
        public ManagedForm ParentForm
        {
            get => parentForm;
            set
            {
                // The parent can be set only once; a second assignment throws, even with the same
                // value. Assigning null while it is still unset leaves it open to be set later.
                if (parentForm == null) parentForm = value;
                else throw new InvalidOperationException($"{nameof(ParentForm)} has already been set");
            }
        }

        /// <summary>
        /// Gets the function holding the user's rights for this form.
        /// </summary>
        /// <value>
        /// The <see cref="Function"/> object.
        /// </value>
        public Function Function { get => rightsFunction; }

        /// <summary>
        /// Gets the name of the managed form.
        /// </summary>
        /// <value>
        /// The name of the managed form.
        /// </value>
        public string Name => form.Name;

        /// <summary>
        /// Gets the icon for the form.
        /// </summary>
        /// <value>
        /// The icon for the form.
        /// </value>
        /// <remarks>
        /// The icon is retrieved from the managed form.
        /// </remarks>
        public System.Drawing.Icon Icon => form.Icon;

        /// <summary>
        /// Gets or sets a value indicating whether the form should be closed when another input is made.
        /// </summary>
        /// <value>
        /// True if the form should be closed when another input is made; otherwise, false.
        /// </value>
        public bool FermetureSurAutreSaisie { get => form.FermetureSurAutreSaisie; set => form.FermetureSurAutreSaisie = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the form should be closed when validated.
        /// </summary>
        /// <value>True if the form should be closed when validated; otherwise, false.</value>
        /// <remarks>
        /// When the value changes, the quit button is shown only if the form does not close on validation.
        /// </remarks>
        public bool CloseOnValidate
        {
            get => form.closeOnValidate;
            set
            {
                // The quit button is hidden whenever the form closes on validation, because
                // validating already closes it. The guard skips work when the value is unchanged.
                if (form.closeOnValidate != value)
                {
                    form.closeOnValidate = value;
                    form.tsBtnQuit.Visible = !form.closeOnValidate;
                }
            }
        }

        /// <summary>
        /// Gets the title of the form.
        /// </summary>
        /// <value>
        /// A string representing the title of the form.
        /// </value>
        public string Titre => form.Titre;

        /// <summary>
        /// Gets the tools button of the form.
        /// </summary>
        /// <value>
        /// The tools button of the form.
        /// </value>
        public ButtonItem BtnTools => form.tsBtnTools;

        /// <summary>
        /// Determines whether the current form has any visible tools in the tsBtnTools section.
        /// </summary>
        /// <returns>True if any tool in the tsBtnTools section is visible, otherwise false.</returns>
        /// <remarks>
        /// This method iterates over the list of tools in the tsBtnTools section of the current form
        /// and checks if any tool is visible. If any tool is visible, the method returns true.
        /// </remarks>
        public bool HaveTools
        {
            get
            {
                // True as soon as one sub-item of the tools button is visible; an empty sub-item
                // list gives false.
                for (int i = 0; i < form.tsBtnTools.SubItems.Count; i++)
                {
                    if (form.tsBtnTools.SubItems[i].Visible) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Retourne la valeur retournée du formulaire
        /// </summary>
        /// <returns></returns>
        public FormRetour FormRetour() => formReturnValue;

        /// <summary>
        /// Retourne <see langword="true"/> si <see cref="FormStandardForApi.activeKey2"/> est true.
        /// </summary>
        /// <returns></returns>
        public bool bGetActiveKey2() => form.ActiveKey2;

        /// <summary>
        /// Gets the title of the form.
        /// </summary>
        /// <returns>The title of the form.</returns>
        public string GetTitre() => form.Titre;

        /// <summary>
        /// Sets the visibility of the tools menu button.
        /// </summary>
        /// <param name="bValue">True to make the tools menu button visible, false to make it invisible.</param>
        /// <remarks>
        /// Sets the visibility of the tools menu button depending on the value of <paramref name="bValue"/>.
        /// </remarks>
        public void SetUseToolsMenu(bool bValue)
        {
            // This only shows or hides the menu button; it leaves the visibility of its sub-items,
            // and so HaveTools, unchanged.
            form.tsBtnTools.Visible = bValue;
        }

        /// <summary>
        /// Sets the user's permissions for performing operations within the form.
        /// </summary>
        /// <param name="function">The function containing the user's permissions.</param>
        /// <remarks>
        /// This method stores the given function and the user's permissions for creating, modifying
        /// and deleting records within the form.
        /// </remarks>
        public virtual void SetDroits(Function function)
        {
            // The rights are copied out of function at the time of the call, so later changes to
            // the object do not update creationAllowed, modificationAllowed or deletionAllowed. A null function throws a
            // NullReferenceException after rightsFunction has already been assigned.
            rightsFunction = function;
            creationAllowed = function.bCreation;
            modificationAllowed = function.bModification;
            deletionAllowed = function.bDelete;
        }

        /// <summary>
        /// Gets the Ribbon Tool Panel for this form.
        /// </summary>
        public RibbonToolPanel RibbonToolPanel { get => ribbonToolPanel; }

        /// <summary>
        /// Gets the state of the form as a string.
        /// </summary>
        public string StateString { get => stateString; }

        /// <summary>
        /// Gets the translated title of the form.
        /// </summary>
        public string TradTitre { get => translatedTitle; }
    }
}

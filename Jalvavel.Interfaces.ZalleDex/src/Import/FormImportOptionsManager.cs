/*
 * Manages the import options dialog, binding it to an ImportOptions object and keeping extra UI
 * state in step with the chosen file format. Picking a format writes it back to the options and
 * enables the CSV separator box only for CSV. It also either adds column tooltips to the integer
 * inputs or clears them. Tooltips are set in bulk by a recursive walk over the form's controls, on
 * load and on a format change. They are also set per input by a ValueChanged handler, which
 * HandleEvents attaches and UnhandleEvents detaches over the same set of inputs.
 */
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System;
using System.Collections;
using System.Windows.Forms;
using ValvoNia.Base.Exceptions;
using DevComponents.Editors;

namespace Jalvavel.Interfaces.ZalleDex.Import
{
    /// <summary>
    /// Options dialog manager for the import. Column inputs show their spreadsheet column letter as
    /// a tooltip, but only while the format is Excel.
    /// </summary>
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region . Fields .

        /// <summary>
        /// The instance the caller passed in, so edits made through the dialog's binding are seen
        /// by the caller's reference.
        /// </summary>
        private ImportOptions importOptions;
        #endregion Fields

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            importOptions = options;

            form.bsOptions.DataSource = importOptions;
            form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
            // Set after the handler is subscribed, so when this changes the selected index the
            // handler runs and syncs the CSV separator state and the tooltips with the stored
            // format.
            form.cbFormat.SelectedItem = importOptions.Format;

            // With Param.UniteDefaut set the unit is fixed, because Import overwrites Unit with
            // Param.Unite in SetOptions and DeserializeOptions, so the input is disabled here.
            form.upImportUnit.Enabled = !Param.UniteDefaut;

            // Page d'affichage des onglets.
            form.tsPrincipal.SelectedTab = form.tiGeneral;

            // Contract number.
            form.lblContract.Visible = form.iiContract.Visible = Param.Contract;
        }

        private void CbFormatSelectedIndexChanged(object e, EventArgs x)
        {
            ComboBoxEx y = (ComboBoxEx)e;
            // A null or non-format selection is ignored, leaving both the options and the controls
            // unchanged.
            if (y.SelectedItem != null && y.SelectedItem is InterfaceFileFormat)
            {
                form.tbCSVSeparator.Enabled = (InterfaceFileFormat)y.SelectedItem == InterfaceFileFormat.CSV;

                // IInputValueChanged and Load read this stored Format to decide whether tooltips
                // are shown.
                importOptions.Format = (InterfaceFileFormat)y.SelectedItem;

                // L'affichage se fait normalement avec l'événement SelectedIndexChanged, sauf pour la première fois.
                if (importOptions.Format == InterfaceFileFormat.Excel)
                {
                    SetIntegerInputTooltips(form.Controls);
                }
                else
                {
                    // Any format other than Excel clears the tooltips through RemoveAll, so no
                    // column names stay visible for CSV.
                    form.toolTipMgr.RemoveAll();
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth first, giving every IntegerInput other than iiLigne with a
        /// non-negative value a tooltip made of the translated word and its column name. Inputs
        /// with a negative value keep whatever tooltip they already had.
        /// </summary>
        private void SetIntegerInputTooltips(Control.ControlCollection e)
        {
            IEnumerator x = e.GetEnumerator();

            Control y;
            while (x.MoveNext() && x.Current is Control)
            {
                y = (Control)x.Current;
                if (y is IntegerInput)
                {
                    IntegerInput iiInput = (IntegerInput)y;
                    if (iiInput.Value >= 0 && iiInput != form.iiLigne)
                    {
                        form.toolTipMgr.SetToolTip(iiInput, Traduction.TradWord("Colonne") + " : " + SmartXLSHelper.GetExcelColumnName(iiInput.Value));
                    }
                }
                // Recursing into every child, input or not, reaches inputs nested in panels and
                // tab pages.
                SetIntegerInputTooltips(y.Controls);
            }
        }

        /// <summary>
        /// Subscribes IInputValueChanged on the same inputs the tooltip walk covers, without the
        /// value check, so each later edit refreshes its own tooltip.
        /// </summary>
        private void HandleIIEvents(Control.ControlCollection e)
        {
            IntegerInput iiInput;
            IEnumerator x = e.GetEnumerator();

            Control y;
            while (x.MoveNext() && x.Current is Control)
            {
                y = (Control)x.Current;
                if (y is IntegerInput)
                {
                    iiInput = (IntegerInput)y;
                    if (iiInput != form.iiLigne)
                    {
                        ((NumericInputBase)iiInput).ValueChanged += IInputValueChanged;
                    }
                }
                HandleIIEvents(y.Controls);
            }
        }

        /// <summary>
        /// Uses the same iiLigne exclusion as HandleIIEvents so that every handler attached there
        /// is detached here; changing one filter without the other would leave handlers attached.
        /// </summary>
        private void UnhandleIIEvents(Control.ControlCollection e)
        {
            IntegerInput iiInput;
            IEnumerator x = e.GetEnumerator();

            Control y;
            while (x.MoveNext() && x.Current is Control)
            {
                y = (Control)x.Current;
                if (y is IntegerInput)
                {
                    iiInput = (IntegerInput)y;
                    if (iiInput != form.iiLigne)
                    {
                        ((NumericInputBase)iiInput).ValueChanged -= IInputValueChanged;
                    }
                }
                UnhandleIIEvents(y.Controls);
            }
        }

        /// <summary>
        /// Keeps a single tooltip in step with its input as the value changes. Nothing is shown
        /// unless the format is Excel.
        /// </summary>
        private void IInputValueChanged(object e, EventArgs x)
        {
            if (importOptions.Format == InterfaceFileFormat.Excel)
            {
                IntegerInput iiInput = (IntegerInput)e;
                if (iiInput.Value >= 0)
                {
                    form.toolTipMgr.SetToolTip(iiInput, Traduction.TradWord("Colonne") + " : " + SmartXLSHelper.GetExcelColumnName(iiInput.Value));
                }
                else
                {
                    // A negative value has no column name, so the tooltip is blanked rather than
                    // left showing an earlier one.
                    form.toolTipMgr.SetToolTip(iiInput, string.Empty);
                }
            }
        }

        #region . Event Handlers .

        /// <summary>
        /// The backup path is validated first. An empty or whitespace path is accepted, while a
        /// filled path with an error switches to the backup tab and keeps the dialog open by
        /// skipping base.Accept.
        /// </summary>
        protected override void Accept()
        {
            form.tbBackupPath.Validate();
            if (!string.IsNullOrWhiteSpace(form.tbBackupPath.Text) && form.tbBackupPath.HasError())
            {
                form.tsPrincipal.SelectedTab = form.tiBackup;
                return;
            }

            base.Accept();
        }

        /// <summary>
        /// Charge les données depuis l'objet et applique la mise en forme.
        /// </summary>
        public override void Load()
        {
            base.Load();

            // Tooltips are built after base.Load so they use the values then present in the
            // inputs.
            if (importOptions.Format == InterfaceFileFormat.Excel)
            {
                SetIntegerInputTooltips(form.Controls);
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Base events are hooked before the column inputs, and UnhandleEvents follows the same
            // order.
            HandleIIEvents(form.Controls);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            UnhandleIIEvents(form.Controls);
        }

        #endregion Event Handlers
    }
}

/*
 * Drives a dialog in which the user picks a status, and optionally an employee and a date-time,
 * then writes those choices back into the context object it was given. The constructor translates
 * and binds the context's status list, selecting the first entry. When the context asks for
 * employees, it loads the company's present employees and preselects the one tied to the context's
 * user. Otherwise it hides those controls, and it hides the date controls the same way. OK refuses
 * a future date or a missing status before storing the choices, while Cancel closes with a Cancel
 * result.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.ProjectManager;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Jalvavel.Forms.Plm.Stock.FormStockChangeStatusDialogManager
    /// </summary>
	public sealed class FormStockChangeStatusDialogManager : FormBaseDialogManager<FormStockChangeStatusDialog>
	{
        /// <summary>
        /// Shared with the caller: the constructor reads its inputs, and Click writes the selected
        /// status, employee id and date-time into it.
        /// </summary>
        private StockChangeStatusContext _stockChangeStatusContext;
        /// <summary>
        /// Stays null when ShowEmployee is false, so the picker's list request is then answered
        /// with null.
        /// </summary>
        private EmployeeViewModelList _employeeList;

        public FormStockChangeStatusDialogManager(StockChangeStatusContext stockChangeStatusContext)
        {
            _stockChangeStatusContext = stockChangeStatusContext;

            // Existing bindings are cleared so that only the DataSource set below drives the
            // combo.
            Form.cbStatus.DataBindings.Clear();
            _stockChangeStatusContext.StatusList.DoTrad();
            Form.cbStatus.DataSource = _stockChangeStatusContext.StatusList;
            // StatusList must hold at least one item, because selecting index 0 in an empty bound
            // combo throws.
            Form.cbStatus.SelectedIndex = 0;

            // Applique les choix des users
            if (_stockChangeStatusContext.ShowEmployee)
            {
                // The result is kept in the field, and later list requests from the employee
                // picker reuse it rather than fetching again.
                _employeeList = EmployeeViewModelList.ToViewModelObjectList(_stockChangeStatusContext.StockMgrApiCaller.GetEmployeesList(_stockChangeStatusContext.CompanyId, null, null, EmployeeFilter.Present), false);
                EmployeeViewModel employee = null;
                if (_employeeList != null && _employeeList.Any())
                {
                    // Preselects the first employee whose model UserId equals the context's
                    // UserId, and leaves the picker empty if none matches.
                    employee = _employeeList.FirstOrDefault(Func);
                    if (employee != null)
                        Form.stbcEmployee.SelectedEntity = employee;
                }
            }
            else
            {
                Form.lblEmployee.Visible = false;
                Form.stbcEmployee.Visible = false;
            }

            if (_stockChangeStatusContext.ShowDateTime)
            {
                // Shows both the date and time parts using the culture's short date and short time
                // patterns, starting at the current moment.
                Form.dtiDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
                Form.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
                Form.dtiDate.CustomFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.ShortTimePattern}";
                Form.dtiDate.Value = DateTime.Now;
            }
            else
            {
                Form.lblDate.Visible = false;
                Form.dtiDate.Visible = false;
            }
        }

        #region Méthodes

        /// <summary>
        /// Each handler attached here has a matching detach in UnhandleEvents.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCancel.Click += CancelClick;
            Form.btnOk.Click += Click;
            Form.stbcEmployee.EntitiesListRequired += StbcEmployeeOntEntitiesListRequired;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.stbcEmployee.EntitiesListRequired -= StbcEmployeeOntEntitiesListRequired;
            Form.btnOk.Click -= Click;
            Form.btnCancel.Click -= CancelClick;
        }

        #endregion

        #region Events

        private void Click(object sender, EventArgs e)
        {
            // A later date-time is refused and the dialog stays open.
            if (Form.dtiDate.Value > DateTime.Now)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("La date doit être inférieure ou égale à la date du jour."), Form.TitleText, Core.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
                return;
            }
            // Any selected item that isn't a TradComboListItem becomes null and is reported as no
            // status selected.
            var status = Form.cbStatus.SelectedItem as TradComboListItem;
            if (status != null)
            {
                _stockChangeStatusContext.SelectedStatut = status;
                // Null when the picker holds no EmployeeViewModel.
                _stockChangeStatusContext.SelectedEmployeeId = (Form.stbcEmployee.SelectedEntity as EmployeeViewModel)?.Id;
                // Stored even when the date controls are hidden.
                _stockChangeStatusContext.SelectedDateTime = Form.dtiDate.Value;
                Form.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("Aucun statut sélectionné."), Form.TitleText, Core.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
            }
        }

        private void CancelClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Hands the picker the list loaded in the constructor.
        /// </summary>
        void StbcEmployeeOntEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            e.Entities = _employeeList;
        }

        private bool Func(EmployeeViewModel employee)
        {
            return employee.ModelObject.UserId == _stockChangeStatusContext.UserId;
        }
        #endregion
    }
}

using System.Linq;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.WorkshopAssistant.Modules;
using ValvoNia.Base.Enums;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written pieces of the main window's manager that no piece holds:
    /// - the badge reader's state that Helper's attendance toast reads through IWaTimeAttendanceForm. This version's main
    ///   window watches no reader (nothing in it disables one or sets a message), so the reader is never reported disabled
    ///   and the toast adds no reader line;
    /// - ValidateLogin, the sign-in that the validate button, Enter and a scanned badge run, written from its callers and
    ///   the routines beside it: the badge read from the operator field (GetBadgeNumber), the employee found by it
    ///   (EmployeeService), an unknown badge refused (Helper.AlertUnknownOperator); in time-attendance mode the badge checks
    ///   the employee in or out (EmployeeLogAccess); otherwise the employee's context is built with its company
    ///   (GetContext), its configured workstation checked (CheckWsAvailableForEmployee), its message route set and the
    ///   module manager opened (sign-in, then workstation choice and menu).
    /// </summary>
    internal sealed partial class FormMainManager
    {
        public bool IsReaderDisabled => false;

        public string ReaderDisableLabel => null;

        private void ValidateLogin()
        {
            string badge = GetBadgeNumber(base.Form.tbOperator.Text ?? string.Empty);
            if (string.IsNullOrWhiteSpace(badge))
            {
                base.Form.tbOperator.Focus();
                return;
            }

            var employeeService = new EmployeeService();
            Employee employee = employeeService.GetEmployeeByBadge(badge);
            if (employee == null)
            {
                Helper.AlertUnknownOperator(base.Form);
                base.Form.tbOperator.Text = string.Empty;
                base.Form.tbOperator.Focus();
                return;
            }

            if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceMode)
            {
                EmployeeLogAccess(employee);
                base.Form.tbOperator.Text = string.Empty;
                return;
            }

            Company company = null;
            var companyService = new CompanyService();
            var companies = companyService.GetCompanyByEmpId(employee.Id);
            var first = companies?.FirstOrDefault();
            if (first != null)
            {
                company = companyService.GetCompanyById(first.Id, CompanyOptionType.Probing, true);
                companyService.InitStatic(company);
            }

            this.editorContext = GetContext(employee, company);
            this.logedUserAttendanceChecked = false;
            employeeService.LoadEmployeeWorkstations(employee, company?.Id ?? -1);
            if (!CheckWsAvailableForEmployee(this.editorContext, employee, employeeService))
            {
                base.Form.tbOperator.Text = string.Empty;
                return;
            }

            SetEmployeeRoutingKey(this.editorContext.Login);
            base.Form.waitAnimControl.Visible = true;
            this.moduleManager.OpenForm(this.editorContext);
        }
    }
}

using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Metro;

namespace Jalvavel.Forms.Base.WA
{
    /// <summary>
    /// Workstation and employee context shared by operator screens.
    /// </summary>
    public interface IWAContext : IContext, IFormContext, IStockValidationContext
    {
        int WsId { get; set; }
        WorkstationList SelectableWorkstations { get; }
        bool EmpSuper { get; }
        int EmpId { get; }
        string EmpName { get; }
        Employee Employee { get; set; }
        Company Company { get; set; }
        bool CncMode { get; set; }
        Ws_Table WsTable { get; }
        bool MenuSelection { get; set; }

        /// <summary>
        /// Resets the selected workstation row held by the context.
        /// </summary>
        void ResetWsRow();
    }

    public enum ConfirmMode
    {
        Warning,

        Error,

        Question,

        // Other-version modes that 085's screens pass (the menu's leave question, the main window's confirmations); own
        // values (chosen): FormConfirm shows them with the warning image, as every mode but Error and Question.
        None,

        OkCancel,

        Yesno,

        // Other-version mode that 085's feedback screen passes for a save that the operator approves by a scan; own value
        // (chosen): FormConfirm shows it as the other modes but Error and Question.
        ScanInputApprouvel
    }
}

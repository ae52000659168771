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

        Question
    }
}

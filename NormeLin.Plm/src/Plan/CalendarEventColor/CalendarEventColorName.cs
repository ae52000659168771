using ValvoNia.Base.Enums;
using System.ComponentModel;

namespace NormeLin.Plm.Plan.CalendarEventColor
{
    /// <summary>
    ///     Spécifie les couleurs affichées dans la planification.
    /// </summary>
    public enum CalendarEventColorName
    {
        [Description( "Nothing" )]
        None,

        [Description( "OperationDone" )]
        OperationDone,

        [Description( "OperationPending" )]
        OperationPending,

        [Description( "OperationValidate" )]
        OperationValidate,

        [Description( "ActionPending" )]
        ActionPending,

        [Description( "ActionBreak" )]
        ActionBreak,

        [Description( "ActionValidate" )]
        ActionValidate,

        [Description( "ProductionResume" )]
        ProductionResume,

        [Description( "ProductionItem" )]
        ProductionItem,

        [Description( "ProductionBreak" )]
        ProductionBreak,

        ///<summary>#FFFF7F50</summary>
        [Description( "#FFFF7F50" )]
        SmoothingOperation,

        /// <summary>
        /// AttendanceProvisional and AttendanceOk share the same colour, so these two states are
        /// not told apart by colour.
        /// </summary>
        [Description( "Yellow" )]
        AttendanceProvisional,

        [Description( "Yellow" )]
        AttendanceOk,

        [Description( "Red" )]
        AttendanceError,

        [Description( "#146B3A" )]
        AttendanceValidated,

        // The inactivity blocks between a workstation's activities that 053's WorkstationResourcesData draws (another version); chosen, named by its colour as the attendance members are.
        [Description( "Black" )]
        Black,

        // The employee activities that 053's feedback Gantt (FormFeebbackProdGantt) draws, and those with no end date (drawn to the end of their day); chosen, each described by its own name as the operation members are.
        [Description( "OpePlpOrdre" )]
        OpePlpOrdre,

        [Description( "OpePlpTerminee" )]
        OpePlpTerminee,

        // The colours 053's Plan loaders of another version give (chosen, appended so the members above keep their values): the fabjob
        // loader's workstation and operation entries, the workstation loader's feedback (Blue) and inactivity (Yellow) rows, the employee
        // loader's operation and condition (OK/NOK) bars, the feedback Gantt's operations (open, blocking anomaly) and feedback actions.
        [Description( "Workstation" )]
        Workstation,

        [Description( "BasicStep" )]
        BasicStep,

        [Description( "Blue" )]
        Blue,

        [Description( "Yellow" )]
        Yellow,

        [Description( "RuptureDeStock5" )]
        RuptureDeStock5,

        [Description( "ConditionOK4" )]
        ConditionOK4,

        [Description( "ConditionNOK6" )]
        ConditionNOK6,

        [Description( "Operation" )]
        Operation,

        [Description( "OperationAnomaly" )]
        OperationAnomaly,

        [Description( "Plan_Feedback" )]
        Plan_Feedback,

        [Description( "Plan_ActionInProd" )]
        Plan_ActionInProd,

        [Description( "Plan_ActionFini" )]
        Plan_ActionFini,

        // The orange and green detail lines that 053's appointment details dialog (FormAppointmentDetailsManager) styles (another version; its Bleu and Aucune are this enum's Blue and None); chosen, described by their colours.
        [Description( "Orange" )]
        Orange,

        [Description( "Green" )]
        Vert
    }
}

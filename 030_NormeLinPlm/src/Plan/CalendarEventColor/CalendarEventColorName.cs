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
        AttendanceValidated
    }
}

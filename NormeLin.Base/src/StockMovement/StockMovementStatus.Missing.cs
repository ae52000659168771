using System;

namespace NormeLin.Base.StockMovement
{
    /// <summary>
    /// Status values of STM_STATUS that StockMovement_Factory puts into its SQL; no part gives them and they did not come with the commit.
    /// </summary>
    internal static class StockMovementStatus
    {
        internal static int Active => throw new NotSupportedException("StockMovementStatus.Active: its value did not come with the commit");
    }
}

using System;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService
    {
        /// <summary>
        /// The texts of the delivery checks and errors (.3, .5); the resource did not come with the commit: reading a text throws.
        /// </summary>
        private static class GlobalRes
        {
            internal static string ExceptionCannotFindCorrectOrderDetailProject => throw new NotSupportedException("GlobalRes.ExceptionCannotFindCorrectOrderDetailProject: its text did not come with the commit");
            internal static string ExceptionDeliveryAmountName => throw new NotSupportedException("GlobalRes.ExceptionDeliveryAmountName: its text did not come with the commit");
            internal static string ExceptionDeliveryDetailBase => throw new NotSupportedException("GlobalRes.ExceptionDeliveryDetailBase: its text did not come with the commit");
            internal static string ExceptionDeliveryDetailName => throw new NotSupportedException("GlobalRes.ExceptionDeliveryDetailName: its text did not come with the commit");
            internal static string ExceptionDeliveryLenghtName => throw new NotSupportedException("GlobalRes.ExceptionDeliveryLenghtName: its text did not come with the commit");
            internal static string ExceptionDeliveryOrderDetailIsNotLinkedToGivenOrder => throw new NotSupportedException("GlobalRes.ExceptionDeliveryOrderDetailIsNotLinkedToGivenOrder: its text did not come with the commit");
            internal static string ExceptionDeliveryPriceName => throw new NotSupportedException("GlobalRes.ExceptionDeliveryPriceName: its text did not come with the commit");
            internal static string ExceptionDeliveryQuantityName => throw new NotSupportedException("GlobalRes.ExceptionDeliveryQuantityName: its text did not come with the commit");
            internal static string ExceptionDeliveryWeightCalculation => throw new NotSupportedException("GlobalRes.ExceptionDeliveryWeightCalculation: its text did not come with the commit");
            internal static string ExceptionDeliveryWidhtName => throw new NotSupportedException("GlobalRes.ExceptionDeliveryWidhtName: its text did not come with the commit");
            internal static string ExceptionFabJobNotExistForNeststkIdNeeded => throw new NotSupportedException("GlobalRes.ExceptionFabJobNotExistForNeststkIdNeeded: its text did not come with the commit");
            internal static string ExceptionOperationOnNonOpenedOrder1 => throw new NotSupportedException("GlobalRes.ExceptionOperationOnNonOpenedOrder1: its text did not come with the commit");
            internal static string ExceptionOperationOnNonOpenedOrder2 => throw new NotSupportedException("GlobalRes.ExceptionOperationOnNonOpenedOrder2: its text did not come with the commit");
            internal static string ExceptionOperationOnNonValidatedOrder2 => throw new NotSupportedException("GlobalRes.ExceptionOperationOnNonValidatedOrder2: its text did not come with the commit");
            internal static string ExceptionOrderDetailNumberIsClosed => throw new NotSupportedException("GlobalRes.ExceptionOrderDetailNumberIsClosed: its text did not come with the commit");
            internal static string ExceptionStockManagmentNoLocationError => throw new NotSupportedException("GlobalRes.ExceptionStockManagmentNoLocationError: its text did not come with the commit");
        }
    }
}

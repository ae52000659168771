using System;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService
    {
        /// <summary>
        /// The texts of the delivery checks and errors (.CreateDelivery, .CancelDeliveries); the resource did not come with the commit: each its own name
        /// in words (chosen), with the placeholders its caller formats.
        /// </summary>
        private static class GlobalRes
        {
            // {1} the order detail, {3} the contract, {5} the project, {7} the nesting, each after a new line
            internal static string ExceptionCannotFindCorrectOrderDetailProject => "The order detail's project cannot be found:{0}order detail {1}{2}contract {3}{4}project {5}{6}nesting {7}{8}";
            internal static string ExceptionDeliveryAmountName => "amount";
            // {0} the detail's name, {1} its number, {2} the value's name
            internal static string ExceptionDeliveryDetailBase => "{0} {1}: the {2} is not valid";
            internal static string ExceptionDeliveryDetailName => "Delivery detail";
            internal static string ExceptionDeliveryLenghtName => "length";
            internal static string ExceptionDeliveryOrderDetailIsNotLinkedToGivenOrder => "The delivery's order detail ({0}) is not linked to the given order {1}";
            internal static string ExceptionDeliveryPriceName => "price";
            internal static string ExceptionDeliveryQuantityName => "quantity";
            internal static string ExceptionDeliveryWeightCalculation => "weight calculation";
            internal static string ExceptionDeliveryWidhtName => "width";
            internal static string ExceptionFabJobNotExistForNeststkIdNeeded => "No fabrication job exists for nesting {0}";
            // the order number follows
            internal static string ExceptionOperationOnNonOpenedOrder1 => "Order No. ";
            // follows ExceptionOperationOnNonOpenedOrder1 and the order number
            internal static string ExceptionOperationOnNonOpenedOrder2 => " is not in progress";
            // follows ExceptionOperationOnNonOpenedOrder1 and the order number
            internal static string ExceptionOperationOnNonValidatedOrder2 => " is not validated";
            internal static string ExceptionOrderDetailNumberIsClosed => "Order detail {0} is closed";
            internal static string ExceptionStockManagmentNoLocationError => "No stock location is given";
        }
    }
}

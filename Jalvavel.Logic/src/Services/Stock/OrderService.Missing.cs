using System;
using System.Collections.Generic;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService
    {
        /// <summary>
        /// The message, the choices open to an order line whose production changed, its nesting number and the
        /// quantity proposed for it (.ApproveOrder's GetOrderDetailToProcessProductionChange); the routine did not come with the
        /// commit.
        /// </summary>
        private (StockProductionChangeMessage, List<StockProductionChangeChoice>, int?, double) GetOrderDetailComplementToProcessProductionChange(IOrderDetailDto orderDetail)
            => throw new NotSupportedException("OrderService.GetOrderDetailComplementToProcessProductionChange: its body did not come with the commit");

        private void ProcessChoiceWaitArticleDetachedAndChangeQuantity(ref bool saveNeeded, IOrderDetailDto orderDetail)
            => throw new NotSupportedException("OrderService.ProcessChoiceWaitArticleDetachedAndChangeQuantity: its body did not come with the commit");

        private void ProcessChoiceSplitOdtAndChangeQuantity(IProcessProductionChangeDto choice, ref bool saveNeeded, IOrderDto order, IOrderDetailDto orderDetail)
            => throw new NotSupportedException("OrderService.ProcessChoiceSplitOdtAndChangeQuantity: its body did not come with the commit");

        private void ProcessChoiceChangeQuantity(IProcessProductionChangeDto choice, ref bool saveNeeded, IOrderDetailDto orderDetail)
            => throw new NotSupportedException("OrderService.ProcessChoiceChangeQuantity: its body did not come with the commit");

        /// <summary>
        /// The parameters that the order save loads before it reads them: LoadParameters takes the configuration's
        /// property names.
        /// </summary>
        private static class CompanyConfigurationParameters
        {
            internal const string LevelManagement = nameof(Objects.Base.ICompanyConfiguration.LevelManagement);
            internal const string OrderApprovalEnabled = nameof(Objects.Base.ICompanyConfiguration.OrderApprovalEnabled);
        }

        /// <summary>
        /// The texts of the order approval and production change (.ApproveOrder); the resource did not come with the commit: each
        /// its own name in words (chosen), with the placeholders its caller formats.
        /// </summary>
        private static class Res
        {
            // {0} the order number, {1} the user, {2} the order amount, {3} the group's maximum
            internal static string CannotApproveOrderAsMaxAmountIsNotAuthorized => "Order {0} cannot be approved by {1}: its amount {2} is above the group's maximum amount {3}";
            internal static string ChoiceXIsUnavailableForOdtY => "Choice {0} is unavailable for order detail {1}";
            internal static string EntityIdXDoesNotExist => "Entity with id {0} does not exist";
            internal static string NoOrderDetailsToProcess => "No order details to process";
            internal static string NoProcessMakerLogicOrderDetailChoiceXIdY => "No processing for choice {0} of order detail {1}";
            // follows OrderNumberX and the order number
            internal static string OrderAlreadyApproved => " is already approved";
            internal static string OrderApprovalIsNotEnableForCompanyX => "Order approval is not enabled for company {0}";
            internal static string OrderDetailWithIdXDoesNotExist => "Order detail with id {0} does not exist";
            internal static string OrderDetailWithIdXIsNotToProcess => "Order detail with id {0} is not to be processed";
            // follows OrderNumberX and the order number
            internal static string OrderIsNotEmmited => " is not emitted: only emitted orders can be approved";
            // the order number follows
            internal static string OrderNumberX => "Order No. ";
            internal static string OrderOrOrderDetailIdNeededToProcessProductionChange => "An order or order detail id is needed to process a production change";
            internal static string OrderUserIdMustBeDefined => "The user id must be defined";
            internal static string OrderWithIdXAndDetailIdXHasNoDetailsToProcess => "Order with id {0} and detail id {1} has no details to process";
            internal static string OrderWithIdXDoesNotExist => "Order with id {0} does not exist";
            internal static string UserWithIdXDoesNotExist => "User with id {0} does not exist";
        }

        /// <summary>
        /// A text of the order approval (.ApproveOrder); the resource did not come with the commit: its name in words (chosen).
        /// </summary>
        private static class ResStock
        {
            internal static string IncorrectOrderApprovalDateTime => "Incorrect order approval date and time: {0}";
        }

        /// <summary>
        /// The texts of SaveOrderAndDetails (.SaveOrderAndDetails); the resource did not come with the commit: each its own name in words
        /// (chosen), with the placeholders its caller formats.
        /// </summary>
        private static class SharedResource
        {
            internal static string CantSaveOrder => "The order cannot be saved";
            internal static string CantSaveOrderStatusHistory => "The order's status history cannot be saved";
            // {0} the object's name, {1} its id
            internal static string Object1WithId2WasExpectedButNotWasFoundInOrder => "{0} with id {1} was expected but was not found in the order";
            // {0} the object's name, {1} its id
            internal static string ObjectWithTypeAndIdNotFound => "{0} with id {1} not found";
            internal static string OrderWithIdNotFound => "Order with id {0} not found";
            internal static string OrdersObjectName => "Order";
            internal static string ParameterICantBeNull => "The parameter cannot be null";
            // {0} the project, {1} a new line, {2} its order detail, {3} the detail saved
            internal static string ProjectWithIdForDetailNotFound => "Project with id {0} not found for this detail:{1}it belongs to order detail {2}, not to {3}";
            internal static string ProjectWithIdForNewDetailNotFound => "Project with id {0} not found for the new detail";
            internal static string PurchaseRequestDetailObjectName => "Purchase request detail";
            internal static string StockArticleObjectName => "Stock article";
        }

        /// <summary>
        /// The text lookup of .DeleteOrderByIds by key; the resource did not come with the commit: each key's text its name in words
        /// (chosen).
        /// </summary>
        private static class Resources
        {
            internal static string GetString(string name)
            {
                switch (name)
                {
                    case StringConstants.ORDERDTO_NULL_EXCEPTION: return "The order is null";
                    default: throw new NotSupportedException("Resources." + name + ": its text did not come with the commit");
                }
            }
            /// <summary>
            /// The item name that the dimension checks of SaveOrderDetails put in their messages, as BookingService names
            /// its bookings "Booking" and PurchaseRequestService its lines "PurchaseRequestDetail".
            /// </summary>
            internal static string STR_OrderDetail => "OrderDetail";
        }

        /// <summary>
        /// The resource keys of .DeleteOrderByIds.
        /// </summary>
        private static class StringConstants
        {
            internal const string ORDERDTO_NULL_EXCEPTION = nameof(ORDERDTO_NULL_EXCEPTION);
        }
    }

    /// <summary>
    /// An empty article or unit is one that names nothing to look up (OrderService.SaveOrderDetails).
    /// </summary>
    internal static class OrderDtoExtensions
    {
        internal static bool IsEmpty(this IStockArticleDto stockArticle)
            => stockArticle == null || (stockArticle.ProfileId.GetValueOrDefault() <= 0 && stockArticle.ProductId.GetValueOrDefault() <= 0);

        internal static bool IsEmpty(this ZalneBex.Base.IUnitDto unit)
            => unit == null || (unit.Id <= 0 && string.IsNullOrEmpty(unit.Symbol) && string.IsNullOrEmpty(unit.Name));
    }
}

namespace Jalvavel.Logic
{
    /// <summary>
    /// The dictionary texts of another version (OrderService.ImportOrderDetails reads its alarm text through it); the
    /// dictionary did not come with the commit: reading a text throws.
    /// </summary>
    internal static class LanguageAccess
    {
        internal static string Get(Localization.Enums.EnumsLogic dictionary, int id)
            => throw new NotSupportedException("LanguageAccess.Get(" + dictionary + ", " + id + "): its text did not come with the commit");
    }
}

namespace Jalvavel.Logic.Localization.Enums
{
    /// <summary>
    /// The dictionaries of LanguageAccess.
    /// </summary>
    internal enum EnumsLogic
    {
        AlarmCodeEnum
    }
}

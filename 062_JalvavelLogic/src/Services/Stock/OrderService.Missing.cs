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
        /// quantity proposed for it (.10's GetOrderDetailToProcessProductionChange); the routine did not come with the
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
        /// The texts of the order approval and production change (.10); the resource did not come with the commit: reading a text throws.
        /// </summary>
        private static class Res
        {
            internal static string CannotApproveOrderAsMaxAmountIsNotAuthorized => throw new NotSupportedException("Res.CannotApproveOrderAsMaxAmountIsNotAuthorized: its text did not come with the commit");
            internal static string ChoiceXIsUnavailableForOdtY => throw new NotSupportedException("Res.ChoiceXIsUnavailableForOdtY: its text did not come with the commit");
            internal static string EntityIdXDoesNotExist => throw new NotSupportedException("Res.EntityIdXDoesNotExist: its text did not come with the commit");
            internal static string NoOrderDetailsToProcess => throw new NotSupportedException("Res.NoOrderDetailsToProcess: its text did not come with the commit");
            internal static string NoProcessMakerLogicOrderDetailChoiceXIdY => throw new NotSupportedException("Res.NoProcessMakerLogicOrderDetailChoiceXIdY: its text did not come with the commit");
            internal static string OrderAlreadyApproved => throw new NotSupportedException("Res.OrderAlreadyApproved: its text did not come with the commit");
            internal static string OrderApprovalIsNotEnableForCompanyX => throw new NotSupportedException("Res.OrderApprovalIsNotEnableForCompanyX: its text did not come with the commit");
            internal static string OrderDetailWithIdXDoesNotExist => throw new NotSupportedException("Res.OrderDetailWithIdXDoesNotExist: its text did not come with the commit");
            internal static string OrderDetailWithIdXIsNotToProcess => throw new NotSupportedException("Res.OrderDetailWithIdXIsNotToProcess: its text did not come with the commit");
            internal static string OrderIsNotEmmited => throw new NotSupportedException("Res.OrderIsNotEmmited: its text did not come with the commit");
            internal static string OrderNumberX => throw new NotSupportedException("Res.OrderNumberX: its text did not come with the commit");
            internal static string OrderOrOrderDetailIdNeededToProcessProductionChange => throw new NotSupportedException("Res.OrderOrOrderDetailIdNeededToProcessProductionChange: its text did not come with the commit");
            internal static string OrderUserIdMustBeDefined => throw new NotSupportedException("Res.OrderUserIdMustBeDefined: its text did not come with the commit");
            internal static string OrderWithIdXAndDetailIdXHasNoDetailsToProcess => throw new NotSupportedException("Res.OrderWithIdXAndDetailIdXHasNoDetailsToProcess: its text did not come with the commit");
            internal static string OrderWithIdXDoesNotExist => throw new NotSupportedException("Res.OrderWithIdXDoesNotExist: its text did not come with the commit");
            internal static string UserWithIdXDoesNotExist => throw new NotSupportedException("Res.UserWithIdXDoesNotExist: its text did not come with the commit");
        }

        /// <summary>
        /// A text of the order approval (.10); the resource did not come with the commit: reading a text throws.
        /// </summary>
        private static class ResStock
        {
            internal static string IncorrectOrderApprovalDateTime => throw new NotSupportedException("ResStock.IncorrectOrderApprovalDateTime: its text did not come with the commit");
        }

        /// <summary>
        /// The texts of SaveOrderAndDetails (.9); the resource did not come with the commit: reading a text throws.
        /// </summary>
        private static class SharedResource
        {
            internal static string CantSaveOrder => throw new NotSupportedException("SharedResource.CantSaveOrder: its text did not come with the commit");
            internal static string CantSaveOrderStatusHistory => throw new NotSupportedException("SharedResource.CantSaveOrderStatusHistory: its text did not come with the commit");
            internal static string Object1WithId2WasExpectedButNotWasFoundInOrder => throw new NotSupportedException("SharedResource.Object1WithId2WasExpectedButNotWasFoundInOrder: its text did not come with the commit");
            internal static string ObjectWithTypeAndIdNotFound => throw new NotSupportedException("SharedResource.ObjectWithTypeAndIdNotFound: its text did not come with the commit");
            internal static string OrderWithIdNotFound => throw new NotSupportedException("SharedResource.OrderWithIdNotFound: its text did not come with the commit");
            internal static string OrdersObjectName => throw new NotSupportedException("SharedResource.OrdersObjectName: its text did not come with the commit");
            internal static string ParameterICantBeNull => throw new NotSupportedException("SharedResource.ParameterICantBeNull: its text did not come with the commit");
            internal static string ProjectWithIdForDetailNotFound => throw new NotSupportedException("SharedResource.ProjectWithIdForDetailNotFound: its text did not come with the commit");
            internal static string ProjectWithIdForNewDetailNotFound => throw new NotSupportedException("SharedResource.ProjectWithIdForNewDetailNotFound: its text did not come with the commit");
            internal static string PurchaseRequestDetailObjectName => throw new NotSupportedException("SharedResource.PurchaseRequestDetailObjectName: its text did not come with the commit");
            internal static string StockArticleObjectName => throw new NotSupportedException("SharedResource.StockArticleObjectName: its text did not come with the commit");
        }

        /// <summary>
        /// The text lookup of .4; the resource did not come with the commit: reading a text through it throws.
        /// </summary>
        private static class Resources
        {
            internal static string GetString(string name) => throw new NotSupportedException("Resources." + name + ": its text did not come with the commit");
            /// <summary>
            /// The item name that the dimension checks of SaveOrderDetails put in their messages, as BookingService names
            /// its bookings "Booking" and PurchaseRequestService its lines "PurchaseRequestDetail".
            /// </summary>
            internal static string STR_OrderDetail => "OrderDetail";
        }

        /// <summary>
        /// The resource keys of .4.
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

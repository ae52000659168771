/*
 * Holds a compact order projection for dashboard cards; the parameterless constructor fills every
 * field with 0, null or the Pending status.
 */
using ZalneBex.Default.Enums;
using System;

namespace ZalneBex.Default.Entities.OrderManager.Order;

public class OrderResults
{
    public sealed record ForDashBoardCards(
        int Id,
        string? Number,
        DateTime? DeliveryDate,
        OrderStatusEntity Status,
        int? ProjectId,
        string? ProjectName,
        string? AdditionalData)
    {
        public ForDashBoardCards() : this(0, null, null, OrderStatusEntity.Pending, null, null, null) {
        }
    }
}

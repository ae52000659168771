/*
 * Supplies no mapping of its own for the order entity; any configuration comes from the
 * EntityTypeConfiguration base.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.Order;

namespace ZalneBex.Default.SqlData.Entities.Stock.Order;
internal sealed class OrderConfiguration : EntityTypeConfiguration<OrderEntity>
{
    public OrderConfiguration()
    {

    }
}

/*
 * Maps the production-scheduling feedback-type entity onto the DEF_WC_PLAN_FV_TYPE table, giving
 * each of its nine properties a column name and a required setting, plus a store type and length
 * for the text fields, all in one chained call in the constructor.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData.Entities.Scheduling.FeedbackTypeProductionScheduling;

internal sealed class FeedbackTypeProductionSchedulingConfiguration : EntityTypeConfiguration<FeedbackTypeProductionSchedulingEntity>
{
    public FeedbackTypeProductionSchedulingConfiguration()
    {
        ToTable("DEF_WC_PLAN_FV_TYPE");
        // The four-column key lets one order hold several rows of the same feedback type, as long
        // as the serial number or manual flag differs. All three flag columns are single-character
        // char fields, and several property names differ from their columns, such as PlanQty
        // stored as PLAN_QTY_TYPE.
        Key(e => new { e.ProdOrderId, e.FeedbackType, e.FeedbackSerialNo, e.ManualFeedbackFlag })
            .Property(e => e.ProdOrderId).IsRequired().HasMaxLength(20).HasColumnName("PROD_ORDER_ID").HasColumnType("varchar")
            .Property(e => e.FeedbackType).IsRequired().HasMaxLength(20).HasColumnName("FV_TYPE").HasColumnType("varchar")
            .Property(e => e.FeedbackSerialNo).IsRequired().HasColumnName("SERIAL_NO")
            .Property(e => e.ManualFeedbackFlag).IsRequired().HasMaxLength(1).HasColumnName("MANUAL_FEEDBACK_FLAG").HasColumnType("char")
            .Property(e => e.PlanQty).IsRequired().HasColumnName("PLAN_QTY_TYPE").HasColumnType("decimal")
            .Property(e => e.WorkedQty).IsRequired().HasColumnName("WORKED_QTY_TYPE").HasColumnType("decimal")
            .Property(e => e.FinishFlag).IsRequired().HasMaxLength(1).HasColumnName("FINISH_FLAG").HasColumnType("char")
            .Property(e => e.UpdFlag).IsRequired().HasColumnName("UPD_FLAG").HasMaxLength(1).HasColumnType("char")
            .Property(e => e.WorkCenterNo).IsRequired().HasMaxLength(50).HasColumnName("WORK_CENTER_NO").HasColumnType("varchar")
        ;
    }
}

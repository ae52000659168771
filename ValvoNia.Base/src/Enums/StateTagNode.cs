/*
 * Six tag states, 0 to 5, telling whether the data, the quantity or both are new or updated.
 */
namespace ValvoNia.Base.Enums
{
    public enum StateTagNode
    {
        NewDataQty = 0,
        NewQty = 1,
        NewQtyUpdateData = 2,
        UpdateData = 3,
        UpdateQty = 4,
        UpdateDataQty = 5
    }
}

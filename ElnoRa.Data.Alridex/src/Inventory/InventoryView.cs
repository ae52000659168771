/*
 * Inventory view filter: Any is -1, then Created, Started, Closed as 0-2.
 */
namespace ElnoRa.Data.Alridex.Inventory
{
    public enum InventoryView
    {
        Any = -1,
        Created = 0,
        Started,
        Closed
    }
}

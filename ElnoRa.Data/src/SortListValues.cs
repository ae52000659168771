/*
 * Lists sort choices; None comes first, so an unset value means None.
 */
namespace ElnoRa.Data
{
    public enum SortListValues { None, Value, Text }
}

/*
 * Lists work kinds; None comes first, so it is the default value.
 */
namespace ElnoRa.Data.Documents
{
    public enum WorkKind { None, Load, Save, Download}
}

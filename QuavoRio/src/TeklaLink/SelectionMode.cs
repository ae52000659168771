/*
 * Lists ways to select an element, by name, id or guid, with Unknown as the zero default.
 */
namespace QuavoRio.TeklaLink
{
    internal enum SelectionMode
    {
        Unknown,
        ByName,
        ById,
        ByGuid
    }
}

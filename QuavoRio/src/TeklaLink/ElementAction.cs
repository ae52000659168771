/*
 * Names the action taken on an element, with Unknown at zero as the default.
 */
namespace QuavoRio.TeklaLink
{
    internal enum ElementAction
    {
        Unknown,
        Select,
        AddToFilters
    }
}

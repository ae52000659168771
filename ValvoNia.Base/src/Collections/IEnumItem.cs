/*
 * Exposes an item's underlying value next to its Text and Trad strings.
 */
namespace ValvoNia.Base.Collections
{
    public interface IEnumItem
    {
        object Value { get; }

        string Text { get; }

        string Trad { get; }
    }
}

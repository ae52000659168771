/// <summary>
/// The hidden-string table (ojn) that PurchaseRequestApiClient.GetApiAsync reads its error texts through; it is in no part. It
/// decodes nothing: ojn[id] hands the id on to the ResourceStrings runtime linked into this project, as aju does.
/// </summary>
internal static class ja
{
    internal static readonly Table ojn = new Table();

    internal sealed class Table
    {
        public string this[int id] => ResourceStrings.Get(id);
    }
}

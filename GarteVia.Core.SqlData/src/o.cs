/// <summary>
/// The piece that the list endpoint base (GetAllItemsEndpoint) reads its hidden strings through. It decodes nothing: it
/// hands the id on to this assembly's own string runtime (da), whose packed resource is not in the tree, so a lookup
/// fails at run time.
/// </summary>
internal static class o
{
    public static string j(int id) => da.abl(id);
}

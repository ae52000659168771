/// <summary>
/// The piece that the template endpoint base and its query handler (GetTemplateEndpoint.cs) read their hidden strings
/// through. It decodes nothing: it hands the id on to this assembly's own string runtime (da), whose packed resource is
/// not in the tree, so a lookup fails at run time.
/// </summary>
internal static class Label
{
    public static string Get(int id) => da.abl(id);
}

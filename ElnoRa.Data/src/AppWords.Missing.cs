/// <summary>
/// Written piece (no part holds it): the hidden-strings look-up that SpBizLenRangeColumn reads its cell-template error text
/// through. Like ai.cfe it decodes nothing: it hands the id on to 133's ResourceStrings (linked), whose resource is not in
/// the tree, so the look-up fails at run time.
/// </summary>
internal static class AppWords
{
    internal static string bjp(int id) => ResourceStrings.Get(id);
}

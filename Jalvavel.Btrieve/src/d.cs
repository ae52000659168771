/// <summary>
/// The piece that this part calls for its hidden strings. It decodes nothing: it hands the id on unchanged to
/// the hidden-strings runtime linked from Jalvavel.Single.Helpers (StringLookup).
/// </summary>
internal static class d
{
    public static string hz(int id) => StringLookup.GetString(id);
}

/// <summary>
/// The piece that this part calls for its hidden strings. It decodes nothing: it hands the id on unchanged to
/// the hidden-strings runtime linked from Jalvavel.Az.Model (ResourceStrings).
/// </summary>
internal static class s
{
    public static string lz(int id) => ResourceStrings.Get(id);
}

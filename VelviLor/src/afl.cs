/// <summary>
/// The piece that this part's EMS REST clients call for their hidden strings. It decodes nothing: it hands the id
/// on unchanged to the hidden-strings runtime linked from Jalvavel.Az.Model (ResourceStrings).
/// </summary>
internal static class afl
{
    public static string kcm(int id) => ResourceStrings.Get(id);
}

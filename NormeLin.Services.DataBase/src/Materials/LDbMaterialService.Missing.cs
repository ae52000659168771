namespace NormeLin.Services.DataBase.Materials;

/// <summary>
/// Written piece (no part holds it): the hidden-strings class that DbMaterialService reads its log texts and error
/// messages from (ro(), rd()). Its texts are not in the tree and its calls give no id that shows which text each one is,
/// so each member throws when called; nothing is decoded here.
/// </summary>
internal static class LDbMaterialService
{
    internal static string ro() => throw Hidden(nameof(ro));

    internal static string rd() => throw Hidden(nameof(rd));

    private static Exception Hidden(string name)
    {
        return new NotSupportedException("LDbMaterialService." + name + ": a hidden string whose text did not come with the commit");
    }
}

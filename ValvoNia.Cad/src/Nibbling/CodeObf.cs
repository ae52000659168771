/// <summary>
/// The hidden-string piece that NibblingTool asks for the names of its changed properties; no part holds it. It decodes
/// nothing and gives no name: a null property name tells the bound controls that every property changed.
/// </summary>
internal static class CodeObf
{
    public static string CGF180() => null;

    public static string CGF181() => null;

    public static string CGF182() => null;
}

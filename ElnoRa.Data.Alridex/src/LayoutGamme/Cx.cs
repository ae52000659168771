/// <summary>
/// The piece that LayoutGamme's hidden strings are read through (Cx.Ini._txt[id]). It decodes
/// nothing: like cx.dmd, it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class Cx
{
    internal static class Ini
    {
        internal static readonly Texts _txt = new Texts();

        internal sealed class Texts
        {
            public string this[int id] => ResourceStrings.Get(id);
        }
    }
}

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// The message lookup that CMacro compares its categories with. It decodes nothing: like jm, it
    /// hands the message id on to the ResourceStrings runtime linked into this project.
    /// </summary>
    internal static class Ini
    {
        internal static string MsgStx(int id) => ResourceStrings.Get(id);
    }
}

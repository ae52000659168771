namespace Jalvavel.Solrozo.V310
{
    /// <summary>
    /// The part's log texts, of which no .resx came (Strings and Txt, the UI text resources the exporter names). Each
    /// text says what its name says; a caller puts the file name or the counts after or into it.
    /// </summary>
    internal static class Strings
    {
        internal static string MsgMaterialDataUpdated => "Updating the material data of the nesting file";

        internal static string MsgCantDeleteFile => "Cannot delete file: ";

        internal static string MsgParLoaded => "{0} parts in the material data, {1} parts in the nesting file";
    }

    internal static class Txt
    {
        internal static string FileDeleteError => "File delete error: ";
    }
}

namespace ValvoNia.Cad.Autocad
{
    /// <summary>
    /// Fixed names of the drawing content: the AutoCAD default layer "0", and the temporary block
    /// DxfFile.Read gathers the read entities in.
    /// </summary>
    internal static class LocalContent
    {
        public static string GetLayer0LibelleDefault() => DxfFile.DEFAULT_LAYER;

        public static string GetDxfIdBlockExternalTitle() => "DXF_EXTERNAL_TITLE";
    }
}

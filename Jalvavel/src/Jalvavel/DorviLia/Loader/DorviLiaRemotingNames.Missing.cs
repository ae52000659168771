namespace Jalvavel.DorviLia.Loader
{
    // The names of the remote objects, methods and properties of the DorviLia wrapper that DorviLiaRemotingPart
    // calls. Nothing in the tree gives their values: each is its own name (chosen), as the SolrozoCam loaders name
    // the wrapper members they call by nameof.
    internal static class DorviLiaRemotingItems
    {
        public const string CamPartItemFm = "CamPartItemFm";
        public const string DorviLia3DFileExport = "DorviLia3DFileExport";
        public const string Offcut = "Offcut";
        public const string OffcutItemFm = "OffcutItemFm";
        public const string Part = "Part";
        public const string PartItemFm = "PartItemFm";
    }

    internal static class DorviLiaRemotingMethods
    {
        public const string CreateOffcut = "CreateOffcut";
        public const string Delete = "Delete";
        public const string DeleteSelectedOffcuts = "DeleteSelectedOffcuts";
        public const string ExportSolrozoOffcut = "ExportSolrozoOffcut";
        public const string GetOffcut = "GetOffcut";
        public const string GetPart = "GetPart";
        public const string GetSolrozoRefList = "GetSolrozoRefList";
        public const string GetToolList = "GetToolList";
        public const string OffcutCreateFromFace = "OffcutCreateFromFace";
        public const string PartCreateFromCAM3DExt = "PartCreateFromCAM3DExt";
        public const string PartExportFromCAM3DExt = "PartExportFromCAM3DExt";
        public const string RotateOffcut = "RotateOffcut";
    }

    internal static class DorviLiaRemotingProperties
    {
        public const string CustomizedMethod = "CustomizedMethod";
        public const string Guid = "Guid";
        public const string Parts = "Parts";
    }
}

namespace ValvoNia.Cad
{
    public static partial class CadFile
    {
        // File extensions, written without the leading dot (GetFilterExtensionForType adds "*.").
        // An extension holding '*' matches as a prefix in GetFileTypeFromFileName.
        public const string Extension_DSTV = "nc1";
        public const string Extension_DSTV_O1 = "nc";
        public const string Extension_DSTV_O2 = "nc2";
        public const string Extension_DSTV_O3 = "nc*";
        public const string Extension_SP = "sp";
        public const string Extension_BUILD = "build";
        public const string Extension_FNC = "fnc";
        public const string Extension_IFC_FC2 = "ifc";
        public const string Extension_IFC_FC4 = "ifczip";
        public const string Extension_IFC_XC = "ifcxml";
        public const string Extension_STP = "stp";
        public const string Extension_STEP = "step";
        public const string Extension_DXF = "dxf";
        public const string Extension_DWG = "dwg";
        public const string Extension_TXML = "txml";
        public const string Extension_STL = "stl";

        // Dialog titles, translated through Traduction.TradWord by GetFileDialogFilterForType.
        public const string Title_DSTV = "Fichiers DSTV";
        public const string Title_CAM3D = "Fichiers CAM3D";
        public const string Title_CAM = "Fichiers CAM";
        public const string Title_FNC = "Fichiers FNC";
        public const string Title_IFC = "Fichiers IFC";
        public const string Title_STEP = "Fichiers STEP";
        public const string Title_DXF = "Fichiers DXF";
    }
}

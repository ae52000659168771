namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    // Written (in no piece): the column and table names CreateLinkedList (the key drawings of an import) reads under other
    // versions' class names, as this tree's tables hold them. The key drawings are keyed and read by drawing id and assembly id
    // (the "C_COM_ID"/"COM_ID" slot takes the drawing id). "decision" is a working column of the stored items (chosen).

    internal static class C_KeyDwg
    {
        public const string C_COM_ID = "DWG_ID";
        public const string COM_ID = "DWG_ID";
        public const string ASS_ID = "ASS_ID";
        public const string C_KEYD_QTY = "KEYD_QTY";
    }

    internal static class C_Assembly
    {
        public const string C_ASS_ID = "ASS_ID";
        public const string C_ASS_DES = "ASS_DES";
    }

    internal static class C_KeyDwgItem
    {
        public const string KEYDI_ID = "KEYDI_ID";
        public const string KEYDI_GUID_EXT = "KEYDI_GUID_EXT";
        public const string KEYDI_MAT = "KEYDI_MAT";
    }

    internal static class C_Bridador_KeyDwg
    {
        public const string table = "BRIDADOR_KEYDWG";
        public const string COM_NAM = "COM_NAM";
        public const string DWG_NAM = "DWG_NAM";
        public const string ASS_NAM = "ASS_NAM";
        public const string BOO_BOLT = "BOO_BOLT";
    }

    internal static class C_Bridador_KeyDwg_Item
    {
        public const string table = "BRIDADOR_KEYDWG_ITEM";
    }

    internal static class C_Decision
    {
        public const string decision = "decision";
        public const int decision_0 = 0;
    }
}

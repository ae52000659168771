namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Markers of the CAM text format that CCam.Lire looks for. Block names are given without
    /// brackets (the reader compares them over their own length); a bracketed header such as
    /// "[OUTLINE]", as Ecrire writes it, goes through the block-name table instead. The file-type
    /// comments are the CamEntitee name between underscores, and ';' starts a comment line, as
    /// Ecrire writes it.
    /// </summary>
    public static class CstCam
    {
        public const string CST_CAM_HEADER_BLOCK = "HEAD";
        public const string CST_CAM_SHAPE_BLOCK = "SHAPE";
        public const string CST_CAM_OUT_LINE_BLOCK = "OUTLINE";
        public const string CST_CAM_IN_LINE_BLOCK = "INLINE";
        public const string CST_CAM_BREAK_BLOCK = "BREAK";
        public const string CST_CAM_HOLE_BLOCK = "HOLE";
        public const string CST_CAM_MARK_BLOCK = "MARK";
        public const string CST_CAM_GRUGEAGE_BLOCK = "GRUGEAGE";

        public const string CST_CAM_PIECE_COMMENTS = "_PIECE_";
        public const string CST_CAM_BOLT_COMMENTS = "_BOLT_";
        public const string CST_CAM_BAR_COMMENTS = "_BAR_";
        public const string CST_CAM_JOB_COMMENTS = "_JOB_";
        public const string CST_CAM_REVISION_COMMENTS = "_REVISION_";
        public const string CST_CAM_STOCK_COMMENTS = "_STOCK_";

        public const string CST_CAM_COMMENT_CHAR = ";";

        // Level markers that Lire looks for (chosen: a 4-character line "NIV1".."NIV9", and a 5-character
        // CNC line " CNC1" whose digit is the 4th character once trimmed); Ecrire writes "(NIVEAU n)" instead.
        public const string CST_CAM_NEW_LINE = "NIV";
        public const string CST_CAM_CNC_BLOCK = " CNC";
    }
}

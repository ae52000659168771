namespace ValvoNia.Cad.Cam
{
    public partial class CCam
    {
        /// <summary>
        /// The blocks of a CAM file, in the order of the block-name table that InitTableau fills
        /// (Head is entry 0); the reader walks the table from Head up to MAX_BLOC. Unknown is the
        /// state before any block header and of lines whose block is not in the table.
        /// </summary>
        public enum fs
        {
            Unknown = -1,
            Head = 0,
            Shape,
            OutLine,
            Inline,
            Break,
            Hole,
            Mark,
            Grugeage,
            Fold,
            Item,
            Cnc,
            Machining,
            Post,
            Job,
            Input,
            Revision,
            Macro,
            Notch,
            Prevision,
            Path,
            Path3D,
            Scribing,
            Milling,
            Probing,
            Guid,
            Weld,
            MacroFold,
            Iso,
            PosItem,
            Toolpath
        }
    }
}

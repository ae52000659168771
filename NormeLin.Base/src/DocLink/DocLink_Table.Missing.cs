using System;

namespace NormeLin.Base.DocLink
{
    public partial class DocLink_Table
    {
        /// <summary>
        /// The usage-entity column of another version that 053's drawing screen fills on a new drawing's document links
        /// (FormDrawingManager); the table holds no column of that name: its own name (chosen).
        /// </summary>
        public const string colUSE_ENT = "USE_ENT"; // chosen

        /// <summary>
        /// The link id column's name, which 082's document import reads on the link rows its element query returns
        /// (DocLink_Row.DLK_ID of another version, a static name; this tree's row reads the column under a hidden name), so it throws.
        /// </summary>
        public static string DLK_ID => throw new NotSupportedException("DocLink_Table.DLK_ID: the column's name is hidden");

        /// <summary>
        /// The head of the lock query that another version's part screen (Jalvavel.Forms.Plm's FormPartViewBaseManager, 053)
        /// completes with a part id to lock the part's linked documents. No part shows the query, so it is not written here.
        /// </summary>
        public static string DOC_LINK_HEADER
        {
            get { throw new NotSupportedException("DocLink_Table.DOC_LINK_HEADER: the document lock query of another version is in no part."); }
        }
    }
}

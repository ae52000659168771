using System;

namespace NormeLin.Base.DocLink
{
    public partial class DocLink_Table
    {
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

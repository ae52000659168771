// The column names of another version that 082's document import (GedImportProcess) reads on the Document rows its
// element query returns (Document_Row.TABLE_NAM/ELEMENT_ID/DOC_PATH, static): that query's text is hidden and no table of
// this tree shows those columns, so each throws. Written from that caller (s35, aff).
using System;

namespace NormeLin.Base.Document
{
    public partial class Document_Row
    {
        public static string TABLE_NAM => throw new NotSupportedException("Document_Row.TABLE_NAM: column in no part");
        public static string ELEMENT_ID => throw new NotSupportedException("Document_Row.ELEMENT_ID: column in no part");
        public static string DOC_PATH => throw new NotSupportedException("Document_Row.DOC_PATH: column in no part");
    }
}

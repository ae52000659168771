using System;

namespace NormeLin.Base.DocLink
{
    // A column name of another version's document links, written from its caller (082's GedImportProcess filters the links
    // that GetByElements gives by it, against a file's name); no table of this tree shows a path column on a link, so it throws.
    public partial class DocLink_Row
    {
        public static string DOC_PATH => throw new NotImplementedException("DocLink_Row.DOC_PATH: no table of this tree shows a document link's path column");
    }
}

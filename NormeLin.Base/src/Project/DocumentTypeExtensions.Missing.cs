using System;

namespace NormeLin.Base.Project
{
    /// <summary>
    /// Attributes of a document type, read by Project_Factory.GetCommandToUpdateDocFlag (another version).
    /// </summary>
    public class DocumentTypeAttributes
    {
        /// <summary>Id of the document master, as text.</summary>
        public string DM_ID { get; set; }
    }

    /// <summary>
    /// Lookup of a document type's attributes, named by Project_Factory.GetCommandToUpdateDocFlag, a piece of another version; its body did
    /// not come with the commit.
    /// </summary>
    public static class DocumentTypeExtensions
    {
        public static DocumentTypeAttributes DocType_GetAttributes(this DocumentType documentType)
        {
            throw new NotSupportedException("DocumentTypeExtensions.DocType_GetAttributes: its body did not come with the commit");
        }
    }
}

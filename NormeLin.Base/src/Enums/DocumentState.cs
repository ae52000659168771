/*
 * Marks a document as normal (0) or flagged for deletion (1).
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Enums
{
    public enum DocumentState
    {
        Normal,

        ToDelete
    }
}

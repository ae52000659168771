using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Enums
{
    /// <summary>
    /// Values are powers of two, so fields can be combined as flags.
    /// </summary>
    public enum ComponentCommentSearch
    {
        Undefined = 0,

        Description = 1, 
        Comment1 = 2, // Pour les ComponentRow ==> peut correspondre aux commentaires des différents row supporté 
        Comment2 = 4,
        Comment3 = 8,
        Comment4 = 16,
        /// <summary>No comment field searched (Project_Factory, another version); own value.</summary>
        None = 32
    }
}

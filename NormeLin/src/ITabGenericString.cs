namespace NormeLin
{
    /// <summary>
    /// Interface générique permettant de gérer l'interncale String
    /// </summary>
    public interface ITabGenericString
    {
        /// <summary>
        /// Single string column; may be null.
        /// </summary>
        string String1 { get; }
    }

    /// <summary>
    /// Interface générique permettant de gérer l'interncale de deux String
    /// </summary>
    public interface ITabGenericStringString
    {
        /// <summary>
        /// First string column.
        /// </summary>
        string String1 { get; }
        /// <summary>
        /// Second string column.
        /// </summary>
        string String2 { get; }
    }

    /// <summary>
    /// Interface générique permettant de gérer l'interncale de trois String
    /// </summary>
    public interface ITabGenericStringStringString
    {
        /// <summary>
        /// First string column.
        /// </summary>
        string String1 { get; }
        /// <summary>
        /// Second string column.
        /// </summary>
        string String2 { get; }
        /// <summary>
        /// Third string column.
        /// </summary>
        string String3 { get; }
    }
}

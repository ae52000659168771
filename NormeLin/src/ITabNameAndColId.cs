namespace NormeLin
{
    /// <summary>
    /// obtention du nom et id d'une table
    /// </summary>
    public interface ITabNameAndColId
    {
        /// <summary>
        /// Table name.
        /// </summary>
        string Name { get;}
        /// <summary>
        /// Name of the table's identifier column.
        /// </summary>
        string ColId { get; }
    }
}

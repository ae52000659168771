namespace NormeLin.Plm.KeyAss_Item
{
    public interface IItem
    {
        /// <summary>
        /// Unique Identifier
        /// </summary>
        object ID { get; }
        /// <summary>
        /// Uniquement pour la douche
        /// </summary>
        object PCE_ID { get; }
        /// <summary>
        /// Uniquement pour la douche
        /// </summary>
        object INSTANCE_NUMBER { get;}

        /// <summary>
        /// Returns the parent row for the given relation name.
        /// </summary>
        Row GetParentRow(string relationName);
    }
}

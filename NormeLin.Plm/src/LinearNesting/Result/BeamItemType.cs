namespace NormeLin.Plm.LinearNesting.Result
{
    /// <summary>
    /// Type d'informations disponibles sur la barre. Generalement du stock
    /// </summary>
    public enum BeamItemType
    {
        /// <summary>
        /// No member is 0, so default(BeamItemType) is undefined. Null is -1.
        /// </summary>
        Null = -1,
        Part = 1,
        /// <summary>
        /// Retailles enregistrees dans le gabarit. Il represente du stockage
        /// </summary>
        Remain = 2,
    }
}

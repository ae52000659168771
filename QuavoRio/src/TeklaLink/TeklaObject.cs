namespace QuavoRio.TeklaLink
{
    /// <summary>
    /// Compliant with Tekla API. Add object types iaw the evolution of Tekla API.
    /// </summary>
    internal enum TeklaObject
    {
        /// <summary>
        /// Unknown comes first, so it is the default value 0.
        /// </summary>
        Unknown,
        Part,
        Assembly,
        Model,
        Phase,
        Lot
    }
}

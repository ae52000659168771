namespace QuavoRio.Api
{
    /// <summary>
    /// Written piece (only TeklaApi2021 reads it): the namespace prefixes its type lookups match,
    /// "Tekla" as in "{Tekla}.Structures.Catalogs", and the prefix of the Tekla namespaces whose
    /// types get a wrapper of the same sub-namespace (Tekla.Structures.Model.Beam -> Model.TBeam).
    /// </summary>
    internal static class Namespaces
    {
        public const string Tekla = "Tekla";
        public const string Model = "Tekla.Structures.";
    }
}

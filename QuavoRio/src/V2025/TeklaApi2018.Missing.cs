namespace QuavoRio.V2018
{
    /// <summary>
    /// The piece of the 2018 link that TeklaApi2025 reads its type prefix from (no part holds it). Written from
    /// TeklaApi2025's CreateNewInstance: a neutral type's full name less the prefix ("QuavoRio.Api.Model.IBeam"
    /// gives "Model.IBeam") names the sub-namespace ("Model") of the version's wrapper ("TBeam").
    /// </summary>
    public static class TeklaApi2018
    {
        public const string TeklaSkeyPreName = "QuavoRio.Api.";
    }
}

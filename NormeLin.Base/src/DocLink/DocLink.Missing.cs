namespace NormeLin.Base.DocLink
{
    public partial class DocLink
    {
        /// <summary>
        /// The source name under which another version's part screen (Jalvavel.Forms.Plm's FormPartViewBaseManager, 053) reads a
        /// part's linked documents through DocLink_Factory.GetForEntity: the part's key column, as the assembly screen passes
        /// "ASS_ID" and the shipment screen "SHP_ID" (chosen).
        /// </summary>
        public const string DOC_LINK = "PCE_ID";
    }
}

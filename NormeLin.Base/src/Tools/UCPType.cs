namespace NormeLin.Base.Tools
{
    /// <summary>
    /// Kinds of the order-to-plan links (util_rel_cde_plan.ucp_typ) that NormeLin.Plm's production reads a bundle's
    /// entities by; nothing in the tree shows the codes (value chosen).
    /// </summary>
    public enum UCPType
    {
        ORD = 1 // an order; chosen
    }
}

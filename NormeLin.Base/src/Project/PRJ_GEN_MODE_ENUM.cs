namespace NormeLin.Base.Project
{
    /// <summary>
    /// Generation mode of a project (BARRE_OR_LANCEMAT), named by Project_Factory.GetSumOfPhaseFbkTyp, a piece of another version; no
    /// part gives its values, so they are chosen here.
    /// </summary>
    public enum PRJ_GEN_MODE_ENUM
    {
        /// <summary>Standard generation.</summary>
        STD = 0,
        /// <summary>Physical chain generation.</summary>
        PHY_CHAIN = 1
    }
}

namespace NormeLin.Base.Product
{
    /// <summary>
    /// Profile is zero and is the default kind.
    /// </summary>
    public enum ProductKind
    {
        /// <summary>
        /// Profilé.
        /// </summary>
        Profile = 0,
        /// <summary>
        /// Catalogue fournisseur.
        /// </summary>
        Catalog = 1  
    }
}

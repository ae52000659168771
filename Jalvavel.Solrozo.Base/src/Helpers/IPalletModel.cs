namespace Jalvavel.Solrozo.Base.Helpers
{
    /// <summary>
    /// Interface de model du palletizing : pour le moment : PalletModel et PalletLayoutModel
    /// </summary>
    public interface IPalletModel
    {
        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        string Name { get; set; }
    }
}

using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Product
{
    /// <summary>
    /// Unity is zero and is the default mode.
    /// </summary>
    public enum ManagementMode
    {
        [TradKeyWord("Unitaire")]
        Unity = 0, //infinies                            

        [TradKeyWord("Longueur")]
        Length = 1, //profiles

        [TradKeyWord("Largeur")]
        Width = 2, //plate not in-house
        // Other-version names that NormeLin.Plm (030: Part_Row.NotifyPropertyChanged.cs) reads; no part gives their values: chosen.
        LinearMeter = 3,
        SquareMeter = 4,
        Undefinfed = 5
    }
}

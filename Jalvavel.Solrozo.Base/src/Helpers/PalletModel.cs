/*
 * Holds a pallet's name as a settable value behind IPalletModel.
 */
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public class PalletModel : IPalletModel
    {
        public string Name { get; set; }
    }
}

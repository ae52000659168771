// Another version's licence blocks, written from their one caller (053's main shipping manager, which shows the hidden
// text of its block while it loads); only the member called, value chosen.
namespace Jalvavel.Edition.Base
{
    public enum Block
    {
        ShippingActive = 0
    }
}

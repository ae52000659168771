/*
 * An item contract with a DoTrad method and a read-only TradSubItems flag.
 */
namespace ElnoRa {
    public interface ICustomTradItem {
        bool TradSubItems { get; }

        void DoTrad();
    }
}

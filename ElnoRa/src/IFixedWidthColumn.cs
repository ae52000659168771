/*
 * A column contract that exposes a read-only integer Width.
 */
namespace ElnoRa {
    public interface IFixedWidthColumn {
        int Width { get; }
    }
}

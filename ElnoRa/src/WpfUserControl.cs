/*
 * A generic contract that exposes a read-only WpfControl of type T.
 */
namespace ElnoRa {
    public interface WpfUserControl<T> {
        T WpfControl { get; }
    }
}

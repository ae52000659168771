/*
 * Base point contract holding a settable string Tag, which IXyPoint extends.
 */
namespace ElnoRa.Chart {
    public interface IPoint {
        string Tag { get; set; }
    }
}

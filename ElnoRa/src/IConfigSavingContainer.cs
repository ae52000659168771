/*
 * A container contract that exposes only a read-only Name.
 */
namespace ElnoRa {
    public interface IConfigSavingContainer {
        string Name { get; }
    }
}

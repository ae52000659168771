/*
 * Read-only named set of items; out T lets item subtypes upcast.
 */
namespace Jalvavel.Forms.Data.FileData
{
    public interface IFileConfig<out T> where T : IFileConfigItem
    {
        T[] Items { get; }

        string Name { get; }
    }
}

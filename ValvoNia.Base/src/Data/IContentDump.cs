/*
 * Exposes a dump of an object's content as a single string.
 */
namespace ValvoNia.Base.Data
{
    public interface IContentDump
    {
        string ContentDump { get; }
    }
}

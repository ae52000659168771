namespace ZalneBex.Core
{
    /// <summary>
    /// The common base of every repository, whatever its entity type.
    /// </summary>
    public interface IRepository
    {
    }
}

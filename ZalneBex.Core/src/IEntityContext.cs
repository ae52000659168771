namespace ZalneBex.Core
{
    /// <summary>
    /// A context that holds sets of entities as public properties; the repositories of those
    /// entities are registered from them.
    /// </summary>
    public interface IEntityContext
    {
    }
}

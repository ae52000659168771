namespace ZalneBex.Core.SqlData;

/// <summary>
/// A repository kept in a SQL database through a database context.
/// </summary>
public interface ISqlRepository<TEntity> : IRepository<TEntity> where TEntity : class, IEntity
{
}

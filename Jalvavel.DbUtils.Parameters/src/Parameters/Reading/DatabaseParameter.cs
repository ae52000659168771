/*
 * Immutable base for values read from the database: the constructor fixes Value, and each subclass
 * reports its own type tag.
 */
namespace Jalvavel.DbUtils.Parameters.Reading;

public abstract class DatabaseParameter<T> : IDatabaseParameter<T>
{
    #region IDatabaseParameter<T> Members

    public abstract DataBaseParameterType Type { get; }
    public T Value { get; }

    #endregion

    #region Constructors

    protected DatabaseParameter(T value)
    {
        Value = value;
    }

    #endregion
}

/*
 * A non-generic base exposes the category, and the covariant generic interface adds a typed Value.
 */
namespace Jalvavel.DbUtils.Parameters.Reading;

public interface IDatabaseParameter {
  DataBaseParameterType Type { get; }
}

public interface IDatabaseParameter<out T> : IDatabaseParameter {
  T Value { get; }
}

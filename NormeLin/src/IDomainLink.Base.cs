namespace NormeLin
{
  /// <summary>
  /// Marks a domain link whatever its data type; the typed members are on IDomainLink&lt;TData&gt;.
  /// </summary>
  public interface IDomainLink
  {
  }
}

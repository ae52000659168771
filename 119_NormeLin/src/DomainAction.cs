namespace NormeLin
{
  /// <summary>
  /// The intent attached to a link: None, Add a new item, Update an existing one, or Keep it
  /// unchanged.
  /// </summary>
  public enum DomainAction
  {
    None = 0,
    Add = 1,
    Update = 2,
    Keep = 3
  }
}

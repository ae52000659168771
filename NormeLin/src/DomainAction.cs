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
    Keep = 3,
    Fetched = 4, // chosen (004's company mapper marks the links it reads with it)
    Unchanged = 5, // chosen (004's location mapper marks the links it reads with it)
    Nothing = 6 // chosen (004's material-type mapper marks the links it reads with it)
  }
}

namespace ZalneBex
{
	/// <summary>
	/// The base of the data objects that the view models of 172 (ViewModelObjectBase&lt;T&gt;, PropertySetter&lt;T&gt;, SaveResult) wrap.
	/// In no part: written from those callers, which read no member of it (they reach the data object's own properties by reflection).
	/// </summary>
	public interface IDto
	{
	}
}

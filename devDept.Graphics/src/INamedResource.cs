/// <summary>
/// Exposes a string name and a NameRecord resource through two getters.
/// </summary>
internal interface INamedResource
{
	string GetName();
	NameRecord GetResource();
}

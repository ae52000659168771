namespace ZalneBex.Base
{
	/// <summary>
	/// A configuration parameter, by name.
	/// </summary>
	public interface IParameterDto
	{
		string Name { get; set; }

		object Value { get; set; }
	}
}

namespace ZalneBex.Analysis
{
	/// <summary>
	/// The description of one alarm or message, and whether it is the default one.
	/// </summary>
	public interface IAlarmAndMessageItemDescriptionDto
	{
		string Description { get; set; }

		bool DefaultDescription { get; set; }
	}
}

namespace ZalneBex.Analysis
{
	/// <summary>
	/// The description of one alarm or message, and whether it is the default one.
	/// </summary>
	public class AlarmAndMessageItemDescriptionDto : IAlarmAndMessageItemDescriptionDto
	{
		public AlarmAndMessageItemDescriptionDto(string description, bool defaultDescription)
		{
			Description = description;
			DefaultDescription = defaultDescription;
		}

		public string Description { get; set; }

		public bool DefaultDescription { get; set; }
	}
}

namespace ZalneBex.Base
{
	/// <summary>
	/// A value of a back-end enum.
	/// </summary>
	public interface IEnumValueDto : IDto
	{
		int Id { get; set; }

		int Index { get; set; }

		string Text { get; set; }

		string TranslatedText { get; set; }
	}
}

namespace ZalneBex.Base
{
	/// <summary>
	/// A value of a back-end enum (BaseInfosApiClient.GetEnumValuesByEnumIds).
	/// </summary>
	public class EnumValueDto : IEnumValueDto
	{
		public int Id { get; set; }

		public int Index { get; set; }

		public string Text { get; set; }

		public string TranslatedText { get; set; }
	}
}

namespace ZalneBex.Base
{
	/// <summary>
	/// A payload sent to or answered by an entry point: its text and its media type.
	/// </summary>
	public class EntryPointCDataObjDto : IEntryPointCDataObjDto
	{
		public string RawData { get; set; }

		public ZalneBex.Enums.EntryPointCaller.MediaType MediaType { get; set; }

		/// <summary>
		/// Stores the text as Base64 of its UTF-8 bytes, as the entry point's data object does; the
		/// media type is stored even when the text is null.
		/// </summary>
		public void SetCData(string strData, ZalneBex.Enums.EntryPointCaller.MediaType mediaType)
		{
			this.MediaType = mediaType;

			if (strData == null)
			{
				this.RawData = null;
				return;
			}

			this.RawData = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(strData));
		}

		/// <summary>
		/// The text back from its Base64 (as the entry point's data object reads it); null when there is no payload.
		/// </summary>
		public string GetCData()
		{
			if (this.RawData == null)
				return null;

			return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(this.RawData));
		}
	}
}

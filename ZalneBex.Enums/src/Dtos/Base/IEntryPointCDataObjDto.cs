namespace ZalneBex.Base
{
	/// <summary>
	/// A payload sent to or answered by an entry point: its text and its media type.
	/// </summary>
	public interface IEntryPointCDataObjDto
	{
		string RawData { get; set; }

		ZalneBex.Enums.EntryPointCaller.MediaType MediaType { get; set; }

		void SetCData(string strData, ZalneBex.Enums.EntryPointCaller.MediaType mediaType);

		string GetCData();
	}
}

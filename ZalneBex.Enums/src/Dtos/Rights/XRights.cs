namespace ZalneBex.Rights
{
	/// <summary>
	/// The rights a client sends to the back-end in its XRights header (BackendApiCaller.GetHttpClient).
	/// </summary>
	public partial class XRights
	{
		public int CompanyId { get; set; }
	}
}

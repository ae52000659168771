using ZalneBex.Enums.EntryPointCaller;

namespace ZalneBex.Base
{
	/// <summary>
	/// What an entry point call answered.
	/// </summary>
	public class EntryPointCallerResultDataDto : IEntryPointCallerResultDataDto
	{
		public string AdditionalParameter { get; set; }

		public AuthMethod AuthMethod { get; set; }

		public CallType CallType { get; set; }

		public string Exception { get; set; }

		public IEntryPointCDataObjDto FromBodyParameter { get; set; } = new EntryPointCDataObjDto();

		public bool IgnoreUriInValidation { get; set; }

		public string PcName { get; set; }

		public int PcPort { get; set; }

		public string Pwd { get; set; }

		public IEntryPointCDataObjDto Response { get; set; } = new EntryPointCDataObjDto();

		public int ResponseStatus { get; set; }

		public string UrlName { get; set; }

		public bool UseHttps { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// A copy of the call, as the logic object's Clone makes it: the payload objects are shared with the original
		/// (the back-end API's entry point route answers on a copy of the call it was given).
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}

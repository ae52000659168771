using ZalneBex.Enums.EntryPointCaller;

namespace ZalneBex.Base
{
	/// <summary>
	/// What an entry point call answered.
	/// </summary>
	public interface IEntryPointCallerResultDataDto
	{
		string AdditionalParameter { get; set; }

		AuthMethod AuthMethod { get; set; }

		CallType CallType { get; set; }

		string Exception { get; set; }

		IEntryPointCDataObjDto FromBodyParameter { get; set; }

		bool IgnoreUriInValidation { get; set; }

		string PcName { get; set; }

		int PcPort { get; set; }

		string Pwd { get; set; }

		IEntryPointCDataObjDto Response { get; set; }

		int ResponseStatus { get; set; }

		string UrlName { get; set; }

		bool UseHttps { get; set; }

		string UserName { get; set; }
	}
}

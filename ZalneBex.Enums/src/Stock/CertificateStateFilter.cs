using System.ComponentModel;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is -1. The only real filter, MissingCertificate, is 0.
	/// </summary>
	public enum CertificateStateFilter
	{
		[Description("Aucun")]
		None = -1,
		[Description("Certificat manquant")]
		MissingCertificate = 0,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 1,
		Unread = 2
	}
}

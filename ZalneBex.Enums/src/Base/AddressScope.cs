using System;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// Bit flags that combine, e.g. Supplier|Customer = 12.
	/// </summary>
	[Flags]
	public enum AddressScope
	{
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Indefini")]
		Undefined = 0,
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Affaire")]
		Project = 1,
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Societe")]
		Company = 2,
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Fournisseur")]
		Supplier = 4,
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Client")]
		Customer = 8,
		/// <summary>
		/// All is 15, the union of the four scopes. A new scope must also be added here.
		/// </summary>
		All = 15,
		/// <summary>No scope: the empty set of flags, which NormeLin.Base Address_Factory reads as no filter.</summary>
		None = Undefined,
		/// <summary>Addresses excluded from search (ADR_EXCLUDE_FROM_SEARCH = 1); named by NormeLin.Base Address_Factory (another version), a flag of its own outside All.</summary>
		Exclude = 16,
		/// <summary>No scope, as None (IBaseInfoService.GetAddresses' default, another version's name).</summary>
		Nothing = Undefined
	}
}

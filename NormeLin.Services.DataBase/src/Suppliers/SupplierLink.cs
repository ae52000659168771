/*
 * Defines the related data a supplier link can carry. Each list property reads and writes through
 * the base class's GetLink and SetLink, keyed by its matching ExpandLinks flag, so each flag and
 * its property must stay paired. The two Flags enums give bit masks that can be combined to name
 * several links or extra properties at once.
 */
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Suppliers;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class SupplierLink : DomainLink<NormeLin.Suppliers.Supplier, SupplierLink.AdditionalProperties, SupplierLink.ExpandLinks>
{
	#region Methods

	#region Links

	public IEnumerable<SupplierAddressLink>? SupplierAddressList
	{
		get => GetLink<IEnumerable<SupplierAddressLink>?>(ExpandLinks.SupplierAddressList);
		set => SetLink(ExpandLinks.SupplierAddressList, value);
	}

	public IEnumerable<ContactLink>? ContactList
	{
		get => GetLink<IEnumerable<ContactLink>?>(ExpandLinks.ContactList);
		set => SetLink(ExpandLinks.ContactList, value);
	}

	public IEnumerable<SupplierCompanyLink>? SupplierCompanyList
	{
		get => GetLink<IEnumerable<SupplierCompanyLink>?>(ExpandLinks.SupplierCompanyList);
		set => SetLink(ExpandLinks.SupplierCompanyList, value);
	}

	/// <summary>
	/// CompanyIdList and ToolingIdList hold bare ids, next to the full company and tooling link
	/// lists, each under its own flag.
	/// </summary>
	public IEnumerable<int>? CompanyIdList
	{
		get => GetLink<IEnumerable<int>?>(ExpandLinks.CompanyIdList);
		set => SetLink(ExpandLinks.CompanyIdList, value);
	}

	public IEnumerable<SupplierToolingLink>? SupplierToolingList
	{
		get => GetLink<IEnumerable<SupplierToolingLink>?>(ExpandLinks.SupplierToolingList);
		set => SetLink(ExpandLinks.SupplierToolingList, value);
	}

	public IEnumerable<int>? ToolingIdList
	{
		get => GetLink<IEnumerable<int>?>(ExpandLinks.ToolingIdList);
		set => SetLink(ExpandLinks.ToolingIdList, value);
	}


	#endregion Links

	#endregion Methods

    [Flags]
    public enum AdditionalProperties
    {
        None = 0,
        SubcontractorCompanyName = 1 << 0,
        All = 3,
    }

    /// <summary>
    /// Each member takes its own bit (1 &lt;&lt; n), so combining links with | never overlaps, and
    /// a new link needs the next free bit.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        SupplierAddressList = 1 << 0,
        ContactList = 1 << 1,
        SupplierCompanyList = 1 << 2,
        CompanyIdList = 1 << 3,
        SupplierToolingList = 1 << 4,
        ToolingIdList = 1 << 5,

        /// <summary>
        /// All works out to 63 (1+2+4+8+16+32); a new flag must also be OR-ed in here to be
        /// included.
        /// </summary>
        All = SupplierAddressList | ContactList | SupplierCompanyList | CompanyIdList | SupplierToolingList | ToolingIdList
    }
}

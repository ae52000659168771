namespace NormeLin.Services.DataBase.Companies;

using NormeLin;
using NormeLin.Companies;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;

public partial class CompanyLink : DomainLink<
	Company,
	CompanyLink.AdditionalProperties,
	CompanyLink.ExpandLinks
	>
{
}

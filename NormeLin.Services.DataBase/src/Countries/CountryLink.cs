using JetBrains.Annotations;
using NormeLin.Countries;
using ZalneBex.Core;

namespace NormeLin.Services.DataBase.Countries;

[PublicAPI]
public partial class CountryLink: DomainLink<Country, CountryLink.AdditionalProperties, CountryLink.ExpandLinks>
{ }

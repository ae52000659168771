using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NormeLin.SearchEngines;

/// <summary>
/// Represents information about a city and its associated country.
/// </summary>
[DebuggerDisplay("City={this.CityName}, Country={this.CountryName}")]
public sealed class CityInfo
{
    #region Public Properties

    /// <summary>
    /// Gets or sets the name of the city.
    /// </summary>
    public string CityName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the name of the country.
    /// </summary>
    public string CountryName { get; set; } = string.Empty;

    #endregion

    /// <summary>
    /// Whitespace-only names count as empty, so a city with only blanks is empty.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrWhiteSpace(CityName) && string.IsNullOrWhiteSpace(CountryName);
    }

    /// <summary>
    /// Blank parts are skipped, e.g. city "Lyon" with a blank country gives "Lyon", and both set
    /// give "Lyon, France"; empty input gives an empty string.
    /// </summary>
    public string ToParam()
    {
        List<string> values = new();
        if (!string.IsNullOrWhiteSpace(CityName))
        {
            values.Add(CityName);
        }

        if (!string.IsNullOrWhiteSpace(CountryName))
        {
            values.Add(CountryName);
        }

        return string.Join(", ", values);
    }
}

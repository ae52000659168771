/*
 * Holds a city and country pair and renders it as a map-query fragment, dropping whichever part is
 * blank.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Base.Tools
{
    [DebuggerDisplay("City={this.CityName}, Country={this.CountryName}")]
    public sealed class CityInfo
    {
        public CityInfo () { }

        public string CityName { get; set; }
        public string CountryName { get; set; }

        public bool IsEmpty ()
        {
            return string.IsNullOrWhiteSpace(this.CityName) && string.IsNullOrWhiteSpace(this.CountryName);
        }
        /// <summary>
        /// Joins the non-blank parts, city first, with the shared comma character. With only a
        /// country it returns just the country, and with neither it returns an empty string.
        /// </summary>
        public string ToParam ()
        {
            var addrfilter = new List<string>();

            if (!string.IsNullOrWhiteSpace(this.CityName))
            {
                addrfilter.Add(this.CityName);
            }

            if (!string.IsNullOrWhiteSpace(this.CountryName))
            {
                addrfilter.Add(this.CountryName);
            }

            return string.Join(Cte.Shared.CommaChar, addrfilter);
        }
    }
}

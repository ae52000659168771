/*
 * Builds a Bing Maps directions URL. The constructor sets the Bing parameter names on the
 * inherited SearchEngine properties. GetDirectionQuery then joins the map URL, the culture name of
 * the current language and every stop into one query string.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace ValvoNia.Base.Tools
{
    [DebuggerDisplay("MapUrl={this.MapUrl}")]
    public sealed class Bing : SearchEngine
    {
        private string routingSeparator = Cte.Shared.SeparatorChar;

        public Bing () : base ()
        {
            HostLanguageParamName = "mkt";
            MapUrl = Jalvavel.Net.PathConsts.Maps.Bing;
            QueryParamName = "q";
            MapViewParamName = "mapviewtype";
            DestinationAddressParamName = "lykid";
            DestinationRoutingParamName = "rtp";
        }

        /// <summary>
        /// Returns null when either argument is null. The source is inserted at index 0 of the
        /// passed list itself, so the caller's list gains it as its first entry.
        /// </summary>
        protected override string GetDirectionQuery (CityInfo sourceAddress, List<CityInfo> destinationAddresses)
        {
            if (sourceAddress != null && destinationAddresses != null)
            {
                // {Map}?{HostLanguage}&{SourceAddress}&{DestinationAddress}

                var builder = new StringBuilder(this.MapUrl);

                builder.Append("?");

                destinationAddresses.Insert(0, sourceAddress);

                if (destinationAddresses.Count > 0)
                {
                    builder.AppendFormat(Cte.Bing.HostLanguageParamFormat,
                        this.HostLanguageParamName,
                        Traduction.GetCultureNameFromLangEnum(ValvoNia.Base.Variables.Langue));

                    // Every stop, source first, gets the routing name as prefix, and the stops are
                    // joined with the routing separator. With stops A and B the value is rtp + A +
                    // separator + rtp + B, each stop in CityInfo.ToParam form.
                    builder.AppendFormat(Cte.Bing.RoutingParamFormat,
                        this.DestinationAddressParamName,
                        this.DestinationRoutingParamName + string.Join(this.routingSeparator + this.DestinationRoutingParamName, destinationAddresses.Select(da => da.ToParam()))
                    );
                }

                return builder.ToString();
            }
            return null;
        }
    }
}

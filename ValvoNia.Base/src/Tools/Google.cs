/*
 * Builds a Google Maps directions URL. The constructor fills the inherited SearchEngine parameter
 * names. GetDirectionQuery appends the language, the source address and the stops to the map URL.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace ValvoNia.Base.Tools
{
    [DebuggerDisplay("MapUrl={this.MapUrl}")]
    public sealed class Google : SearchEngine
    {
        public Google () : base ()
        {
            HostLanguageParamName = "hl";
            MapUrl = Jalvavel.Net.PathConsts.Maps.Google;
            QueryParamName = "q";
            MapViewParamName = "mapviewtype";
            SourceAddressParamName = "saddr";
            DestinationAddressParamName = "daddr";
            DestinationRoutingParamName = "+to:";
        }

        /// <summary>
        /// Returns null when either argument is null. Unlike the Bing version, it leaves the
        /// destination list unchanged.
        /// </summary>
        protected override string GetDirectionQuery (CityInfo sourceAddress, List<CityInfo> destinationAddresses)
        {
            if (sourceAddress != null && destinationAddresses != null)
            {
                // {Map}?{HostLanguage}&{SourceAddress}&{DestinationAddress}

                var builder = new StringBuilder(this.MapUrl);

                builder.Append("?");

                builder.AppendFormat(Cte.Google.HostLanguageParamFormat,
                    this.HostLanguageParamName,
                    Traduction.GetCultureNameFromLangEnum(ValvoNia.Base.Variables.Langue));

                // The source always gets its own saddr parameter, so an empty destination list
                // still yields a URL with the language and the source.
                builder.AppendFormat(Cte.Google.RoutingSrcParamFormat,
                    this.SourceAddressParamName,
                    sourceAddress.ToParam());

                if (destinationAddresses.Count > 0)
                {
                    builder.AppendFormat(Cte.Google.RoutingDstParamFormat,
                        this.DestinationAddressParamName,
                        destinationAddresses[0].ToParam());

                    // The first stop goes into daddr, and each later stop is appended raw behind
                    // the "+to:" prefix. Destinations Lyon and Nice give daddr=Lyon followed by
                    // +to:Nice.
                    for (int idx = 1; idx < destinationAddresses.Count; idx++)
                    {
                        builder.Append(this.DestinationRoutingParamName + destinationAddresses[idx].ToParam());
                    }
                }

                return builder.ToString();
            }
            return null;
        }
    }
}

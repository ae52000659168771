using System.Collections.Generic;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace NormeLin.SearchEngines
{
    /// <summary>
    /// The engine SearchEngine.GetInstance hands out: Google Maps links, built as ValvoNia.Base's
    /// Google builds them.
    /// </summary>
    public sealed class Google : SearchEngine
    {
        public Google() : base()
        {
            MapUrl = Jalvavel.Net.PathConsts.Maps.Google;
            QueryParamName = "q";
            MapViewParamName = "mapviewtype";
            SourceAddressParamName = "saddr";
            DestinationAddressParamName = "daddr";
            DestinationRoutingParamName = "+to:";
        }

        protected override string GetDirectionQuery(CityInfo sourceAddress, List<CityInfo> destinationAddresses)
        {
            if (sourceAddress != null && destinationAddresses != null)
            {
                var builder = new StringBuilder(this.MapUrl);
                builder.Append("?");
                // This engine class holds no language parameter name: it is Google's "hl".
                builder.AppendFormat(Cte.Google.HostLanguageParamFormat, "hl",
                    Traduction.GetCultureNameFromLangEnum(Variables.Langue));
                builder.AppendFormat(Cte.Google.RoutingSrcParamFormat,
                    this.SourceAddressParamName,
                    sourceAddress.ToParam());
                if (destinationAddresses.Count > 0)
                {
                    builder.AppendFormat(Cte.Google.RoutingDstParamFormat,
                        this.DestinationAddressParamName,
                        destinationAddresses[0].ToParam());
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

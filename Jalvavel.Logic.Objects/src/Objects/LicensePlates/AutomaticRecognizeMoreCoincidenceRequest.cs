/*
 * The Plates override gets its own backing field, so here it starts at 0, not the base default of
 * 1.
 */
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    public class AutomaticRecognizeMoreCoincidenceRequest : AutomaticRecognizeRequest
    {
        [JsonProperty("nro_platenumber")]
        public override int Plates { get; set; }
    }
}

/*
 * Wraps a part's attributes under a "part" key; the piece list's parts hold this type.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class PartObject {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public PartObjectAttributes part {
            get;
            set;
        }
    }
}

using Newtonsoft.Json;

// Models shared by the EMS 5.3 activation and entitlement answers, in the namespace their callers name
// (Common.MarketGroup, using VelviLor.Common). Written from their uses.
namespace VelviLor.Common
{
    /// <summary>The market group an entitlement belongs to; EMS53Helper tells LDK from RMS entitlements by it.</summary>
    public class MarketGroup
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }

    // Only stands as a member type: nothing reads a member of it.
    public class Enforcement { }
}

using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>Configuration of position limits.</summary>
    public class HandlingPositionLimitsConfiguration
    {
        /// <summary>
        /// These keys are shared by the constructor parameters and the properties.
        /// </summary>
        internal const string s_minJsonProperty = "min";

        internal const string s_maxJsonProperty = "max";

        private readonly float? m_min;

        private readonly float? m_max;

        /// <summary>Configuration of position limits.</summary>
        /// <param name="min">The min.</param>
        /// <param name="max">The maximum.</param>
        [JsonConstructor]
        public HandlingPositionLimitsConfiguration(
            [JsonProperty(s_minJsonProperty)] float? min,
            [JsonProperty(s_maxJsonProperty)] float? max)
        {
            // There is no check that min is at most max. Either value may be null when missing
            // from the JSON.
            m_min = min;
            m_max = max;
        }

        /// <summary>Gets the minimum position limit.</summary>
        /// <value>The minimum.</value>
        [JsonProperty(s_minJsonProperty)]
        public float? Min => m_min;

        /// <summary>Gets the maximum position limit.</summary>
        /// <value>The maximum.</value>
        [JsonProperty(s_maxJsonProperty)]
        public float? Max => m_max;
    }
}

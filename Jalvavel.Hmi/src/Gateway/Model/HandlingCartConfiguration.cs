using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>Configuration of cart geometry.</summary>
    public class HandlingCartConfiguration
    {
        /// <summary>
        /// The key text must match the JSON files exactly. Changing its spelling stops existing
        /// files from supplying the length.
        /// </summary>
        internal const string s_lenghtJsonProperty = "lenght";

        internal const string s_lineupOffsetJsonProperty = "lineupOffset";

        internal const string s_lineupLenghtJsonProperty = "lineupLenght";

        internal const string s_workAreasDistanceJsonProperty = "workAreasDistance";

        /// <summary>
        /// Geometry values are nullable, so an absent key gives null rather than 0.
        /// </summary>
        private readonly float? m_lenght;

        private readonly float? m_lineupOffset;

        private readonly float? m_lineupLenght;

        private readonly float? m_workAreasDistance;

        /// <summary>Configuration of cart geometry.</summary>
        /// <param name="lenght">The cart lenght.</param>
        /// <param name="lineupOffset">The cart lineup offset.</param>
        /// <param name="lineupLenght">The cart lineup lenght.</param>
        /// <param name="workAreasDistance">The cart work areas distance.</param>
        [JsonConstructor]
        public HandlingCartConfiguration(
            [JsonProperty(s_lenghtJsonProperty)] float? lenght,
            [JsonProperty(s_lineupOffsetJsonProperty)] float? lineupOffset,
            [JsonProperty(s_lineupLenghtJsonProperty)] float? lineupLenght,
            [JsonProperty(s_workAreasDistanceJsonProperty)] float? workAreasDistance)
        {
            // Values are stored without any range or consistency check between length, offset and
            // distance.
            m_lenght = lenght;
            m_lineupOffset = lineupOffset;
            m_lineupLenght = lineupLenght;
            m_workAreasDistance = workAreasDistance;
        }

        /// <summary>Gets the cart lenght.</summary>
        /// <value>The lenght.</value>
        [JsonProperty(s_lenghtJsonProperty)]
        public float? Lenght => m_lenght;

        /// <summary>Gets the cart lineup offset.</summary>
        /// <value>The lineup offset.</value>
        [JsonProperty(s_lineupOffsetJsonProperty)]
        public float? LineupOffset => m_lineupOffset;

        /// <summary>Gets the cart lineup lenght.</summary>
        /// <value>The lineup lenght.</value>
        [JsonProperty(s_lineupLenghtJsonProperty)]
        public float? LineupLenght => m_lineupLenght;

        /// <summary>Gets the cart work areas distance.</summary>
        /// <value>The work areas distance.</value>
        [JsonProperty(s_workAreasDistanceJsonProperty)]
        public float? WorkAreasDistance => m_workAreasDistance;
    }
}

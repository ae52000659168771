using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    ///  Configuration with geometry and limits of pieces on handling.
    /// </summary>
    public class HandlingPiecesConfiguration
    {
        /// <summary>
        /// This key is shared by the constructor parameter and the property.
        /// </summary>
        internal const string s_maxLengthJsonProperty = "maxLength";

        internal const string s_distanceJsonProperty = "distance";

        internal const string s_lineupToleranceJsonProperty = "lineupTolerance";

        internal const string s_heightToleranceJsonProperty = "heightTolerance";

        internal const string s_widthToleranceJsonProperty = "widthTolerance";

        /// <summary>
        /// All values are nullable, so a key missing from the JSON gives null, not 0. Units are
        /// those of the configuration file; nothing here converts them.
        /// </summary>
        private readonly float? m_maxLength;

        private readonly float? m_distance;

        private readonly float? m_lineupTolerance;

        private readonly float? m_heightTolerance;

        private readonly float? m_widthTolerance;

        /// <summary>Configuration with geometry and limits of pieces on handling.</summary>
        /// <param name="maxLength">Maximum length of the pieces</param>
        /// <param name="distance">Minimum distance between pieces on same element.</param>
        /// <param name="lineupTolerance">Lineup tolerance.</param>
        /// <param name="heightTolerance">Height tolerance.</param>
        /// <param name="widthTolerance">Width tolerance.</param>
        [JsonConstructor]
        public HandlingPiecesConfiguration(
            [JsonProperty(s_maxLengthJsonProperty)] float? maxLength,
            [JsonProperty(s_distanceJsonProperty)] float? distance,
            [JsonProperty(s_lineupToleranceJsonProperty)] float? lineupTolerance,
            [JsonProperty(s_heightToleranceJsonProperty)] float? heightTolerance,
            [JsonProperty(s_widthToleranceJsonProperty)] float? widthTolerance)
        {
            // There is no range check. Negative or zero values are stored as given.
            m_maxLength = maxLength;
            m_distance = distance;
            m_lineupTolerance = lineupTolerance;
            m_heightTolerance = heightTolerance;
            m_widthTolerance = widthTolerance;
        }

        /// <summary>Gets the maximum length of the pieces.</summary>
        /// <value>The maximum length.</value>
        [JsonProperty(s_maxLengthJsonProperty)]
        public float? MaxLength => m_maxLength;

        /// <summary>Gets the minimum distance between pieces on same element.</summary>
        /// <value>The distance.</value>
        [JsonProperty(s_distanceJsonProperty)]
        public float? Distance => m_distance;

        /// <summary>Gets the lineup tolerance.</summary>
        /// <value>The lineup tolerance.</value>
        [JsonProperty(s_lineupToleranceJsonProperty)]
        public float? LineupTolerance => m_lineupTolerance;

        /// <summary>Gets the height tolerance.</summary>
        /// <value>The height tolerance.</value>
        [JsonProperty(s_heightToleranceJsonProperty)]
        public float? HeightTolerance => m_heightTolerance;

        /// <summary>Gets the width tolerance.</summary>
        /// <value>The width tolerance.</value>
        [JsonProperty(s_widthToleranceJsonProperty)]
        public float? WidthTolerance => m_widthTolerance;
    }
}

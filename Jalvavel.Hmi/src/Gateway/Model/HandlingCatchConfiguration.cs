using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>Configuration of catch geometry.</summary>
    public class HandlingCatchConfiguration
    {
        /// <summary>
        /// This key is shared by the constructor parameter and the property.
        /// </summary>
        internal const string s_widthJsonProperty = "width";

        internal const string s_selectableJsonProperty = "selectable";

        internal const string s_bidirectionalJsonProperty = "bidirectional";

        private readonly float? m_width;

        /// <summary>
        /// A null here means the value was not configured, which is not the same as false. Callers
        /// must choose their own default.
        /// </summary>
        private readonly bool? m_selectable;

        private readonly bool? m_bidirectional;

        /// <summary>Configuration of catch geometry.</summary>
        /// <param name="width">The catch width.</param>
        /// <param name="selectable">If true, it is valid to extract pieces from magazine.</param>
        /// <param name="bidirectional">
        ///  If true, it is possible to move the pieces entering the sorting bed or the magazine from the opposite
        ///  side.
        /// </param>
        [JsonConstructor]
        public HandlingCatchConfiguration(
            [JsonProperty(s_widthJsonProperty)] float? width,
            [JsonProperty(s_selectableJsonProperty)] bool? selectable,
            [JsonProperty(s_bidirectionalJsonProperty)] bool? bidirectional)
        {
            // Values are stored unchecked. A null width means the key was absent from the JSON.
            m_width = width;
            m_selectable = selectable;
            m_bidirectional = bidirectional;
        }

        /// <summary>Gets the catch width.</summary>
        /// <value>The width.</value>
        [JsonProperty(s_widthJsonProperty)]
        public float? Width => m_width;

        /// <summary>
        ///  If true, it is valid to extract pieces from magazine.
        /// </summary>
        /// <value><c>true</c> if selectable; otherwise, <c>false</c>.</value>
        [JsonProperty(s_selectableJsonProperty)]
        public bool? Selectable => m_selectable;

        /// <summary>
        ///  If true, it is possible to move the pieces entering the sorting bed or the magazine from the opposite side.
        /// </summary>
        /// <value><c>true</c> if bidirectional; otherwise, <c>false</c>.</value>
        [JsonProperty(s_bidirectionalJsonProperty)]
        public bool? Bidirectional => m_bidirectional;
    }
}

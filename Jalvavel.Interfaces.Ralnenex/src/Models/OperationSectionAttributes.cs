/*
 * Describes the cross-section an operation cuts, and its attributes mix two rules for zero values.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class OperationSectionAttributes {

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string type {
            get;
            set;
        }

        /// <summary>
        /// width, height, diameter and edgesRadius use Ignore, so 0 removes the key. A round
        /// section with diameter 12 and the other sizes 0 serializes as type, diameter and
        /// thickness only.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double width {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double height {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double diameter {
            get;
            set;
        }

        /// <summary>
        /// Unlike its siblings, thickness is written even when it is 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double thickness {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double edgesRadius {
            get;
            set;
        }

    }
}

/*
 * Holds one operation's settings, and its attributes decide which of them reach the JSON.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class OperationObjectAttributes {
        /// <summary>
        /// Strings and nested objects marked Ignore are dropped when null, so an operation with no
        /// holeType, section or positioning simply lacks those keys.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string type {
            get;
            set;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string name {
            get;
            set;
        }

        /// <summary>
        /// Populate drops the Ignore flag, so the serializer-wide ignore setting is overridden and
        /// a value of 0 is still written as "oversizing":0.0; upperLength and lowerLength behave
        /// the same way.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double oversizing {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string holeType {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double upperLength {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double lowerLength {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public OperationSectionAttributes section {
            get;
            set;
        }

        /// <summary>
        /// For strings the default is null, which NullValueHandling already drops, so Populate
        /// changes nothing in the output; a set value, including an empty string, is written, and
        /// alignment works the same way.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string filled {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public OperationPositioningAttributes positioning {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string alignment {
            get;
            set;
        }
    }
}

/*
 * Places an operation on a part by a reference type, a distance x, two angles, a depth, an offset
 * and a tool-axis rotation.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class OperationPositioningAttributes {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string type {
            get;
            set;
        }

        /// <summary>
        /// Every numeric member here uses Populate, so all six numeric keys are always written. For
        /// example, a positioning with only x set to 250 still serializes xzAngle, yzAngle, depth,
        /// offset and toolAxisRotation as 0.0, and only type disappears, when it is null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double x {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double xzAngle {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double yzAngle {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double depth {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double offset {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public double toolAxisRotation {
            get;
            set;
        }
    }
}

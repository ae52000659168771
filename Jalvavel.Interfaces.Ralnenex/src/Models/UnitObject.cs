/*
 * Sets the units of measurement that go with a parts list.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public partial class UnitObject {
        /// <summary>
        /// linear starts as null, so it is omitted until set, while angular starts as "degrees" and
        /// is written unless it is changed to null.
        /// </summary>
        public UnitObject() {            
            linear = null;
            angular = "degrees";
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string linear {
            get;
            set;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string angular {
            get;
            set;
        }
    }
}

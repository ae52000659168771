/*
 * Describes one part and the operations applied to it, and can write itself to JSON on its own or
 * as part of a PieceObjectsList.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class PartObjectAttributes {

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

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string material {
            get;
            set;
        }

        /// <summary>
        /// With Ignore, a quantity of 0 is omitted entirely rather than written as 0, and length
        /// works the same way.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int quantity {
            get;
            set;
        }

        /// <summary>
        /// Only null is treated as the default for a list, so a null list is omitted while an empty
        /// list is written as [].
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public List<OperationObject> operations {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double length {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public PartSectionAttributes section {
            get;
            set;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public PartPositioningAttributes positioning {
            get;
            set;
        }
        /// <summary>
        /// Creates the list on first use, which is why the list stays null, and absent from the
        /// JSON, until an operation is added. It returns the same instance so calls can be chained.
        /// A null argument is appended as is, and Json.NET writes it as null inside the array,
        /// because the null rule applies to properties and not to collection items.
        /// </summary>
        public PartObjectAttributes AddOperation(OperationObject op) {
            if (operations == null) {
                operations = new List<OperationObject>();
            }
            operations.Add(op);
            return this;
        }

        /// <summary>
        /// Uses the same settings as the list serializers, so one part produces the same JSON here
        /// as inside a parts array. Operation members marked Populate still override the ignore
        /// defaults.
        /// </summary>
        public string Serialize() {
            var oSerializerSettings = new JsonSerializer();
            oSerializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            oSerializerSettings.NullValueHandling = NullValueHandling.Ignore;

            using (var stringwriter = new System.IO.StringWriter()) {
                using (var writer = new JsonTextWriter(stringwriter)) {
                    oSerializerSettings.Serialize(writer, this);
                    return stringwriter.ToString();
                }
            }
        }
    }
}

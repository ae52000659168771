/*
 * Serializes a list of typed entries, together with an optional units object, into a JSON string
 * whose top-level keys are the public names "units" and "parts".
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public abstract class ObjectsList <T> : BaseObjectsList {

        /// <summary>
        /// Public field with no attribute, so the serializer settings below apply and a null units
        /// object leaves out the "units" key.
        /// </summary>
        public UnitObject units;
        public List<T> parts {
            get;
            set;
        }

        /// <summary>
        /// The serializer-level ignore rules cover only members without their own JsonProperty
        /// settings, such as units and parts; attributed members keep their own rules.
        /// </summary>
        public string Serialize() {
            var oSerializerSettings = new JsonSerializer();
            oSerializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            oSerializerSettings.NullValueHandling = NullValueHandling.Ignore;

            using (var stringwriter = new StringWriter()) {
                using (var writer = new JsonTextWriter(stringwriter)) {
                    oSerializerSettings.Serialize(writer, this);
                    return stringwriter.ToString();
                }
            }
        }

    }
}

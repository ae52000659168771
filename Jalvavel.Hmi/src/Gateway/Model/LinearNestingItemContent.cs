/*
 * Holds exactly one of two content variants, a LinearNestingItemContentCut or a
 * LinearNestingItemContentPiece, behind the single ActualInstance property. Both constructors and
 * the property setter accept only these two exact runtime types. FromJson tries to deserialize the
 * text as each variant in turn and accepts the result only when exactly one attempt succeeds. The
 * JSON converter is attached to the class by attribute, so Newtonsoft serialization goes through
 * ToJson on write and FromJson on read, and the wrapper never appears as its own JSON level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Because of this attribute, Newtonsoft uses the converter wherever this type is serialized,
    /// for example as the Content property of LinearNestingItem.
    /// </summary>
    [JsonConverter(typeof(LinearNestingItemContentJsonConverter))]
    [DataContract(Name = "LinearNestingItemContent")]
    public class LinearNestingItemContent : AbstractOpenAPISchema, IEquatable<LinearNestingItemContent>, IValidatableObject
    {
        /// <summary>
        /// Backing store written only by the ActualInstance setter, so once constructed it holds a
        /// Cut or a Piece object.
        /// </summary>
        private object _actualInstance;
        public LinearNestingItemContent(LinearNestingItemContentCut actualInstance)
        {
            this.IsNullable = false;
            this.SchemaType= "oneOf";
            // Null is rejected here with an ArgumentException before the setter's type check runs.
            if (actualInstance == null)
            {
                throw new ArgumentException("Invalid instance found. Must not be null.");
            }
            else
            {
                ActualInstance = actualInstance;
            }
        }
        /// <summary>
        /// Same steps as the Cut constructor, so callers choose the variant through C# overload
        /// resolution on the argument type.
        /// </summary>
        public LinearNestingItemContent(LinearNestingItemContentPiece actualInstance)
        {
            this.IsNullable = false;
            this.SchemaType= "oneOf";
            if (actualInstance == null)
            {
                throw new ArgumentException("Invalid instance found. Must not be null.");
            }
            else
            {
                ActualInstance = actualInstance;
            }
        }

        /// <summary>
        /// Gets or Sets ActualInstance
        /// </summary>
        public override Object ActualInstance
        {
            get
            {
                return _actualInstance;
            }
            set
            {
        // GetType() compares the exact runtime type, so an instance of a class derived from either
        // variant falls through to the exception branch.
        if (value.GetType() == typeof(LinearNestingItemContentCut))
            {
                this._actualInstance = value;
        }
        else if (value.GetType() == typeof(LinearNestingItemContentPiece))
        {
            this._actualInstance = value;
        }
        else
        {
            throw new ArgumentException("Invalid instance found. Must be the following types:"+ Environment.NewLine +" - " + typeof(LinearNestingItemContentCut).FullName + Environment.NewLine +" - " + typeof(LinearNestingItemContentPiece).FullName);
        }                }
        }

        /// <summary>
        /// Get the actual instance of `LinearNestingItemContentCut`. If the actual instance is not `LinearNestingItemContentCut`,
        /// the InvalidClassException will be thrown
        /// </summary>
        /// <returns>An instance of LinearNestingItemContentCut</returns>
        public LinearNestingItemContentCut GetLinearNestingItemContentCut()
        {
            // The explicit cast fails with a cast exception when ActualInstance holds the Piece
            // variant, so callers should check the held type first.
            return (LinearNestingItemContentCut)this.ActualInstance;
        }

        /// <summary>
        /// Get the actual instance of `LinearNestingItemContentPiece`. If the actual instance is not `LinearNestingItemContentPiece`,
        /// the InvalidClassException will be thrown
        /// </summary>
        /// <returns>An instance of LinearNestingItemContentPiece</returns>
        public LinearNestingItemContentPiece GetLinearNestingItemContentPiece()
        {
            // Mirror of the Cut getter: the cast fails when the held instance is a Cut.
            return (LinearNestingItemContentPiece)this.ActualInstance;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LinearNestingItemContent {\n");
            // Delegates to the held variant's own ToString, so the variant's fields appear nested
            // inside this wrapper text.
            sb.Append("  ActualInstance: ").Append(this.ActualInstance).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public override string ToJson()
        {
            // Only the held variant is serialized, so the output is the Cut or Piece object's own
            // JSON with no wrapper property around it.
            return JsonConvert.SerializeObject(this.ActualInstance, LinearNestingItemContent.SerializerSettings);
        }

        /// <summary>
        /// Converts the JSON string into an instance of LinearNestingItemContent
        /// </summary>
        /// <param name="jsonString">JSON string</param>
        /// <returns>An instance of LinearNestingItemContent</returns>
        public static LinearNestingItemContent FromJson(string jsonString)
        {
            LinearNestingItemContent newLinearNestingItemContent = null;
            // A null or empty string yields null instead of an exception.
            if (string.IsNullOrEmpty(jsonString))
            {
                return newLinearNestingItemContent;
            }

            // Counts successful attempts; both attempts always run, so a text that fits both
            // variants is detected as ambiguous rather than silently taken as Cut.
            int match = 0;
            List<string> matchedTypes = new List<string>();
            try
            {
                // Reflection picks between the two settings objects depending on whether the
                // variant declares an AdditionalProperties property.
                if(typeof(LinearNestingItemContentCut).GetProperty("AdditionalProperties") == null)
                {
                    newLinearNestingItemContent = new LinearNestingItemContent(JsonConvert.DeserializeObject<LinearNestingItemContentCut>(jsonString, LinearNestingItemContent.SerializerSettings));
                }
                else
                {
                    newLinearNestingItemContent = new LinearNestingItemContent(JsonConvert.DeserializeObject<LinearNestingItemContentCut>(jsonString, LinearNestingItemContent.AdditionalPropertiesSerializerSettings));
                }
                // Reached only if deserialization and the constructor both succeeded; for the text
                // "null" DeserializeObject returns null, the constructor throws, and the attempt
                // counts as no match.
                matchedTypes.Add("LinearNestingItemContentCut");
                match++;
            }
            catch (Exception exception)
            {
                // A failed attempt is only written to debug output; the outcome is decided by the
                // match count below.
                System.Diagnostics.Debug.WriteLine(exception.Message);
            }

            try
            {
                if(typeof(LinearNestingItemContentPiece).GetProperty("AdditionalProperties") == null)
                {
                    // This assignment replaces the Cut result, but if both attempts succeed the
                    // method throws below, so the overwrite never reaches the caller.
                    newLinearNestingItemContent = new LinearNestingItemContent(JsonConvert.DeserializeObject<LinearNestingItemContentPiece>(jsonString, LinearNestingItemContent.SerializerSettings));
                }
                else
                {
                    newLinearNestingItemContent = new LinearNestingItemContent(JsonConvert.DeserializeObject<LinearNestingItemContentPiece>(jsonString, LinearNestingItemContent.AdditionalPropertiesSerializerSettings));
                }
                matchedTypes.Add("LinearNestingItemContentPiece");
                match++;
            }
            catch (Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
            }

            // No variant accepted the text, so the method throws InvalidDataException with the
            // text included in the message.
            if (match == 0)
            {
                throw new InvalidDataException("The JSON string `" + jsonString + "` cannot be deserialized into any schema defined.");
            }
            else if (match > 1)
            {
                // Two matches throw as well, with the message naming both matched variants.
                throw new InvalidDataException("The JSON string `" + jsonString + "` incorrectly matches more than one schema (should be exactly one match): " + string.Join(", ", matchedTypes));
            }

            return newLinearNestingItemContent;
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as LinearNestingItemContent);
        }

        /// <summary>
        /// Returns true if LinearNestingItemContent instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingItemContent to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingItemContent input)
        {
            if (input == null)
                return false;

            // Equality is delegated to the held variant's own Equals, so the result depends on how
            // that variant compares itself with the other instance.
            return this.ActualInstance.Equals(input.ActualInstance);
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                // With no instance the hash stays 41; otherwise it is 41 * 59 = 2419 plus the
                // variant's hash, wrapping on overflow.
                if (this.ActualInstance != null)
                    hashCode = hashCode * 59 + this.ActualInstance.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type LinearNestingItemContent
    /// </summary>
    public class LinearNestingItemContentJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // ToJson is found and invoked by reflection on the value, and its text is written raw,
            // so the JSON that ToJson returns goes into the output unchanged.
            writer.WriteRawValue((string)typeof(LinearNestingItemContent).GetMethod("ToJson").Invoke(value, null));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null token maps to a null Content rather than going through FromJson, which
            // would return null for an empty string anyway.
            if(reader.TokenType == JsonToken.Null)
            {
                 return null;
            }
            else
            {
                // The current token is loaded as a JObject, so a non-object token makes
                // JObject.Load throw; the object is then rewritten as compact text for FromJson to
                // parse.
                return LinearNestingItemContent.FromJson(JObject.Load(reader).ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        /// <summary>
        /// Returning false keeps this converter from being picked for other types when it sits in a
        /// serializer's converter list, while the class attribute still applies it to
        /// LinearNestingItemContent.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return false;
        }
    }
}

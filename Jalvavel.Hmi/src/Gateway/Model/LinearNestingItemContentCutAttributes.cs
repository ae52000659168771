using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Geometry of a single cut: its offset, web angle and flange angle. All three are plain
    /// doubles with no unit or range checks.
    /// </summary>
    [DataContract(Name = "LinearNestingItemContentCutAttributes")]
    public class LinearNestingItemContentCutAttributes : IEquatable<LinearNestingItemContentCutAttributes>, IValidatableObject
    {
        private double _offset;
        private double _webAngle;
        private double _flangeAngle;

        /// <summary>
        /// Each parameter defaults to 0.0, so a default instance describes a zero offset with zero
        /// angles.
        /// </summary>
        public LinearNestingItemContentCutAttributes(double offset = default(double), double webAngle = default(double), double flangeAngle = default(double))
        {
            Offset = offset;
            WebAngle = webAngle;
            FlangeAngle = flangeAngle;
        }

        /// <summary>
        /// Gets or Sets Offset
        /// </summary>
        [DataMember(Name = "Offset", EmitDefaultValue = true)]
        public double Offset
        {
            get => _offset;
            set => _offset = value;
        }

        /// <summary>
        /// Gets or Sets WebAngle
        /// </summary>
        [DataMember(Name = "WebAngle", EmitDefaultValue = true)]
        public double WebAngle
        {
            get => _webAngle;
            set => _webAngle = value;
        }

        /// <summary>
        /// Gets or Sets FlangeAngle
        /// </summary>
        [DataMember(Name = "FlangeAngle", EmitDefaultValue = true)]
        public double FlangeAngle
        {
            get => _flangeAngle;
            set => _flangeAngle = value;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LinearNestingItemContentCutAttributes {\n");

            // Appending a double uses the current culture, so this text can show a decimal comma;
            // ToJson always writes a decimal point.
            sb.Append("  Offset: ").Append(Offset).Append("\n");
            sb.Append("  WebAngle: ").Append(WebAngle).Append("\n");
            sb.Append("  FlangeAngle: ").Append(FlangeAngle).Append("\n");

            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return Equals(input as LinearNestingItemContentCutAttributes);
        }

        /// <summary>
        /// Returns true if LinearNestingItemContentCutAttributes instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingItemContentCutAttributes to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingItemContentCutAttributes input)
        {
            if (input == null)
            {
                return false;
            }
            return
                (
                    Offset == input.Offset ||
                    (Offset.Equals(input.Offset))
                ) &&
                (
                    WebAngle == input.WebAngle ||
                    (WebAngle.Equals(input.WebAngle))
                ) &&
                (
                    FlangeAngle == input.FlangeAngle ||
                    (FlangeAngle.Equals(input.FlangeAngle))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The multiply-add chain may overflow and is meant to wrap; for example, with all
            // three values zero the result is ((41 * 59) * 59) * 59 = 8,421,619.
            unchecked
            {
                int hashCode = 41;
                // The fields are mixed in a fixed order, so swapping WebAngle and FlangeAngle
                // usually changes the hash.
                hashCode = (hashCode * 59) + Offset.GetHashCode();
                hashCode = (hashCode * 59) + WebAngle.GetHashCode();
                hashCode = (hashCode * 59) + FlangeAngle.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // There are no rules, so any values, NaN and infinities included, pass validation.
            yield break;
        }
    }
}

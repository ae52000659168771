using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// This wraps the list of features so that the JSON has the form {"activationFeature": [...]}.
    /// </summary>
    [DataContract]
    public class ActivationProductActivationFeatures : IEquatable<ActivationProductActivationFeatures>, IValidatableObject
    {
        
        private List<ActivationProductActivationFeaturesActivationFeature> _activationFeature;
        
        
        /// <summary>
        /// The list is stored by reference, so later changes the caller makes to it show up here.
        /// </summary>
        public ActivationProductActivationFeatures(List<ActivationProductActivationFeaturesActivationFeature> activationFeature = default(List<ActivationProductActivationFeaturesActivationFeature>))
        {
            ActivationFeature = activationFeature;
        }
        
        /// <summary>
        /// Gets or Sets ActivationFeature
        /// </summary>
        [DataMember(Name="activationFeature", EmitDefaultValue=false)]
        public List<ActivationProductActivationFeaturesActivationFeature> ActivationFeature
        {
            get
            {
                return _activationFeature;
            }
            set
            {
                _activationFeature = value;
            }
        }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ActivationProductActivationFeatures {\n");
            // List<T>.ToString gives the type name, so this line does not show the items.
            sb.Append("  ActivationFeature: ").Append((object)ActivationFeature).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        
        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as ActivationProductActivationFeatures);
        }

        /// <summary>
        /// Returns true if ActivationProductActivationFeatures instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationProductActivationFeatures to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationProductActivationFeatures input)
        {
            if (input == null)
                return false;
            // SequenceEqual compares the items in order using each item's Equals, so the same
            // features in a different order do not match. The reference test lets two null lists
            // count as equal, but a null list never equals an empty one.
            return 
                (
                    this.ActivationFeature == input.ActivationFeature ||
                    (
                        this.ActivationFeature != null &&
                        input.ActivationFeature != null &&
                        this.ActivationFeature.SequenceEqual(input.ActivationFeature)
                    )
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            int hashCode = 41;
            {
                if (ActivationFeature != null)
                    foreach (var item in ActivationFeature)
                        hashCode = hashCode * 59 + (item == null ? 0 : item.GetHashCode());
            }
            return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        { 
            // No rule is checked, so an empty or null list passes.
            yield break;
        }
    }
}

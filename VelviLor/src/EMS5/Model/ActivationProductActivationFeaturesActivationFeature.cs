/*
 * Plain data model for one activation feature entry: a feature, an activation license model and a
 * license key reference string, each of which may be null. Lists of these entries sit inside
 * ActivationProductActivationFeatures. Its SequenceEqual comparison and per-item hash loop call
 * this class's Equals and GetHashCode, so the rules here decide when two feature lists match.
 * Serializers read the members under their DataMember names and leave out any that are null, and
 * validation accepts every state.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace VelviLor.EMS5.Model
{
    [DataContract]
    public class ActivationProductActivationFeaturesActivationFeature : IEquatable<ActivationProductActivationFeaturesActivationFeature>, IValidatableObject
    {
        
        private ActivationProductActivationFeaturesFeature _feature;
        private ActivationProductActivationFeaturesActivationLicenseModel _activationLicenseModel;
        /// <summary>
        /// Held as plain text with no format or length check. Whatever the caller passes is stored.
        /// </summary>
        private string _licenseKeyRef;
        
        
        /// <summary>
        /// All three parameters default to null, so an instance built with no arguments hashes to
        /// 41 and equals any other instance whose members are all null.
        /// </summary>
        public ActivationProductActivationFeaturesActivationFeature(ActivationProductActivationFeaturesFeature feature = default(ActivationProductActivationFeaturesFeature), ActivationProductActivationFeaturesActivationLicenseModel activationLicenseModel = default(ActivationProductActivationFeaturesActivationLicenseModel), string licenseKeyRef = default(string))
        {
            this.Feature = feature;
            this.ActivationLicenseModel = activationLicenseModel;
            this.LicenseKeyRef = licenseKeyRef;
        }
        
        /// <summary>
        /// Gets or Sets Feature
        /// </summary>
        [DataMember(Name="feature", EmitDefaultValue=false)]
        public ActivationProductActivationFeaturesFeature Feature
        {
            get
            {
                return _feature;
            }
            set
            {
                // Stores the value with no check. Changing it after the instance is placed in a
                // hash-based collection or in a compared list changes the result of Equals and
                // GetHashCode.
                _feature = value;
            }
        }
        
        /// <summary>
        /// Gets or Sets ActivationLicenseModel
        /// </summary>
        [DataMember(Name="activationLicenseModel", EmitDefaultValue=false)]
        public ActivationProductActivationFeaturesActivationLicenseModel ActivationLicenseModel
        {
            get
            {
                return _activationLicenseModel;
            }
            set
            {
                _activationLicenseModel = value;
            }
        }
        
        /// <summary>
        /// Gets or Sets LicenseKeyRef
        /// </summary>
        [DataMember(Name="licenseKeyRef", EmitDefaultValue=false)]
        public string LicenseKeyRef
        {
            get
            {
                return _licenseKeyRef;
            }
            set
            {
                _licenseKeyRef = value;
            }
        }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ActivationProductActivationFeaturesActivationFeature {\n");
            sb.Append("  Feature: ").Append((object)Feature).Append("\n");
            sb.Append("  ActivationLicenseModel: ").Append((object)ActivationLicenseModel).Append("\n");
            // The string goes through Append(string), which writes nothing for null, so a missing
            // key and an empty key print the same way.
            sb.Append("  LicenseKeyRef: ").Append(LicenseKeyRef).Append("\n");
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
            // Null or an object of another type becomes null through the as cast, and the typed
            // overload then returns false.
            return this.Equals(input as ActivationProductActivationFeaturesActivationFeature);
        }

        /// <summary>
        /// Returns true if ActivationProductActivationFeaturesActivationFeature instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationProductActivationFeaturesActivationFeature to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationProductActivationFeaturesActivationFeature input)
        {
            if (input == null)
                return false;
            // Feature and ActivationLicenseModel match by reference or by their own Equals.
            // LicenseKeyRef matches through string.Equals, which is ordinal and case-sensitive, so
            // keys that differ only in letter case are unequal. A null key on this side against a
            // non-null key on the other is unequal.
            return 
                (
                    this.Feature == input.Feature ||
                    (
                        this.Feature != null &&
                        this.Feature.Equals(input.Feature)
                    )
                ) && 
                (
                    this.ActivationLicenseModel == input.ActivationLicenseModel ||
                    (
                        this.ActivationLicenseModel != null &&
                        this.ActivationLicenseModel.Equals(input.ActivationLicenseModel)
                    )
                ) && 
                (
                    this.LicenseKeyRef == input.LicenseKeyRef ||
                    (
                        this.LicenseKeyRef != null &&
                        this.LicenseKeyRef.Equals(input.LicenseKeyRef)
                    )
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Uses the same 41 and 59 scheme, and null members add nothing. Example: with Feature
            // null, model hash m and key hash k, the result is (41*59+m)*59+k = (2419+m)*59+k,
            // wrapping on overflow. Instances with different null patterns can therefore collide,
            // and Equals still tells them apart.
            int hashCode = 41;
            {
                if (Feature != null)
                    hashCode = hashCode * 59 + Feature.GetHashCode();
                if (ActivationLicenseModel != null)
                    hashCode = hashCode * 59 + ActivationLicenseModel.GetHashCode();
                // String.GetHashCode is not guaranteed to be the same across processes or
                // runtimes, so keep this hash code in memory only and don't store or send it.
                if (LicenseKeyRef != null)
                    hashCode = hashCode * 59 + LicenseKeyRef.GetHashCode();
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
            // Yields nothing. No member is required and no value is checked.
            yield break;
        }
    }
}

using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
namespace VelviLor.EMS5.Model 
{ 
    /// <summary>
    /// LicenseKey represents key information that falls under a single key generation technology (one key generation technology can generate multiple keys).  Each License will typically have a single LicenseKey construct associated with it.  However, there are some instance where additional keys are part of a License (for example RTUs or IVMs may have a secondary license that accompanies the initial license).  The license key describes the key format the key type and the key encoding.  The standard format that the license generation tool will build is a text-based key.  Key types dictate the key characteristics of the key.  
    /// </summary>
    [DataContract]
    public class LicenseKey :  IEquatable<LicenseKey>, IValidatableObject
    {

        /// <summary>
        /// key format
        /// </summary>
        /// <value>key format</value>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum KeyFormatEnum
        {
            /// <summary>
            /// Enum TEXT for value: TEXT
            /// </summary>
            [EnumMember(Value = "TEXT")]
            TEXT = 1,

            /// <summary>
            /// Enum BINARY for value: BINARY
            /// </summary>
            [EnumMember(Value = "BINARY")]
            BINARY = 2
        }

        /// <summary>
        /// Kept nullable so an unset format stays distinct from TEXT or BINARY; with
        /// EmitDefaultValue=false a null value is left out of serialized output instead of being
        /// written as null.
        /// </summary>
        private Nullable<KeyFormatEnum> _KeyFormat;
        /// <summary>
        /// The key format type.
        /// </summary>
        /// <value>The key format type.</value>
        [DataMember(Name="keyFormat", EmitDefaultValue=false)]
        public Nullable<KeyFormatEnum> KeyFormat { get { return this._KeyFormat;} set { this._KeyFormat = value;} }

        /// <summary>
        /// key type
        /// </summary>
        /// <value>key type</value>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum KeyTypeEnum
        {
            /// <summary>
            /// Enum NORMAL for value: NORMAL
            /// </summary>
            [EnumMember(Value = "NORMAL")]
            NORMAL = 1,

            /// <summary>
            /// Enum RTU for value: RTU
            /// </summary>
            [EnumMember(Value = "RTU")]
            RTU = 2,

            /// <summary>
            /// Enum ACCUMLATIVE for value: ACCUMLATIVE
            /// </summary>
            [EnumMember(Value = "ACCUMLATIVE")]
            ACCUMLATIVE = 3
        }

        /// <summary>
        /// Kept nullable like the format; the enum members start at 1, so the numeric default 0
        /// matches no named key type.
        /// </summary>
        private Nullable<KeyTypeEnum> _KeyType;
        /// <summary>
        /// The key type.
        /// </summary>
        /// <value>The key type.</value>
        [DataMember(Name="keyType", EmitDefaultValue=false)]
        public Nullable<KeyTypeEnum> KeyType { get { return this._KeyType;} set { this._KeyType = value;} }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseKey" /> class.
        /// </summary>
        /// <param name="keyGenTechnology">keyGenTechnology.</param>
        /// <param name="keyFormat">keyFormat.</param>
        /// <param name="keyType">keyType.</param>
        /// <param name="keyFileName">keyFileName.</param>
        /// <param name="keyFileDescription">keyFileDescription.</param>
        /// <param name="isWWU">isWWU.</param>
        /// <param name="key">key.</param>
        /// <param name="keyEncodingType">keyEncodingType.</param>
        /// <param name="licenseKeyRef">licenseKeyRef.</param>
        public LicenseKey(string keyGenTechnology = null, Nullable<LicenseKey.KeyFormatEnum> keyFormat = null, Nullable<LicenseKey.KeyTypeEnum> keyType = null, string keyFileName = null, string keyFileDescription = null, Nullable<bool> isWWU = null, string key = null, string keyEncodingType = null, string licenseKeyRef = null)
        {
            // Every parameter defaults to null, so a call with no arguments gives a key with all
            // fields unset; arguments are stored as given, with no checks.
            this.KeyGenTechnology = keyGenTechnology;
            this.KeyFormat = keyFormat;
            this.KeyType = keyType;
            this.KeyFileName = keyFileName;
            this.KeyFileDescription = keyFileDescription;
            this.IsWWU = isWWU;
            this.Key = key;
            this.KeyEncodingType = keyEncodingType;
            this.LicenseKeyRef = licenseKeyRef;
        }
        
        /// <summary>
        /// Gets or Sets KeyGenTechnology
        /// </summary>
        [DataMember(Name="keyGenTechnology", EmitDefaultValue=false)]
        public string KeyGenTechnology { get; set; }
        /// <summary>
        /// Gets or Sets KeyFileName
        /// </summary>
        [DataMember(Name="keyFileName", EmitDefaultValue=false)]
        public string KeyFileName { get; set; }
        /// <summary>
        /// Gets or Sets KeyFileDescription
        /// </summary>
        [DataMember(Name="keyFileDescription", EmitDefaultValue=false)]
        public string KeyFileDescription { get; set; }
        /// <summary>
        /// Gets or Sets IsWWU
        /// </summary>
        [DataMember(Name="isWWU", EmitDefaultValue=false)]
        public Nullable<bool> IsWWU { get; set; }
        /// <summary>
        /// Gets or Sets Key
        /// </summary>
        [DataMember(Name="key", EmitDefaultValue=false)]
        public string Key { get; set; }
        /// <summary>
        /// Gets or Sets KeyEncodingType
        /// </summary>
        [DataMember(Name="keyEncodingType", EmitDefaultValue=false)]
        public string KeyEncodingType { get; set; }
        /// <summary>
        /// Gets or Sets LicenseKeyRef
        /// </summary>
        [DataMember(Name="licenseKeyRef", EmitDefaultValue=false)]
        public string LicenseKeyRef { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null field or an empty nullable appends nothing, so it prints as the label
            // followed by an empty value. Enums print by member name, for example "KeyType: RTU".
            // The Key value is included as plain text.
            var sb = new StringBuilder();
            sb.Append("class LicenseKey {\n");
            sb.Append("  KeyGenTechnology: ").Append(KeyGenTechnology).Append("\n");
            sb.Append("  KeyFormat: ").Append(KeyFormat).Append("\n");
            sb.Append("  KeyType: ").Append(KeyType).Append("\n");
            sb.Append("  KeyFileName: ").Append(KeyFileName).Append("\n");
            sb.Append("  KeyFileDescription: ").Append(KeyFileDescription).Append("\n");
            sb.Append("  IsWWU: ").Append(IsWWU).Append("\n");
            sb.Append("  Key: ").Append(Key).Append("\n");
            sb.Append("  KeyEncodingType: ").Append(KeyEncodingType).Append("\n");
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
            // Newtonsoft honors the StringEnumConverter on both enums, so format and type appear
            // as names such as "TEXT" or "RTU", not as numbers.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any argument that is not a LicenseKey, including null, becomes null here and
            // compares unequal.
            return this.Equals(input as LicenseKey);
        }

        /// <summary>
        /// Returns true if LicenseKey instances are equal
        /// </summary>
        /// <param name="input">Instance of LicenseKey to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LicenseKey input)
        {
            if (input == null)
                return false;

            // All nine fields must match. A field matches when both sides are null or both hold
            // equal values. Strings compare ordinally and case-sensitively, so "Text" and "text"
            // differ.
            return 
                (
                    this.KeyGenTechnology == input.KeyGenTechnology ||
                    (this.KeyGenTechnology != null &&
                    this.KeyGenTechnology.Equals(input.KeyGenTechnology))
                ) && 
                (
                    this.KeyFormat == input.KeyFormat ||
                    (this.KeyFormat != null &&
                    this.KeyFormat.Equals(input.KeyFormat))
                ) && 
                (
                    this.KeyType == input.KeyType ||
                    (this.KeyType != null &&
                    this.KeyType.Equals(input.KeyType))
                ) && 
                (
                    this.KeyFileName == input.KeyFileName ||
                    (this.KeyFileName != null &&
                    this.KeyFileName.Equals(input.KeyFileName))
                ) && 
                (
                    this.KeyFileDescription == input.KeyFileDescription ||
                    (this.KeyFileDescription != null &&
                    this.KeyFileDescription.Equals(input.KeyFileDescription))
                ) && 
                (
                    this.IsWWU == input.IsWWU ||
                    (this.IsWWU != null &&
                    this.IsWWU.Equals(input.IsWWU))
                ) && 
                (
                    this.Key == input.Key ||
                    (this.Key != null &&
                    this.Key.Equals(input.Key))
                ) && 
                (
                    this.KeyEncodingType == input.KeyEncodingType ||
                    (this.KeyEncodingType != null &&
                    this.KeyEncodingType.Equals(input.KeyEncodingType))
                ) && 
                (
                    this.LicenseKeyRef == input.LicenseKeyRef ||
                    (this.LicenseKeyRef != null &&
                    this.LicenseKeyRef.Equals(input.LicenseKeyRef))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The unchecked block lets the repeated multiply-and-add wrap around instead of
            // throwing when the project builds with overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // Each non-null field is folded in as hash * 59 + fieldHash, in the order listed;
                // null fields are skipped. Example: with only KeyType set to RTU, whose underlying
                // value is 2, the result is 41 * 59 + 2 = 2421. With every field null the result
                // stays 41. Equal instances always give equal hashes because both use the same
                // fields.
                int hashCode = 41;
                if (this.KeyGenTechnology != null)
                    hashCode = hashCode * 59 + this.KeyGenTechnology.GetHashCode();
                if (this.KeyFormat != null)
                    hashCode = hashCode * 59 + this.KeyFormat.GetHashCode();
                if (this.KeyType != null)
                    hashCode = hashCode * 59 + this.KeyType.GetHashCode();
                if (this.KeyFileName != null)
                    hashCode = hashCode * 59 + this.KeyFileName.GetHashCode();
                if (this.KeyFileDescription != null)
                    hashCode = hashCode * 59 + this.KeyFileDescription.GetHashCode();
                if (this.IsWWU != null)
                    hashCode = hashCode * 59 + this.IsWWU.GetHashCode();
                if (this.Key != null)
                    hashCode = hashCode * 59 + this.Key.GetHashCode();
                if (this.KeyEncodingType != null)
                    hashCode = hashCode * 59 + this.KeyEncodingType.GetHashCode();
                if (this.LicenseKeyRef != null)
                    hashCode = hashCode * 59 + this.LicenseKeyRef.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are checked, so validation always passes, even when every field is null.
            yield break;
        }
    }

}

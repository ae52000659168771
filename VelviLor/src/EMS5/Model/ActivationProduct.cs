/*
 * Plain data model for one product entry in an activation. It holds a product, a variant
 * identifier and a set of activation features, and any of them may be null. Values come in through
 * the constructor or the properties. The DataContract serializer and Json.NET read them back under
 * their DataMember names and leave out null members. Equals and GetHashCode walk the same three
 * members in the same order, and ActivationFeatures in turn holds the list whose items are
 * compared one by one.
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
    public class ActivationProduct : IEquatable<ActivationProduct>, IValidatableObject
    {
        
        /// <summary>
        /// Backing fields with no checks. Null means the member is absent, so it is left out of the
        /// serialized output because of EmitDefaultValue=false.
        /// </summary>
        private ActivationProductProduct _product;
        private BulkActivationProductVariantIdentifier _variantIdentifier;
        private ActivationProductActivationFeatures _activationFeatures;
        
        
        /// <summary>
        /// Every parameter defaults to null, so new ActivationProduct() gives an empty object that
        /// hashes to 41 and equals any other all-null instance.
        /// </summary>
        public ActivationProduct(ActivationProductProduct product = default(ActivationProductProduct), BulkActivationProductVariantIdentifier variantIdentifier = default(BulkActivationProductVariantIdentifier), ActivationProductActivationFeatures activationFeatures = default(ActivationProductActivationFeatures))
        {
            this.Product = product;
            this.VariantIdentifier = variantIdentifier;
            this.ActivationFeatures = activationFeatures;
        }
        
        /// <summary>
        /// Gets or Sets Product
        /// </summary>
        [DataMember(Name="product", EmitDefaultValue=false)]
        public ActivationProductProduct Product
        {
            get
            {
                return _product;
            }

            set
            {
                _product = value;
            }
        }
        
        /// <summary>
        /// Gets or Sets VariantIdentifier
        /// </summary>
        [DataMember(Name="variantIdentifier", EmitDefaultValue=false)]
        public BulkActivationProductVariantIdentifier VariantIdentifier
        {
            get
            {
                return _variantIdentifier;
            }
            set
            {
                _variantIdentifier = value;
            }
        }
        
        /// <summary>
        /// Gets or Sets ActivationFeatures
        /// </summary>
        [DataMember(Name="activationFeatures", EmitDefaultValue=false)]
        public ActivationProductActivationFeatures ActivationFeatures
        {
            get
            {
                return _activationFeatures;
            }
            // Stores the given reference as it is. Later changes to that
            // ActivationProductActivationFeatures object, or to its list, show through this
            // instance and change its equality and hash code, so don't change it while it is a
            // hash key.
            set
            {
                _activationFeatures = value;
            }
        }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ActivationProduct {\n");
            // The cast to object selects Append(object), which writes the member's own ToString
            // text, or nothing when the member is null.
            sb.Append("  Product: ").Append((object)Product).Append("\n");
            sb.Append("  VariantIdentifier: ").Append((object)VariantIdentifier).Append("\n");
            sb.Append("  ActivationFeatures: ").Append((object)ActivationFeatures).Append("\n");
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
            // The as cast yields null for a null argument or any other type, so this returns false
            // instead of throwing.
            return this.Equals(input as ActivationProduct);
        }

        /// <summary>
        /// Returns true if ActivationProduct instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationProduct to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationProduct input)
        {
            if (input == null)
                return false;
            // A member matches if both references are the same, which also covers both being null,
            // or if this side is non-null and its Equals accepts the other side. A null member
            // here against a non-null one there is unequal.
            return 
                (
                    this.Product == input.Product ||
                    (
                        this.Product != null &&
                        this.Product.Equals(input.Product)
                    )
                ) && 
                (
                    this.VariantIdentifier == input.VariantIdentifier ||
                    (
                        this.VariantIdentifier != null &&
                        this.VariantIdentifier.Equals(input.VariantIdentifier)
                    )
                ) && 
                (
                    this.ActivationFeatures == input.ActivationFeatures ||
                    (
                        this.ActivationFeatures != null &&
                        this.ActivationFeatures.Equals(input.ActivationFeatures)
                    )
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Starts at 41 and, for each non-null member in order, multiplies by 59 and adds that
            // member's hash. With only Product set to hash h the result is 41*59+h = 2419+h.
            // Overflow wraps in the default unchecked context.
            int hashCode = 41;
            {
                if (Product != null)
                    hashCode = hashCode * 59 + Product.GetHashCode();
                if (VariantIdentifier != null)
                    hashCode = hashCode * 59 + VariantIdentifier.GetHashCode();
                if (ActivationFeatures != null)
                    hashCode = hashCode * 59 + ActivationFeatures.GetHashCode();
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
            // Yields an empty sequence, so no combination of members is ever reported as invalid.
            yield break;
        }
    }
}

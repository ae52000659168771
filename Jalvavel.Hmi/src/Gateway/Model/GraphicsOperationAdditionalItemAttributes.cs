using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// GraphicsOperationAdditionalItemAttributes
    /// </summary>
    [DataContract(Name = "GraphicsOperationAdditionalItemAttributes")]
    public class GraphicsOperationAdditionalItemAttributes : IEquatable<GraphicsOperationAdditionalItemAttributes>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsOperationAdditionalItemAttributes" /> class.
        /// </summary>
        public GraphicsOperationAdditionalItemAttributes(double x = default(double), double y = default(double), double z = default(double), double vx = default(double), double vy = default(double), double vz = default(double), double radius = default(double))
        {
            // With no arguments, every field is 0, which gives position 0,0,0, a zero direction
            // vector and a zero radius. No range is checked, so a negative radius or NaN is kept
            // as given.
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.VX = vx;
            this.VY = vy;
            this.VZ = vz;
            this.Radius = radius;
        }

        /// <summary>
        /// Gets or Sets X
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = true)]
        public double X { get; set; }

        /// <summary>
        /// Gets or Sets Y
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = true)]
        public double Y { get; set; }

        /// <summary>
        /// Gets or Sets Z
        /// </summary>
        [DataMember(Name = "Z", EmitDefaultValue = true)]
        public double Z { get; set; }

        /// <summary>
        /// Gets or Sets VX
        /// </summary>
        [DataMember(Name = "VX", EmitDefaultValue = true)]
        public double VX { get; set; }

        /// <summary>
        /// Gets or Sets VY
        /// </summary>
        [DataMember(Name = "VY", EmitDefaultValue = true)]
        public double VY { get; set; }

        /// <summary>
        /// Gets or Sets VZ
        /// </summary>
        [DataMember(Name = "VZ", EmitDefaultValue = true)]
        public double VZ { get; set; }

        /// <summary>
        /// Gets or Sets Radius
        /// </summary>
        [DataMember(Name = "Radius", EmitDefaultValue = true)]
        public double Radius { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Each field is appended between fixed text pieces in declaration order. The doubles
            // are formatted with the current culture, so the decimal separator can vary between
            // machines.
            sb.Append(ft.cle(1035));
            sb.Append(ft.cle(2994)).Append(X).Append(ft.cle(31295));
            sb.Append(ft.cle(31289)).Append(Y).Append(ft.cle(31295));
            sb.Append(ft.cle(31271)).Append(Z).Append(ft.cle(31295));
            sb.Append(ft.cle(31277)).Append(VX).Append(ft.cle(31295));
            sb.Append(ft.cle(31216)).Append(VY).Append(ft.cle(31295));
            sb.Append(ft.cle(31066)).Append(VZ).Append(ft.cle(31295));
            sb.Append(ft.cle(31043)).Append(Radius).Append(ft.cle(31295));
            sb.Append(ft.cle(31012));
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json writes only the DataMember properties, under their DataMember names.
            // EmitDefaultValue = true keeps zero values in the output.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as GraphicsOperationAdditionalItemAttributes);
        }

        /// <summary>
        /// Returns true if GraphicsOperationAdditionalItemAttributes instances are equal
        /// </summary>
        /// <param name="input">Instance of GraphicsOperationAdditionalItemAttributes to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GraphicsOperationAdditionalItemAttributes input)
        {
            // A null input, or an object of another type passed to the object overload, is never
            // equal.
            if (input == null)
            {
                return false;
            }
            // Each field checks == first, then Equals. A NaN fails == but passes double.Equals
            // against another NaN, so two instances holding NaN in the same field still compare
            // equal. 0.0 and -0.0 pass ==. All seven fields must match, with no tolerance, so
            // values that differ only by rounding error are unequal.
            return
                (
					(
						this.X == input.X ||
						(this.X.Equals(input.X))
					)
					&&
					(
						this.Y == input.Y ||
						(this.Y.Equals(input.Y))
					)
					&&
					(
						this.Z == input.Z ||
						(this.Z.Equals(input.Z))
					)
					&&
					(
						this.VX == input.VX ||
						(this.VX.Equals(input.VX))
					)
					&&
					(
						this.VY == input.VY ||
						(this.VY.Equals(input.VY))
					)
					&&
					(
						this.VZ == input.VZ ||
						(this.VZ.Equals(input.VZ))
					)
					&&
					(
						this.Radius == input.Radius ||
						(this.Radius.Equals(input.Radius))
					)
                );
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
                // Each field goes into the hash in the same order, as hash * 59 + field hash, with
                // overflow wrapped. Fields are hashed by double.GetHashCode, which is consistent
                // with double.Equals.
                hashCode = (hashCode * 59) + this.X.GetHashCode();
                hashCode = (hashCode * 59) + this.Y.GetHashCode();
                hashCode = (hashCode * 59) + this.Z.GetHashCode();
                hashCode = (hashCode * 59) + this.VX.GetHashCode();
                hashCode = (hashCode * 59) + this.VY.GetHashCode();
                hashCode = (hashCode * 59) + this.VZ.GetHashCode();
                hashCode = (hashCode * 59) + this.Radius.GetHashCode();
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
            // Yields no results, so any geometry, including NaN, infinities or a negative radius,
            // passes validation.
            yield break;
        }
    }
}

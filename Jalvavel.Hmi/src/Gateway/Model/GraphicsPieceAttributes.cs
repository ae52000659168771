using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Hmi.Gateway.Model {
    /// <summary>
    /// Dicionário de atributos de uma peça.
    /// </summary>
    [DataContract(Name = "GraphicsPieceAttributes")]
    public class GraphicsPieceAttributes : IEquatable<GraphicsPieceAttributes>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsPieceAttributes" /> class.
        /// </summary>
        /// <param name="profileType">Tipo de perfil.</param>
        /// <param name="progarlaVel">Código que identifica o perfil.</param>
        /// <param name="materialCode">Código que identifica o material.</param>
        /// <param name="length">Comprimento, expresso em milímetros..</param>
        /// <param name="width">Largura, expresso em milímetros.</param>
        /// <param name="thickness">Espessura, expresso em milímetros.</param>
        /// <param name="webInitialAngle">Ângulo inicial da solrozo, expresso em graus.</param>
        /// <param name="webFinalAngle">Ângulo final da solrozo, expresso em graus.</param>
        /// <param name="flangesInitialAngle">Ângulo inicial da aba, expresso em graus.</param>
        /// <param name="flangesFinalAngle">Ângulo final da aba, expresso em graus.</param>
        /// <param name="isPieceToMeasure">Situação da medição.</param>
        /// <param name="isFrequentlyManufactured">Situação da fabricação da peça.</param>
        /// <param name="totalQuantity">Quantidade total.</param>
        /// <param name="executedQuantity">Quantidade executada..</param>
        public GraphicsPieceAttributes(string profileType = default(string), decimal progarlaVel = default(decimal), decimal materialCode = default(decimal), double length = default(double), double width = default(double), double thickness = default(double), double webInitialAngle = default(double), double webFinalAngle = default(double), double flangesInitialAngle = default(double), double flangesFinalAngle = default(double), bool isPieceToMeasure = default(bool), bool isFrequentlyManufactured = default(bool), double totalQuantity = default(double), double executedQuantity = default(double)) {
            // Every parameter is optional, so new GraphicsPieceAttributes() yields a null
            // ProfileType, zero codes, dimensions, angles and quantities, and both flags false. No
            // range or consistency check is made here: negative lengths, or an executed quantity
            // above the total, are stored as given.
            this.ProfileType = profileType;
            this.ProgarlaVel = progarlaVel;
            this.MaterialCode = materialCode;
            this.Length = length;
            this.Width = width;
            this.Thickness = thickness;
            this.WebInitialAngle = webInitialAngle;
            this.WebFinalAngle = webFinalAngle;
            this.FlangesInitialAngle = flangesInitialAngle;
            this.FlangesFinalAngle = flangesFinalAngle;
            this.IsPieceToMeasure = isPieceToMeasure;
            this.IsFrequentlyManufactured = isFrequentlyManufactured;
            // Quantities are doubles, not integers, so fractional values are accepted and kept as
            // is.
            this.TotalQuantity = totalQuantity;
            this.ExecutedQuantity = executedQuantity;
        }

        /// <summary>
        /// Tipo de perfil
        /// </summary>
        /// <value>Tipo de perfil</value>
        [DataMember(Name = "ProfileType", EmitDefaultValue = true)]
        public string ProfileType { get; set; }

        /// <summary>
        /// Código que identifica o perfil
        /// </summary>
        /// <value>Código que identifica o perfil</value>
        [DataMember(Name = "ProgarlaVel", EmitDefaultValue = true)]
        public decimal ProgarlaVel { get; set; }

        /// <summary>
        /// Código que identifica o material
        /// </summary>
        /// <value>Código que identifica o material</value>
        [DataMember(Name = "MaterialCode", EmitDefaultValue = true)]
        public decimal MaterialCode { get; set; }

        /// <summary>
        /// Comprimento, expresso em milímetros.
        /// </summary>
        /// <value>Comprimento, expresso em milímetros.</value>
        [DataMember(Name = "Length", EmitDefaultValue = true)]
        public double Length { get; set; }

        /// <summary>
        /// Largura, expresso em milímetros
        /// </summary>
        /// <value>Largura, expresso em milímetros</value>
        [DataMember(Name = "Width", EmitDefaultValue = true)]
        public double Width { get; set; }

        /// <summary>
        /// Espessura, expresso em milímetros
        /// </summary>
        /// <value>Espessura, expresso em milímetros</value>
        [DataMember(Name = "Thickness", EmitDefaultValue = true)]
        public double Thickness { get; set; }

        /// <summary>
        /// Ângulo inicial da solrozo, expresso em graus.
        /// </summary>
        /// <value>Ângulo inicial da solrozo, expresso em graus.</value>
        [DataMember(Name = "WebInitialAngle", EmitDefaultValue = true)]
        public double WebInitialAngle { get; set; }

        /// <summary>
        /// Ângulo final da solrozo, expresso em graus.
        /// </summary>
        /// <value>Ângulo final da solrozo, expresso em graus.</value>
        [DataMember(Name = "WebFinalAngle", EmitDefaultValue = true)]
        public double WebFinalAngle { get; set; }

        /// <summary>
        /// Ângulo inicial da aba, expresso em graus.
        /// </summary>
        /// <value>Ângulo inicial da aba, expresso em graus.</value>
        [DataMember(Name = "FlangesInitialAngle", EmitDefaultValue = true)]
        public double FlangesInitialAngle { get; set; }

        /// <summary>
        /// Ângulo final da aba, expresso em graus.
        /// </summary>
        /// <value>Ângulo final da aba, expresso em graus.</value>
        [DataMember(Name = "FlangesFinalAngle", EmitDefaultValue = true)]
        public double FlangesFinalAngle { get; set; }

        /// <summary>
        /// Situação da medição
        /// </summary>
        /// <value>Situação da medição</value>
        [DataMember(Name = "IsPieceToMeasure", EmitDefaultValue = true)]
        public bool IsPieceToMeasure { get; set; }

        /// <summary>
        /// Situação da fabricação da peça
        /// </summary>
        /// <value>Situação da fabricação da peça</value>
        [DataMember(Name = "IsFrequentlyManufactured", EmitDefaultValue = true)]
        public bool IsFrequentlyManufactured { get; set; }

        /// <summary>
        /// Quantidade total
        /// </summary>
        /// <value>Quantidade total</value>
        [DataMember(Name = "TotalQuantity", EmitDefaultValue = true)]
        public double TotalQuantity { get; set; }

        /// <summary>
        /// Quantidade executada.
        /// </summary>
        /// <value>Quantidade executada.</value>
        [DataMember(Name = "ExecutedQuantity", EmitDefaultValue = true)]
        public double ExecutedQuantity { get; set; }

        /// <summary>
        /// Returns the string presentation of the object.
        /// </summary>
        /// <returns>String presentation of the object.</returns>
        public override string ToString() {
            // Doubles and decimals are appended with the current culture's formatting. The text
            // may therefore use a comma as the decimal separator on some machines, so use ToJson
            // for anything meant to be parsed.
            StringBuilder sb = new StringBuilder();
            sb.Append("class GraphicsPieceAttributes {\n");
            // A null ProfileType appends nothing, leaving the label followed directly by the
            // newline.
            sb.Append("  ProfileType: ").Append(ProfileType).Append("\n");
            sb.Append("  ProgarlaVel: ").Append(ProgarlaVel).Append("\n");
            sb.Append("  MaterialCode: ").Append(MaterialCode).Append("\n");
            sb.Append("  Length: ").Append(Length).Append("\n");
            sb.Append("  Width: ").Append(Width).Append("\n");
            sb.Append("  Thickness: ").Append(Thickness).Append("\n");
            sb.Append("  WebInitialAngle: ").Append(WebInitialAngle).Append("\n");
            sb.Append("  WebFinalAngle: ").Append(WebFinalAngle).Append("\n");
            sb.Append("  FlangesInitialAngle: ").Append(FlangesInitialAngle).Append("\n");
            sb.Append("  FlangesFinalAngle: ").Append(FlangesFinalAngle).Append("\n");
            // Booleans appear as True or False, not as the lowercase form used in the JSON output.
            sb.Append("  IsPieceToMeasure: ").Append(IsPieceToMeasure).Append("\n");
            sb.Append("  IsFrequentlyManufactured: ").Append(IsFrequentlyManufactured).Append("\n");
            sb.Append("  TotalQuantity: ").Append(TotalQuantity).Append("\n");
            sb.Append("  ExecutedQuantity: ").Append(ExecutedQuantity).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object.
        /// </summary>
        /// <returns>JSON string presentation of the object.</returns>
        public virtual string ToJson() {
            // Newtonsoft.Json serializes the public properties. Because the class carries
            // DataContract, only DataMember properties are written, under their Name values.
            // EmitDefaultValue = true keeps zero, false and null values in the output instead of
            // dropping them.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal.
        /// </summary>
        /// <param name="input">Object to be compared.</param>
        /// <returns>Boolean.</returns>
        public override bool Equals(object input) {
            // A null input, or an object that is not a GraphicsPieceAttributes, becomes null
            // through the as cast. The typed overload then returns false for it.
            return this.Equals(input as GraphicsPieceAttributes);
        }

        /// <summary>
        /// Returns true if GraphicsPieceAttributes instances are equal.
        /// </summary>
        /// <param name="input">Instance of GraphicsPieceAttributes to be compared.</param>
        /// <returns>Boolean.</returns>
        public bool Equals(GraphicsPieceAttributes input) {
            // Only the reference is tested for null. An instance never equals null, and the
            // field-by-field comparison below is never run against a missing object.
            if (input == null) {
                return false;
            }

            // Each field is checked first with == and then with Equals. For doubles the two differ
            // on NaN: NaN == NaN is false, but NaN.Equals(NaN) is true. Two pieces with NaN in the
            // same field therefore still compare equal, which keeps Equals reflexive for use in
            // sets and dictionaries. Any field added here must also be added to GetHashCode, in
            // the same spirit.
            return
                (
                    this.ProfileType == input.ProfileType ||
                    (this.ProfileType != null &&
                    this.ProfileType.Equals(input.ProfileType))
                ) &&
                (
                    this.ProgarlaVel == input.ProgarlaVel ||
                    (this.ProgarlaVel.Equals(input.ProgarlaVel))) &&
                (
                    this.MaterialCode == input.MaterialCode ||
                    (this.MaterialCode.Equals(input.MaterialCode))) &&
                (
                    this.Length == input.Length ||
                    (this.Length.Equals(input.Length))) &&
                (
                    this.Width == input.Width ||
                    (this.Width.Equals(input.Width))) &&
                (
                    this.Thickness == input.Thickness ||
                    (this.Thickness.Equals(input.Thickness))) &&
                (
                    this.WebInitialAngle == input.WebInitialAngle ||
                    (this.WebInitialAngle.Equals(input.WebInitialAngle))) &&
                (
                    this.WebFinalAngle == input.WebFinalAngle ||
                    (this.WebFinalAngle.Equals(input.WebFinalAngle))) &&
                (
                    this.FlangesInitialAngle == input.FlangesInitialAngle ||
                    (this.FlangesInitialAngle.Equals(input.FlangesInitialAngle))) &&
                (
                    this.FlangesFinalAngle == input.FlangesFinalAngle ||
                    (this.FlangesFinalAngle.Equals(input.FlangesFinalAngle))) &&
                (
                    this.IsPieceToMeasure == input.IsPieceToMeasure ||
                    (this.IsPieceToMeasure.Equals(input.IsPieceToMeasure))) &&
                (
                    this.IsFrequentlyManufactured == input.IsFrequentlyManufactured ||
                    (this.IsFrequentlyManufactured.Equals(input.IsFrequentlyManufactured))) &&
                (
                    this.TotalQuantity == input.TotalQuantity ||
                    (this.TotalQuantity.Equals(input.TotalQuantity))) &&
                (
                    this.ExecutedQuantity == input.ExecutedQuantity ||
                    (this.ExecutedQuantity.Equals(input.ExecutedQuantity)));
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // Multiplying by 59 on every step overflows int quickly, so wrapping is expected here.
            // Do not make this block checked, or hashing would throw OverflowException.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                // A null ProfileType adds nothing, so hashing goes straight to ProgarlaVel
                // starting from 41. With a non-null value, the first step is 41 * 59 = 2419 plus
                // the string's hash. Equals treats two null ProfileTypes as equal, and both then
                // hash the same way.
                if (this.ProfileType != null)
                    hashCode = hashCode * 59 + this.ProfileType.GetHashCode();
                hashCode = hashCode * 59 + this.ProgarlaVel.GetHashCode();
                hashCode = hashCode * 59 + this.MaterialCode.GetHashCode();
                hashCode = hashCode * 59 + this.Length.GetHashCode();
                hashCode = hashCode * 59 + this.Width.GetHashCode();
                hashCode = hashCode * 59 + this.Thickness.GetHashCode();
                hashCode = hashCode * 59 + this.WebInitialAngle.GetHashCode();
                hashCode = hashCode * 59 + this.WebFinalAngle.GetHashCode();
                hashCode = hashCode * 59 + this.FlangesInitialAngle.GetHashCode();
                hashCode = hashCode * 59 + this.FlangesFinalAngle.GetHashCode();
                hashCode = hashCode * 59 + this.IsPieceToMeasure.GetHashCode();
                hashCode = hashCode * 59 + this.IsFrequentlyManufactured.GetHashCode();
                hashCode = hashCode * 59 + this.TotalQuantity.GetHashCode();
                hashCode = hashCode * 59 + this.ExecutedQuantity.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) {
            // Returns an empty sequence, so validation never reports a result for any instance,
            // whatever its dimensions, angles or quantities.
            yield break;
        }
    }
}

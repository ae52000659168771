/*
 * Carries product data through the HTTP layer as a record that implements IProductShared, with
 * [Required] and Description metadata on its members. Callers can fill every value through the
 * positional constructor, or use the parameterless constructor to get defaults and then assign
 * properties. Record equality compares all these values, so two instances with the same values are
 * equal.
 */
using NormeLin.Products;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Products.Dto
{
    public record DataProductDto(
        [property: Description("Name.")]
        [property: Required]
        string Name,
        [property: Description("Product code.")]
        string Code,
        [property: Description("Product specification 1.")]
        string Specification1,
        [property: Description("Product specification 2.")]
        string Specification2,
        [property: Description("Product specification 3.")]
        string Specification3,
        [property: Description("Product specification 4.")]
        string Specification4,
        [property: Description("Product specification 5.")]
        string Specification5,
        [property: Description("Unit Id.")]
        int? UnitId,
        [property: Description("Product status.")]
        ProductStatusDto Status,
        [property: Description("Product unitary weight.")]
        double? UnitaryWeight,
        [property: Description("Product class.")]
        string Class,
        [property: Description("Product norm.")]
        string Norm,
        [property: Description("Functional family Id.")]
        int FunctionalFamilyId,
        [property: Description("Treatment Id.")]
        int? TreatmentId,
        [property: Description("Surcharge percentage of the product for shipping.")]
        double? ShippingSurchargePercentage
    ) : IProductShared
    {
        // IProductShared sets these, so they are settable rather than init-only.
        public string Name { get; set; } = Name;
        /// <summary>
        /// Declaring a property with a positional parameter's name replaces the generated init-only
        /// one, and its initializer copies the argument once at construction. Status is the only
        /// positional member not redeclared, so it keeps the generated init-only property.
        /// </summary>
        public string Code { get; set; } = Code;
        public string Specification1 { get; set; } = Specification1;
        public string Specification2 { get; set; } = Specification2;
        public string Specification3 { get; set; } = Specification3;
        public string Specification4 { get; set; } = Specification4;
        public string Specification5 { get; set; } = Specification5;
        public int? UnitId { get; set; } = UnitId;
        public double? UnitaryWeight { get; set; } = UnitaryWeight;
        public string Class { get; set; } = Class;
        public string Norm { get; set; } = Norm;
        public int FunctionalFamilyId { get; set; } = FunctionalFamilyId;
        public int? TreatmentId { get; set; } = TreatmentId;
        public double? ShippingSurchargePercentage { get; set; } = ShippingSurchargePercentage;

        /// <summary>
        /// Name starts as an empty string, which DataAnnotations validation rejects for [Required]
        /// by default, so a default instance fails validation until Name is assigned. UnitId,
        /// UnitaryWeight and FunctionalFamilyId start at 0, TreatmentId and
        /// ShippingSurchargePercentage start null, and Status starts as Production.
        /// </summary>
        public DataProductDto() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
            string.Empty, string.Empty, 0, ProductStatusDto.Production, 0, string.Empty, string.Empty, 
            0, null, null)
        {
        }
    }
}

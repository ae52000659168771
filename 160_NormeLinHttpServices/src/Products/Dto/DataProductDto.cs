using NormeLin.Products;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Products.Dto
{
    /// <summary>
    /// Positional record, so equality compares all fifteen values. Only Name is marked Required.
    /// Validation rejects a null Name and, with default settings, an empty one, so a blank instance
    /// fails until Name is set.
    /// </summary>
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
        /// <summary>
        /// Parameterless form for serializers and binders. Defaults: every string empty, status
        /// Production, UnitId and UnitaryWeight 0, FunctionalFamilyId 0, TreatmentId and
        /// ShippingSurchargePercentage null.
        /// </summary>
        public DataProductDto() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
            string.Empty, string.Empty, 0, ProductStatusDto.Production, 0, string.Empty, string.Empty, 
            0, null, null)
        {
        }
    }
}

/*
 * Carries one product's data as a record. Its positional values are copied into explicitly
 * declared, settable properties, each tagged with a Description attribute that reflection or
 * TypeDescriptor can read. Because it is a record, two instances with equal field values compare
 * equal. The parameterless constructor chains to the positional one with fixed defaults, so an
 * empty instance can be created and then filled one property at a time.
 */
using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.Products.Dto;

public partial record ProductDto(
    int Id,
    string Name,
    string Code,
    string Specification1,
    string Specification2,
    string Specification3,
    string Specification4,
    string Specification5,
    UnitCategoryDto UnitCategory,
    int? UnitId,
    ProductStatusDto Status,
    double? UnitaryWeight,
    string Class,
    string Norm,
    int FunctionalFamilyId,
    int? TreatmentId,
    double? ShippingSurchargePercentage,
    DateTime CreationDate,
    DateTime ModificationDate,
    int CreationUserId,
    int ModificationUserId)
{
    /// <summary>
    /// Declaring a property with the same name as a positional parameter replaces the init-only
    /// property the compiler would otherwise generate. Every property here can therefore be
    /// reassigned after construction, while record equality still compares their backing fields and
    /// ToString and Deconstruct read these properties.
    /// </summary>
    [Description("ID")]
    public int Id { get; set; } = Id;
    [Description("Name")]
    public string Name { get; set; } = Name;
    [Description("Product code.")]
    public string Code { get; set; } = Code;
    [Description("Product specification 1.")]
    public string Specification1 { get; set; } = Specification1;
    [Description("Product specification 2.")]
    public string Specification2 { get; set; } = Specification2;
    [Description("Product specification 3.")]
    public string Specification3 { get; set; } = Specification3;
    [Description("Product specification 4.")]
    public string Specification4 { get; set; } = Specification4;
    [Description("Product specification 5.")]
    public string Specification5 { get; set; } = Specification5;
    [Description("Unit category")]
    public UnitCategoryDto UnitCategory { get; set; } = UnitCategory;
    [Description("Unit Id.")]
    public int? UnitId { get; set; } = UnitId;
    [Description("Product status.")]
    public ProductStatusDto Status { get; set; } = Status;
    [Description("Product unitary weight.")]
    public double? UnitaryWeight { get; set; } = UnitaryWeight;
    [Description("Product class.")]
    public string Class { get; set; } = Class;
    [Description("Product norm.")]
    public string Norm { get; set; } = Norm;
    [Description("Functional family Id.")]
    public int FunctionalFamilyId { get; set; } = FunctionalFamilyId;
    [Description("Treatment Id.")]
    public int? TreatmentId { get; set; } = TreatmentId;
    [Description("Surcharge percentage of the product for shipping.")]
    public double? ShippingSurchargePercentage { get; set; } = ShippingSurchargePercentage;
    /// <summary>
    /// Neither date property constrains DateTime.Kind, so the value is stored exactly as given.
    /// </summary>
    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;
    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;
    [Description("Id of creation user")]
    public int CreationUserId { get; set; } = CreationUserId;
    [Description("Id of modification user")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    /// <summary>
    /// The defaults are zero or empty for most fields, Unknown and Production for the two enums,
    /// and -1 for both user ids. TreatmentId and ShippingSurchargePercentage default to null, but
    /// UnitId defaults to 0. DateTime.Now is read twice, so the two dates can differ by a few
    /// ticks.
    /// </summary>
    public ProductDto()
        : this(
            0,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            UnitCategoryDto.Unknown,
            0,
            ProductStatusDto.Production,
            0d,
            string.Empty,
            string.Empty,
            0,
            null,
            null,
            DateTime.Now,
            DateTime.Now,
            -1,
            -1)
    {
    }
}

/*
 * Carries one product's fields as settable values with no logic: name and code, five optional
 * specification texts, a unit category with an optional unit id, a status, an optional unitary
 * weight, class and norm texts, a functional family id, an optional treatment id and an optional
 * shipping surcharge percentage.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.Products;

/// Entitat que correspond a la taula Product de la base de dades.
public class Product : IProductShared
{
    /// <summary>
    /// Name and Code start as empty strings and are never null, while the other text fields stay
    /// null until set.
    /// </summary>
    private string name = string.Empty;
    private string code = string.Empty;
    private string? specification1;
    private string? specification2;
    private string? specification3;
    private string? specification4;
    private string? specification5;
    private UnitCategory unitCategory;
    private int? unitId;
    private ProductStatus status;
    private double? unitaryWeight;
    /// <summary>
    /// Backs the Class property; the field cannot be named class because that word is a C# keyword.
    /// </summary>
    private string? clas;
    private string? norm;
    /// <summary>
    /// FunctionalFamilyId is not nullable, so a new product reads 0 here until assigned, unlike
    /// UnitId and TreatmentId, which read null.
    /// </summary>
    private int functionalFamilyId;
    private int? treatmentId;
    /// <summary>
    /// A null here means no surcharge value has been set, which stays distinct from a stored 0.
    /// </summary>
    private double? shippingSurchargePercentage;
    public string Name
    {
        get => name;
        set => name = value;
    }

    public string Code
    {
        get => code;
        set => code = value;
    }

    public string? Specification1
    {
        get => specification1;
        set => specification1 = value;
    }

    public string? Specification2
    {
        get => specification2;
        set => specification2 = value;
    }

    public string? Specification3
    {
        get => specification3;
        set => specification3 = value;
    }

    public string? Specification4
    {
        get => specification4;
        set => specification4 = value;
    }

    public string? Specification5
    {
        get => specification5;
        set => specification5 = value;
    }

    public UnitCategory UnitCategory
    {
        get => unitCategory;
        set => unitCategory = value;
    }

    public int? UnitId
    {
        get => unitId;
        set => unitId = value;
    }

    public ProductStatus Status
    {
        get => status;
        set => status = value;
    }

    public double? UnitaryWeight
    {
        get => unitaryWeight;
        set => unitaryWeight = value;
    }

    public string? Class
    {
        get => clas;
        set => clas = value;
    }

    public string? Norm
    {
        get => norm;
        set => norm = value;
    }

    public int FunctionalFamilyId
    {
        get => functionalFamilyId;
        set => functionalFamilyId = value;
    }

    public int? TreatmentId
    {
        get => treatmentId;
        set => treatmentId = value;
    }

    public double? ShippingSurchargePercentage
    {
        get => shippingSurchargePercentage;
        set => shippingSurchargePercentage = value;
    }
}

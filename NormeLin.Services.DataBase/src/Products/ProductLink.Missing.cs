using NormeLin.Products;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Services.DataBase.Products;

/// <summary>
/// Written here: the product service, its interface and the product handlers of 075 name this link and no part held
/// it. It carries what they use: the product as its data, the id and code the save reads as ProductId and
/// ProductCode, the product's unit as an expand link, and the product itself wherever the service prepares one from
/// a link (the save passes each link to PrepareProductEntityForAdd/ForUpdate, which take a Product).
/// </summary>
public partial class ProductLink : DomainLink<Product, ProductLink.AdditionalProperties, ProductLink.ExpandLinks>
{
    /// <summary>
    /// A product carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// The product's unit is its one link.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        Unit = 1 << 0
    }

    /// <summary>
    /// The id of the product; 0 for a product not yet stored (the save adds those and updates the others).
    /// </summary>
    public int ProductId => Id ?? 0;

    /// <summary>
    /// The code of the product, as the save's refusals name it.
    /// </summary>
    public string? ProductCode => Data?.Code;

    /// <summary>
    /// The product's unit, when it was expanded (the save loads the units of the links that carry one).
    /// </summary>
    public UnitLink? Unit
    {
        get => LinkDictionary.TryGetValue(ExpandLinks.Unit, out var unit) ? unit as UnitLink : null;
        set => SetLink(ExpandLinks.Unit, value);
    }

    /// <summary>
    /// The product of the link, for the preparation steps that take a Product.
    /// </summary>
    public static implicit operator Product(ProductLink link) => link.Data;
}

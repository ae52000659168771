namespace ValvoNia.Cad.Cam3D.ProjectStructure;

/// <summary>
/// The project's typology, category and account manager ids and the lookups of its base-data items by id, which 082's Pni
/// parts import (another version) sets and reads; as CustomerId names a customer of the Cam3D's base data, each id names an
/// item of the matching base-data list, and a project outside a Cam3D has none.
/// </summary>
public sealed partial class Project
{
    public int ComTypId { get; set; }

    public int ComCatId { get; set; }

    public int EmpId { get; set; }

    public BaseData.Customer GetCustomer() => ItemCam3D?.BaseData?.Customers?.GetItemById(CustomerId);

    public BaseData.Typology GetTypology() => ItemCam3D?.BaseData?.Typologies?.GetItemById(ComTypId);

    public BaseData.Category GetCategory() => ItemCam3D?.BaseData?.Categories?.GetItemById(ComCatId);

    public BaseData.Employee GetEmployee() => ItemCam3D?.BaseData?.Employees?.GetItemById(EmpId);
}

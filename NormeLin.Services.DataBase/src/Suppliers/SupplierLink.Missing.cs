namespace NormeLin.Services.DataBase.Suppliers;

/// <summary>
/// Written here: the constructor from the supplier's data that the supplier entity mapper calls (no piece held it), and
/// the parameterless one the request mappers build links with.
/// </summary>
public partial class SupplierLink
{
	public SupplierLink()
	{
	}

	public SupplierLink(NormeLin.Suppliers.Supplier data)
	{
		Data = data;
	}
}

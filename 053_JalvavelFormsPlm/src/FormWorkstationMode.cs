namespace Jalvavel.Forms.Plm {
	/// <summary>
	/// The numeric values are explicit, so the code is likely to compare or store them. Stock is
	/// the only negative one.
	/// </summary>
	public enum FormWorkstationMode
	{
		Stock = -1,

		Workstation = 0,

		Site = 1000,

		Departement = 2000
	}
}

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

		Departement = 2000,

		// Other-version member: the mode of a workstation being created (only cut, bending, machined-part and gussetting types may then be chosen); own value (chosen).
		New = 3000,
		// Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
		Undefined = 3001
	}
}

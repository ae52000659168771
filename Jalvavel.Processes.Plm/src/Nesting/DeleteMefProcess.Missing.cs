namespace Jalvavel.Processes.Plm.Nesting
{
	/// <summary>
	/// The level of a parameter row (its PRM_TYP) that DeleteMefProcess reads the company's delete-nesting setting at;
	/// no part holds it (value chosen).
	/// </summary>
	internal enum Param_Type
	{
		EM_Company = 1
	}
}

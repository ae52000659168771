namespace ZalneBex.Rights
{
	/// <summary>
	/// The rights on one function of a module.
	/// </summary>
	public class ModuleFunctionRightsDto : IModuleFunctionRightsDto
	{
		public bool CanCreate { get; set; }

		public bool CanDelete { get; set; }

		public bool CanModify { get; set; }

		public int CategoryId { get; set; }

		public int? Id { get; set; }

		public string Name { get; set; }
	}
}

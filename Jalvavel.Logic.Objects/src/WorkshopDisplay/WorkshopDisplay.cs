namespace Jalvavel.Logic.Objects.WorkshopDisplay
{
#if DEBUG
	[System.Diagnostics.DebuggerDisplay("Id={this.Id}")]
#endif
	public class WorkshopDisplay : IWorkshopDisplay, ILogicObject
	{
		public int Id {get;set;}
		public int CompanyId {get;set;}
		public Base.ICompany Company {get;set;}

		public string Name { get; set; }

		public Items.WorkshopDisplayItems Options {get;set;}
	}
}

namespace ZalneBex.WorkshopDisplay
{
	/// <summary>
	/// An item of a workshop display.
	/// </summary>
	public interface IWorkshopDisplayItemDto
	{
		string Comment { get; set; }

		double Time { get; set; }
	}
}

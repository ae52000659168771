/*
 * Abstract base for display items, carrying a numeric time and a comment.
 */
namespace Jalvavel.Logic.Objects.WorkshopDisplay.Items
{
	public abstract class WorkshopDisplayItem
	{
		public double Time {get;set;}
		public string Comment {get;set;}
	}
}

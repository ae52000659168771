/*
 * Display item that adds a path string to the inherited time and comment.
 */
namespace Jalvavel.Logic.Objects.WorkshopDisplay.Items
{
	public class WorkshopDisplayDocument : WorkshopDisplayItem
	{
		public string Path {get;set;}
	}
}

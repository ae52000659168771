/*
 * Holds display items of any subtype in one list, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.WorkshopDisplay.Items
{
	public class WorkshopDisplayItems
	{
		public List<WorkshopDisplayItem> List {get;set;}
	}
}

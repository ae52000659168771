/*
 * Builds the selection list for resource schedule types, taking each entry's text from Traduction
 * for the matching enum member.
 */
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.TradCombos
{
	public class ResourceScheduleType : TradComboListItem
	{
		public ResourceScheduleType()
		{
		}
	}

	public class ResourceScheduleTypeCollection : TradComboList<ResourceScheduleType>
	{
		public static ResourceScheduleTypeCollection GetAll(bool ForceNone = false)
		{
			ResourceScheduleTypeCollection all = new ResourceScheduleTypeCollection();
			// ForceNone picks one of two disjoint lists: by default values 0, 1 and 2 for
			// Provisional, Production and Both, otherwise only value 3 for None; the integers are
			// written out, not cast from the enum.
			if (!ForceNone)
			{
				all.AddNewItem(0, Traduction.GetTradEnumKeyWord<Enums.ResourceScheduleType>(Enums.ResourceScheduleType.Provisional));
				all.AddNewItem(1, Traduction.GetTradEnumKeyWord<Enums.ResourceScheduleType>(Enums.ResourceScheduleType.Production));
				all.AddNewItem(2, Traduction.GetTradEnumKeyWord<Enums.ResourceScheduleType>(Enums.ResourceScheduleType.Both));
				return all;
			}

			all.AddNewItem(3, Traduction.GetTradEnumKeyWord<Enums.ResourceScheduleType>(Enums.ResourceScheduleType.None));
			return all;
		}
	}
}

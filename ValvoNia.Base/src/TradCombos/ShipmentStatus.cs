/*
 * Builds selection lists of shipment status values: GetAll returns every status, GetForShipment()
 * a three-entry subset with its own texts, and GetForShipment(status) only the entries picked by
 * the given package status.
 */
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.TradCombos
{
	public class ShipmentStatus : TradComboListItem
	{
		public ShipmentStatus()
		{
		}
	}

	public class ShipmentStatusCollection : TradComboList<ShipmentStatus>
	{
		public static ShipmentStatusCollection GetAll()
		{
			ShipmentStatusCollection all = new ShipmentStatusCollection();
			all.AddNewItem(0, cd.caa(32110));
			// Entries are ordered for display, not by value: 256 comes right after 0, then the
			// single-bit values 1 to 128.
			all.AddNewItem(256, cd.caa(32126));
			all.AddNewItem(1, cd.caa(32119));
			all.AddNewItem(2, cd.caa(32172));
			all.AddNewItem(4, cd.caa(32181));
			all.AddNewItem(8, cd.caa(32140));
			all.AddNewItem(16, cd.caa(32133));
			all.AddNewItem(32, cd.caa(32153));
			all.AddNewItem(64, cd.caa(32235));
			all.AddNewItem(128, cd.caa(32248));
			return all;
		}

		public static ShipmentStatusCollection GetForShipment()
		{
			ShipmentStatusCollection all = new ShipmentStatusCollection();
			all.AddNewItem(0, cd.caa(32200));
			all.AddNewItem(256, cd.caa(32208));
			all.AddNewItem(1, cd.caa(31785));
			return all;
		}

		public static ShipmentStatusCollection GetForShipment(Enums.PackageStatus status)
		{
			ShipmentStatusCollection all = new ShipmentStatusCollection();

			// Each later status offers fewer entries: Pending gives 0, 256 and 1, Prepared drops
			// 0, Checked keeps only 1, and Sent and Delivered give only 2 and 4; any other status
			// returns an empty collection.
			switch (status)
			{
				case Enums.PackageStatus.Pending:
					all.AddNewItem(0, cd.caa(31779));
					all.AddNewItem(256, cd.caa(31758));
					all.AddNewItem(1, cd.caa(31796));
					break;

				case Enums.PackageStatus.Prepared:
					all.AddNewItem(256, cd.caa(31758));
					all.AddNewItem(1, cd.caa(31796));
					break;

				case Enums.PackageStatus.Checked:
					all.AddNewItem(1, cd.caa(31796));
					break;

				case Enums.PackageStatus.Sent:
					all.AddNewItem(2, cd.caa(31751));
					break;

				case Enums.PackageStatus.Delivered:
					all.AddNewItem(4, cd.caa(31775));
					break;
			}
			return all;
		}
	}
}

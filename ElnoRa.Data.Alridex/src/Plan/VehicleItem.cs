/*
 * Shows a vehicle row as a planning item with its name and the standard vehicle icon, enabled only
 * while RSC_ID gives -1.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Vehicle;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Plan
{
	public class VehicleItem : BaseItem
	{
		private Vehicle_Row vehicleRow;

		public override bool Available
		{
			get
			{
				return vehicleRow.RSC_ID.ToInt32(-1) == -1;
			}
		}

		public Vehicle_Row VhcRow
		{
			get
			{
				return vehicleRow;
			}
		}

		public VehicleItem(Vehicle_Row theRow)
		{
			if (theRow != null)
			{
				vehicleRow = theRow;
				// The subtype is the vehicle class ID, with 0 passed to ToInt32.
				itemSubType = theRow.VHC_CLS_ID.ToInt32(0);
				itemType = ValvoNia.Base.Enums.ResourceType.Vehicle;
				base.Text = $"{vehicleRow.VHC_NAM}";
				Icon = Resources.StdVehicleIcon32;
				// Enabled is set once here; Available is not re-read later.
				base.Enabled = Available;
			}
		}
	}
}

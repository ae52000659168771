/*
 * Shows a workstation row as a planning item named after the workstation, with its subtype from
 * WS_TYPint and its icon taken from the matching workstation type.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ws;
using ValvoNia.Base.WorkstationType;

namespace ElnoRa.Data.Alridex.Plan
{
	public class WorkstationItem : BaseItem
	{
		private Ws_Row wsRow;

		/// <summary>
		/// Loaded once for the class and shared by every instance for icon lookups.
		/// </summary>
		private static WorkstationTypeCollection workstationTypes = WorkstationTypeCollection.GetAll();

		public override bool Available
		{
			get
			{
				return wsRow.RSC_ID.ToInt32(-1) == -1;
			}
		}

		public Ws_Row WsRow
		{
			get
			{
				return wsRow;
			}
		}

		public WorkstationItem(Ws_Row theRow)
		{
			if (theRow != null)
			{
				wsRow = theRow;
				itemSubType = theRow.WS_TYPint;
				itemType = ValvoNia.Base.Enums.ResourceType.Workstation;
				base.Text = $"{wsRow.WS_NAM}";
				// WS_TYP is converted to WsType, with Production passed as the fallback.
				WorkstationType wsType = workstationTypes.GetByWsType((WsType)wsRow.WS_TYP.ToEnumType(typeof(ValvoNia.Base.WorkstationType.WsType), WsType.Production));
				// When no type matches, the item keeps no icon.
				if (!(wsType == null))
				{
					Icon = wsType.Icon32;
				}
				// Enabled is set once here from Available.
				base.Enabled = Available;
			}
		}
	}
}

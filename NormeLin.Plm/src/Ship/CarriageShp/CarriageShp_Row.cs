/*
 * Wraps one CAR_SHP data row, exposing its two key columns as read/write properties and several
 * shipment fields as read-only pass-throughs. Those fields come from a Shipment_Row found on first
 * access and then cached for the life of the row. The lookup uses the owning table's loaded
 * shipment table when there is one, and otherwise fetches the shipment from the database by
 * SHP_ID.
 */
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Shipment;

namespace NormeLin.Plm.Ship.CarriageShp;

[DebuggerDisplay("CAR_ID={this.CAR_ID}, SHP_ID={this.SHP_ID}")]
public class CarriageShp_Row : Row, IReadOnlyPropertyObject
{
	/// <summary>
	/// Filled on first access and not reset if SHP_ID changes afterwards.
	/// </summary>
	private Shipment_Row shipmentRow;

	private Shipment_Row ShipmentRow
	{
		get
		{
			if (shipmentRow is null)
			{
				CarriageShp_Table tbl = base.Table as CarriageShp_Table;
				// A preloaded shipment table avoids one query per row; the fallback runs a query
				// the first time each row reads a shipment field.
				if (tbl.ShipmentTable != null)
					shipmentRow = tbl.ShipmentTable.FindPrimaryKey(SHP_ID.ToInt32());
				else
					shipmentRow = new Shipment_Row(Shipment_Factory.GetById(SHP_ID.ToInt32()).GetTable());
			}
			return shipmentRow;
		}
	}

	public object CAR_ID
	{
		get
		{
			return this["CAR_ID"];
		}
		set
		{
			this["CAR_ID"] = value;
		}
	}

	public object SHP_ID
	{
		get
		{
			return this["SHP_ID"];
		}
		set
		{
			this["SHP_ID"] = value;
		}
	}

	/// <summary>
	/// Each of these reads triggers the lazy shipment lookup on first use.
	/// </summary>
	public object SHP_CHK => ShipmentRow.SHP_CHK;

	public object SHP_NAM => ShipmentRow.SHP_NAM;

	public object SHP_NET_WGT => ShipmentRow.SHP_NET_WGT;

	public object SHP_GRS_WGT => ShipmentRow.SHP_GRS_WGT;

	public object ADR_AD1 => ShipmentRow.ADR_AD1;

	public object ADR_AD2 => ShipmentRow.ADR_AD2;

	public object ADR_CIT => ShipmentRow.ADR_CIT;

	public object ADR_ZIP => ShipmentRow.ADR_ZIP;

	public object ADR_STA => ShipmentRow.ADR_STA;

	public object CTY_ID => ShipmentRow.CTY_ID;

	public object COM_ID => ShipmentRow.COM_ID;

	public CarriageShp_Row(DataRow dtRow)
		: base(dtRow)
	{
	}

	public CarriageShp_Row(DataTable dt)
		: base(dt)
	{
	}

	public override void SetDefaultValue()
	{
	}

	public bool IsReadOnlyProperty(string PropertyName)
	{
		if ("".Contains(PropertyName.ToUpperInvariant()))
		{
			return false;
		}
		return true;
	}

	public bool CanDeleteObject()
	{
		return true;
	}
}

/*
 * Typed property wrapper over one row, with each value read and written by a column-name key.
 * Values stay as object with no conversion. Two of the properties tolerate a missing column
 * instead of failing.
 */
using System.Data;
using NormeLin;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
	public class Barre_Chute_Row : Row
	{

		public Barre_Chute_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public Barre_Chute_Row(DataTable dt) : base(dt)
		{

		}

		public object IDTBARRE
		{
			get { return this[StockBranoLia_D.ae.qa(24481)]; }
			set { this[StockBranoLia_D.ae.qa(24061)] = value; }
		}
		public object NO_CHUTE
		{
			get { return this[StockBranoLia_D.ae.qa(23751)]; }
			set { this[StockBranoLia_D.ae.qa(23140)] = value; }
		}
		public object LONGUEUR_CHUTE
		{
			get { return this[StockBranoLia_D.ae.qa(23113)]; }
			set { this[StockBranoLia_D.ae.qa(23226)] = value; }
		}
		public object LARGEUR_CHUTE
		{
			get { return this[StockBranoLia_D.ae.qa(23211)]; }
			set { this[StockBranoLia_D.ae.qa(23197)] = value; }
		}
		/// <summary>
		/// Optional column: when ContainProperty is false, the getter returns null and the setter
		/// silently does nothing.
		/// </summary>
		public object REFCHUTE
		{
			get
			{
				if ((ContainProperty(StockBranoLia_D.ae.qa(23183))))
				{
					return this[StockBranoLia_D.ae.qa(23183)];
				}
				return null;
			}
			set
			{
				if ((ContainProperty(StockBranoLia_D.ae.qa(22836))))
				{
					this[StockBranoLia_D.ae.qa(22836)] = value;
				}
			}
		}
		/// <summary>
		/// Handled the same way as REFCHUTE: null on read and a no-op on write when the column is
		/// absent.
		/// </summary>
		public object POIDS_CHUTE
		{
			get
			{
				if ((ContainProperty(StockBranoLia_D.ae.qa(22830))))
				{
					return this[StockBranoLia_D.ae.qa(22830)];
				}
				return null;
			}
			set
			{
				if ((ContainProperty(StockBranoLia_D.ae.qa(22901))))
				{
					this[StockBranoLia_D.ae.qa(22901)] = value;
				}
			}
		}

		/// <summary>
		/// Sets two fields to 0 as the row's starting values.
		/// </summary>
		public override void SetDefaultValue()
		{
			this[StockBranoLia_D.ae.qa(22905)] = 0;
			this[StockBranoLia_D.ae.qa(22890)] = 0;

		}
	}
}

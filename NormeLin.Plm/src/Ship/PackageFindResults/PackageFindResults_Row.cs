/*
 * Presents one query result row as a read-only object, exposing the joined drawing, shipment,
 * assembly and piece columns by name as untyped values. The two quantity getters return 0 when
 * their column is absent, as in GetNotDeliveredByCpyId and GetByIdWithShipment results. The other
 * getters index their column directly.
 */
using ValvoNia.Base.Data;
using NormeLin.Base.Extensions;
using System.Data;
using NormeLin.Plm.Ship.Package;
namespace NormeLin.Plm.Ship.PackageFindResults
{

	public class PackageFindResults_Row : Package_Row, IReadOnlyPropertyObject
	{
		public object DWG_ID
		{
			get { return this["DWG_ID"]; }
		}
		public object DWG_NAM
		{
			get { return this["DWG_NAM"]; }
		}
		public object SHP_ID
		{
			get { return this["SHP_ID"]; }
		}
		public object SHP_NAM
		{
			get { return this["SHP_NAM"]; }
		}
		public object ASS_ID
		{
			get { return this["ASS_ID"]; }
		}
		public object ASS_NAM
		{
			get { return this["ASS_NAM"]; }
		}
		public object PCE_ID
		{
			get { return this["PCE_ID"]; }
		}
		public object PCE_NAM
		{
			get { return this["PCE_NAM"]; }
		}

		public object PKG_DET_QTY
		{
			// ContainProperty guards results whose select list lacks this column. The fallback is
			// a boxed int 0, whatever type the column holds.
			get { return this.ContainProperty("PKG_DET_QTY") ? this["PKG_DET_QTY"] : 0; }
		}
		public object SHP_DET_QTY
		{
			get { return this.ContainProperty("SHP_DET_QTY") ? this["SHP_DET_QTY"] : 0; }
		}

		public PackageFindResults_Row(DataRow dtRow)
				: base(dtRow)
		{
		}

		public PackageFindResults_Row(DataTable dt)
				: base(dt)
		{
		}

		/// <summary>
		/// Returns true for any name, including ones the row does not contain.
		/// </summary>
		public bool IsReadOnlyProperty(string PropertyName)
		{
			return true;
		}

		public bool CanDeleteObject()
		{
			return false;
		}
	}
}

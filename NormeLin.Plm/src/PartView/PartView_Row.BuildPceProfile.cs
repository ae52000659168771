/*
 * Rebuilds a part's zipped CAM profile from its stored bytes and its catalogue profile, stretches
 * rows and reads their quantity, and keeps binding lists of sub-assembly rows in step with the
 * part view table. BuildPceProfile unzips the stored profile into a CCam, swaps in the catalogue
 * shape (moving holes when the reference changes), and rezips it or returns DBNull.
 * SubAssemblyLevelRowCollection is a per-level view over the parent row's
 * SubAssemblyRowCollection, and it adds and removes through that shared list.
 * SubAssemblyRowCollection's removal cascades through the table, sub-assembly, item, guid and part
 * tables before disposing the row.
 */
using System; using System.Collections.Generic; using System.Text;
using System.Globalization;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using NormeLin.Base.Profile;
using NormeLin;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using NormeLin.Base;
using ValvoNia.Cad;
using System.Linq;
using System.ComponentModel;
using NormeLin.Plm.Enums;
using L= ValvoNia.Base.Collections.SortableBindingList<NormeLin.Plm.KeyAss_Guid.KeyAss_Guid_Row>;
using NormeLin.Plm.Part;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.SubAssembly_Guid;
namespace NormeLin.Plm.PartView
{
    using Usinage = ValvoNia.Base.Enums.Usinage;
	public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo,
	ValvoNia.Base.Collections.IExpandChildObject,
	ValvoNia.Base.Collections.IExpandObject,
	ValvoNia.Base.Collections.IExpandParentObject<NormeLin.Plm.PartView.PartView_Row>,
	ValvoNia.Base.Collections.IExpandParentObject,
	ValvoNia.Base.Data.IReadOnlyPropertyObject,
	System.IDisposable,
	ValvoNia.Base.Data.IMandatoryPropertyObject,
	NormeLin.Plm.SOLVEVAN_MasterPartRow,
	NormeLin.SOLVEVAN_ProgressMonitorRow,
	NormeLin.SOLVEVAN_LateLoading
	{
		/// <summary>
		/// Returns the new profile as zipped bytes, or DBNull when no catalogue row matches prfNam
		/// or the category needs no stored contour.
		/// </summary>
		private static object BuildPceProfile(object prfCat, object prfPco, object prfNam,
		object assSpv, object prfFac, object prfLev, object pceProf)
		{
			string sPrfPco, sProfByte;
			Profile_Category profCat;
			string sPrfCat = Convert.ToString(prfCat).Trim();
			sPrfPco = Convert.ToString(prfPco).Trim();
			string sPrfNam = Convert.ToString(prfNam).Trim();
			double assSpvValue = assSpv.ToDouble(0d);
			// new CultureInfo("") is the invariant culture, so a text factor such as "1.5" reads
			// as 1.5 whatever the machine's culture.
			double prfFacValue = prfFac.IsNullOrDbNull() ? 0d : Convert.ToDouble(prfFac, new CultureInfo(""));
			int prfLevValue = prfLev.IsNullOrDbNull() ? 0 : Convert.ToInt32(prfLev);
			sProfByte = "";
			profCat = Profile_Category.None;
			// Null or DBNull leaves sProfByte empty, so Lire below starts from an empty profile.
			if (pceProf != System.DBNull.Value && pceProf != null)
			{
				sProfByte = ConversionFunctions.ByteToString(
					ConversionFunctions.ByteUnzip((byte[])pceProf));
			}
			CCam camProfile = new CCam();
			camProfile.Lire(sProfByte);
			if (!String.IsNullOrEmpty(sPrfNam))
			{
				// Only the first row with this name is used; with no match profCat stays None and
				// the method ends with DBNull.
				Profile_Table profileRows = Profile_Factory.GetByNam(sPrfNam, null);
				if (profileRows != null && profileRows.Count > 0)
				{
					Profile_Row dr = profileRows.GetFirst();
					profCat = dr.PRF_CAT.ToEnumType(Profile_Category.None);

					// Thickness and factor fall back to 0 when they are not numeric.
					CamShape profileShape =
						dr.ToProfileCam()
						.ToShape(assSpv.ToDouble(0d), prfFac.ToDouble(0d));
					string prfByte = profileShape.ToString();
					if (!String.IsNullOrEmpty(prfByte))
					{
						// The catalogue shape text is also kept as an unknown entry tagged
						// "PartView_Row.A0".
						camProfile.Unknown.Add(
							new CamUnknown("PartView_Row.A0", prfByte));
					}

					// Inputs are cleared only when the shape category changes, and holes are moved
					// only when the reference changes as well.
					if (camProfile.Shape.Category != profileShape.Category)
					{
						camProfile.Input.Clear();
						// *** CHANGEMENT DE FORME ***
						// on ajuste le profil pour le faire pointer
						// vers le sens de la referance de la pièce
						// *** CHANGE - LES TROUS ***
						// pour conserver les points
						// en faisant le changement
						if (	camProfile.Shape.Reference !=
								profileShape.Reference)
						{
							if (	camProfile.Hole != null &&
									camProfile.Hole.Count > 0)
							{
								for (int i = 0;	i < camProfile.Hole.Count; i++)
								{
									CamHole iHole = camProfile.Hole[i];
									double newLocY = iHole.Y;
									double newLocZ = iHole.Z;
									// Each hole's Y and Z at its level are converted from the old
									// reference to the new one, then written back, so the points
									// keep their place on the part.
									camProfile.yz_to_ref(iHole.niv,
										camProfile.Shape.Reference,
										profileShape.Reference,
										ref newLocY,
										ref newLocZ);
									iHole.Y = newLocY;
									iHole.Z = newLocZ;
								}
							}
						}
					}
					// The catalogue shape replaces the old one even when the category is
					// unchanged.
					camProfile.Shape = profileShape;
				}
			}
			// None, Shape, Circle and Panel all end in DBNull; any other category stores a freshly
			// generated contour.
			switch (profCat)
			{
				case Profile_Category.None:
				case Profile_Category.Shape:
				case Profile_Category.Circle:
					// no rep
					break;
				default:
					if (profCat != Profile_Category.Panel)
					{
						// The contour is regenerated before the text is taken, so the zipped bytes
						// carry it.
						camProfile.GenereContour(true);
						StringBuilder sb = new StringBuilder(Variables.StringBuilderSize);
						sProfByte = camProfile.ToString();
						sb.Append(sProfByte);
						return ConversionFunctions.ByteZip(
							ConversionFunctions.StringToByte(sb.ToString()));
					}
					break;
			}
			return DBNull.Value;
		}
		public bool Stretch(double stretchLength)
		{
			// Zero is rejected too, not only negative lengths.
			if (stretchLength <= 0)
			{
				throw new ArgumentOutOfRangeException(@"This value must be positive"
					);
			}

			// A row that belongs to a sub-assembly, or is one, is never stretched; false comes
			// back without calling _partRow.
			return !RowIsPartOfSubAssemblyOrSubAssembly &&
				_partRow.Stretch(stretchLength);
		}
		/// <summary>
		/// A KEYR_QTY read as -1 gives null; for example 3 gives 3.
		/// </summary>
		public int? GetPartQuantity()
		{
			if (this.KEYR_QTY.ToInt32(-1) != -1)
			{
				return this.KEYR_QTY.ToInt32Nullable();
			}
			return null;
		}
		public static readonly List<string> TemplatedPartProperties =
			new List<string> { 
			"KEYR_QTY",
			"PRF_CAT",
			"KEYR_QTY",
			"PRF_CAT",
			"PCE_ID",
			"PCE_NAM",
			"PCE_QTE",
			"PCE_QTY",
			"PCE_STA",
			"PRF_CAT",
			"PRF_FAC",
			"PRF_KEY",
			"PRF_NAM",
			"QTY_LIN",
			"QTY_NUM",
			"QTY_POD"};
	}
	/// <summary>
	/// Binds key-assembly item rows to their guid row type; the item is only handed to
	/// ProjectItemRow.
	/// </summary>
	public class PartItemRow : ProjectItemRow<
		NormeLin.Plm.KeyAss_Item.KeyAss_Item_Row,
		NormeLin.Plm.KeyAss_Guid.KeyAss_Guid_Row>
	{
		public PartItemRow(NormeLin.Plm.KeyAss_Item.KeyAss_Item_Row item)
			: base(item)
		{
		}
	}
	/// <summary>
	/// The same pairing for sub-assembly item rows and their guid rows.
	/// </summary>
	public class SubAssemblyItemRow : ProjectItemRow<
		NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Row,
		NormeLin.Plm.SubAssembly_Guid.SubAssembly_Guid_Row>
	{
		public SubAssemblyItemRow(
			NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Row item)
			: base(item)
		{
		}
	}
	/// <summary>
	/// Gestion des Guid (échanges XML)
	/// </summary>
	public class GuidList :
		ValvoNia.Base.Collections.SortableBindingList<NormeLin.Plm.IProjectGuidItem>
	{
		private NormeLin.Plm.PartView.PartView_Row partViewRowPere;
		public PartView_Row PartViewRowPere
		{
			get { return partViewRowPere; }
			// The parent can be set once; later assignments are ignored while it is non-null.
			set { if (partViewRowPere == null) partViewRowPere = value; }
		}
	}
	public class SubAssemblyLevelRowCollection :
		ValvoNia.Base.Collections.SortableBindingList<NormeLin.Plm.PartView.PartView_Row>
	{
		private PartsOfPRS partLevel;
		private PartView_Row partViewRowPere;
		private SubAssemblyRowCollection subAssemblyRowCollection;
		/// <summary>
		/// Fills the view with rows whose sub-assembly row has PRE_PLANE equal to level, in PRE_ORD
		/// order with non-numeric PRE_ORD taken as 0; rows without a sub-assembly row or with no
		/// PRE_PLANE are left out.
		/// </summary>
		public SubAssemblyLevelRowCollection(
			PartView_Row partViewRowPere,
			PartsOfPRS level)
		{
			AllowNew = true;
			AllowRemove = true;
			AllowEdit = true;
			this.partViewRowPere = partViewRowPere;
			this.subAssemblyRowCollection =
				partViewRowPere.SubAssemblyRowCollection;
			this.partLevel = level;
			this.subAssemblyRowCollection.ListChanged += new ListChangedEventHandler(
				ParentRowCollection
				);
			foreach (PartView_Row row in
				this.subAssemblyRowCollection.OrderBy(i => i.PRE_ORD.ToInt32(0)))
			{
				if (row.GetSubAssemblyRow() != null)
				{
					if (!row.GetSubAssemblyRow().PRE_PLANE.IsNullOrDbNull() &&
						row.GetSubAssemblyRow().PRE_PLANE.ToEnumType<PartsOfPRS>() ==
						level)
					{
						this.Add(row);
					}
				}
			}
		}
		/// <summary>
		/// No change type is acted on; the view is not refilled from the shared list after
		/// construction.
		/// </summary>
		void ParentRowCollection(object sender, ListChangedEventArgs e)
		{
			switch (e.ListChangedType)
			{
				default: // nothing to do
					break;
				case ListChangedType.ItemAdded:
					break;
			}
		}
		/// <summary>
		/// Counts rows already at this level before AddNew, so the new row is not counted: with two
		/// rows at the level it gets PRE_ORD 2. The row itself is created by the shared list.
		/// </summary>
		protected override void OnAddingNew(AddingNewEventArgs e)
		{
			int index = 0;
			foreach (PartView_Row row in subAssemblyRowCollection)
			{
				if (row.PRE_PLANE == partLevel)
				{
					index++;
				}
			}
			PartView_Row newRow = subAssemblyRowCollection.AddNew();
			e.NewObject = newRow;
			newRow.PRE_PLANE = partLevel;
			newRow.PRE_ORD = index;
			base.OnAddingNew(e);
		}
		/// <summary>
		/// The item leaves this view first, then the shared list, whose RemoveItem does the table
		/// cleanup.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			PartView_Row item = this[index];
			base.RemoveItem(index);
			subAssemblyRowCollection.Remove(item);
		}
	}
	public class SubAssemblyRowCollection :
		ValvoNia.Base.Collections.SortableBindingList<
		NormeLin.Plm.PartView.PartView_Row>
	{
		public SubAssemblyRowCollection(PartView_Row partViewRowPere)
		{
			this.partViewRowPere = partViewRowPere;
		}
		ValvoNia.Base.Enums.Usinage[] DefaultToolings;
		private PartView_Row partViewRowPere, newPartViewRow;
		internal void SP_Clear()
		{
			// Walks from the end so each removal never shifts an index still to be visited.
			for (int Z0 = this.Count - 1; Z0 >= 0; Z0--)
			{
				base.Remove(this[Z0]);
				continue;
			}
		}
		internal void SP_ClearAffichage()
		{
			// Calling base.RemoveItem skips this class's RemoveItem override, so only the list
			// empties; the tables and rows are left untouched.
			for (int Z0 = this.Count - 1; Z0 >= 0; Z0--)
			{
				base.RemoveItem(Z0);
				continue;
			}
		}
		/// <summary>
		/// A copy is returned, so callers cannot change the stored array; null means no default was
		/// set.
		/// </summary>
		public ValvoNia.Base.Enums.Usinage[] GetDefaultToolings()
		{
			var etable = this.DefaultToolings;
			if (etable == null)
			{
				return null;
			}
			return etable.ToArray();
		}
		/// <summary>
		/// The params array is stored as given, so an array passed in by the caller stays shared
		/// with it.
		/// </summary>
		public void SetDefaultTooling(params Usinage[] toolings)
		{
			DefaultToolings = toolings;
		}
		/// <summary>
		/// Linear search returning the first row with this PCE_ID, or null.
		/// </summary>
		public PartView_Row FindPceId(int iPceId)
		{
			for (int Z0 = 0; Z0 < this.Count; Z0++)
			{
				if (Convert.ToInt32(this[Z0].PCE_ID) == iPceId)
				{
					return this[Z0];
				}
			}
			return null;
		}
		/// <summary>
		/// Rebuilds the parent's sub-assembly table from the parent row.
		/// </summary>
		public void ExecAfterCancel()
		{
			this.partViewRowPere.PartViewTable.BuildSubAssemblyTable(
				this.partViewRowPere);
		}
		protected override void OnAddingNew(AddingNewEventArgs e)
		{
			// The new row is bound to the parent's table and the parent row.
			newPartViewRow = new PartView_Row(this.partViewRowPere.PartViewTable,
				this.partViewRowPere);
			e.NewObject = newPartViewRow;
			// In Discovery mode the new row also goes into the table, just after the first
			// sub-assembly row, or just after the parent row when the collection is empty.
			if (this.partViewRowPere.Expand.ToString() == "Discovery")
			{
				this.partViewRowPere.PartViewTable.Insert(
				this.partViewRowPere.PartViewTable.IndexOf(this.partViewRowPere.SubAssemblyRowCollection.Count > 0
					? this.partViewRowPere.SubAssemblyRowCollection[0] : this.partViewRowPere) + 1,
				newPartViewRow);
			}
			base.OnAddingNew(e);
		}
		/// <summary>
		/// Every step reads this[index], so the base removal comes last. The sub-assembly row, its
		/// items and, with GestionGuid, their guids leave their tables before the row is disposed.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			AllowRemove = true;
			if (this.partViewRowPere.PartViewTable.Contains(this[index]))
			{
				this.partViewRowPere.PartViewTable.SpRemove(this[index]);
			}
			this.partViewRowPere.PartViewTable.GetSubAssemblyTable().Remove(this[index].GetSubAssemblyRow());
			if (!this[index].GetSubassemblyItemCollection().IsNullOrDbNull())
			{
				foreach (SubAssemblyItemRow item in this[index].GetSubassemblyItemCollection())
				{
					if (Param.GestionGuid)
					{
						foreach (SubAssembly_Guid_Row sgguid in item.GuidList)
						{
							partViewRowPere.PartViewTable.GetSubAssemblyGuidTable().Remove(sgguid);
						}//foreach
					}
					partViewRowPere.PartViewTable.GetSubAssemblyItemTable().Remove(item.Item);
				} //foreach
			}
			// The part row is removed only when no key-assembly or sub-assembly row still uses
			// this PCE_ID; a non-numeric PCE_ID is looked up as -1.
			if (this.partViewRowPere.PartViewTable.GetKeyAssTable().FindPceID(this[index].PCE_ID.ToInt32(-1)) == null)
			{
				if (this.partViewRowPere.PartViewTable.GetSubAssemblyTable().FindPceID(this[index].PCE_ID.ToInt32(-1)) == null)
				{
					if (!this[index].GetPartRow().IsNullOrDbNull())
					{
						// SkipSaving is set on the part row before it leaves the part table.
						this[index].GetPartRow().SkipSaving = true;
					}
					this.partViewRowPere.PartViewTable.GetPartTable().Remove(this[index].GetPartRow());
				}
			}
			this[index].RowIsVirtuelle = true;
			this[index].Dispose();
			base.RemoveItem(index);
		}
	}
}

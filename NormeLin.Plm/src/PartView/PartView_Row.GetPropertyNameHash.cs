/*
 * Decides, for one row of a part-view grid, which columns are editable or mandatory and whether
 * the row may be deleted, and exposes the part, key-assembly and sub-assembly rows it is linked
 * to. IsReadOnlyProperty hashes the property name once and switches on the 32-bit result, then
 * combines row flags, the owning table's assembly id and guid, and the parent row's state. Dispose
 * removes the change handlers this row attached to its related rows and drops those references.
 * Problem text is cached on the row until ResetProblemText clears it, and both sub-assembly
 * builders delegate to the owning table.
 */
namespace NormeLin.Plm.PartView
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using ValvoNia.Base;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Collections;
	using ValvoNia.Base.Data;
	using Usinage = ValvoNia.Base.Enums.Usinage;

	public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<NormeLin.Plm.PartView.PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
	{

		/// <summary>
		/// Computes a 32-bit FNV-1a hash so IsReadOnlyProperty can switch on integers instead of
		/// strings; a null name skips the loop and returns the starting value.
		/// </summary>
		private static uint GetPropertyNameHash(string propertyName)
		{
			uint hash = 2166136261u;
			if (propertyName != null)
			{
				// unchecked lets the multiply wrap modulo 2^32 instead of throwing
				// OverflowException when the project compiles with overflow checking.
				unchecked
				{
					foreach (char c in propertyName)
					{
						// XOR comes before multiply for each character; changing the order or
						// either constant changes every hash and breaks all the case labels below.
						hash = (c ^ hash) * 16777619u;
					}
				}
			}
			return hash;
		}

		public bool IsReadOnlyProperty(string propertyName)
		{
			uint propertyHash = GetPropertyNameHash(propertyName);
			// Complex rows lock only these four hashed names and leave every other property
			// editable, ignoring all the checks that follow.
			if (IsComplex)
			{
				return propertyHash == 3920836169u
					|| propertyHash == 3820190304u
					|| propertyHash == 2064718155u
					|| propertyHash == 4097139961u;
			}
			// A row with child sub-assembly rows and no PRF_PRS value locks every property.
			if (SubAssemblyRowCollection != null && SubAssemblyRowCollection.Count > 0 && ObjectExtensions.IsNullOrDbNull(PRF_PRS))
			{
				return true;
			}
			// The default branch returns true, so any name not listed here is read-only.
			switch (propertyHash)
			{
				case 731940003u:
					return PartViewTable.GetAssId() == -1 || RowIsPartOfSubAssembly;
				case 1372880544u:
					return this.PartViewTable.RenamePartMode || IsReadOnlyPRS;
				case 1812531705u:
					// Editable only when every flag here is false, and even then still locked when
					// the parent is a PRS row that forbids editing sub-part PRS quantities.
					if (amv || PartViewTable.GetAssGuId() != ProjectGuid.Null || (!RowIsPartOfSubAssembly && PartViewTable.GetAssId() == -1) || amx || IsReadOnlyPRS)
					{
						return true;
					}
					return _parentRow != null && _parentRow.RowIsPRS && RowIsPartOfSubAssembly && !_parentRow._canEditSubPartPRSQty;
				case 605956202u:
					return amv || PartViewTable.GetAssGuId() != ProjectGuid.Null || PartViewTable.GetAssId() == -1 || amx;
				case 3889190145u:
					return true;
				case 3820190304u:
					if (amv || RowIsProduct || IsReadOnlyPRS)
					{
						return true;
					}
					return _parentRow != null && _parentRow.ang;
				case 2500702917u:
					return amv || RowIsProduct || ang;
				case 3193095419u:
				case 1945853064u:
				case 3407522195u:
				case 334139360u:
				case 1392661634u:
				case 2597206480u:
				case 3288955827u:
				case 4233812151u:
				case 2313292830u:
				case 861052596u:
				case 1327825915u:
				case 1624102883u:
				case 3920836169u:
					return amv || RowIsProduct || IsReadOnlyPRS;
				case 4007302244u:
				case 365847055u:
				case 382624674u:
				case 399402293u:
				case 258294647u:
				case 1970734938u:
				case 2480078079u:
					return amv || IsReadOnlyPRS;
				case 3255302079u:
				case 3355967793u:
				case 1284601353u:
				case 57888070u:
				case 1346629290u:
				case 3795135894u:
				case 1453363314u:
				case 3496985117u:
				case 741514788u:
				case 3598589949u:
				case 956700948u:
				case 1130968543u:
				case 961824443u:
					return amv;
				case 2064718155u:
					{
						// Product rows unlock this property only if the family has at least one
						// dimension, so FAM_DIM_COUNT 0 gives read-only. A named profile with a
						// known category is locked only for plate, sheet or folded-sheet
						// categories that have a PCE_CAM value.
						Profile_Category category = ObjectExtensions.ToProfileCategory(PRF_CAT, Profile_Category.None);
						if (RowIsProduct)
						{
							return ObjectExtensions.ToInt32(_partRow.FAM_DIM_COUNT, 0) < 1;
						}
						if (!amv && !ObjectExtensions.IsNullOrDbNull(PRF_NAM) && category != Profile_Category.None && category != Profile_Category.Unknown && !IsReadOnlyPRS && (_parentRow == null || !_parentRow.ang))
						{
							return !ObjectExtensions.IsNullOrDbNull(PCE_CAM)
								&& (category == Profile_Category.Plate || category == Profile_Category.SHEET || category == Profile_Category.FoldedSheet);
						}
						return true;
					}
				// Needs FAM_DIM_COUNT of at least 2 on product rows, so a count of 1 locks this
				// property while the previous case stays editable. Unlike that case, a None or
				// Unknown category does not lock it.
				case 4097139961u:
					{
						Profile_Category category = ObjectExtensions.ToProfileCategory(PRF_CAT, Profile_Category.None);
						if (RowIsProduct)
						{
							return ObjectExtensions.ToInt32(_partRow.FAM_DIM_COUNT, 0) < 2;
						}
						if (!amv && PRF_NAM != DBNull.Value && PRF_NAM != null && !IsReadOnlyPRS && (_parentRow == null || !_parentRow.ang))
						{
							if (category == Profile_Category.Plate || category == Profile_Category.SHEET || category == Profile_Category.FoldedSheet)
							{
								return !ObjectExtensions.IsNullOrDbNull(PCE_CAM);
							}
							return true;
						}
						return true;
					}
				default:
					return true;
			}
		}

		public bool IsMandatoryField(string propertyName)
		{
			// PRF_NAM is mandatory on every row, PCE_NBP and PCE_QTE only on non-product rows, and
			// any other name is never mandatory.
			if (propertyName == "PRF_NAM")
			{
				return true;
			}
			if (!(propertyName == "PCE_NBP"))
			{
				if (propertyName != "PCE_QTE")
				{
					return false;
				}
			}
			return !RowIsProduct;
		}

		public bool CanDeleteObject()
		{
			// A row inside a sub-assembly leaves the decision to its parent row.
			return !RowIsPartOfSubAssembly || this._parentRow.CanDeleteSubassemblyPart;
		}

		public void Dispose()
		{
			// The flag is set before the references are cleared.
			this._isDisposed = true;
			if (this._partRow != null)
			{
				// Removing the handler drops the part row's reference to this row, so the part row
				// no longer raises events into a disposed row.
				this._partRow.PropertyChanged -= new PropertyChangedEventHandler(this.OnPartPropertyChanged);
				this._partRow = null;
			}
			if (this._subAssemblyRow != null)
			{
				this._subAssemblyRow.PropertyChanged -= new PropertyChangedEventHandler(this.OnRelatedRowPropertyChanged);
				this._subAssemblyRow = null;
			}
			// Only the handler is removed here; _partViewTable itself stays assigned.
			if (this._partViewTable != null && this._partViewTable.GetAssemblyRow() != null)
			{
				this._partViewTable.GetAssemblyRow().PropertyChanged -= new PropertyChangedEventHandler(this.OnAssemblyPropertyChanged);
			}
			if (this._keyAssRow != null)
			{
				this._keyAssRow.PropertyChanged -= new PropertyChangedEventHandler(this.OnKeyAssPropertyChanged);
				this._keyAssRow = null;
			}
			this._parentRow = null;
			// The collection is emptied before the reference is dropped.
			if (this._subAssemblyRowCollection != null)
			{
				this._subAssemblyRowCollection.Clear();
				this._subAssemblyRowCollection = null;
			}
		}

		public string GetExpand()
		{
			return this.Expand.ToString();
		}

		public void SetExpand(string Expand)
		{
			this.Expand = Expand;
		}

		public object GetBaseObject()
		{
			return this;
		}

		public NormeLin.Plm.PartView.PartView_Row GetRowPere()
		{
			return this._parentRow;
		}

		public NormeLin.Plm.Part.Part_Row GetPartRow()
		{
			if (this._partRow == null)
			{
				return null;
			}
			// Callers get null for a part row that is deleted or detached, the same as when no
			// part row is linked.
			if (this._partRow.State == DataRowState.Deleted || this._partRow.State == DataRowState.Detached)
			{
				return null;
			}
			return this._partRow;
		}

		public NormeLin.Plm.KeyAss.KeyAss_Row GetKeyAssRow()
		{
			return this._keyAssRow;
		}

		public NormeLin.Plm.SubAssembly.SubAssembly_Row GetSubAssemblyRow()
		{
			return this._subAssemblyRow;
		}

		public bool IsInvalidPart()
		{
			// Product rows are never invalid; otherwise PCE_CHK equal to 2 or PCE_ERR_IMP equal to
			// 1 marks the part invalid.
			return !RowIsProduct && (ObjectExtensions.ToInt32(PCE_CHK, 0) == 2 || ObjectExtensions.ToInt32(PCE_ERR_IMP, 0) == 1);
		}

		public bool IsTemplatePart()
		{
			NormeLin.Plm.Part.Part_Row partRow = this.GetPartRow();
			return partRow != null && partRow.IsTemplatePart();
		}

		public bool IsPlate()
		{
			return !ObjectExtensions.IsNullOrDbNull(PRF_ID) && ObjectExtensions.ToProfileCategory(PRF_CAT, Profile_Category.None).IsPlate();
		}

		public bool HasAutoMark()
		{
			// Product rows and rows with no part or no CAM data report no auto marks.
			if (!RowIsProduct && GetPartRow() != null && GetPartRow().GetManager(false).Cam != null)
			{
				return ValvoNia.Cad.Cam.CCam.GetAutoMarks(GetPartRow().GetManager(false).Cam) != null;
			}
			return false;
		}

		public string GetProblemText()
		{
			// The text is computed lazily and kept; while PCE_CHK is at most 1 and PCE_ERR_IMP at
			// most 0 it stays null and is checked again on the next call.
			if (this._problemText == null && this._partViewTable != null)
			{
				if (ObjectExtensions.ToInt32(this._partRow.PCE_CHK, 0) > 1 || ObjectExtensions.ToInt32(this._partRow.PCE_ERR_IMP, 0) > 0)
				{
					this._problemText = this._partViewTable.GetProblemText(this);
				}
			}
			return this._problemText;
		}

		public void ResetProblemText()
		{
			this._problemText = null;
		}

		public bool BuildSplittedProfileSubAssembly(double[] cuts, SubAssemblyOptions options, bool openNewSubassembly, string cmt1, bool fromEnd = false)
		{
			PartView_Row[] addedRows = null;
			// Overload for callers that do not need the added rows; they are discarded.
			return BuildSplittedProfileSubAssembly(cuts, options, openNewSubassembly, cmt1, out addedRows, fromEnd);
		}

		public bool BuildSplittedProfileSubAssembly(double[] cuts, SubAssemblyOptions options, bool openNewSubassembly, string cmt1, out PartView_Row[] addedRows, bool fromEnd = false)
		{
			// The table takes openNewSubassembly before options, the reverse of this method's
			// parameter order.
			return PartViewTable.BuildSplittedProfileSubAssembly(this, cuts, openNewSubassembly, options, cmt1, out addedRows, fromEnd);
		}

		public void SetToolingPRS()
		{
			// Adds a tooling sub-assembly using the table's ComNbRev value.
			AddPartToolSubAssembly(Usinage.Tooling, PartViewTable.ComNbRev);
		}
	}
}

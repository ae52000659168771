/*
 * Listens for property changes on the part row, the key-assembly row, related rows and the
 * assembly, and raises matching change notifications on this view row. When a lookup id changes,
 * it also fills the display name columns from the profile, material, treatment, painting, part
 * type and group factories. It adds or removes key-assembly item rows and their GUID rows to match
 * a requested change in item count. The four event handlers do nothing once _isDisposed is set.
 * GUID rows are added to and removed from both the view table's GUID table and _guidList, so the
 * two stay in step.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NormeLin.Plm.PartView
{
	public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
	{
		/// <summary>
		/// Handles a part row change. The first block runs for product rows whatever the chain
		/// below does, so one property name can trigger both a name rebuild and one branch of the
		/// if/else chain.
		/// </summary>
		private void OnPartPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Handlers can still fire after disposal, and this check makes them ignore those
			// events.
			if (!_isDisposed)
			{
				if (_rowIsProduct && (e.PropertyName == lm.iwe(101517) || e.PropertyName == lm.iwe(101395) || e.PropertyName == lm.iwe(102379) || e.PropertyName == lm.iwe(102330)))
				{
					// The previous standard name is saved only once, while it is still blank and
					// the part is a template, so later rebuilds never overwrite the saved value.
					if (string.IsNullOrWhiteSpace(_partRow.PreviousStandardProductName) && IsTemplatePart())
					{
						_partRow.PreviousStandardProductName = PCE_NAM_NO_TEST.ToStringValue(null);
					}
					PCE_NAM_NO_TEST = GetProductPartName();
				}
				// Names in this list are passed on under the same name. The else-if chain that
				// follows means each change runs exactly one of the remaining branches.
				if (e.PropertyName == lm.iwe(102326) || e.PropertyName == lm.iwe(102285) || e.PropertyName == lm.iwe(102231) || e.PropertyName == lm.iwe(101395) || e.PropertyName == lm.iwe(102379) || e.PropertyName == lm.iwe(102155) || e.PropertyName == lm.iwe(102117) || e.PropertyName == lm.iwe(102093) || e.PropertyName == lm.iwe(102103) || e.PropertyName == lm.iwe(101960) || e.PropertyName == lm.iwe(101953) || e.PropertyName == lm.iwe(101978) || e.PropertyName == lm.iwe(101970) || e.PropertyName == lm.iwe(101930) || e.PropertyName == lm.iwe(101922) || e.PropertyName == lm.iwe(101950) || e.PropertyName == lm.iwe(101939))
				{
					// These three properties also reset the problem text before the notification
					// goes out.
					if (e.PropertyName == lm.iwe(101978) || e.PropertyName == lm.iwe(102231) || e.PropertyName == lm.iwe(101922))
					{
						ResetProblemText();
					}
					OnPropertyChanged(e.PropertyName);
				}
				else if (e.PropertyName == lm.iwe(101896))
				{
					// One source property fans out into four dependent notifications.
					OnPropertyChanged(lm.iwe(102093));
					OnPropertyChanged(lm.iwe(102807));
					OnPropertyChanged(lm.iwe(102884));
					OnPropertyChanged(lm.iwe(102117));
				}
				else if (e.PropertyName == lm.iwe(102695))
				{
					ResetProblemText();
					OnPropertyChanged(lm.iwe(102626));
				}
				else if (e.PropertyName == lm.iwe(102650))
				{
					// A null, zero or negative profile id falls through. The profile columns are
					// left as they are and no notification is raised.
					if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(_partRow.PRF_ID) && (int)_partRow.PRF_ID > 0)
					{
						Profile_Row profile = Profile_Factory.GetById((int)_partRow.PRF_ID).GetFirst();
						if (profile != null)
						{
							_partRow[lm.iwe(102641)] = profile.PRF_NAM;
							_partRow[lm.iwe(102614)] = profile.PRF_CAT;
							_partRow[lm.iwe(102607)] = profile.PRF_PRS;
							_partRow[lm.iwe(102601)] = profile.PRF_A;
							// This field is set to 1 whether or not the profile was found. When it
							// is not found, all four profile display fields are cleared.
							_partRow[lm.iwe(102599)] = 1;
						}
						else
						{
							_partRow[lm.iwe(102641)] = DBNull.Value;
							_partRow[lm.iwe(102614)] = DBNull.Value;
							_partRow[lm.iwe(102607)] = DBNull.Value;
							_partRow[lm.iwe(102601)] = DBNull.Value;
							_partRow[lm.iwe(102599)] = 1;
						}
						// The profile name is announced along with two other properties from the
						// forwarding list, since those depend on the profile.
						OnPropertyChanged(lm.iwe(102641));
						OnPropertyChanged(lm.iwe(101395));
						OnPropertyChanged(lm.iwe(102379));
					}
				}
				else if (e.PropertyName == lm.iwe(102574))
				{
					// As with the profile, a null material id changes nothing and raises nothing.
					// The branches below clear their column instead.
					if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(_partRow.MAT_ID))
					{
						Material_Row material = Material_Factory.GetById((int)_partRow.MAT_ID).GetFirst();
						if (material != null)
						{
							_partRow[lm.iwe(102540)] = material.MAT_NAM;
						}
						else
						{
							_partRow[lm.iwe(102540)] = DBNull.Value;
						}
						OnPropertyChanged(lm.iwe(102540));
					}
				}
				else if (e.PropertyName == lm.iwe(102444))
				{
					// Treatment, painting, part type and group share one pattern: an unknown or
					// null id clears the name to DBNull, and the notification is always raised.
					if (_partRow.TRT_ID != DBNull.Value && _partRow.TRT_ID != null)
					{
						Treatment_Row treatment = Treatment_Factory.GetById((int)_partRow.TRT_ID).GetFirst();
						if (treatment != null)
						{
							_partRow[lm.iwe(102455)] = treatment.TRT_NOM;
						}
						else
						{
							_partRow[lm.iwe(102455)] = DBNull.Value;
						}
					}
					else
					{
						_partRow[lm.iwe(102455)] = DBNull.Value;
					}
					OnPropertyChanged(lm.iwe(102455));
				}
				else if (e.PropertyName == lm.iwe(103376))
				{
					// If the painting lookup returns nothing, the name is cleared just as it is
					// for a null id.
					if (_partRow.PNT_ID != DBNull.Value && _partRow.PNT_ID != null)
					{
						Painting_Row painting = Painting_Factory.GetById((int)_partRow.PNT_ID).GetFirst();
						if (painting != null)
						{
							_partRow[lm.iwe(103274)] = painting.PNT_NOM;
						}
						else
						{
							_partRow[lm.iwe(103274)] = DBNull.Value;
						}
					}
					else
					{
						_partRow[lm.iwe(103274)] = DBNull.Value;
					}
					OnPropertyChanged(lm.iwe(103274));
				}
				else if (e.PropertyName == lm.iwe(103215))
				{
					if (_partRow.PCE_TYP_ID != DBNull.Value && _partRow.PCE_TYP_ID != null)
					{
						Part_Type_Row partType = Part_Type_Factory.GetById((int)_partRow.PCE_TYP_ID).GetFirst();
						if (partType != null)
						{
							_partRow[lm.iwe(103218)] = partType.PCE_TYP_NAM;
						}
						else
						{
							_partRow[lm.iwe(103218)] = DBNull.Value;
						}
					}
					else
					{
						_partRow[lm.iwe(103218)] = DBNull.Value;
					}
					OnPropertyChanged(lm.iwe(103218));
				}
				else if (e.PropertyName == lm.iwe(103164))
				{
					// GetById(...).GetFirst() can return null for an id with no group, and both
					// that case and a null id end in DBNull.
					if (_partRow.GRP_ID != DBNull.Value && _partRow.GRP_ID != null)
					{
						NormeLin.Plm.GrpFab.GrpFab_Row group = GrpFab_Factory.GetById((int)_partRow.GRP_ID).GetFirst();
						if (group != null)
						{
							_partRow[lm.iwe(103091)] = group.GRP_NAM;
						}
						else
						{
							_partRow[lm.iwe(103091)] = DBNull.Value;
						}
					}
					else
					{
						_partRow[lm.iwe(103091)] = DBNull.Value;
					}
					OnPropertyChanged(lm.iwe(103091));
				}
				else if (e.PropertyName == lm.iwe(101517))
				{
					// This property is not in the forwarding list, so it lands here. For a product
					// row the name was already rebuilt above before anw(false) runs.
					anw(false);
				}
			}
		}

		/// <summary>
		/// Passes on three key-assembly properties under their own names and ignores all others.
		/// </summary>
		private void OnKeyAssPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!_isDisposed)
			{
				if (e.PropertyName == lm.iwe(148912))
				{
					OnPropertyChanged(lm.iwe(148912));
				}
				else if (e.PropertyName == lm.iwe(148873))
				{
					OnPropertyChanged(lm.iwe(148873));
				}
				else if (e.PropertyName == lm.iwe(148878))
				{
					OnPropertyChanged(lm.iwe(148878));
				}
			}
		}

		private void OnRelatedRowPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!_isDisposed)
			{
				// This is the one mapping that raises a different name from the one received. The
				// other two keep their names.
				if (e.PropertyName == lm.iwe(148867))
				{
					OnPropertyChanged(lm.iwe(148894));
				}
				else if (e.PropertyName == lm.iwe(148887))
				{
					OnPropertyChanged(lm.iwe(148887));
				}
				else if (e.PropertyName == lm.iwe(148844))
				{
					OnPropertyChanged(lm.iwe(148844));
				}
			}
		}

		private void OnAssemblyPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Reacts only when the part row, its PCE_ID and the assembly row all exist.
			if (!_isDisposed && e.PropertyName == lm.iwe(148833) && !ObjectExtensions.IsNullOrDbNull(_partRow) && !ObjectExtensions.IsNullOrDbNull(_partRow.PCE_ID) && _partViewTable.GetAssemblyRow() != null)
			{
				if (ObjectExtensions.IsNullOrDbNull(_partViewTable.GetAssemblyRow().ASS_PRI))
				{
					MasterPart = NormeLin.Plm.Part.MasterPartState.No;
				}
				else if (_partViewTable.GetAssemblyRow().ASS_PRI.ToInt32(-1) != _partRow.PCE_ID.ToInt32(0))
				{
					MasterPart = NormeLin.Plm.Part.MasterPartState.No;
				}
				else
				{
					MasterPart = NormeLin.Plm.Part.MasterPartState.Yes;
				}
			}
		}

		/// <summary>
		/// A positive count adds that many item rows and a negative count removes that many. For
		/// example, 3 adds three rows and -2 removes the last two.
		/// </summary>
		private void UpdateItemCount(int count)
		{
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					// Each new item takes its assembly and part ids from _keyAssRow. Revision
					// fields are set only when revision management is on.
					KeyAss_Item_Row keyAss_Item_Row = new KeyAss_Item_Row(_partViewTable.GetKeyAssItemTable().GetTable());
					keyAss_Item_Row.ASS_ID = _keyAssRow.ASS_ID;
					keyAss_Item_Row.PCE_ID = _keyAssRow.PCE_ID;
					if (ValvoNia.Base.Param.GestionRevision)
					{
						keyAss_Item_Row.KEYRI_REV = _partViewTable.ComNbRev;
						keyAss_Item_Row.ComNbRev = _partViewTable.ComNbRev;
					}
					// The item is added to the table before it is wrapped, and its GUID rows are
					// added after that, so their KEYRI_ID links to a registered item.
					_partViewTable.GetKeyAssItemTable().NewRow(keyAss_Item_Row);
					PartItemRow partItemRow = new PartItemRow(keyAss_Item_Row);
					// The same condition that AddGuidRows checks is tested here, so the call never
					// throws from this method.
					if (ValvoNia.Base.Param.GestionGuid && HaveGuid)
					{
						AddGuidRows(partItemRow);
					}
					_partItemRows.Add(partItemRow);
				}
			}
			else
			{
				// Only zero reaches here without being negative, so a count of zero throws.
				if (count >= 0)
				{
					throw new ArgumentOutOfRangeException(lm.iwe(148849));
				}
				int removeCount = System.Math.Abs(count);
				// The list is sorted before items are taken from its end, so the items removed are
				// the last ones in sort order.
				_partItemRows.Sort();
				for (int i = 0; i < removeCount; i++)
				{
					// Asking to remove more items than exist stops quietly once the list is empty.
					if (_partItemRows.Count <= 0)
					{
						break;
					}
					PartItemRow partItemRow = _partItemRows[_partItemRows.Count - 1];
					_partViewTable.GetKeyAssItemTable().Remove(partItemRow.Item);
					if (ValvoNia.Base.Param.GestionGuid && HaveGuid)
					{
						// Each GUID row of the item is removed from both the table and _guidList,
						// matching how AddGuidRows added it.
						foreach (KeyAss_Guid_Row item in partItemRow.GuidList)
						{
							_partViewTable.GetKeyAssGuidTable().Remove(item);
							Collection<IProjectGuidItem> guids = _guidList;
							guids.Remove(item);
						}
					}
					_partItemRows.Remove(partItemRow);
				}
			}
		}

		/// <summary>
		/// Creates one GUID row for this item per KeyDwg GUID row in the view table. Each new row
		/// is linked through KEYDI_ID and the item's KEYRI_ID.
		/// </summary>
		private void AddGuidRows(PartItemRow partItemRow, bool addToGuidList = true)
		{
			if (ValvoNia.Base.Param.GestionGuid && HaveGuid)
			{
				// With no saved assembly id (zero or less), no GUID rows are made and the method
				// returns without error.
				if (_partViewTable.GetAssId() <= 0)
				{
					return;
				}
				foreach (NormeLin.Plm.KeyDwg_Guid.KeyDwg_Guid_Row row in _partViewTable.GetKeyDwgGuidTable())
				{
					KeyAss_Guid_Row keyAss_Guid_Row = new KeyAss_Guid_Row(_partViewTable.GetKeyAssGuidTable().GetTable());
					keyAss_Guid_Row.KEYDI_ID = row.KEYDI_ID;
					keyAss_Guid_Row.KEYRI_ID = partItemRow.Item.KEYRI_ID;
					if (HaveInternalGuid)
					{
						// The internal GUID starts as ProjectGuid.Null when internal GUIDs are in
						// use.
						keyAss_Guid_Row.KEYRG_GUID_INT = ProjectGuid.Null.ToString();
					}
					if (ValvoNia.Base.Param.GestionRevision)
					{
						keyAss_Guid_Row.KEYRG_REV = _partViewTable.ComNbRev;
						keyAss_Guid_Row.ComNbRev = _partViewTable.ComNbRev;
					}
					_partViewTable.GetKeyAssGuidTable().NewRow(keyAss_Guid_Row);
					// When addToGuidList is false, the row still goes into the table and the
					// item's GuidList, but not into _guidList.
					if (addToGuidList)
					{
						Collection<IProjectGuidItem> collection = _guidList;
						collection.Add(keyAss_Guid_Row);
					}
					partItemRow.GuidList.Add(keyAss_Guid_Row);
				}
				return;
			}
			// Calling this while GUID management is off or the row has no GUID is an invalid
			// operation.
			throw new InvalidOperationException();
		}
	}
}

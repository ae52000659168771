/*
 * Combines a list of Nestdet_Row children into one bindable grid row for a NestDetViewTable. When
 * the first child is added, the piece-level fields are copied from it. Quantities, part counts,
 * the lowest priority and the cut-list text are summed again over all children after additions,
 * deletions, resets or changes to two watched columns. SplitNestDet and DeleteNestDet edit both
 * childRows and the table's NestDetTable, and turn off list events until a closing ResetBindings
 * call. Error text from GetPartError goes through ErrorText into a tooltip exposed as FAB_ERROR
 * and into the table's ErrorRow list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Nestdet
{
	/// <summary>
	/// Both IDataErrorInfo members return null, so errors reach the grid only through FAB_ERROR.
	/// </summary>
	public class NestDetViewRow : INotifyPropertyChanged, IDataErrorInfo, IDisposable
	{
		/// <summary>
		/// Set by the first Dispose call, so later calls do nothing.
		/// </summary>
		private bool packed;

		private NestDetViewTable nestDetViewTable;

		/// <summary>
		/// Set to null by Dispose; of the members that read it, only Graphics and
		/// GetNedIdFilterString check for null.
		/// </summary>
		private SortableBindingList<Nestdet_Row> childRows;

		private string wsCutList;

		private string _COM_NAM;

		private string _COM_STD;

		private string _DWG_NAM;

		private string _ASS_NAM;

		private string _ASS_CAT_NAM;

		private string _FAS_NAM;

		private string _JOB_NAM;

		private string _PCE_NAM;

		private string _PCE_CMT1;

		private string _PCE_CMT2;

		private string _PCE_CMT3;

		private string _PCE_APP;

		private string _PCE_DES;

		/// <summary>
		/// The ids stay at -1 until the first child is copied in childRows_ListChanged.
		/// </summary>
		private int _COM_ID = -1;

		private int _DWG_ID = -1;

		private int _ASS_ID = -1;

		private int _FAS_ID = -1;

		private int _JOB_ID = -1;

		private int _PCE_ID = -1;

		private int _GRP_ID = -1;

		/// <summary>
		/// These starting values last only until the first totals pass in childRows_ListChanged
		/// overwrites them.
		/// </summary>
		private int _NB_PART_NON_TRAITE = 100;

		private int _PCE_CHK = -1;

		private int _NED_PRIORITY = 99;

		private string _CLI_NAM;

		private string _PRF_NAM;

		private string _PRF_NAM_ORI;

		private string _MAT_NAM;

		private string _MAT_NAM_ORI;

		private string _TRT_NOM;

		private string _PNT_NOM;

		private bool _PCE_3D_CUT;

		private int _PCE_3D_STATUS_EXPORT;

		private string _GRP_NAM;

		private double _PCE_LEN;

		private double _PCE_WDT;

		private int _QTY;

		private int _NB_PART;

		private int _NB_PART_IMBRIQ;

		private int _NB_PART_NESTED_NON_IMBRIQ;

		private int _NB_SUBASSEMBLY;

		private int _PCE_UNI;

		/// <summary>
		/// Built or cleared only by ErrorText.
		/// </summary>
		private SuperTooltipInfo _PCE_ERROR;

		private string _error;

		private string _problemText;

		/// <summary>
		/// Returns DBNull.Value rather than null when there is no error, which matches the string
		/// getters below.
		/// </summary>
		public object FAB_ERROR
		{
			get
			{
				if (_PCE_ERROR != null)
				{
					return _PCE_ERROR;
				}
				return DBNull.Value;
			}
		}

		public object PCE_CHK => _PCE_CHK;

		/// <summary>
		/// After the first child is copied, a null child name becomes "" rather than null, so this
		/// DBNull branch applies only before any child is added.
		/// </summary>
		public object COM_NAM
		{
			get
			{
				if (_COM_NAM == null)
				{
					return DBNull.Value;
				}
				return _COM_NAM;
			}
		}

		public object COM_STD
		{
			get
			{
				if (_COM_STD == null)
				{
					return DBNull.Value;
				}
				return _COM_STD;
			}
		}

		public object DWG_NAM
		{
			get
			{
				if (_DWG_NAM == null)
				{
					return DBNull.Value;
				}
				return _DWG_NAM;
			}
		}

		public object ASS_NAM
		{
			get
			{
				if (_ASS_NAM == null)
				{
					return DBNull.Value;
				}
				return _ASS_NAM;
			}
		}

		public object ASS_CAT_NAM
		{
			get
			{
				if (_ASS_CAT_NAM == null)
				{
					return DBNull.Value;
				}
				return _ASS_CAT_NAM;
			}
		}

		public object FAS_NAM
		{
			get
			{
				if (_FAS_NAM == null)
				{
					return DBNull.Value;
				}
				return _FAS_NAM;
			}
		}

		public object JOB_NAM
		{
			get
			{
				if (_JOB_NAM == null)
				{
					return DBNull.Value;
				}
				return _JOB_NAM;
			}
		}

		public object PCE_NAM
		{
			get
			{
				if (_PCE_NAM == null)
				{
					return DBNull.Value;
				}
				return _PCE_NAM;
			}
		}

		public object PCE_CMT1
		{
			get
			{
				if (_PCE_CMT1 == null)
				{
					return DBNull.Value;
				}
				return _PCE_CMT1;
			}
		}

		public object PCE_CMT2
		{
			get
			{
				if (_PCE_CMT2 == null)
				{
					return DBNull.Value;
				}
				return _PCE_CMT2;
			}
		}

		public object PCE_CMT3
		{
			get
			{
				if (_PCE_CMT3 == null)
				{
					return DBNull.Value;
				}
				return _PCE_CMT3;
			}
		}

		public object PCE_APP
		{
			get
			{
				if (_PCE_APP == null)
				{
					return DBNull.Value;
				}
				return _PCE_APP;
			}
		}

		public object PCE_DES
		{
			get
			{
				if (_PCE_DES == null)
				{
					return DBNull.Value;
				}
				return _PCE_DES;
			}
		}

		/// <summary>
		/// IsNullOrEmpty is used here, so when no child has a WS_ID the empty cut list shows as
		/// DBNull.
		/// </summary>
		public object WsCutList
		{
			get
			{
				if (string.IsNullOrEmpty(wsCutList))
				{
					return DBNull.Value;
				}
				return wsCutList;
			}
		}

		public object COM_ID => _COM_ID;

		public object DWG_ID => _DWG_ID;

		public object ASS_ID => _ASS_ID;

		public object FAS_ID => _FAS_ID;

		public object JOB_ID => _JOB_ID;

		public object PCE_ID => _PCE_ID;

		/// <summary>
		/// Unlike the getters above, these return the field as it is, so a null string stays null
		/// instead of becoming DBNull.
		/// </summary>
		public object PRF_NAM => _PRF_NAM;

		public object MAT_NAM => _MAT_NAM;

		public object TRT_NOM => _TRT_NOM;

		public object PNT_NOM => _PNT_NOM;

		public object PCE_LEN => _PCE_LEN;

		public object PCE_UNI => _PCE_UNI;

		public object PCE_WDT => _PCE_WDT;

		public object QTY => _QTY;

		public object GRP_ID => _GRP_ID;

		public object GRP_NAM => _GRP_NAM;

		public object NED_PRIORITY => _NED_PRIORITY;

		public object NB_PART => _NB_PART;

		public object NB_PART_IMBRIQ => _NB_PART_IMBRIQ;

		public object NB_PART_NESTED_NON_IMBRIQ => _NB_PART_NESTED_NON_IMBRIQ;

		public object NB_PART_NON_TRAITE => _NB_PART_NON_TRAITE;

		public object NB_SUBASSEMBLY => _NB_SUBASSEMBLY;

		public string Error => null;

		public string this[string columnName] => null;

		public object CLI_NAM => _CLI_NAM;

		public object PRF_NAM_ORI => _PRF_NAM_ORI;

		public object MAT_NAM_ORI => _MAT_NAM_ORI;

		public object PCE_3D_CUT => _PCE_3D_CUT;

		public object PCE_3D_STATUS_EXPORT => _PCE_3D_STATUS_EXPORT;

		/// <summary>
		/// Taken from the first child only; null when there are no children or after Dispose.
		/// </summary>
		public Jalvavel.Graphics.GraphicsObject Graphics
		{
			get
			{
				if (childRows == null || childRows.Count == 0)
				{
					return null;
				}
				return childRows[0].Graphics;
			}
		}

		public SortableBindingList<Nestdet_Row> ChildRows => childRows;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The handler added here is removed again in Dispose.
		/// </summary>
		public NestDetViewRow(NestDetViewTable nestDetViewTable)
		{
			if (nestDetViewTable == null)
			{
				throw new ArgumentNullException();
			}
			this.nestDetViewTable = nestDetViewTable;
			childRows = new SortableBindingList<Nestdet_Row>();
			childRows.ListChanged += childRows_ListChanged;
		}

		/// <summary>
		/// Joins the children's NED_IDs with ", ". For example, ids 5, 7 and 9 with subList true
		/// give "5, 7, 9"; with subList false the list gets a prefix from lm.iwe and ends with "
		/// )". Returns null when MefId is not positive or there are no children.
		/// </summary>
		public string GetNedIdFilterString(bool subList = false)
		{
			if (nestDetViewTable.MefId > 0 && childRows != null && childRows.Count != 0)
			{
				// Marks the first id, so no separator goes before it.
				bool flag = true;
				string text = "";
				if (!subList)
				{
					text = global::lm.iwe(1242207);
				}
				for (int i = 0; i < childRows.Count; i++)
				{
					if (flag)
					{
						flag = false;
					}
					else
					{
						text = $"{text}, ";
					}
					text += childRows[i].NED_ID.ToString();
				}
				if (!subList)
				{
					text += " )";
				}
				return text;
			}
			return null;
		}

		/// <summary>
		/// When MefId is not positive, null is passed on, which clears any error shown for this
		/// row.
		/// </summary>
		public void UpdatePartError(bool rebuildErrorDic)
		{
			string text = null;
			if (nestDetViewTable.MefId > 0)
			{
				PartError partError = GetPartError(rebuildErrorDic);
				text = partError.GetMessage();
			}
			ErrorText(text);
		}

		/// <summary>
		/// Drawing and assembly names that are missing or empty show as "-". COM_NAM and PCE_NAM
		/// are not replaced, so DBNull formats as empty text. Example: COM_NAM "A", no drawing,
		/// ASS_NAM "B", PCE_NAM "P" gives "A/-/B/P".
		/// </summary>
		public string GetDisplayedName()
		{
			string text = "-";
			string text2 = "-";
			if (!CompareFunctions.NullOrDbNull(DWG_NAM))
			{
				if (DWG_NAM.ToString() != string.Empty)
				{
					text2 = DWG_NAM.ToString();
				}
			}
			if (!CompareFunctions.NullOrDbNull(ASS_NAM))
			{
				if (ASS_NAM.ToString() != string.Empty)
				{
					text = ASS_NAM.ToString();
				}
			}
			return string.Format("{0}/{1}/{2}/{3}", COM_NAM, text2, text, PCE_NAM);
		}

		/// <summary>
		/// Moves qty units from splitNestDet to a new row, or to a supplied one, and copies the
		/// other columns. qty must be from 1 to the source NED_QTY; an unreadable NED_QTY reads as
		/// -1, so every qty is rejected. Example: source 10, qty 3 leaves 7, and a fresh row gets 0
		/// + 3 = 3.
		/// </summary>
		public Nestdet_Row SplitNestDet(Nestdet_Row splitNestDet, int qty, int wsCutId, Nestdet_Row newNestDetRow = null)
		{
			if (splitNestDet == null)
			{
				throw new ArgumentNullException();
			}
			if (qty > splitNestDet.NED_QTY.ToInt32(-1) || qty <= 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			// When true, the supplied row is not added to NestDetTable or childRows here, and its
			// quantity is increased, not replaced: 2 plus qty 3 gives 5.
			bool flag = false;
			if (newNestDetRow == null)
			{
				newNestDetRow = new Nestdet_Row(nestDetViewTable.NestDetTable.GetTable());
			}
			else
			{
				flag = true;
			}
			// Stops ListChanged from firing while columns are written; the ResetBindings call at
			// the end sends one notice instead.
			childRows.RaiseListChangedEvents = false;
			for (int i = 0; i < splitNestDet.DataRow.Table.Columns.Count; i++)
			{
				string columnName = splitNestDet.DataRow.Table.Columns[i].ColumnName;
				if (newNestDetRow.ContainProperty(columnName))
				{
					// NED_ID is skipped so the new row keeps its own id; only columns the new row
					// exposes as properties are handled.
					if (columnName != "NED_ID")
					{
						// The column's ReadOnly flag is lifted for the write and put back
						// afterwards.
						bool readOnly = newNestDetRow.DataRow.Table.Columns[columnName].ReadOnly;
						newNestDetRow.DataRow.Table.Columns[columnName].ReadOnly = false;
						if (columnName == "NED_QTY")
						{
							// Both the typed property and the column value are written, so the two
							// stay in step.
							splitNestDet.NED_QTY = splitNestDet.NED_QTY.ToInt32(0) - qty;
							splitNestDet[columnName] = splitNestDet.NED_QTY;
							newNestDetRow.NED_QTY = newNestDetRow.NED_QTY.ToInt32(0) + qty;
							newNestDetRow[columnName] = newNestDetRow.NED_QTY;
						}
						else if (columnName == "NED_GEOMETRY")
						{
							// Only a positive geometry count is shared out: 4 with qty 3 leaves 1
							// and adds 3 to the new row. Zero or unreadable leaves the source as
							// it is and stores the new row's own value as an int, 0 if it has
							// none.
							if (splitNestDet[columnName].ToInt32(0) > 0)
							{
								splitNestDet[columnName] = splitNestDet[columnName].ToInt32(0) - qty;
								newNestDetRow[columnName] = newNestDetRow[columnName].ToInt32(0) + qty;
							}
							else
							{
								newNestDetRow[columnName] = newNestDetRow[columnName].ToInt32(0);
							}
						}
						else if (columnName == "NED_FCTSPE")
						{
							// NED_FCTSPE is not copied; the new row keeps its own value as an int,
							// 0 if it has none.
							newNestDetRow[columnName] = newNestDetRow[columnName].ToInt32(0);
						}
						else if (columnName != "CC_PATH")
						{
							newNestDetRow[columnName] = splitNestDet[columnName];
						}
						newNestDetRow.DataRow.Table.Columns[columnName].ReadOnly = readOnly;
					}
				}
			}
			// A wsCutId that is not positive clears WS_ID to DBNull.
			if (wsCutId > 0)
			{
				newNestDetRow.WS_ID = wsCutId;
			}
			else
			{
				newNestDetRow.WS_ID = DBNull.Value;
			}
			if (!flag)
			{
				nestDetViewTable.NestDetTable.NewRow(newNestDetRow);
				childRows.Add(newNestDetRow);
			}
			childRows.RaiseListChangedEvents = true;
			childRows.ResetBindings();
			return newNestDetRow;
		}

		/// <summary>
		/// The row must already be a child; it is removed from childRows and from NestDetTable
		/// while list events are turned off.
		/// </summary>
		public void DeleteNestDet(Nestdet_Row deletedNestDet)
		{
			if (deletedNestDet == null)
			{
				throw new ArgumentNullException();
			}
			if (!childRows.Contains(deletedNestDet))
			{
				throw new ArgumentOutOfRangeException();
			}
			childRows.RaiseListChangedEvents = false;
			childRows.Remove(deletedNestDet);
			nestDetViewTable.NestDetTable.Remove(deletedNestDet);
			childRows.RaiseListChangedEvents = true;
			childRows.ResetBindings();
		}

		/// <summary>
		/// The handler is removed before Clear, so clearing does not start a totals pass.
		/// </summary>
		public void Dispose()
		{
			if (!packed)
			{
				childRows.ListChanged -= childRows_ListChanged;
				childRows.Clear();
				childRows = null;
				packed = true;
			}
		}

		/// <summary>
		/// Looks up a row by the first child's ids; in phase mode the filter also gets the FAS and
		/// JOB ids. There must be at least one child. Returns the first match, or null.
		/// </summary>
		public Nestdet_Row GetNestDetForWsCut(int wsId)
		{
			int dwgId = childRows[0].DWG_ID.ToInt32(-1);
			int assId = childRows[0].ASS_ID.ToInt32(-1);
			int pceId = childRows[0].PCE_ID.ToInt32(-1);
			int fasId = childRows[0].FAS_ID.ToInt32(-1);
			int jobId = childRows[0].JOB_ID.ToInt32(-1);
			string filterExpression = string.Empty;
			if (Param.bPhase)
			{
				filterExpression = string.Format(global::lm.iwe(1220412), wsId, dwgId, assId, pceId, fasId, jobId);
			}
			else
			{
				filterExpression = string.Format(global::lm.iwe(1220253), wsId, dwgId, assId, pceId);
			}
			DataRow[] array = nestDetViewTable.NestDetTable.SelectDataRows(filterExpression);
			if (array != null && array.Length != 0)
			{
				return array[0].ToSpRow<Nestdet_Row>();
			}
			return null;
		}

		/// <summary>
		/// The text is cached and asked for only when PCE_CHK is greater than 1. A null result is
		/// asked for again on the next call; a non-null one is never refreshed.
		/// </summary>
		public string GetProblemText()
		{
			if (_problemText == null && PCE_CHK.ToInt32(0) > 1)
			{
				_problemText = nestDetViewTable.GetProblemText(childRows[0]);
			}
			return _problemText;
		}

		private void childRows_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Piece fields are copied only when the list reaches one item, so later additions
			// never overwrite them.
			if (e.ListChangedType == ListChangedType.ItemAdded && childRows.Count == 1)
			{
				_PCE_NAM = childRows[0].PCE_NAM.ToString();
				OnPropertyChanged("PCE_NAM");
				_PCE_ID = childRows[0].PCE_ID.ToInt32(-1);
				OnPropertyChanged(global::lm.iwe(1221923));
				_PCE_CMT1 = childRows[0].PCE_CMT1.ToString();
				OnPropertyChanged(global::lm.iwe(1220110));
				_PCE_CMT2 = childRows[0].PCE_CMT2.ToString();
				OnPropertyChanged(global::lm.iwe(1221930));
				_PCE_CMT3 = childRows[0].PCE_CMT3.ToString();
				OnPropertyChanged(global::lm.iwe(1220103));
				_PCE_APP = childRows[0].PCE_APP.ToString();
				OnPropertyChanged(global::lm.iwe(1221001));
				_PCE_DES = childRows[0].PCE_DES.ToString();
				OnPropertyChanged(global::lm.iwe(1222121));
				// These use ?. with ?? "", so a null value becomes "" and not null.
				_COM_NAM = childRows[0].COM_NAM?.ToString() ?? "";
				OnPropertyChanged("COM_NAM");
				_COM_STD = childRows[0].COM_STD?.ToString() ?? "";
				OnPropertyChanged("COM_STD");
				_COM_ID = childRows[0].COM_ID.ToInt32(-1);
				OnPropertyChanged("COM_ID");
				_DWG_NAM = childRows[0].DWG_NAM?.ToString() ?? "";
				OnPropertyChanged("DWG_NAM");
				_DWG_ID = childRows[0].DWG_ID.ToInt32(-1);
				OnPropertyChanged("DWG_ID");
				_ASS_NAM = childRows[0].ASS_NAM?.ToString() ?? "";
				OnPropertyChanged("ASS_NAM");
				_ASS_CAT_NAM = childRows[0].ASS_CAT_NAM?.ToString() ?? "";
				OnPropertyChanged("ASS_CAT_NAM");
				_ASS_ID = childRows[0].ASS_ID.ToInt32(-1);
				OnPropertyChanged("ASS_ID");
				// Outside phase mode the FAS and JOB fields keep null and -1.
				if (Param.bPhase)
				{
					_FAS_NAM = childRows[0].FAS_NAM?.ToString() ?? "";
					OnPropertyChanged("FAS_NAM");
					_FAS_ID = childRows[0].FAS_ID.ToInt32(-1);
					OnPropertyChanged("FAS_ID");
					_JOB_NAM = childRows[0].JOB_NAM?.ToString() ?? "";
					OnPropertyChanged("JOB_NAM");
					_JOB_ID = childRows[0].JOB_ID.ToInt32(-1);
					OnPropertyChanged("JOB_ID");
				}
				_GRP_ID = childRows[0].GRP_ID.ToInt32(-1);
				OnPropertyChanged(global::lm.iwe(1223264));
				_GRP_NAM = childRows[0].GRP_NAM.ToString();
				OnPropertyChanged(global::lm.iwe(1223189));
				_PRF_NAM = childRows[0].PRF_NAM.ToString();
				OnPropertyChanged(global::lm.iwe(1224129));
				_PRF_NAM_ORI = childRows[0].PRF_NAM_ORI.ToString();
				OnPropertyChanged(global::lm.iwe(1224190));
				_MAT_NAM = childRows[0].MAT_NAM.ToString();
				OnPropertyChanged(global::lm.iwe(1223272));
				_MAT_NAM_ORI = childRows[0].MAT_NAM_ORI.ToString();
				OnPropertyChanged(global::lm.iwe(1224096));
				_TRT_NOM = childRows[0].TRT_NOM.ToStringValue(null);
				OnPropertyChanged(global::lm.iwe(1223271));
				_PNT_NOM = childRows[0].PNT_NOM.ToStringValue(null);
				OnPropertyChanged(global::lm.iwe(1223180));
				_CLI_NAM = childRows[0].CLI_NAM.ToString();
				OnPropertyChanged(global::lm.iwe(1223204));
				// PCE_LEN, PCE_WDT, PCE_3D_CUT and PCE_3D_STATUS_EXPORT are set here with no
				// change notice of their own.
				_PCE_LEN = childRows[0].PCE_LEN.ToDouble(0d);
				_PCE_UNI = childRows[0].PCE_UNI.ToInt32(0);
				OnPropertyChanged(global::lm.iwe(1224144));
				_PCE_WDT = childRows[0].PCE_WDT.ToDouble(0d);
				_PCE_CHK = childRows[0].PCE_CHK.ToInt32(-1);
				OnPropertyChanged(global::lm.iwe(1223312));
				_PCE_3D_CUT = childRows[0].PCE_3D_CUT.ToBoolean(false);
				_PCE_3D_STATUS_EXPORT = childRows[0].PCE_3D_STATUS_EXPORT.ToInt32(0);
			}
			// Added and deleted items always lead to a new totals pass. Resets do too, and so do
			// item changes to one of the two watched properties; every other change returns here.
			if (e.ListChangedType != ListChangedType.ItemAdded && e.ListChangedType != ListChangedType.ItemDeleted)
			{
				bool watchedChange = e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && (e.PropertyDescriptor.Name == global::lm.iwe(1224124) || e.PropertyDescriptor.Name == global::lm.iwe(1224069));
				if (!watchedChange && e.ListChangedType != ListChangedType.Reset)
				{
					return;
				}
			}
			// With no children the priority stays int.MaxValue and every sum is 0. Children with
			// no priority count as Param.MefDefaultPriority: priorities 5, none and 3 with a
			// default of 10 give 3.
			int minPriority = int.MaxValue;
			int qty = 0;
			int nbPart = 0;
			int nbPartImbriq = 0;
			int nbPartNestedNonImbriq = 0;
			int nbPartNonTraite = 0;
			int nbSubassembly = 0;
			string cutList = "";
			for (int i = 0; i < childRows.Count; i++)
			{
				int priority = childRows[i].NED_PRIORITY.ToInt32(Param.MefDefaultPriority);
				if (priority < minPriority)
				{
					minPriority = priority;
				}
				nbPart += childRows[i].NB_PART.ToInt32(0);
				qty += childRows[i].NED_QTY.ToInt32(0);
				nbPartImbriq += childRows[i].NB_PART_IMBRIQ.ToInt32(0);
				nbPartNestedNonImbriq += childRows[i].NB_PART_NESTED_NON_IMBRIQ.ToInt32(0);
				nbPartNonTraite += childRows[i].NB_PART_NON_TRAITE.ToInt32(0);
				nbSubassembly += childRows[i].NB_SUBASSEMBLY.ToInt32(0);
				// Each child with a WS_ID adds one entry built from the WS_NAM found by primary
				// key and its NED_QTY, and entries are joined with a separator.
				if (!CompareFunctions.NullOrDbNull(childRows[i].WS_ID))
				{
					if (cutList != string.Empty)
					{
						cutList += global::lm.iwe(1224059);
					}
					string wsText = string.Format(global::lm.iwe(1223998), nestDetViewTable.WsTable.FindPrimaryKey(new object[1]
					{
						childRows[i].WS_ID
					}).WS_NAM, childRows[i].NED_QTY);
					cutList += wsText;
				}
			}
			// All totals are stored before any notice is sent, so listeners read values that agree
			// with each other.
			_NED_PRIORITY = minPriority;
			_NB_PART = nbPart;
			_QTY = qty;
			_NB_PART_IMBRIQ = nbPartImbriq;
			_NB_PART_NESTED_NON_IMBRIQ = nbPartNestedNonImbriq;
			_NB_PART_NON_TRAITE = nbPartNonTraite;
			_NB_SUBASSEMBLY = nbSubassembly;
			wsCutList = cutList;
			OnPropertyChanged(global::lm.iwe(1223991));
			OnPropertyChanged(global::lm.iwe(1223883));
			OnPropertyChanged(global::lm.iwe(1223821));
			OnPropertyChanged(global::lm.iwe(1223813));
			OnPropertyChanged(global::lm.iwe(1223828));
			OnPropertyChanged(global::lm.iwe(1223774));
			OnPropertyChanged(global::lm.iwe(1224694));
		}

		/// <summary>
		/// Uses the PartError cached in each child's Tag unless a rebuild is asked for or none is
		/// cached, then merges them all. The ParttoolTable query uses this row's _PCE_ID, so it
		/// selects the same rows for every child.
		/// </summary>
		private PartError GetPartError(bool rebuildErrorDic)
		{
			PartError partError = new PartError();
			for (int i = 0; i < childRows.Count; i++)
			{
				PartError childError = childRows[i].Tag as PartError;
				if (rebuildErrorDic || childError == null)
				{
					DataRow[] array = nestDetViewTable.ParttoolTable.SelectDataRows($"PCE_ID= {_PCE_ID}");
					childError = nestDetViewTable.GetPartError(array, childRows[i]);
					childRows[i].Tag = childError;
				}
				partError.UnionWith(childError);
			}
			return partError;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// An unchanged value returns early, so ErrorRow is not edited and no event fires.
		/// Otherwise this row is in ErrorRow exactly when the error is not null.
		/// </summary>
		private void ErrorText(string value)
		{
			if (_error == value)
			{
				return;
			}
			_error = value;
			int index = nestDetViewTable.ErrorRow.IndexOf(this);
			if (value == null && index >= 0)
			{
				nestDetViewTable.ErrorRow.RemoveAt(index);
			}
			else if (value != null && index < 0)
			{
				nestDetViewTable.ErrorRow.Add(this);
			}
			if (_error != null)
			{
				// The tooltip carries the error text as its body under a translated header, and
				// its size is set to 0 by 0.
				_PCE_ERROR = new SuperTooltipInfo();
				_PCE_ERROR.Size = new global::System.Drawing.Size(0, 0);
				_PCE_ERROR.HeaderText = Traduction.TradWord(global::lm.iwe(1225434));
				_PCE_ERROR.BodyText = value;
				_PCE_ERROR.HeaderVisible = true;
				_PCE_ERROR.TipType = SuperTooltipInfo.TooltipType.DRG;
			}
			else
			{
				_PCE_ERROR = null;
			}
			OnPropertyChanged("FAB_ERROR");
		}
	}
}
